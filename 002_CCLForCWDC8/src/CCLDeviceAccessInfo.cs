/*
 * Holds device-access data (an access ID, an alias ID, a password string and a numeric
 * registration status) behind properties that check a disposed flag on every get and set. Disposal
 * clears all four fields and sets the flag, after which any property access throws
 * ObjectDisposedException.
 */
using System;
using System.Runtime.InteropServices;

namespace CCLForCWDC8
{
    public class CCLDeviceAccessInfo : IDisposable
    {
        /// <summary>
        /// Set once by _Dispose; read by _Dispose to skip repeat disposal and by
        /// _CheckDisposeException to block property access.
        /// </summary>
        private bool m_isDispose;
        private string m_accessID;
        private string m_deviceAliasID;
        private string m_dRSPassword;
        private uint m_deviceRegisterStatus;

        public CCLDeviceAccessInfo()
        {
            m_accessID = null;
            m_deviceAliasID = null;
            m_dRSPassword = null;
            m_deviceRegisterStatus = 0;
            m_isDispose = false;
        }

        /// <summary>
        /// A second call returns early because the flag is already true, so clearing happens only
        /// once.
        /// </summary>
        private void _Dispose()
        {
            if(true == m_isDispose)
            {
                return;
            }

            m_isDispose = true;

            m_accessID = null;
            m_deviceAliasID = null;
            m_dRSPassword = null;
            m_deviceRegisterStatus = 0;
        }

        /// <summary>
        /// Goes through the public Dispose, so it ends in the same clearing path as Dispose(true).
        /// </summary>
        private void _Finalize()
        {
            Dispose();
        }

        public string AccessID
        {
            get
            {
                _CheckDisposeException();
                
                return m_accessID;
            }
            set
            {
                _CheckDisposeException();
                
                m_accessID = value;
            }
        }

        public string DeviceAliasID
        {
            get
            {
                _CheckDisposeException();
                
                return m_deviceAliasID;
            }
            set
            {
                _CheckDisposeException();
                
                m_deviceAliasID = value;
            }
        }
        
        public string DRSPassword
        {
            get
            {
                _CheckDisposeException();
                
                return m_dRSPassword;
            }
            set
            {
                _CheckDisposeException();
                
                m_dRSPassword = value;
            }
        }
        
        public uint DeviceRegisterStatus
        {
            get
            {
                _CheckDisposeException();
                
                return m_deviceRegisterStatus;
            }
            set
            {
                _CheckDisposeException();
                
                m_deviceRegisterStatus = value;
            }
        }

        /// <summary>
        /// Every getter and setter calls this first; the exception message is this object's
        /// ToString() text.
        /// </summary>
        private void _CheckDisposeException()
        {
            if(true == m_isDispose)
            {
                throw new ObjectDisposedException(ToString());
            }
        }
        
        /// <summary>
        /// Both branches end in _Dispose: false goes through _Finalize, which calls Dispose() and
        /// so Dispose(true). The U1 attribute marshals the bool as one byte.
        /// </summary>
        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            if(disposing)
            {
                _Dispose();
            }
            else
            {
                _Finalize();
            }
        }
        /// <summary>
        /// Clears the fields, then asks the GC not to run a finalizer for this object.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
    }
}

/*
 * Holds one error result as a pair of an origin component and an error ID, and IsError reports
 * whether that ID differs from OK. Callers fill it through SetError or the property setters,
 * convert a raw AU code with SetAUError, or clear it with SetNoError; the parameterless
 * constructor starts in that same cleared state. Disposal only sets a flag, since no field here
 * needs releasing.
 */
using System;
using System.Runtime.InteropServices;

namespace AUForCWDC8
{
    /// <exclude />
    public class AUError : IDisposable
    {
        private bool m_isDestruct;
        private AUErrorComponentID _componentID;
        private AUErrorID _errorID;
        /// <summary>
        /// Guarded by m_isDestruct, so repeated disposal does nothing after the first call; it only
        /// marks the object as disposed.
        /// </summary>
        private void _DestructProcess()
        {
            if (m_isDestruct == true)
            {
                return;
            }
            m_isDestruct = true;
        }
        private void _FinalizeProcess()
        {
            Dispose();
        }

        /// <summary>Inspect error information.</summary>
        /// <value>false if <see cref="F:ErrorID"></see> is <see cref="F:AUErrorID.OK"></see>, true otherwise.</value>
        public bool IsError
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                bool __result;
                // Any ID other than OK counts as an error, including Unkown, which SetAUError
                // leaves in place for unrecognised codes.
                if (ErrorID == AUErrorID.OK)
                {
                    __result = false;
                }
                else
                {
                    __result = true;
                }
                return __result;
            }
        }

        public AUErrorComponentID ComponentID
        {
            get
            {
                return _componentID;
            }
            set
            {
                _componentID = value;
            }
        }

        public AUErrorID ErrorID
        {
            get
            {
                return _errorID;
            }
            set
            {
                _errorID = value;
            }
        }

        /// <summary>Set Error information. </summary>
        /// <param name="componentID">Error thing origin enumerator</param>
        /// <param name="errorID">Setting an error concerning</param>
        public void SetError(AUErrorComponentID componentID, AUErrorID errorID)
        {
            ComponentID = componentID;
            ErrorID = errorID;
        }
        /// <summary>An error value of AU is set. </summary>
        /// <param name="errorCode"> AUError error value</param>
        public void SetAUError(ushort errorCode)
        {
            ComponentID = AUErrorComponentID.AU;
            // Unkown is set first so that a code with no matching AUErrorID member still leaves an
            // error state: a code that Enum.IsDefined accepts replaces it below, and any other
            // code is kept as Unkown with the AU origin.
            ErrorID = AUErrorID.Unkown;

            if (Enum.IsDefined(typeof(AUErrorID), errorCode) == true)
            {
                ErrorID = (AUErrorID)errorCode;
            }
        }
        /// <summary>Erase Error information with <see cref="F:AUErrorID.OK"></see> . </summary>
        /// <remarks>Erase Error information with <see cref="F:AUErrorID.OK"></see> .</remarks>
        public void SetNoError()
        {
            // Clearing also moves the origin back to AUForCWDC8, the same state the parameterless
            // constructor creates, so a cleared error never keeps an AU origin.
            ComponentID = AUErrorComponentID.AUForCWDC8;
            ErrorID = AUErrorID.OK;
        }

        #region (Dispose Class)

        /// <summary>
        /// With isDisposing false, this goes through _FinalizeProcess to the public Dispose, which
        /// calls Dispose(true), so both paths end in _DestructProcess.
        /// </summary>
        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool isDisposing)
        {
            if (isDisposing == true)
            {
                _DestructProcess();
                return;
            }
            _FinalizeProcess();
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        #endregion

        public AUError(AUErrorComponentID componentID, AUErrorID errorID)
        {
            m_isDestruct = false;
            ComponentID = componentID;
            ErrorID = errorID;
        }

        public AUError()
        {
            m_isDestruct = false;
            ComponentID = AUErrorComponentID.AUForCWDC8;
            ErrorID = AUErrorID.OK;
        }
    }
}

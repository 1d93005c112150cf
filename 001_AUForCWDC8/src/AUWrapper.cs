/*
 * Owns a native library handle and a managed progress callback, and releases them through the
 * dispose pattern. _UpdateProgressCallback adapts the pointer-based ProgressCallback signature to
 * the managed AUWComponentsProgressCB by casting the type code to AUWActionType and copying the
 * component ID into a string. _Assert4DisposedException lets members refuse work once disposal has
 * run.
 */
using System;
using System.Runtime.InteropServices;

namespace AUForCWDC8
{
    /// <exclude />
    public partial class AUWrapper : IDisposable
    {
        private bool m_isDestruct;
        private unsafe HINSTANCE__* m_hLaunchChecker;
        private AUWComponentsProgressCB m_progressCallback;
        [return: MarshalAs(UnmanagedType.U1)]
        private unsafe bool _UpdateProgressCallback(int nType, uint nProgress, char* szCurrentComponentID, uint nCurrentComponentNum, uint nTotalComponentNum, ulong nCurrentComponentSum, ulong nTotalComponentSum)
        {
            // When no managed callback is registered, the method returns true; otherwise it passes
            // back the callback's own return value.
            bool __result = true;
            if (m_progressCallback != null)
            {
                // new string(char*) copies characters up to the first null character, so
                // szCurrentComponentID must point to a null-terminated string.
                __result = m_progressCallback((AUWActionType)nType, nProgress, new string(szCurrentComponentID), nCurrentComponentNum, nTotalComponentNum, nCurrentComponentSum, nTotalComponentSum);
            }
            return __result;
        }
        private void _Assert4DisposedException()
        {
            if (m_isDestruct == true)
            {
                // The exception uses the result of ToString() as the object name.
                throw new ObjectDisposedException(ToString());
            }
        }
        private unsafe void _DestructProcess()
        {
            if (m_isDestruct == true)
            {
                return;
            }
            m_isDestruct = true;

            // The flag is set before this check, so when no library handle is held, the callback
            // and the four pointer fields are left as they are, and later calls still return at
            // the flag check.
            if (m_hLaunchChecker == null)
            {
                return;
            }
            // The handle is freed and set to null before the pointer fields are zeroed, so none of
            // them keeps a nonzero value once the handle is gone.
            Module1.FreeLibrary(m_hLaunchChecker);
            m_hLaunchChecker = null;

            m_progressCallback = null;

            _pUpdateComponents = 0;
            _pGetInstalledComponentList = 0;
            _pGetLatestComponentList = 0;
            _pSupportComponentsManagement = 0;
        }
        private void _FinalizeProcess()
        {
            Dispose();
        }

        [return: MarshalAs(UnmanagedType.U1)]
        private unsafe delegate bool ProgressCallback(int nType, uint nProgress, char* szCurrentComponentID, uint nCurrentComponentNum, uint nTotalComponentNum, ulong nCurrentComponentSum, ulong nTotalComponentSum);

        #region (Dispose Class)

        /// <summary>
        /// When isDisposing is false, control goes through _FinalizeProcess and the public Dispose
        /// back into Dispose(true), so both cases reach _DestructProcess.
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
    }
}

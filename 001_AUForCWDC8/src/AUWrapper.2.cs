/*
 * Loads LaunchChecker.dll when constructed and keeps the addresses of four of its exports, each
 * looked up by name. UpdateComponents then calls the native UpdateComponents entry with a progress
 * callback. The caller's AUWComponentsProgressCB is stored in m_progressCallback just before the
 * call, while native code receives the managed _UpdateProgressCallback. When the library or the
 * entry is missing, nothing native runs and the result carries a wrapper-side Unkown error.
 */
using System;
using System.Runtime.InteropServices;

namespace AUForCWDC8
{
    public partial class AUWrapper
    {
        /// <summary>
        /// Entry points of the updater library, as addresses.
        /// </summary>
        private long _pUpdateComponents;
        private long _pGetInstalledComponentList;
        private long _pGetLatestComponentList;
        private long _pSupportComponentsManagement;

        /// <summary>
        /// Native signature of the library's UpdateComponents entry.
        /// </summary>
        private delegate ushort UpdateComponentsProc(ProgressCallback progressCallback);

        public unsafe AUWrapper()
        {
            m_isDestruct = false;
            m_hLaunchChecker = Module1.LoadLibrary("LaunchChecker.dll");
            // On failure the constructor returns early and all four addresses stay 0, which
            // UpdateComponents treats as unavailable.
            if (m_hLaunchChecker == null)
            {
                return;
            }
            _pUpdateComponents = Module1.GetProcAddress(m_hLaunchChecker, "UpdateComponents").ToInt64();
            _pGetInstalledComponentList = Module1.GetProcAddress(m_hLaunchChecker, "GetInstalledComponentList").ToInt64();
            _pGetLatestComponentList = Module1.GetProcAddress(m_hLaunchChecker, "GetLatestComponentList").ToInt64();
            _pSupportComponentsManagement = Module1.GetProcAddress(m_hLaunchChecker, "SupportComponentsManagement").ToInt64();
        }

        /// <summary>Updates the components, reporting progress to <paramref name="progressCallback"/>.</summary>
        public unsafe AUError UpdateComponents(AUWComponentsProgressCB progressCallback)
        {
            _Assert4DisposedException();
            AUError result = new AUError();
            if (m_hLaunchChecker == null || _pUpdateComponents == 0)
            {
                result.SetError(AUErrorComponentID.AUForCWDC8, AUErrorID.Unkown);
                return result;
            }
            m_progressCallback = progressCallback;
            ProgressCallback callback = _UpdateProgressCallback;
            UpdateComponentsProc update = (UpdateComponentsProc)Marshal.GetDelegateForFunctionPointer(new IntPtr(_pUpdateComponents), typeof(UpdateComponentsProc));
            ushort code = update(callback);
            // Keeps the callback delegate reachable until the native call has returned, so the
            // function pointer made from it stays valid while native code may call it.
            GC.KeepAlive(callback);
            if (code != 0)
            {
                result.SetAUError(code);
            }
            return result;
        }
    }
}

/*
 * Declares the exports of the native CCL library. CreateCCLApi gives a pointer to a CCLApi handle,
 * which the two page-opening functions take together with a parent window handle passed as Int32.
 */
using System;
using System.Runtime.InteropServices;

namespace CCLForCWDC8
{
    /// <summary>
    /// CCLのAPIのハンドルです。
    /// </summary>
    public struct CCLApi
    {
        public int unused;
    }

    /// <summary>
    /// CCLライブラリのエクスポート関数です。
    /// </summary>
    internal static class Module1
    {
        [DllImport("CCL")]
        internal static extern unsafe CCLApi* CreateCCLApi();

        [DllImport("CCL")]
        internal static extern unsafe UInt32 OpenMaintenancePage(CCLApi* cclApi, Int32 hParentWnd);

        [DllImport("CCL")]
        internal static extern unsafe UInt32 OpenTandcPage(CCLApi* cclApi, Int32 hParentWnd);
    }
}

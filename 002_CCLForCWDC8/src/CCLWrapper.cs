/*
 * Wraps a native CCL API pointer obtained from Module1.CreateCCLApi and exposes two calls,
 * OpenMaintenancePage and OpenTandcPage, which report their outcome as a CCLError rather than by
 * throwing. Each call checks the dispose flag and reports CCLForCWDC8/INVALID when the pointer is
 * null. Otherwise it treats a native return of 1 as success, and any other value as a CCL error
 * whose ID is that return code. _CCLCallBack passes progress notices on to m_cclProgressCB
 * together with m_loginUserData. Dispose only sets the flag, after which both Open methods throw
 * ObjectDisposedException.
 */
using System;
using System.Runtime.InteropServices;

namespace CCLForCWDC8
{
    /// <summary>
    /// CCLラッパークラスです。
    /// </summary>
    public class CCLWrapper:IDisposable
    {
        /// <summary>
        /// コールバック関数の型
        /// </summary>
        /// <param name="callbackType">コールバックの種類</param>
        /// <param name="data">引数</param>
        /// <returns>処理結果</returns>
        private delegate UInt32 CCLCallBackDelegate(UInt32 callbackType, IntPtr data);

        /// <summary>
        /// Disposeの呼び出しの有無を表します。
        /// </summary>
        private bool m_isDispose = false;

        /// <summary>
        /// CCLのAPIです。
        /// </summary>
        private unsafe CCLApi* m_cclApi;

        /// <summary>
        /// プロシージャハンドル
        /// </summary>
        private GCHandle m_procLoginHandle;

        /// <summary>
        /// コールバック関数
        /// </summary>
        private CCLProgressCBR m_cclProgressCB;

        /// <summary>
        /// Loginのコールバックに渡すAppのメンバ
        /// </summary>
        private Object m_loginUserData=null;

        /// <summary>
        /// CCLのAPIを作成します。
        /// </summary>
        public unsafe CCLWrapper()
        {
            // The pointer is stored as returned. A null result is not rejected here, but it makes
            // each Open method return an INVALID error.
            m_cclApi = Module1.CreateCCLApi();
        }

        /// <summary>
        /// Disposeのラッパです
        /// </summary>
        private void fnFinalize()
        {
            Dispose();
        }

        /// <summary>
        /// デバイス設定画面を開きます。
        /// </summary>
        /// <returns>開けたかどうか</returns>
        public unsafe CCLError OpenMaintenancePage()
        {
            // The result object is created before the dispose check, so on a disposed wrapper it
            // is discarded when the check throws.
            CCLError retVal = null;
            retVal = new CCLError();

            UInt32 cclRet = 0;

            _CheckDisposeException();
            if (null == m_cclApi)
            {
                // A null API pointer is reported as an error from the wrapper itself, and no
                // native call is made.
                retVal.SetError(CCLErrorComponentID.CCLForCWDC8, CCLErrorID.INVALID);
            }
            else
            {
                //デバイス設定画面を開きます。
                cclRet = Module1.OpenMaintenancePage(m_cclApi, 0);
                // For example, a return of 1 leaves retVal as NONE/SUCCESS. Any other value v
                // becomes ComponentID CCL with ErrorID (CCLErrorID)v, so IsError is true whatever
                // v is.
                if (1 != cclRet)
                {
                    retVal.SetError(CCLErrorComponentID.CCL, (CCLErrorID)cclRet);
                }
            }
            // The wrapper keeps no reference to the returned CCLError, so disposing it is left to
            // the caller.
            return retVal;
        }

        /// <summary>
        /// Web約款取得画面を開きます。
        /// </summary>
        /// <returns>開けたかどうか</returns>
        public unsafe CCLError OpenTandcPage()
        {
            CCLError retVal = null;
            retVal = new CCLError();    

            UInt32 cclRet = 0;

            _CheckDisposeException();
            if (null == m_cclApi)
            {
                retVal.SetError(CCLErrorComponentID.CCLForCWDC8, CCLErrorID.INVALID);
            }
            else
            {
                //Web約款取得画面を開きます。
                cclRet = Module1.OpenTandcPage(m_cclApi, 0);
                // Same rule as OpenMaintenancePage: 1 is success, and any other value is stored as
                // a CCL error ID.
                if (1 != cclRet)
                {
                    retVal.SetError(CCLErrorComponentID.CCL, (CCLErrorID)cclRet);
                }
            }
            return retVal;
        }

        /// <summary>
        /// 処理途中の進歩を受け取るコールバック関数です。
        /// </summary>
        /// <param name="callbackType">処理途中の種類</param>
        /// <param name="data">住処前の情報</param>
        /// <returns>FALSE時にアプリケーションが中止の命令を出しているとみなされて中止します。</returns>
        private UInt32 _CCLCallBack(UInt32 callbackType, IntPtr data)
        {
            // The value returned when no progress callback is registered.
            UInt32 ret = 1;
            if (null != m_cclProgressCB)
            {
                // The native data pointer is not passed on; the callback receives m_loginUserData
                // in its place.
                ret = m_cclProgressCB(callbackType, m_loginUserData);
            }
            return ret;
        }

        /// <summary>
        /// メソッドまたはプロパティが呼び出された時、
        /// Disposeメソッドが呼び出し済みかどうかを確認し、多重にDisposeが呼び出されたことを防ぎます。
        /// Dispose済みの場合、システムは例外を送出します。
        /// </summary>
        private void _CheckDisposeException()
        {
            // Dispose does not call this check, so calling Dispose twice does not throw.
            if (true == m_isDispose)
            {
                throw new ObjectDisposedException(ToString());
            }
        }

        #region IDisposable メンバ

        /// <summary>
        /// CCLラッパーを破棄します。
        /// </summary>
        /// <param name="disposing">true：Disposeメソッドからの呼び出し　false：デストラクタからの呼び出し</param>
        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)]bool disposing)
        {
            // The true branch only sets the flag. The false branch comes back here with true
            // through fnFinalize and the public Dispose.
            if (disposing == true)
            {
                //メンバクラスを破棄
                //なし

                //メンバ変数を開放
                //なし

                m_isDispose = true;

            }
            else
            {
                //メンバ変数を開放
                //なし

                //参照変数を開放
                //なし

                try
                {
                    //デストラクタから終了処理に移行
                    fnFinalize();
                }
                finally
                {
                    //オブジェクトの終了処理完了
                    GC.SuppressFinalize(this);
                }
            }
        }

        /// <summary>
        /// オブジェクトを破棄します。
        /// </summary>
        public void Dispose()
        {
            // The flag is set first, and then finalization of this object is suppressed.
            Dispose(true);
            GC.SuppressFinalize(this);
        }
        #endregion

    }
}

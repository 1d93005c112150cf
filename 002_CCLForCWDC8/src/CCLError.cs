/*
 * Carries the outcome of a wrapper call as a pair: a component ID and an error ID, where NONE with
 * SUCCESS means no error. SetError and SetNoError write both values together, the ComponentID and
 * ErrorID properties read or write them one at a time, and IsError derives the success test from
 * the pair. Every member checks the dispose flag first and throws ObjectDisposedException after
 * Dispose.
 */
using System;
using System.Runtime.InteropServices;

namespace CCLForCWDC8
{
    /// <summary>
    /// 実行結果を表します。
    /// </summary>
    public class CCLError:IDisposable
    {
        /// <summary>
        /// Disposeの呼び出しの有無を表します。
        /// </summary>
        private bool m_isDispose = false;

        /// <summary>
        /// エラーが発生したコンポーネントのIDを表します。
        /// </summary>
        private CCLErrorComponentID m_componentID = CCLErrorComponentID.NONE;
        /// <summary>
        /// エラーIDを表します。
        /// </summary>
        private CCLErrorID m_errorID = CCLErrorID.SUCCESS;

        /// <summary>
        /// 実行結果クラスの初期化を行います。
        /// </summary>
        public CCLError()
        {
            // A new result reads as success until SetError is called, so a method that meets no
            // error can return it unchanged.
            m_componentID = CCLErrorComponentID.NONE;
            m_errorID = CCLErrorID.SUCCESS;

            m_isDispose = false;
        }

        /// <summary>
        /// 実行結果クラスの終了処理を行います（Disposeのラッパ）
        /// </summary>
        private void fnFinalize()
        {
            Dispose();
        }

        /// <summary>
        /// 実行結果を設定します。
        /// </summary>
        /// <param name="componentID">エラーが発生したコンポーネントのID</param>
        /// <param name="errorID">発生したエラーのID</param>
        public void SetError(CCLErrorComponentID componentID, CCLErrorID errorID)
        {
            _CheckDisposeException();

            // Both values are stored without validation; any enum value is kept as given,
            // including one produced by casting a raw number.
            m_componentID = componentID;
            m_errorID = errorID;
        }

        /// <summary>
        /// エラーなしを設定します。
        /// </summary>
        public void SetNoError()
        {
            _CheckDisposeException();

            // Restores the same pair the constructor sets, so IsError becomes false.
            m_componentID = CCLErrorComponentID.NONE;
            m_errorID = CCLErrorID.SUCCESS;
        }

        /// <summary>
        /// エラーが発生したかどうかを取得します。
        /// </summary>
        public bool IsError
        {
            // The attribute makes the bool one byte when it is marshaled to native code; managed
            // callers see an ordinary bool.
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                _CheckDisposeException();
                // Not an error only when the component is NONE and the error ID is SUCCESS or
                // FLAG_TRUE. For example, NONE with FLAG_TRUE gives false, while CCL with SUCCESS
                // gives true because the component is not NONE.
                if ((CCLErrorComponentID.NONE == m_componentID) && ((CCLErrorID.SUCCESS == m_errorID) ||
                    (CCLErrorID.FLAG_TRUE == m_errorID)))
                {
                    return false;
                }
                return true;
            }
        }

        /// <summary>
        /// エラーが発生したコンポーネントのIDを取得、または設定します。
        /// </summary>
        public CCLErrorComponentID ComponentID
        {
            get
            {
                _CheckDisposeException();
                return m_componentID;
            }
            set
            {
                _CheckDisposeException();
                m_componentID = value;
            }
        }

        /// <summary>
        /// エラーIDを取得、または設定します。
        /// </summary>
        public CCLErrorID ErrorID
        {
            get
            {
                _CheckDisposeException();
                return m_errorID;
            }
            set
            {
                _CheckDisposeException();
                m_errorID = value;
            }
        }

        /// <summary>
        /// メソッドまたはプロパティが呼び出された時、
        /// Disposeメソッドが呼び出し済みかどうかを確認し、多重にDisposeが呼び出されたことを防ぎます。
        /// Dispose済みの場合、システムは例外を送出します。
        /// </summary>
        private void _CheckDisposeException()
        {
            // Dispose does not call this check, so a repeated Dispose does not throw.
            if (true == m_isDispose)
            {
                throw new ObjectDisposedException(ToString());
            }
        }

        #region IDisposable メンバ

        /// <summary>
        /// 実行結果を破棄します。
        /// </summary>
        /// <param name="disposing">true：Disposeメソッドからの呼び出し　false：デストラクタからの呼び出し</param>
        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)]bool disposing)
        {
            if (disposing == true)
            {
                //メンバクラスを破棄
                //なし

                //メンバ変数を開放
                m_componentID = CCLErrorComponentID.NONE;
                // After Dispose, the fields hold the success pair, but IsError can no longer be
                // read because its getter throws.
                m_errorID = CCLErrorID.SUCCESS;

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
            // The fields are reset first, and then finalization of this object is suppressed.
            Dispose(true);
            GC.SuppressFinalize(this);
        }
        #endregion

    }
}

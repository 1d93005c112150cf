/*
 * Describes the limits for one SNS format as ten unsigned 32-bit values: ranges for file size and
 * playback time, a height and width, and minimum and maximum heights and widths. It only stores
 * the numbers. Nothing compares a minimum with its maximum or defines units, and a value of 0
 * cannot be told apart from one never set. Every getter and setter checks the dispose flag first.
 * Dispose(true) zeroes all ten fields and marks the object disposed, and the public Dispose then
 * suppresses finalization. CCLSNSFormatInfo holds these objects in its SNSDetailInfoList.
 */
using System;
using System.Runtime.InteropServices;

namespace CCLForCWDC8
{
    /// <summary>
    /// SNS種別に対する、詳細情報を表します。
    /// </summary>
    public class CCLSNSDetailInfo : IDisposable
    {
        /// <summary>
        /// Disposeの呼び出しの有無を表します。
        /// </summary>
        private bool m_isDispose = false;

        /// <summary>
        /// 最小ファイルサイズ
        /// </summary>
        private UInt32 m_minFileSize;
        /// <summary>
        /// 最大ファイルサイズ
        /// </summary>
        private UInt32 m_maxFileSize;
        /// <summary>
        /// 最小再生時間
        /// </summary>
        private UInt32 m_minTimeLength;
        /// <summary>
        /// 最大再生時間
        /// </summary>
        private UInt32 m_maxTimeLength;
        /// <summary>
        /// 縦
        /// </summary>
        private UInt32 m_height;
        /// <summary>
        /// 横
        /// </summary>
        private UInt32 m_width;
        /// <summary>
        /// 最小の高さ
        /// </summary>
        private UInt32 m_minHeight;
        /// <summary>
        /// 最小の幅
        /// </summary>
        private UInt32 m_minWidth;
        /// <summary>
        /// 最大の高さ
        /// </summary>
        private UInt32 m_maxHeight;
        /// <summary>
        /// 最大の幅
        /// </summary>
        private UInt32 m_maxWidth;

        /// <summary>
        /// SNS種別に対する、詳細情報クラスの初期化を行います。
        /// </summary>
        public CCLSNSDetailInfo()
        {
            // All limits start at 0, the same value a UInt32 field has by default.
            m_minFileSize = 0;
            m_maxFileSize = 0;
            m_minTimeLength = 0;
            m_maxTimeLength = 0;
            m_height = 0;
            m_width = 0;
            m_minHeight = 0;
            m_minWidth = 0;
            m_maxHeight = 0;
            m_maxWidth = 0;

            // Must start false, or every accessor would throw from the first call.
            m_isDispose = false;
        }

        /// <summary>
        /// SNS種別に対する、詳細情報クラスの終了処理を行います（Disposeのラッパ）
        /// </summary>
        private void fnFinalize()
        {
            // Reached only from the disposing == false branch. It calls the public Dispose, so
            // that path also zeroes the fields and sets the flag.
            Dispose();
        }

        /// <summary>
        /// 最小ファイルサイズを取得、または設定します。
        /// </summary>
        public UInt32 MinFileSize
        {
            get
            {
                // Throws ObjectDisposedException after Dispose, instead of returning the 0 left
                // behind.
                _CheckDisposeException();
                return m_minFileSize;

            }
            set
            {
                _CheckDisposeException();
                // Any UInt32 is accepted. For example, MinFileSize 500 with MaxFileSize 100 is
                // stored as is; the pair is never compared.
                m_minFileSize = value;
            }
        }
        /// <summary>
        /// 最大ファイルサイズを取得、または設定します。
        /// </summary>
        public UInt32 MaxFileSize
        {
            get
            {
                _CheckDisposeException();
                return m_maxFileSize;

            }
            set
            {
                _CheckDisposeException();
                m_maxFileSize = value;
            }
        }
        /// <summary>
        /// 最小再生時間を取得、または設定します。
        /// </summary>
        public UInt32 MinTimeLength
        {
            get
            {
                _CheckDisposeException();
                return m_minTimeLength;
            }
            set
            {
                _CheckDisposeException();
                // As a UInt32, the value cannot be negative; this class does not define the time
                // unit.
                m_minTimeLength = value;
            }
        }
        /// <summary>
        /// 最大再生時間を取得、または設定します。
        /// </summary>
        public UInt32 MaxTimeLength
        {
            get
            {
                _CheckDisposeException();
                return m_maxTimeLength;

            }
            set
            {
                _CheckDisposeException();
                m_maxTimeLength = value;
            }
        }
        /// <summary>
        /// 縦を取得、または設定します。
        /// </summary>
        public UInt32 Height
        {
            get
            {
                _CheckDisposeException();
                return m_height;
            }
            set
            {
                _CheckDisposeException();
                // Height and Width are kept apart from the min/max pairs; nothing checks that
                // MinHeight <= Height <= MaxHeight.
                m_height = value;
            }
        }
        /// <summary>
        /// 横を取得、または設定します。
        /// </summary>
        public UInt32 Width
        {
            get
            {
                _CheckDisposeException();
                return m_width;
            }
            set
            {
                _CheckDisposeException();
                m_width = value;
            }
        }
        /// <summary>
        /// 最小の高さを取得、または設定します。
        /// </summary>
        public UInt32 MinHeight
        {
            get
            {
                _CheckDisposeException();
                return m_minHeight;
            }
            set
            {
                _CheckDisposeException();
                // MinHeight is stored even if it is larger than MaxHeight.
                m_minHeight = value;
            }
        }
        /// <summary>
        /// 最小の幅を取得、または設定します。
        /// </summary>
        public UInt32 MinWidth
        {
            get
            {
                _CheckDisposeException();
                return m_minWidth;
            }
            set
            {
                _CheckDisposeException();
                m_minWidth = value;
            }
        }
        /// <summary>
        /// 最大の高さを取得、または設定します。
        /// </summary>
        public UInt32 MaxHeight
        {
            get
            {
                _CheckDisposeException();
                return m_maxHeight;
            }
            set
            {
                _CheckDisposeException();
                m_maxHeight = value;
            }
        }
        /// <summary>
        /// 最大の幅を取得、または設定します。
        /// </summary>
        public UInt32 MaxWidth
        {
            get
            {
                _CheckDisposeException();
                return m_maxWidth;
            }
            set
            {
                _CheckDisposeException();
                m_maxWidth = value;
            }
        }

        /// <summary>
        /// メソッドまたはプロパティが呼び出された時、
        /// Disposeメソッドが呼び出し済みかどうかを確認し、多重にDisposeが呼び出されたことを防ぎます。
        /// Dispose済みの場合、システムは例外を送出します。
        /// </summary>
        private void _CheckDisposeException()
        {
            // Only the flag matters. Dispose does not call this method, so a second Dispose zeroes
            // the fields again without throwing.
            if (true == m_isDispose)
            {
                // ToString() names the object in the exception; without an override, it gives the
                // full type name.
                throw new ObjectDisposedException(ToString());
            }
        }

        #region IDisposable メンバ

        /// <summary>
        /// SNS種別に対する、詳細情報を破棄します。
        /// </summary>
        /// <param name="disposing">true：Disposeメソッドからの呼び出し　false：デストラクタからの呼び出し</param>
        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)]bool disposing)
        {
            // true comes from the public Dispose. With false, the call goes through fnFinalize
            // into the public Dispose and so back here with true, and the finally block calls
            // SuppressFinalize once more.
            if (disposing == true)
            {
                //メンバクラスを破棄
                //なし

                //メンバ変数を開放
                m_minFileSize = 0;
                m_maxFileSize = 0;
                m_minTimeLength = 0;
                m_maxTimeLength = 0;
                m_height = 0;
                m_width = 0;
                m_minHeight = 0;
                m_minWidth = 0;
                m_maxHeight = 0;
                m_maxWidth = 0;

                // Set only after all fields are zeroed; from here on, every property accessor
                // throws.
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
            // The fields are zeroed first, and then finalization of this object is suppressed.
            Dispose(true);
            GC.SuppressFinalize(this);
        }
        #endregion
    }
}

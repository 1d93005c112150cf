/*
 * Describes one SNS account or server entry from the list CCL manages. It holds an index from a
 * plugin, a service alias ID, a type, a display name, a nickname, text limits, an icon path and
 * MIME type, and the accepted formats as a list of CCLSNSFormatInfo. Strings and counts are stored
 * without checks, and TextMaxSize stays a string that is never parsed here. Every accessor checks
 * the dispose flag first. Dispose(true) disposes each non-null CCLSNSFormatInfo, empties the list
 * in place and drops it, then clears the other fields and sets the flag. So another holder of the
 * same List sees it empty, and a holder of an item sees that item disposed.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace CCLForCWDC8
{
    /// <summary>
    /// CCLが管理しているSNSサーバ一覧情報を返すクラスの定義です。
    /// </summary>
    public class CCLSNSSettingListInfo : IDisposable
    {
        /// <summary>
        /// Disposeの呼び出しの有無を表します。
        /// </summary>
        private bool m_isDispose = false;

        /// <summary>
        /// プラグインが返す通し番号
        /// </summary>
        private UInt32 m_index;

        /// <summary>
        /// SNSアカウントに対するサービス識別子
        /// </summary>
        private string m_serviceAliasID = null;

        /// <summary>
        /// SNSアカウントに対する投稿先種別
        /// </summary>
        private string m_serviceType = null;

        /// <summary>
        /// SNSサーバの表示用名称
        /// </summary>
        private string m_serviceName = null;

        /// <summary>
        /// サービス（SNS）がサポートするフォーマットの数
        /// </summary>
        private UInt32 m_numFormatInfo;

        /// <summary>
        /// 取得できたフォーマット情報の個数
        /// </summary>
        private UInt32 m_numFormatInfoAvailable;

        /// <summary>
        /// SNS種別に対する投稿可能フォーマットのリスト
        /// </summary>
        private List<CCLSNSFormatInfo> m_sNSFormatInfoList = null;

        /// <summary>
        /// テキストの最大文字数
        /// </summary>
        private string m_textMaxSize = null;

        /// <summary>
        /// テキストの文字種
        /// </summary>
        private string m_textCharType = null;

        /// <summary>
        /// サービスアイコンパス
        /// </summary>
        private string m_iconPath = null;

        /// <summary>
        /// ファイルタイプ（MIME IMAGE_JPEG或はIMAGE_PNGを登録する事を推奨)
        /// </summary>
        private string m_iconMimeType = null;

        /// <summary>
        /// SNSアカウントの表示用名称
        /// </summary>
        private string m_nickName = null;

        /// <summary>
        /// CCLが管理しているSNSサーバ一覧情報を返すクラスの初期化を行います。
        /// </summary>
        public CCLSNSSettingListInfo()
        {
            // Index starts at 0, which this class cannot tell apart from an index of 0 set by the
            // plugin.
            m_index = 0;
            m_serviceAliasID = null;
            m_serviceType = null;
            m_serviceName = null;
            m_numFormatInfo = 0;
            m_numFormatInfoAvailable = 0;
            // The format list starts null, not empty, so code reading SNSFormatInfoList before it
            // is set gets null.
            m_sNSFormatInfoList = null;
            m_textMaxSize = null;
            m_textCharType = null;
            m_iconPath = null;
            m_iconMimeType = null;
            m_nickName = null;

            m_isDispose = false;
        }

        /// <summary>
        /// CCLが管理しているSNSサーバ一覧情報を返すクラスの終了処理を行います（Disposeのラッパ）
        /// </summary>
        private void fnFinalize()
        {
            // Reached only from the disposing == false branch. It calls the public Dispose, so
            // that path also disposes the format items.
            Dispose();
        }

        /// <summary>
        /// プラグインが返す通し番号を取得、または設定します。
        /// </summary>
        public UInt32 Index
        {
            get
            {
                _CheckDisposeException();
                return m_index;
            }
            set
            {
                _CheckDisposeException();
                // Stored as given; this class does not check that the index is unique across
                // entries.
                m_index = value;
            }
        }

        /// <summary>
        /// SNSアカウントに対するサービス識別子を取得、または設定します。
        /// </summary>
        public string ServiceAliasID
        {
            get
            {
                _CheckDisposeException();
                return m_serviceAliasID;
            }
            set
            {
                _CheckDisposeException();
                m_serviceAliasID = value;
            }
        }

        /// <summary>
        /// SNSアカウントに対する投稿先種別を取得、または設定します。
        /// </summary>
        public string ServiceType
        {
            get
            {
                _CheckDisposeException();
                return m_serviceType;
            }
            set
            {
                _CheckDisposeException();
                m_serviceType = value;
            }
        }

        /// <summary>
        /// SNSサーバの表示用名称を取得、または設定します。
        /// </summary>
        public string ServiceName
        {
            get
            {
                _CheckDisposeException();
                return m_serviceName;
            }
            set
            {
                _CheckDisposeException();
                m_serviceName = value;
            }
        }

         /// <summary>
        /// サービス（SNS）がサポートするフォーマットの数を取得、または設定します。
        /// </summary>
        public UInt32 NumFormatInfo
        {
            get
            {
                _CheckDisposeException();
                return m_numFormatInfo;
            }
            set
            {
                _CheckDisposeException();
                // Not checked against SNSFormatInfoList.Count.
                m_numFormatInfo = value;
            }
        }

        /// <summary>
        /// 取得できたフォーマット情報の個数を取得、または設定します。
        /// </summary>
        public UInt32 NumFormatInfoAvailable
        {
            get
            {
                _CheckDisposeException();
                return m_numFormatInfoAvailable;
            }
            set
            {
                _CheckDisposeException();
                // For example, NumFormatInfo 4 and NumFormatInfoAvailable 3 can be stored together
                // with a list of any length; the class relates none of them.
                m_numFormatInfoAvailable = value;
            }
        }

        /// <summary>
        /// SNS種別に対する投稿可能フォーマットのリストを取得、または設定します。
        /// </summary>
        public List<CCLSNSFormatInfo> SNSFormatInfoList
        {
            get
            {
                _CheckDisposeException();
                // Returns the live List, not a copy, so adding to it or disposing its items
                // affects this object.
                return m_sNSFormatInfoList;
            }
            set
            {
                _CheckDisposeException();
                // Replacing the list does not dispose the items of the earlier one; only the list
                // present when Dispose runs has its items disposed.
                m_sNSFormatInfoList = value;
            }
        }

        /// <summary>
        /// テキストの最大文字数を取得、または設定します。
        /// </summary>
        public string TextMaxSize
        {
            get
            {
                _CheckDisposeException();
                return m_textMaxSize;
            }
            set
            {
                _CheckDisposeException();
                // Kept as text, so a caller that needs a number must parse it and deal with null
                // or non-numeric values.
                m_textMaxSize = value;
            }
        }

        /// <summary>
        /// テキストの文字種を取得、または設定します。
        /// </summary>
        public string TextCharType
        {
            get
            {
                _CheckDisposeException();
                return m_textCharType;
            }
            set
            {
                _CheckDisposeException();
                m_textCharType = value;
            }
        }

        /// <summary>
        /// サービスアイコンパスを取得、または設定します。
        /// </summary>
        public string IconPath
        {
            get
            {
                _CheckDisposeException();
                return m_iconPath;
            }
            set
            {
                _CheckDisposeException();
                m_iconPath = value;
            }
        }

        /// <summary>
        /// ファイルタイプ（MIME IMAGE_JPEG(推奨）或はIMAGE_PNG）を取得、または設定します。
        /// </summary>
        public string IconMimeType
        {
            get
            {
                _CheckDisposeException();
                return m_iconMimeType;
            }
            set
            {
                _CheckDisposeException();
                // Any string is stored here, including types other than JPEG or PNG.
                m_iconMimeType = value;
            }
        }

        /// <summary>
        /// SNSアカウントの表示用名称を取得、または設定します。
        /// </summary>
        public string NickName
        {
            get
            {
                _CheckDisposeException();
                return m_nickName;
            }
            set
            {
                _CheckDisposeException();
                m_nickName = value;
            }
        }

        /// <summary>
        /// メソッドまたはプロパティが呼び出された時、
        /// Disposeメソッドが呼び出し済みかどうかを確認し、多重にDisposeが呼び出されたことを防ぎます。
        /// Dispose済みの場合、システムは例外を送出します。
        /// </summary>
        private void _CheckDisposeException()
        {
            // Dispose does not call this check, so a second Dispose runs its loop over a null list
            // and skips it without throwing.
            if (true == m_isDispose)
            {
                throw new ObjectDisposedException(ToString());
            }
        }

        #region IDisposable メンバ

        /// <summary>
        /// CCLが管理しているSNSサーバ一覧情報を返すクラスを破棄します。
        /// </summary>
        /// <param name="disposing">true：Disposeメソッドからの呼び出し　false：デストラクタからの呼び出し</param>
        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)]bool disposing)
        {
            if (disposing == true)
            {
                //メンバクラスを破棄
                //なし

                //メンバ変数を開放
                m_index = 0;
                m_serviceAliasID = null;
                m_serviceType = null;
                m_serviceName = null;
                m_numFormatInfo = 0;
                m_numFormatInfoAvailable = 0;
                // A null list is skipped entirely, so disposing an entry that never had formats
                // set only clears the other fields.
                if (null != m_sNSFormatInfoList)
                {
                    for (int index = 0; index < m_sNSFormatInfoList.Count; index++)
                    {
                        // Null slots are skipped. Each non-null item is disposed and its slot is
                        // set to null before the list is cleared.
                        if (null != m_sNSFormatInfoList[index])
                        {
                            // If the same CCLSNSFormatInfo appears twice, the second pass disposes
                            // it again; its Dispose(true) does not check the flag, so no exception
                            // is thrown.
                            IDisposable disposableItem = m_sNSFormatInfoList[index];
                            disposableItem?.Dispose();
                            m_sNSFormatInfoList[index] = null;
                        }
                    }
                    // Clear also empties the List instance that SNSFormatInfoList handed out,
                    // because both refer to the same object.
                    m_sNSFormatInfoList.Clear();
                    m_sNSFormatInfoList = null;
                }
                m_textMaxSize = null;
                m_textCharType = null;
                m_iconPath = null;
                m_iconMimeType = null;
                m_nickName = null;

                // Set last, after the children are disposed and the fields are cleared; from here
                // on, every accessor throws.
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
            // The items and fields are released first, and then finalization of this object is
            // suppressed.
            Dispose(true);
            GC.SuppressFinalize(this);
        }
        #endregion
    }
}

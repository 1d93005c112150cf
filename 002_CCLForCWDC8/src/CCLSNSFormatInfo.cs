/*
 * Describes one content format an SNS accepts: a category string, a format string, the largest
 * number of contents per post, two detail counts and a list of CCLSNSDetailInfo objects. The
 * counts and the list are set independently, and nothing here keeps NumDetailInfo,
 * NumDetailInfoAvailable and the list's Count in step. Every accessor throws
 * ObjectDisposedException once Dispose has run. Dispose(true) drops the reference to the detail
 * list without disposing its CCLSNSDetailInfo items. CCLSNSSettingListInfo disposes instances of
 * this class when it is itself disposed.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace CCLForCWDC8
{
    /// <summary>
    /// SNS種別に対する、投稿可能なフォーマットのリストを返すクラスです。
    /// </summary>
    public class CCLSNSFormatInfo : IDisposable
    {
        /// <summary>
        /// Disposeの呼び出しの有無を表します。
        /// </summary>
        private bool m_isDispose = false;

        /// <summary>
        /// コンテンツの分類
        /// </summary>
        private string m_fileCategory = null;
        /// <summary>
        /// コンテンツのフォーマット
        /// </summary>
        private string m_fileFormat = null;
        /// <summary>
        /// 一度にサービスの投稿可能なコンテンツの数(最大)
        /// </summary>
        private UInt32 m_maxContentsCount;
        /// <summary>
        /// 指定したコンテンツフォーマット毎の詳細情報数
        /// </summary>
        private UInt32 m_numDetailInfo;

        /// <summary>
        /// 取得できた詳細情報数
        /// </summary>
        private UInt32 m_numDetailInfoAvailable;

        /// <summary>
        /// SNS種別に対する投稿可能フォーマット毎の詳細情報リスト
        /// </summary>
        private List<CCLSNSDetailInfo> m_sNSDetailInfoList = null;

        /// <summary>
        /// SNS種別に対する、投稿可能なフォーマットのリストを返すクラスの初期化を行います。
        /// </summary>
        public CCLSNSFormatInfo()
        {
            // The detail list is not assigned here; it stays null from its field initializer until
            // a caller sets SNSDetailInfoList.
            m_fileCategory = null;
            m_fileFormat = null;
            m_maxContentsCount = 0;
            m_numDetailInfo = 0;
            m_numDetailInfoAvailable = 0;
            m_isDispose = false;
        }

        /// <summary>
        /// SNS種別に対する、投稿可能なフォーマットのリストを返すクラスの終了処理を行います（Disposeのラッパ）
        /// </summary>
        private void fnFinalize()
        {
            // Reached only from the disposing == false branch. It goes through the public Dispose,
            // so it ends in the same clearing as a direct Dispose call.
            Dispose();
        }

        /// <summary>
        /// コンテンツの分類を取得、または設定します。
        /// </summary>
        public string FileCategory
        {
            get
            {
                _CheckDisposeException();
                return m_fileCategory;
            }
            set
            {
                _CheckDisposeException();
                m_fileCategory = value;
            }
        }

        /// <summary>
        /// コンテンツのフォーマットを取得、または設定します。
        /// </summary>
        public string FileFormat
        {
            get
            {
                _CheckDisposeException();
                return m_fileFormat;
            }
            set
            {
                _CheckDisposeException();
                m_fileFormat = value;
            }
        }

        /// <summary>
        /// 一度にサービスの投稿可能なコンテンツの数(最大)を取得、または設定します。
        /// </summary>
        public UInt32 MaxContentsCount
        {
            get
            {
                _CheckDisposeException();
                return m_maxContentsCount;
            }
            set
            {
                _CheckDisposeException();
                // Stored without a bound; 0 is accepted like any other value.
                m_maxContentsCount = value;
            }
        }

        /// <summary>
        /// 指定したコンテンツフォーマット毎の詳細情報数を取得、または設定します。
        /// </summary>
        public UInt32 NumDetailInfo
        {
            get
            {
                _CheckDisposeException();
                return m_numDetailInfo;
            }
            set
            {
                _CheckDisposeException();
                // Not compared with the list; for example, NumDetailInfo 3 is kept as is alongside
                // a list holding two items.
                m_numDetailInfo = value;
            }
        }

        /// <summary>
        /// 取得できた詳細情報数を取得、または設定します。
        /// </summary>
        public UInt32 NumDetailInfoAvailable
        {
            get
            {
                _CheckDisposeException();
                return m_numDetailInfoAvailable;
            }
            set
            {
                _CheckDisposeException();
                // Stored independently of NumDetailInfo and of the list length.
                m_numDetailInfoAvailable = value;
            }
        }

        /// <summary>
        /// SNS種別に対する投稿可能フォーマット毎の詳細情報リストを設定、または、設定します。
        /// </summary>
        public List<CCLSNSDetailInfo> SNSDetailInfoList
        {
            get
            {
                _CheckDisposeException();
                // Returns the same List instance that was set, not a copy, so changes made through
                // it are seen by this object. It is null until set.
                return m_sNSDetailInfoList;
            }
            set
            {
                _CheckDisposeException();
                // Keeps the caller's list reference; neither the list nor its items are checked,
                // and null items are allowed.
                m_sNSDetailInfoList = value;
            }
        }

        /// <summary>
        /// メソッドまたはプロパティが呼び出された時、
        /// Disposeメソッドが呼び出し済みかどうかを確認し、多重にDisposeが呼び出されたことを防ぎます。
        /// Dispose済みの場合、システムは例外を送出します。
        /// </summary>
        private void _CheckDisposeException()
        {
            // Dispose does not call this check, so a repeated Dispose just clears the fields
            // again.
            if (true == m_isDispose)
            {
                throw new ObjectDisposedException(ToString());
            }
        }

        #region IDisposable メンバ

        /// <summary>
        /// SNS種別に対する、投稿可能なフォーマットのリストを返すクラスを破棄します。
        /// </summary>
        /// <param name="disposing">true：Disposeメソッドからの呼び出し　false：デストラクタからの呼び出し</param>
        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)]bool disposing)
        {
            if (disposing == true)
            {
                //メンバクラスを破棄
                //なし

                //メンバ変数を開放
                m_fileCategory = null;
                m_fileFormat = null;
                m_maxContentsCount = 0;
                m_numDetailInfo = 0;
                m_numDetailInfoAvailable = 0;
                // Only this reference is dropped. The CCLSNSDetailInfo items are neither disposed
                // nor removed, so a caller still holding the list sees it unchanged.
                m_sNSDetailInfoList = null;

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
            // The fields are cleared first, and then finalization of this object is suppressed.
            Dispose(true);
            GC.SuppressFinalize(this);
        }
        #endregion
    }
}

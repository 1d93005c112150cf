/*
 * Holds one device's descriptive strings (vendor name, section, model ID and name, UUID, firmware
 * version, DRS password and MAC address) as a settable record, with no validation or parsing of
 * any value. Every property accessor first calls _CheckDisposeException, so once Dispose has run,
 * any read or write throws ObjectDisposedException. Dispose(true) sets all eight strings back to
 * null and then sets m_isDispose. The public Dispose calls it and then suppresses finalization.
 * Dispose(false) goes through fnFinalize back into the public Dispose, so both paths end in the
 * same clearing step.
 */
using System;
using System.Runtime.InteropServices;

namespace CCLForCWDC8
{
    /// <summary>
    /// 機器情報を表します。
    /// </summary>
    public class CCLDeviceInfo : IDisposable
    {
        /// <summary>
        /// Disposeの呼び出しの有無を表します。
        /// </summary>
        private bool m_isDispose = false;

        /// <summary>
        /// 機種ベンダー名
        /// </summary>
        private string m_companyName = null;
        /// <summary>
        /// セクション名
        /// </summary>
        private string m_sectionName = null;
        /// <summary>
        /// 機種ベンダーが提供するモデルID
        /// </summary>
        private string m_deviceModelID = null;
        /// <summary>
        /// モデル名称
        /// </summary>
        private string m_deviceModelName = null;
        /// <summary>
        /// 機種前位
        /// </summary>
        private string m_deviceUUID = null;
        /// <summary>
        /// ファームウェアバージョン
        /// </summary>
        private string m_firmwareVersion = null;

        /// <summary>
        /// DRS認証パスワード
        /// </summary>
        private string m_dRSPassword = null;
        /// <summary>
        /// MACアドレス
        /// </summary>
        private string m_macAddress = null;

        /// <summary>
        /// 機器情報クラスの初期化を行います。
        /// </summary>
        public CCLDeviceInfo()
        {
            // Repeats the field initializer values, so a new instance starts with every string
            // null; nothing here turns null into an empty string.
            m_companyName = null;
            m_sectionName = null;
            m_deviceModelID = null;
            m_deviceModelName = null;
            m_deviceUUID = null;
            m_firmwareVersion = null;
            m_dRSPassword = null;
            m_macAddress = null;

            // The flag must be false here, or the first property access would throw.
            m_isDispose = false;
        }

        /// <summary>
        /// 機器情報クラスの終了処理を行います（Disposeのラッパ）
        /// </summary>
        private void fnFinalize()
        {
            // Calls the public Dispose, which runs Dispose(true) and then GC.SuppressFinalize. It
            // is reached only from the disposing == false branch of Dispose(bool).
            Dispose();
        }

        /// <summary>
        /// 機種ベンダー名を取得、または設定します。
        /// </summary>
        public string CompanyName
        {
            get
            {
                // Throws before the field is read, so a disposed object never hands out the null
                // that Dispose left behind.
                _CheckDisposeException();
                return m_companyName;
            }
            set
            {
                _CheckDisposeException();
                // Stores the reference as given; null and empty strings are accepted without
                // checks.
                m_companyName = value;
            }
        }

        /// <summary>
        /// セクション名を取得、または設定します。
        /// </summary>
        public string SectionName
        {
            get
            {
                _CheckDisposeException();
                return m_sectionName;
            }
            set
            {
                _CheckDisposeException();
                m_sectionName = value;
            }
        }

        /// <summary>
        /// 機種ベンダーが提供するモデルIDを取得、または設定します。
        /// </summary>
        public string DeviceModelID
        {
            get
            {
                _CheckDisposeException();
                return m_deviceModelID;
            }
            set
            {
                _CheckDisposeException();
                m_deviceModelID = value;
            }
        }

        /// <summary>
        /// モデル名称を取得、または設定します。
        /// </summary>
        public string DeviceModelName
        {
            get
            {
                _CheckDisposeException();
                return m_deviceModelName;
            }
            set
            {
                _CheckDisposeException();
                m_deviceModelName = value;
            }
        }

        /// <summary>
        /// 機種前位を取得、または設定します。
        /// </summary>
        public string DeviceUUID
        {
            get
            {
                _CheckDisposeException();
                return m_deviceUUID;
            }
            set
            {
                _CheckDisposeException();
                m_deviceUUID = value;
            }
        }

        /// <summary>
        /// ファームウェアバージョンを取得、または設定します。
        /// </summary>
        public string FirmwareVersion
        {
            get
            {
                _CheckDisposeException();
                return m_firmwareVersion;
            }
            set
            {
                _CheckDisposeException();
                m_firmwareVersion = value;
            }
        }

        /// <summary>
        /// DRS認証パスワードを取得、または設定します。
        /// </summary>
        public string DRSPassword
        {
            get
            {
                _CheckDisposeException();
                // The password is held as an ordinary managed string and is returned as is to any
                // caller of this getter.
                return m_dRSPassword;
            }
            set
            {
                _CheckDisposeException();
                m_dRSPassword = value;
            }
        }

        /// <summary>
        /// MACアドレスを取得、または設定します。
        /// </summary>
        public string MacAddress
        {
            get
            {
                _CheckDisposeException();
                return m_macAddress;
            }
            set
            {
                _CheckDisposeException();
                // Any text is stored; no MAC address format is enforced here.
                m_macAddress = value;
            }
        }

        /// <summary>
        /// メソッドまたはプロパティが呼び出された時、
        /// Disposeメソッドが呼び出し済みかどうかを確認し、多重にDisposeが呼び出されたことを防ぎます。
        /// Dispose済みの場合、システムは例外を送出します。
        /// </summary>
        private void _CheckDisposeException()
        {
            // Only the flag is tested. Dispose itself does not call this method, so a second
            // Dispose repeats the clearing without throwing.
            if (true == m_isDispose)
            {
                // ToString() supplies the object name for the exception; without an override, that
                // is the full type name, for example CCLForCWDC8.CCLDeviceInfo.
                throw new ObjectDisposedException(ToString());
            }
        }

        #region IDisposable メンバ

        /// <summary>
        /// 機器情報を破棄します。
        /// </summary>
        /// <param name="disposing">true：Disposeメソッドからの呼び出し　false：デストラクタからの呼び出し</param>
        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)]bool disposing)
        {
            // true comes from the public Dispose. With false, the else branch calls fnFinalize,
            // which re-enters here with true through the public Dispose, and the finally block
            // suppresses finalization again.
            if (disposing == true)
            {
                //メンバクラスを破棄
                //なし

                //メンバ変数を開放
                m_companyName = null;
                m_sectionName = null;
                m_deviceModelID = null;
                m_deviceModelName = null;
                m_deviceUUID = null;
                m_firmwareVersion = null;
                m_dRSPassword = null;
                m_macAddress = null;

                // Set only after the fields are cleared; from here on, every property accessor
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
            // The clearing runs first, and SuppressFinalize then keeps the finalizer queue from
            // processing this object again.
            Dispose(true);
            GC.SuppressFinalize(this);
        }
        #endregion

    }
}

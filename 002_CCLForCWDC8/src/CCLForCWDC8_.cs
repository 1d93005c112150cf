namespace CCLForCWDC8
{
	/// <summary>
	/// 保存オプション
	/// </summary>
	public enum CCLSaveStatus
	{
		/// <summary>
		/// 保存なし
		/// </summary>
		NONE = 0,

		/// <summary>
		/// CCL1.0_I/F互換(ログイン名のみ保存)
		/// </summary>
		LOGINNAME = 1,

		/// <summary>
		/// ログイン名とログインパスワード保存
		/// </summary>
		BOTH = 2,
		
		/// <summary>
		/// 保存関連メソッドは利用不可
		/// </summary>
		NO_USE = 8
	}
	/// <summary>
	///	プロモーションネットワーククライアントライブラリを利用するコンポーネントID
	/// </summary>
	public enum CCLErrorComponentID : byte
	{
		
		/// <summary>
		/// コンポーネントエラーなし
		/// </summary>
		NONE = 0,
		
		/// <summary>
		/// CCL
		/// </summary>
		CCL = 1,	
		
		/// <summary>
		/// CCLForCWDC8
		/// </summary>
		CCLForCWDC8  = 2,
		
	}

	/// <summary>
	/// エラーコード
	/// </summary>
	public enum CCLErrorID : ushort
	{
		
		#region エラーコード
		/// <summary>
		/// エラーなし
		/// </summary>
		NONE = 0x000,

		/// <summary>
		/// 正常終了
		/// </summary>
		SUCCESS = 0x001,

		/// <summary>
		/// バッファエラー（バッファ不足）
		/// </summary>
		BUFFER_SHORT = 0x002,

		/// <summary>
		/// キャンセルエラー
		/// </summary>
		CANCEL = 0x003,

		/// <summary>
		/// パラメータ：桁オーバー
		/// </summary>
		PARAMETER_TOO_LONG = 0x006,

		/// <summary>
		///　ログインキャンセル
		/// </summary>
		LOGIN_CANCEL = 0x007,

		/// <summary>
		/// MIME許可エラー
		/// </summary>
		ERR_DOWNLOAD_MIME = 4354,

		/// <summary>
		///　通信エラー関係
		/// </summary>
		ERR_CONNECT = 33024	, // 0x00008100

		/// <summary>
		///　HTTPエラー
		/// </summary>
		ERR_HTTP = 33280, // 0x00008200

		/// <summary>
		/// 商材単位-現状回復ポリシーエラー
		/// </summary>
		OUT_OF_SERVICE = 0x200,

		/// <summary>
		/// 登録方法種別エラー
		/// </summary>
		ERR_REGTYPE  = 0x100,

		/// <summary>
		/// 記録型番不足
		/// </summary>
		LIST_SHORTAGE = 0x005,

		/// <summary>
		/// 記録型番数オーバー
		/// </summary>
		CONTENTSNUM_OVER = 0x004,

		/// <summary>
		///　音響の失敗
		/// </summary>
		DL_FAILURE_SOUND = 0x1004,

		/// <summary>
		///　動画の失敗
		/// </summary>
		DL_FAILURE_MOVIE = 0x1002,

		/// <summary>
		///　画像の失敗
		/// </summary>
		DL_FAILURE_IMAGE = 0x1001,

		/// <summary>
		///　音響、動画、画像を含む失敗
		/// </summary>
		DL_FAILURE = 0x1000,

		/// <summary>
		///	フラグ：FALSE
		/// </summary>
		FLAG_FALSE = 0xFF00,

		/// <summary>
		///	フラグ：TRUE
		/// </summary>
		FLAG_TRUE = 0xFF01,

		/// <summary>
		///	アップロードの継続
		/// </summary>
		UPLOAD_CONTINUE = 999,

		/// <summary>
		/// ダウンロードサイズエラー
		/// </summary>
		ERR_DOWNLOAD_SIZE = 0x1101,

		/// <summary>
		///　不明なブラウザ
		/// </summary>
		BROWSERUNKNOWN = 0x2200,

		/// <summary>
		///　不明なURL
		/// </summary>
		URLUNKNOWN = 0x2100,
		
		/// <summary>
		/// プロキシ認証方式が非対応のエラー
		/// </summary>
		ERR_PROXY = 33536, // 0x00008300

		/// <summary>
		/// プロキシサーバへの接続が確立したエラー
		/// </summary>
		PROXY_ESTABLISHED = 33537, // 0x00008301


		/// <summary>
		/// PCA_仮想ドライバ下位層インターフェイスのエラー
		/// </summary>
		ERR_CAPI = 33792, // 0x00008400

                /// <summary>
                ///	PCA_仮想ドライバ下位層インターフェイスのタイムアウトエラー
                /// </summary>
                ERR_CAPI_TIMEOUT = 33793, // 0x00008401

		/// <summary>
		/// システム処理エラー
		/// </summary>
		ERR_SYSTEM = 34816, // 0x00008800

		/// <summary>
		/// ダウンロードファイルの書き込みエラー
		/// </summary>
		ERR_CANT_WRITE= 34817, // 0x00008801

		/// <summary>
		///　画像ダウンロード失敗エラー
		/// </summary>
		ERR_FILE_NOT_FOUND = 34818,	// 0x00008802
		
		/// <summary>
		/// プロトコルのバージョンエラー
		/// </summary>
        PROTOCOL_VERSION = 0xfffe,

		/// <summary>
		/// 不明なエラー
		/// </summary>
		INVALID = 0xFFFF,


		/// <summary>
		///　メンテ中
		/// </summary>
		MAINTENANCE = 16640, // 0x00004100

		/// <summary>
		///　契約書ページかも
		/// </summary>
		TANDC = 16896 // 0x00004200

		#endregion
	}

	/// <summary>
	/// 登録方法種別
	/// </summary>
	public enum CCLRegType
	{
		/// <summary>
		/// 不明
		/// </summary>
        NONE = -1, // 0xFFFFFFFF
		
		//	登録方法種別
		/// <summary>
		/// デジタルカメラまたはカメラ機能付携帯電話機
		/// </summary>
		CAMERA = 1,
		
		/// <summary>
		/// デジタルカメラプリント対応のプリンタ
		/// </summary>
        PRINTER = 2 
	}
	
	/// <summary>
	/// 原稿状態
	/// </summary>
	public enum CCLProgressStatus
	{

		/// <summary>
		///　原稿構造解析情報
		/// </summary>
		INFO = 17,	// $#010 
		
		/// <summary>
		///　大まかな完了状態
		/// </summary>
		COMP = 19, // $#012 
		
	}

	/// <summary>
	/// 進捗割込み関数
	/// </summary>
	/// <param name="callbackType"> $#006  </param>
	/// <param name="refer"> $#006  </param>
	/// <returns></returns>
	public delegate uint CCLProgressCBR(uint callbackType, object refer);
}

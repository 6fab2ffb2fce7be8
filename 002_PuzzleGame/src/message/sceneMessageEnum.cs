/// <summary>
/// メッセージのデータファイル設定enumまとめ
/// </summary>
namespace message
{
	/// <summary>
	/// Each member's value is its position in this list, starting at zero, so the message data file
	/// must keep its entries in the same order. Inserting or removing a member shifts every later
	/// value and makes every later message id point at the wrong text.
	/// </summary>
	public enum e_decoration
	{
		KWS_PASS_IN_MES = 0,	// パスワード入力 説明文
		KWS_PASS_WARNING,		// パスワード入力 ダイアログ説明
		KWS_PASS_SET_MES,		// パスワード入力 説明文 設定時
		KWS_PASS_SET_WARNING,	// パスワード入力 ダイアログ説明 設定時
		/// <summary>
		/// Members with no value of their own count up by one from the member before, so this
		/// member is 4 and the inn messages begin at 5.
		/// </summary>
		KWS_PASS_DEFAULT,		// KAKINパスワードを初期化します。
		
		// 宿屋
		LB_UI_MSG_1,
		LB_UI_MSG_2,
		LB_UI_MSG_3,
		LB_UI_MSG_4,
		LB_UI_MSG_5,
		LB_UI_DIALOG_MSG_1,		// 宿屋のデータ初期化中です。
		LB_UI_DIALOG_MSG_2,		// 宿屋のデータ初期化が完了しました。
		LB_UI_DIALOG_MSG_3,		// 宿屋のデータ初期化に失敗しました。
		
		// 倉庫
		RM_UI_MSG_1,
		RM_UI_MSG_2,
		RM_UI_MSG_3,
		RM_UI_BUT_DEL,			// 削除
		RM_UI_BUT_USE,			// 使う
		RM_UI_BUT_CHANGE,
		/// <summary>
		/// This text starts with a particle, so the screen presumably places an item name in front
		/// of it.
		/// </summary>
		RM_UI_DEL_MSG,			// を削除しますか？
		RM_UI_USE_MSG,			// を使いますか？
		RM_UI_CHANGE_MSG,
		RM_UI_CON_DEL_MSG,		// 削除してよろしいですか？
		/// <summary>
		/// The existing comment shows an escaped newline, which suggests the stored text can span
		/// two lines.
		/// </summary>
		RM_UI_OVERWRITE_MSG,	// データには既にアイテムが入っています。\n新しいアイテムで上書きしますか？
		RM_UI_CAUTION_MSG,
		
		// 目利き屋（図鑑）
		IF_UI_TAB_MSG_1,
		IF_UI_TAB_MSG_2,
		IF_UI_TAB_MSG_3,
		IF_UI_BUT_1,			// 魚
		IF_UI_BUT_2,			// 餌
		IF_UI_BUT_3,			// ロッド
		IF_UI_BUT_4,			// 称号
		IF_UI_BUT_5,			// 履歴
		IF_UI_DIALOG_BUT_1,		// 全て
		/// <summary>
		/// The four filter buttons follow one another, so code that derives a star rating from the
		/// button order depends on this ordering.
		/// </summary>
		IF_UI_DIALOG_BUT_2,		// ★　１　★
		IF_UI_DIALOG_BUT_3,		// ★★　２　★★
		IF_UI_DIALOG_BUT_4,		// ★★★　３　★★★
		IF_UI_DIALOG_MSG_1,
		IF_UI_DIALOG_MSG_2,
		IF_UI_DIALOG_MSG_3,
		IF_UI_NOT_INFO,			// 釣り記録データがありません。
		IF_UI_NOT_PRESENT,		// をプレゼント
		IF_UI_NOT_FRIEND,		// 登録していないので実行できません。
		
		// オプション
		OP_UI_TITLE,			// 設定
		OP_UI_BUT_MSG_1,		// アイテム引き継ぎ
		OP_UI_BUT_MSG_2,		// お問い合わせ
		OP_UI_BUT_MSG_3,		// ゲーム一般
		OP_UI_BUT_MSG_4,
		OP_UI_BUT_MSG_5,		// クレジット
		OP_UI_BUT_MSG_6,		// プレイ時間
		OP_UI_BUT_MSG_7,		// 言語設定
		OP_UI_BUT_MSG_8,
		OP_UI_BUT_MSG_9,		// フレンド一覧
		OP_UI_BUT_MSG_10,		// 申請中
		OP_UI_BUT_MSG_11,		// ライセンス情報
		OP_UI_BUT_MSG_12,		// プライバシー／利用規約
		OP_UI_BUT_MSG_13,
		OP_UI_BUT_MSG_14,
		OP_UI_PROFILE_MSG,
		OP_UI_BUT_MSG_15,		// フレンド申請
		OP_UI_INVITATION_MSG,	// フレンドに招待する
		OP_UI_MYID_MSG,			// マイＩＤ
		OP_UI_GET_FRIEND_ID_MSG,// フレンドのＩＤを教えてもらいました
		OP_UI_INPUT_ID,			// フレンドＩＤを入力する。
		OP_UI_TAP_INPUT,		// タップで入力
		OP_UI_BUT_MSG_16,		// 登録する
		OP_UI_SIRIAL_MSG,		// シリアルＩＤ
		OP_UI_CODE_INPUT,		// 引き継ぎコード入力する。
		OP_UI_BUT_MSG_17,		// 貼り付け
		OP_UI_BUT_MSG_18,		// 貼り付ける
		OP_UI_PW_INPUT_MSG,		// パスワード入力する。
		OP_UI_PW_INPUT_MSG_1,	// 認証パスワードを入力してください。
		OP_UI_BUT_MSG_19,		// 入力する
		OP_UI_MSG_1,
		OP_UI_PW_MSG_2,
		OP_UI_MSG_3,
		OP_UI_PW_MSG_3,
		OP_UI_MSG_4,			// サーバーとの通信に失敗しました。
		OP_UI_SET_MSG_1,
		OP_UI_SET_MSG_2,
		OP_UI_SET_MSG_3,
		OP_UI_SET_MSG_4,
		OP_UI_SET_MSG_5,
		OP_UI_SET_MSG_6,
		OP_UI_SHOP_MSG_1,
		OP_UI_SHOP_MSG_2,
		OP_UI_SHOP_MSG_3,
		OP_UI_SHOP_MSG_4,
		OP_UI_SHOP_BUT_1,		// 売却
		OP_UI_SHOP_BUT_2,		// 生成
		OP_UI_SHOP_BUT_3,		// リセット
		OP_UI_RANK,				// ランク
		OP_UI_ID,				// ＩＤ
		OP_UI_MSG_5,			//データを引き継ぎますか？
		OP_UI_MSG_5_NG,			//データを引き継ぎません。
		OP_UI_MSG_6,			//パスワードをクリアしました。
		OP_UI_MSG_7,			//パスワードを更新しました。
		OP_UI_MSG_8,			//パスワードが間違っています。
		OP_UI_ADD_FURNITURE_TITLE_MSG,	//家具が足りない
		OP_UI_ADD_FURNITURE_MSG,		//この条件にすると、家具が足りなくなります。
		OP_UI_ADD_PICKEL_TITLE_MSG,		//餌が足りない
		OP_UI_ADD_PICKEL_MSG,			//この条件にすると、餌が足りなくなります。
		OP_UI_BUT_MSG_20,
		OP_UI_FURNITURE_LIMIT_MSG,
		OP_UI_PICKEL_LIMIT_MSG,
		OP_UI_DIFFICULTY,		// 難易度
		OP_UI_CONDITIONS,		// 条件
		OP_UI_REWARD,			// 報酬
		
		/// <summary>
		/// The stamina messages begin at 2 with no member for 1. Adding that member here would
		/// shift every value that follows.
		/// </summary>
		STAMINA_MSG_2,
		STAMINA_MSG_3,
		
		// 仕分け
		SORT_BUT_MSG_1,
		SORT_BUT_MSG_2,
		SORT_BUT_MSG_3,
		SORT_BUT_MSG_4,
		SORT_BUT_MSG_5,
		SORT_BUT_MSG_6,
		SORT_BUT_MSG_7,
		SORT_BUT_MSG_8,
		SORT_BUT_MSG_9,
		SORT_BUT_MSG_10,
		SORT_BUT_MSG_11,
		SORT_BUT_MSG_12,
		SORT_BUT_MSG_13,
		SORT_BUT_MSG_14,
		SORT_BUT_MSG_15,
		SORT_BUT_MSG_16,
		SORT_BUT_MSG_17,
		ORDER_BUT_MSG_1,		// 昇順
		ORDER_BUT_MSG_2,		// 降順
		CL_FURNITURE_NUM_MSG,	// 数量：
		CL_FURNITURE_LOCK_MSG,	// お気に入り登録
		CL_FURNITURE_NOT_CREATE, // この家具は、作成できません。
		
		CL_FURNITURE_SELL_MSG_1,	// お気に入り登録されている家具です。
		CL_FURNITURE_SELL_MSG_2,	// を売却しますか？
		CL_FURNITURE_SELL_MSG_3,	//  を売却しました。
		
		CL_MAT_MSG_1,
		/// <summary>
		/// The name-change confirmation is split into two ids, and the dialog presumably joins them
		/// with the new name in between.
		/// </summary>
		MAT_DIALOG_MSG_1,		//名前を変更して
		MAT_DIALOG_MSG_2,		//よろしいですか？
		MAT_DIALOG_MSG_3,		//名前を変更しました。
		MAT_STAGE_BUT_MSG_1,
		MAT_STAGE_BUT_MSG_2,
		
		MAT_STAGE_MSG,
		MAT_TITLE_KIDS,			// 子供用
		MAT_TITLE_MSG,
		
		//カキン
		KAKIN_PASSWORD_ERROR,	//パスワードが違います。
		KAKIN_PASSWORD_SUCCESS,	//パスワードが一致しました。
		
		SCORE_BONUS_MSG,		// ボーナス
		SCORE_BONUS_MSG_1,		// ボーナス獲得
		SCORE_BONUS_MSG_2,
		SCORE_BONUS_MSG_3,
		SCORE_BONUS_MSG_4,
		SCORE_BONUS_MSG_5,
		
		//一口MSG
		DAILY_ACHIEVE,
		CHALLENGE_ACHIEVE,
		NEW_FURNITURE,
		FURNITURE_CREATE,
		
		NOT_SPACE,
		FURNITURE_NOT_PUT,
		FURNITURE_NOT_PUT_RANGEOVER,
		
		//フレンド
		FRIEND_APPLAUSE, //拍手を送る
		FRIEND_APPROVAL, //許可しました
		FRIEND_REQUEST,  //申請しました
		
		OP_UI_BUT_MSG_21, //フレンド申請取消す
		
		//図鑑メニュー
		F_MENU_BUT_1,
		F_MENU_BUT_2,
		F_MENU_BUT_3,
		F_MENU_BUT_4,
		F_MENU_BUT_5,
		F_MENU_BUT_6,
		F_MENU_BUT_7,
		
		/// <summary>
		/// NEW_FURNITURE_2 sits between menu buttons 7 and 8, so menu button 8 is not one more than
		/// menu button 7.
		/// </summary>
		NEW_FURNITURE_2,
		
		F_MENU_BUT_8,
		F_MENU_BUT_9,
		F_MENU_BUT_10,
		F_MENU_BUT_11,
		
		CONTINUEDIALOG_MESSAGE,
		CONTINUEDIALOG_YES,
		CONTINUEDIALOG_NO,
		BANNER_WEBVIEW_TITLE,
		
		//NGワード
		NGWARD_NAME,
		NGWARD_COMMENT,		//コメント
		NGWARD_BOTH,		//両方含む

		MOVIE_DIALOG,		//動画ダイアログ
		
		CONTINE_FAILED,		//コンティニュー失敗
		
		FURNITURE_SET_OVER_MSG,				//設置個数上限（ゲーム画面）
		FURNITURE_CREATE_SET_OVER_MSG,		//設置個数上限（作成画面）
		FURNITURE_CREATE_NOT_SPACE_MSG,		//作成画面で設置できない
		
		MOVIE_DL_ERROR_MSG,					//動画のダウンロードに失敗
		MOVIE_DATA_ERROR_MSG,				//動画の展開に失敗
		
		MOVIE_VIEW,							//ムービー
		MOVIELIST_TITLE,					//再生可能な動画一覧

		DIALOG_SB_EXPLAIN_F,
		DIALOG_SB_EXPLAIN_SB,
		
		LABEL_WINDOWICON_DOOR,
		LABEL_WINDOWICON_BOOKCHELF,
		LABEL_WINDOWICON_POST,
		LABEL_WINDOWICON_TV,
		LABEL_WINDOWICON_BLACKSMITH,
		LABEL_WINDOWICON_GACHA,
		LABEL_WINDOWICON_TELL,
		LABEL_WINDOWICON_ETC,
		LABEL_WINDOWICON_KIDS,
		NEW_FURNITURE_SP,
		RANKING_EVENT,
		TEAMRANKING_EVENT,
		/// <summary>
		/// New members belong after this one, so existing values keep their positions in the data
		/// file.
		/// </summary>
		COMPANYRANKING_EVENT,
	};
	
	// 難易度
	internal enum e_difficultymes
	{
		/// <summary>
		/// This value is zero, so a zeroed or default difficulty displays the first label.
		/// </summary>
		YASASHII = 0,
		HUTUU,
		MUZUKASHII,
		GEKIMUZU,
	};
};

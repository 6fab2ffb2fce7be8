using UnityEngine;

namespace message {
    /// <summary>
    /// No access modifier, so this enum is internal; BAN_END is 1, the count of entries before it,
    /// only while it stays last.
    /// </summary>
    enum e_ban
    {
        BAN_00001,//ピクル
        BAN_END,
    }
    /// <summary>
    /// Internal as well; CATEGORY_n has value n − 1, so CATEGORY_21 is 20.
    /// </summary>
    enum e_catalogcategory
    {
        CATEGORY_1, // カテゴリー
        CATEGORY_2,
        CATEGORY_3,
        CATEGORY_4,
        CATEGORY_5,
        CATEGORY_6,
        CATEGORY_7,
        CATEGORY_8,
        CATEGORY_9,
        CATEGORY_10,
        CATEGORY_11,
        CATEGORY_12,
        CATEGORY_13,
        CATEGORY_14,
        CATEGORY_15,
        CATEGORY_16,
        CATEGORY_17,
        CATEGORY_18,
        CATEGORY_19,
        CATEGORY_20,
        CATEGORY_21, // ガチャ魔法モード
    }
    
    /// <summary>
    /// Ids are implicit from DECIDE = 0; inserting or removing one renumbers all that follow, so
    /// new ids go after JEM_SHORTAGE.
    /// </summary>
    public enum e_common
    {
        DECIDE, // 決定
        CANCEL, // キャンセル
        OK,     // 確認
        NO,     // いいえ
        CLOSE,  // 閉じる
        RETURN, // もどる
        GET_PRESENT, // いただく

        /// <summary>
        /// OK2 is 7, right after GET_PRESENT; placing it apart from OK leaves OK at 2.
        /// </summary>
        OK2,    // はい

#region ショップ処理
        // 所持ジェムがショートしている場合の文言
        FREE_JEM_SHORTAGE,	// 問か無料ジェムがありません

        // 所持課金ジェムがショートしている場合の文言
        SURCHARGE_JEM_SHORTAGE,// 課金ジェムがありません

        SHOP_JEM_MSG,	// ジェムが足りません　ジェムを購入しますか？
        SHOP_JEM_NUM,	// ［残り数／１日］
        SHOP_JEM_PRICE,	// ［ \ＸＸＸの価格 ］
        SHOP_BUT_BUY,	// 購入する

        /// <summary>
        /// Region markers add no values, so LIMIT_GOLD directly follows SHOP_TITLE.
        /// </summary>
        SHOP_TITLE,// 「お店」の文字列
#endregion

        LIMIT_GOLD,		// お金が上限に達しています
        LIMIT_SIZUKU,	// シズクが上限に達しています
		LIMIT_PIKEL,    // ピクルが上限に達しています
		LIMIT_STONE,	// キューブが上限に達しています
		LIMIT_FURNITURE,// 家具数が上限に達しています
		LIMIT_JEM,		// ジェムが上限に達しています
		LIMIT_MATERIAL,	// 素材が上限に達しています
		LIMIT_STAMINA,	// スタミナが上限に達しています

        NET_CONNECT,    // 通信中
        NET_ERR,        // 通信エラー
        KIYAKU_PLAY,    // 規約の確認
        CONSENT_YES,    // 規約に同意する
        CONSENT_NO,     // 規約に同意しない

        // アルバム

        LOCK_TAB,           // このタブは開放できません。
        SELL,               // 売却
        EXPAND,             // 最後まで見る
        RECOVER,            // 再生する
        CAN_NOT_SELECT,     // この剥がしは戻せません
        GOLD_SHORTAGE,      // いちごリーフが足りません。
        STONE_SHORTAGE,	    // キューブが足りません。

        // 編成
        STRENGTH,           // 限界突破

        // 所持上限時にジェム購入確認ダイアログの文言
        LIMIT_JEM_BUT_BUY,

        // ピクル情報のダイアログ文言
        LIMIT_FURNITURE_CREATE,	// 家具が上限です 入居しますか

        FRIEND_SCENE,// つながり画面に表示する文言

        // 売却上限
        LIMIT_SELL, // 上限に達しました

        // ゴールボタン
        REVIEW_MSG_1,
        REVIEW_MSG_2,
        LATER, // 今は見送る
        DL_BUT_TEXT, // アセットバンドルの数値表示
        DL_DIALOG_TEXT,

        SOME_RECEIVE, // お礼 			先着_名さま

        CAMPAIGN_EXPUP, // 突破でExPがもらえるキャンペーン中のテキストメッセージ	2016/10/1～2016/10/31 はまだ利用可能です

        CAMPAIGN_COMBINEUP, // 合成アップキャンペーン中のテキストメッセージ	2016/10/1～2016/10/31 はまだ利用可能です

        CAMPAIGN_MATERIALUP, // 素材ドロップアップキャンペーン中のテキストメッセージ	2016/10/1～2016/10/31 はまだ利用可能です

        STAMINA_JEM_SELECT, // スタミナを回復するジェムを選択してください。
        LIMIT_PIKEL_ITEM, // ピクルを登録できる上限数に達しているため、これ以上のピクルは登録できません。
        CACHE_CLEAR_MSG,	// キャッシュ消去完了
        STAMINA_RECOVER, // スタミナが回復しました

		PICKEL_LIMIT_UP,	// ピクルの登録上限数が[FFDD58]10[-]から10増えました。
		FURNITURE_LIMIT_UP,	// 家具の登録上限数が[FFDD58]5[-]から5増えました。

        DOWNLOAD_SUCCESS,
        DOWNLOAD_FAILURE,

        /// <summary>
        /// TIMEUNIT_YEAR through TIMEUNIT_SECOND are consecutive, largest unit first; keep them
        /// adjacent and in this order if code steps through them by value.
        /// </summary>
        TIMEUNIT_YEAR,
        TIMEUNIT_MONTH,
        TIMEUNIT_WEEK,
        TIMEUNIT_DAY,
        TIMEUNIT_HOUR,
        TIMEUNIT_MINUTE,
        TIMEUNIT_SECOND,
        REST,

        NOT_BOX_GACHA, // 箱ガチャのみガチャを回してください

        CAN_NOT_RESET_GACHA,//箱ガチャは初期化できません
        CAN_NOT_RESET_NOT_PLAY_GACHA,// 未回転の為、初期化できません

        USER_ID, // つながりID

        RESET_DIALOG, // 初期化の確認

        PASSEDTIME,//以下経過

		SHOP_OMAKE, // 限定

        SHOP_ONLYONCE,

		PICKEL_SKILL,// ピクルスキル

        PICKEL_SKILL_EVENT,// イベント限定スキル

        ERROR_TRADE_INFO_NOT_EXIST,		// トレード情報が存在しません。

        ERROR_TRADE_INFO_TIME_ENDED,	// トレード情報の期間外です。

        ERROR_GOODS_NOT_EXIST,		// トレード商品が見つかりません。

        ERROR_GOODS_TIME_ENDED,		// 商品の期間外です。

        ERROR_GOODS_EXCHANGE_LIMIT_OVER,	// 交換回数が上限に達しています。

        ERROR_GOODS_CONSUME_ITEM_NOT_ENOUGH,	// 交換に必要なアイテムが足りません。

        /// <summary>
        /// SHOP_OMAKE2 sits well after SHOP_OMAKE, so their values are not adjacent.
        /// </summary>
        SHOP_OMAKE2, // おまけ


        GACHA_TYPE_WRONG,            //ガチャ種類を間違えました

        GACHA_GETPICKELLIST_TITLE,          // ろ過ガチャで排除するピクル一覧

        GACHA_GETMATERIALLIST_TITLE,             // 交換ガチャで交換したアイテム一覧

		TAPJOY_FAILED_MSG_SHOP, // 動画の再生に失敗しました。不具合が発生しております。

		TAPJOY_FAILED_MSG_TV, // 動画の再生に失敗しました。連続でプレイしている可能性があります。
		TAPJOY_FAILED_MSG_GACHA, // 動画の再生に失敗しました。連続でプレイしている可能性があります。
		TAPJOY_FAILED_MSG_EXPAND, // 動画の再生に失敗しました。連続でプレイしている可能性があります。

		TAPJOY_FAILED_MSG_NOT_ENOUGH_JEM, // ジュエルが足りません jewel
		TAPJOY_FAILED_MSG_NOT_ENOUGH_FREE_JEM, // フリージュエルが足りません freejewel

		TAPJOY_FAILED_MSG_PUZZLE_NOT_ENOUGH_JEM, // 1{0}
		TAPJOY_FAILED_MSG_PUZZLE_NOT_ENOUGH_FREE_JEM, // 2{0}

		TAPJOY_FAILED_MSG_PUZZLE, // ジェムの購入
        
		TAPJOY_MOVIE_START, // 動画広告を再生します。

        GACHA_CONSUME_PICKEL_SHORTAGE,
        GACHA_EXCHANGE_TYPE_MISTAKE,
        GACHA_PLAYER_PICKEL_NOT_EXIST,
        GACHA_MASTER_NOT_EXIST,
        GACHA_CONSUME_PICKEL_RARITY_MISTAKE,
        GACHA_SCHEDULE_MASTER_NOT_EXIST,
        GACHA_SCHEDULE_OUT_OF_TERM,
        GACHA_CONSUME_ITEM_NOT_ENOUGH,
        GACHA_TICKET_NOT_TRY,   // ガチャ引き換えチケットの利用可能回数が利用上限に達しています。

        LIMIT_TICKET,	// ガチャ引き換えチケットが上限に達しています
        NEXT,   // 次回予告
        GACHATICKET_TITLE, // 引き換えチケット
        TICKET_TERM,    // ガチャ引き換えチケットの利用可能期間が過ぎています。

        NO_ENABLE_TICKET,	// 現在利用できるガチャ引換チケットを一枚も所持しておりません。

        SHOP_NO_PURCHASE,
        JEM_SHORTAGE, // ジェムがショート
    }
}

/******************************************************
	
	sceneMessageFriendEnum.cs
	
	フレンド画面で使用するMSGデータファイルのどこにあるかを定義
	
******************************************************/


namespace message
{
	/// <summary>
	/// Members carry no explicit values, so PLAYER_NOT_FOUND is 0 and each member is one more than
	/// the one above it; the 43 members span 0 to 42.
	/// </summary>
	internal enum e_friend{
		PLAYER_NOT_FOUND,
		FRIEND_ALLOW,
		FRIEND_DELETE,
		FRIEND_ALREADY_APPLY,			// すでにしんせいしてます
		FRIEND_ALREADY_REQUEST,
		FRIEND_ALREADY_RECEIVE,
		FRIEND_REQUEST,					// しんせいしました
		FRIEND_REJECT,
		FRIEND_APPLAUSE,
		FRIEND_ALREADY_APPLAUSE,
		FRIEND_GO_ROOM_BTN,
		FRIEND_REQUEST_BTN,
		FRIEND_DELETE_BTN,				// さくじょ
		FRIEND_REQUEST_CANCEL_BTN,		// しんせいとりけし
		FRIEND_APPLY_BTN,				// うけいれ
		FRIEND_REJECT_BTN,				// おことわり
		/// <summary>
		/// FRIEND_DAY_AGO, FRIEND_HOUR_AGO and FRIEND_MINUTE_AGO are 16, 17 and 18.
		/// </summary>
		FRIEND_DAY_AGO,
		FRIEND_HOUR_AGO,				// じかんまえ
		FRIEND_MINUTE_AGO,				// ふんまえ
		FRIEND_GIFT_DECIDE,
		FRIEND_GIFT_SEND,				// プレゼントを送る
		FRIEND_GIFT_TITLE,
		FRIEND_GIFT_BUTTON,				// 送る
		FRIEND_LIST_TITLE,				// ともだちいちらん
		FRIEND_APPLY_LIST_TITLE,
		FRIEND_RECEIVE_LIST_TITLE,		// 送られてきた小道具
		FRIEND_APPLAUSE_LIST_TITLE,		// 拍手を送った冒険者
		FRIEND_COOP_FACEBOOK,
		FRIEND_GIFT_SENT1,
		FRIEND_GIFT_SENT2,				// を 送りました。
		FRIEND_GIFT_SENDMESSAGE,
		FRIEND_GIFT_OWNNUM,				// 所有数
		FRIEND_NOGIFT_RECIEVE,
		FRIEND_RECIEVEGIFT,
		FRIEND_GIFTTIME,				// 経過時間
		FRIEND_GIFTSENDER,
		FRIEND_GIFTMESSAGE,				// ***メッセージ***
		FRIEND_ISGIFTRETURN,			// 送られた小道具どうする？
		FRIEND_GOGIFTRETURN,
		FRIEND_PICKELLIST_FLOOR,
		FRIEND_PICKELLIST_NAME,
		FRIEND_GIFT_BONUS,
		/// <summary>
		/// FRIEND_GIFT_BONUS_NUM is the last member, 42; entries added after it take 43 and up
		/// without renumbering any existing member.
		/// </summary>
		FRIEND_GIFT_BONUS_NUM
	};
};

//------------------------------------------------------------------------------
public static class AnalyticsTokenList
{
	/// <summary>
	/// Tokens are looked up by enum position, so the order of this array must match
	/// AdjustEventTokenID entry for entry; inserting or removing a token shifts every later lookup.
	/// </summary>
	private static readonly string[] ANDROID_ADJUST_EVET_TOKEN =
	{
		"4awl4f", //	初回課金商品の購入者数 
		"b7iw8s", //	初回課金商品の購入額 
		"9t4og9", //	課金商品の購入者数  
		"lskka0", //	課金商品の購入額  
		"kbzm0e", //	チュートリアルを終えた数 
		"d5ptk0", //	初回起動 (回) 
		string.Empty, //	招待 (no token in this list) 
		"3w667c", //	ユーザー数（年齢） 
		"pmshc9", //	ユーザー数（性別・男） 
		"s6eve9", //	ユーザー数（性別・女） 
		"6ft9bq", //	ユーザー数（性別・他） 
		"p9l0pd", //	Facebook x0の招待人数 
		"fqklhs", //	Twitter x0の招待人数 
		"hwyfq6", //	Line x0の招待人数 
		"yfsljf", //	Instagram x0の招待人数 
		"hcn6i9", //	Facebook 招待する 
		"djlew5", //	Facebook 拡散 
		"h7b6x6", //	Twitter 拡散 
		"gk6bt4", //	Line	拡散 
		"xauak6", //	Instagram	拡散 
		"p1rhb5", //	Facebook	拡散回数 
		"ewwtx5", //	Twitter	拡散回数 
		"nw2p09", //	Line	拡散回数 
		"vr0bev", //	Instagram	拡散回数 
		"54ssmn", //	ピッケルストアからすごく後で行く UU 
		"uco2ou", //	ピッケルストアからすごく後で行く 
		"ussxdk", //	ガチャからすごく後で行く UU 
		"bftj4t", //	ガチャからすごく後で行く 
		"r44lvj", //	ワールドからすごく後で行く UU 
		"y2w1sz", //	ワールドからすごく後で行く 
		"zeqjp2", //	ステージからすごく後で行く UU 
		"q4x35o", //	ステージからすごく後で行く 
		"riwwhv", //	ステージセレクト館家具ページの表示 UU 
		"l3bj44", //	ステージセレクト館家具ページの表示 
		"u0hkk1", //	ステージセレクトクリエイト家具ページの表示 UU 
		"wisvlu", //	ステージセレクトクリエイト家具ページの表示 
		"nexurs", //	マテリアルコレクション UU 
		"p973he", //	マテリアルコレクション 
		"w35v5q", //	ホームランキング UU 
		"brlwkd", //	ホームランキング 
		"wbaz46", //	リンクランキング UU 
		"gnydkd", //	リンクランキング 
		"4l7oc6", //	イベントランキング UU 
		"2ez6nh", //	イベントランキング 
		"8aklpn", //	報酬ランキング UU 
		"fpbofm", //	報酬ランキング 
		"prw1ou", //	リザルトから家具作成 UU 
		"b5z302", //	リザルトから家具作成 
		"djoqgg", //	ガチャから家具合成 UU 
		"w8utlt", //	ガチャから家具合成 
		"lhgqev", //	リザルトから家具合成 UU 
		"ecw788", //	リザルトから家具合成 
		"sbxzs0", //	リザルトから応援協力ボタン押下 UU 
		"odd6am", //	リザルトから応援協力ボタン押下 
		"7ry2r5", //	最近のフレンドから掘る選択 UU 
		"ntsdf8", //	最近のフレンドから掘る選択 
		"x1qznh", //	ガチャからステージセレクト UU 
		"va90qs", //	ガチャからステージセレクト 
		"m775hz", //	パズルスキル使用 UU 
		"3los7p", //	パズルスキル使用 
		"958k7i", //	リザルトからフレンド UU 
		"ic6q61", //	リザルトからフレンド 
		"mk45jl", //	交換所 
		"y5gbij", //	j-tv 
		"sh231u", //	ガチャ 
		"h2fdwg", //	拡張期間延長 
		"yhoi4t", //	足りないナベタロー 購入不足 
		"tn9lgv", //	足りないナベタロー x 限定ジェム消費 
		"l6dbvf", //	ピッケル強化　パズル使用不足 
		"w59apj", //	ピッケル強化　パズル使用不足 x 限定ジェム消費 
		"8ywr75", //	オファーウォール導線（ピッケル強化ジェム不足） UU 
		"2y5z08", //	オファーウォール導線（ピッケル強化ジェム不足） 
		"k1tdwa", //	オファーウォール導線（交換所足りない） UU 
		"22thae", //	オファーウォール導線（交換所足りない） 
		"dsuyg4", //	オファーウォール導線（ガチャ　ジェム足りない） UU 
		"qrtakd", //	オファーウォール導線（ガチャ　ジェム足りない） 
		"fn97ol", //	オファーウォール導線（拡張期間延長） UU 
		"mg01po", //	オファーウォール導線（拡張期間延長） 
		"uj30zd", //	オファーウォール導線（ナベタロー） UU 
		"5tdt33", //	オファーウォール導線（ナベタロー） 
		"ckiznl", //	オファーウォール導線（ナベタロー　ジェム不足） UU 
		"tnjzi4", //	オファーウォール導線（ナベタロー　ジェム不足） 
		"kh0434", //	オファーウォール導線（途中ジェム不足） UU 
		"7ew4bi", //	オファーウォール導線（途中ジェム不足） 
		"dz5axa", //	くじで強化を使わず先へ(通常) 
		"85x2rf", //	くじで強化を使わず先へ(強) 
	};

	/// <summary>
	/// Each value is used directly as an index into ANDROID_ADJUST_EVET_TOKEN.
	/// </summary>
	public enum AdjustEventTokenID
	{
		eFirstTimeSaleCount = 0,		// 初回課金商品の購入者数 
		eFirstTimeSaleValue,			// 初回課金商品の購入額 
		eSaleCount,						// 課金商品の購入者数 
		eSaleValue,						// 課金商品の購入額 
		eTutorialFinish,				// チュートリアルを終えた数 
		/// <summary>
		/// The array holds no tokens of their own for the invite users (eInviteUser to
		/// eInstagramInviteUser) or for the ids from eTapjoyPuzzle on, so check the array
		/// position, not the name, when adding an event.
		/// </summary>
		eInitUser,
		eInviteUser,
		eFacebookInviteUser,
		eTwitterInviteUser,
		eLineInviteUser,
		eInstagramInviteUser,
		eFacebookInviteCnt,
		eTwitterInviteCnt,
		eLineInviteCnt,
		eInstagramInviteCnt,
		eFacebookCooperation,
		eFacebookExpand,
		eTwitterExpand,
		eLineExpand,
		eInstagramExpand,
		eFacebookExpandCnt,
		eTwitterExpandCnt,
		eLineExpandCnt,
		eInstagramExpandCnt,
		eGiveUpGoPickelUU,
		eGiveUpGoPickel,
		eGiveUpGoGachaUU,
		eGiveUpGoGacha,
		eGiveUpGoWorldUU,
		eGiveUpGoWorld,
		eGiveUpGoStageUU,
		eGiveUpGoStage,
		eStageSelectWorldFurnitureUU,
		eStageSelectWorldFurniture,
		eStageSelectCreateFurnitureUU,
		eStageSelectCreateFurniture,
		eMaterialCollectUU,				// マテリアルコレクション UU 
		eMaterialCollect,				// マテリアルコレクション 
		eHomeRankingUU,					// ホームランキング UU 
		eHomeRanking,					// ホームランキング 
		eLinkRankingUU,					// リンクランキング UU 
		eLinkRanking,					// リンクランキング 
		eRankingEventUU,					// イベントランキング UU 
		eRankingEvent,					// イベントランキング 
		eRewardRankingUU,				// 報酬ランキング UU 
		eRewardRanking,					// 報酬ランキング 
		eMakeFurnitureOnResultUU,		// リザルトから家具作成 UU 
		eMakeFurnitureOnResult,			// リザルトから家具作成 
		eGotoCombineFromGachaUU,			// ガチャから家具合成 UU 
		eGotoCombineFromGacha,			// ガチャから家具合成 
		eGotoCombineFromResultUU,		// リザルトから家具合成 UU 
		eGotoCombineFromResult,			// リザルトから家具合成 
		eApplyFriendOnResultUU,			// リザルトから応援協力ボタン押下 UU 
		eApplyFriendOnResult,			// リザルトから応援協力ボタン押下 
		eFriendPickelListUU,				// 最近のフレンドから掘る選択 UU 
		eFriendPickelList,				// 最近のフレンドから掘る選択 
		eGotoGachaFromStageSelectUU,		// ガチャからステージセレクト UU 
		eGotoGachaFromStageSelect,		// ガチャからステージセレクト 
		ePuzzleSkillConfirmUU,			// パズルスキル使用 UU 
		ePuzzleSkillConfirm,				// パズルスキル使用 
		eGotoFriendFromResultUU,			// リザルトからフレンド UU 
		eGotoFriendFromResult,			// リザルトからフレンド 
		eTapjoyShop,						// 交換所 
		eTapjoyTv,						// j-tv 
		eTapjoyGacha,					// ガチャ 
		eTapjoyExpand,					// 拡張期間延長 
		eTapjoyNotEnoughJem,				// 足りないナベタロー 購入不足 
		eTapjoyNotEnoughFreeJem,			// 足りないナベタロー x 限定ジェム消費 
		eTapjoyPuzzleNotEnoughJem,		// ピッケル強化　パズル使用不足 
		eTapjoyPuzzleNotEnoughFreeJem,	// ピッケル強化　パズル使用不足 x 限定ジェム消費 
		eTapjoyPuzzle,
		eTapjoyShopUU,
		eTapjoyTvUU,
		eTapjoyGachaUU,
		eTapjoyExpandUU,
		eTapjoyNotEnoughJemUU,
		eTapjoyNotEnoughFreeJemUU,
		eTapjoyPuzzleNotEnoughJemUU,
		eTapjoyPuzzleNotEnoughFreeJemUU,
		eTapjoyPuzzleUU,
		ePickelAutoNormalUU,				//ヒットポイント不足自動連打案内表示		UU
		ePickelAutoNormal,				//ヒットポイント不足自動連打購入
		ePickelAutoTokkoUU,				//ヒットポイント不足自動連打案内表示		UU
		ePickelAutoTokko,				//ヒットポイント不足自動連打購入
		/// <summary>
		/// eNone is the last entry and names no event, so it must not be passed to GetAdjustToken.
		/// </summary>
		eNone,
	}

	/// <summary>
	/// Returns the Adjust token stored at the enum's position. There is no bounds check, so an id
	/// past the array's end throws IndexOutOfRangeException instead of returning an empty string.
	/// </summary>
	public static string GetAdjustToken( AdjustEventTokenID token_id )
	{
		string strRet = string.Empty;

		strRet = ANDROID_ADJUST_EVET_TOKEN[(int)token_id];

		return strRet;
	}
}

/*
 * Defines the classes that received server data is parsed into. CParamBase gives every class a
 * session block and an api block, and CParamUser adds the user block. Each derived class adds the
 * fields that one kind of response carries. Every field starts as a new instance rather than null.
 */
using UnityEngine;


/// <summary>
/// 受信データパースの共通クラス。当クラスを継承したクラスを受信処理に応じて作成する。
/// </summary>
public class CParamBase {
	public CAPIData_Session session = new CAPIData_Session();	// サーバー送受信メッセージデータ	 　《送受信データ》 受信データをクラスにパース
	public CAPIData_API     api     = new CAPIData_API();		// サーバーリターンデータ　　　　　　　 《受信データ》
}

/// <summary>
/// ユーザーパラメータ
/// </summary>
public class CParamUser : CParamBase
{
	public CAPIData_User user            = new CAPIData_User();				// ユーザー情報　　　　　　　　　　　《受信データ》
}

// Tbl_furniture
public class CParamFurniture : CParamUser{
	public CAPIData_Furniture furniture    = new CAPIData_Furniture();	// 家具情報 　　　　　　　　　　　《受信データ》
	public CAPIData_FurniturePos furniturePos    = new CAPIData_FurniturePos();	// 家具配置情報　　　　　　　　　　　《受信データ》
	/// <summary>
	/// Room data comes together with the furniture data in the same object.
	/// </summary>
	public CAPIData_Room room    = new CAPIData_Room();
}

// Puzzle
public class CParamPuzzle : CParamUser{
	/// <summary>
	/// Puzzle responses combine puzzle, material, pickel, world and event data, plus the event and
	/// weekly rewards, in one object.
	/// </summary>
	public CAPIData_Puzzle puzzle = new CAPIData_Puzzle();
	public CAPIData_Material material = new CAPIData_Material();
	public CAPIData_Pickel pickel = new CAPIData_Pickel();
	public CAPIData_World world = new CAPIData_World();
	/// <summary>
	/// This is an apiData_Event, not the CAPIData_Event type that CParamEventInfo and
	/// CParamEventRanking use.
	/// </summary>
	public apiData_Event event_info  = new apiData_Event();

	public CAPIData_EventReward_Seq reward = new CAPIData_EventReward_Seq();
	public apiData_WeeklyReward weekly_reward = new apiData_WeeklyReward();

}

// tbl_material
public class CParamMaterial : CParamUser{
	public CAPIData_Material material    = new CAPIData_Material();	// 素材情報 　　　　　　　　　　　《受信データ》
}
// tbl_pickel
public class CParamPickel : CParamUser{
	public CAPIData_Pickel pickel    = new CAPIData_Pickel();	// 《受信データ》
	public CAPIData_Ticket ticket = new CAPIData_Ticket();	// チケット
}
// tbl_gachadraw
public class CParamGachaDraw : CParamUser{
	public CAPIData_GachaDraw gacha = new CAPIData_GachaDraw();	// 《受信データ》
}

// ガチャ引いた時の処理で、チケットが無い場合、プレミアムポイントを消費してガシャを引いた時用
public class CParamGachaDrawPickelExchange : CParamGachaDraw
{
	/// <summary>
	/// Declared in addition to the inherited gacha field, so this response carries both the draw
	/// result and pickel data.
	/// </summary>
	public CAPIData_Pickel pickel    = new CAPIData_Pickel();	// 《受信データ》
}

// tbl_gacha
public class CParamGacha : CParamUser{
	/// <summary>
	/// Holds the user's gacha data together with the gacha master data and the box master and box
	/// draw data.
	/// </summary>
	public CAPIData_Gacha gacha = new CAPIData_Gacha();
	public CAPIData_GachaMst gachaMst = new CAPIData_GachaMst();
	public CAPIData_BoxMst boxMst = new CAPIData_BoxMst();
	public CAPIData_BoxDraw boxDraw = new CAPIData_BoxDraw();

	// アピール用ガチャスケジュール情報
	public CAPIData_GachaSaleSchedule gachaSchedule = new CAPIData_GachaSaleSchedule();

	// Premiumガチャで天井が近いか情報
	public CAPIData_PlatinumGachaSchedule gachaRearitySchedule = new CAPIData_PlatinumGachaSchedule();
}

// tbl_friend
public class CParamFriend : CParamUser{
	public CAPIData_Friend friend    = new CAPIData_Friend();	// 《受信データ》
}

// tbl_stageinfo
public class CParamStageInfo : CParamUser{
	public CAPIData_Stage stage    = new CAPIData_Stage();	// 《受信データ》
}

// tbl_serial
public class CParamSerial : CParamUser{
	public CAPIData_Serial serial    = new CAPIData_Serial();	// 《受信データ》
}

// tbl_shop
public class CParamShop : CParamUser{
	public CAPIData_Shop shop    = new CAPIData_Shop();	// 《受信データ》
}

// Info,Badge
public class CParamInfo : CParamUser{
	public CAPIData_Info info = new CAPIData_Info();
	public CAPIData_Badge badge = new CAPIData_Badge();
}

// tbl_banner
public class CParamBanner : CParamUser{
	public CAPIData_Banner banner    = new CAPIData_Banner();	// 《受信データ》
}

// tbl_event
// eventだけ
public class CParamEventInfo : CParamUser{
	public CAPIData_Event event_info    = new CAPIData_Event();	// イベント情報 　　　　　　　　　　　《受信データ》

}

/// <summary>
/// Same role as CParamEventInfo, but its event_info is an apiData_Event.
/// </summary>
public class CParamEvent : CParamUser{
	public apiData_Event event_info  = new apiData_Event();
}

public class CParamEventRanking : CParamUser{
	public CAPIData_Event event_info = new CAPIData_Event();    // イベント情報 　　　　　　　　　　　《受信データ》
}

// EventSendPointの処理でつかわれている
public class CParamEventSendPoint : CParamUser{
	/// <summary>
	/// Has the same two fields as CParamEventSendContestScore; the two classes differ only by name.
	/// </summary>
	public CAPIData_EventReward_Seq reward = new CAPIData_EventReward_Seq();
	public apiData_Event event_info  = new apiData_Event();
}

// EventSendContestScoreの処理でつかわれている
public class CParamEventSendContestScore : CParamUser{
	public CAPIData_EventReward_Seq reward = new CAPIData_EventReward_Seq();
	public apiData_Event event_info  = new apiData_Event();
}

// tbl_event Gift情報
public class CParamEventGiftReceiveList : CParamUser{
	public CAPIData_GiftReceiveList gift    = new CAPIData_GiftReceiveList();	// Gift情報 　　　　　　　　　　　《受信データ》
}

// tbl_event_token_manager
public class CParamSendEventToken : CParamUser{
	/// <summary>
	/// Holds a single token, while CParamGetTokenCountList below holds a token list.
	/// </summary>
	public CAPIData_EventToken token = new CAPIData_EventToken();
}

public class CParamGetTokenCountList : CParamUser{
	public CAPIData_EventTokenList token = new CAPIData_EventTokenList();
}

// chang_shop
public class CParamChangeShop : CParamUser{
	/// <summary>
	/// The exchange shop response carries the trades, the point item and the trade counts in
	/// separate fields.
	/// </summary>
	public CAPIData_ChangeShop trade = new CAPIData_ChangeShop();
	public CAPIData_ChangeShopPoint item = new CAPIData_ChangeShopPoint();
	public CAPIData_ChangeShopTradeCount trade_count = new CAPIData_ChangeShopTradeCount();
}
public class CParamChangeShopBuy : CParamUser{
	/// <summary>
	/// Buying from the exchange shop returns only the trade result in addition to the user block.
	/// </summary>
	public CAPIData_ChangeShopBuy trade = new CAPIData_ChangeShopBuy();
}


// GetHomeStatusAll
public class CParamHomeStatauAll : CParamUser{
	/// <summary>
	/// Bundles several separate feeds into one object for the home screen.
	/// </summary>
	public CAPIData_InfoMasterUrl home = new CAPIData_InfoMasterUrl();
	public CAPIData_Material material = new CAPIData_Material();
 	public CAPIData_HomeGachaBadge gacha = new CAPIData_HomeGachaBadge();
    // 家で表示するバッジ用(アップデート以外の事が起こったら表示する配信情報) /prepare/GetLatestReceive
    public APIData_LatestReceive receive = new APIData_LatestReceive();
    // 家で表示するバッジ用(設定の件数のバッジ) /home/GetExtendShopCount
    public APIData_ExtendShopParam pickel = new APIData_ExtendShopParam();
    /// <summary>
    /// Uses the same APIData_ExtendShopParam type as pickel above.
    /// </summary>
    public APIData_ExtendShopParam furniture = new APIData_ExtendShopParam();
	public CAPIData_Ticket ticket = new CAPIData_Ticket();
}

// アンケート関係
public class CParamQuestionnaire : CParamUser{
	public CAPIData_Questionnaire question = new CAPIData_Questionnaire();		// アンケート情報
	public CAPIData_QuestionnaireAnswer question_answer = new CAPIData_QuestionnaireAnswer();	// アンケート回答情報
	public CAPIData_QuestionnaireReward question_reward = new CAPIData_QuestionnaireReward();	// アンケート報酬情報
}

public class CParamQuestionnaire_Send : CParamUser{
	/// <summary>
	/// Sending answers uses apiData_Questionnaire, unlike the CAPIData_ types in
	/// CParamQuestionnaire.
	/// </summary>
	public apiData_Questionnaire question = new apiData_Questionnaire();
}


// クエスト質問用に取得してきたデータを格納しておく場所
public class CParamQuestion : CParamUser{
	/// <summary>
	/// Holds the question detail and its choices in separate fields.
	/// </summary>
	public CAPIData_Question question_detail = new CAPIData_Question();
	public CAPIData_Question_Option question_choice = new CAPIData_Question_Option();		// 選択肢
}

// 質問回答の処理で使う情報
public class CParamQuestionAnswer : CParamUser{
	/// <summary>
	/// question is an apiData_Question here, while answer reuses the option type that
	/// CParamQuestion uses for its choices.
	/// </summary>
	public apiData_Question question = new apiData_Question();
	public CAPIData_Question_Option answer = new CAPIData_Question_Option();
}

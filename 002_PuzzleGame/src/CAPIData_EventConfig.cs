/*
 * Data holders for event settings. An apiData_Event record nests campaign, reward, trial, contest,
 * ranking, company, tutorial, point-trade and challenge lists, built from the smaller record
 * classes declared alongside it. Nearly all members are public fields with no behaviour, and the
 * lists default to null or are left unset, so any reader must check them before use. The only
 * logic is in apiData_PointTradeItem. It converts its start and end strings with
 * Common.ConvertToDateTime, compares them with Common.nowServerTime to tell whether an exchange is
 * open, and subtracts counts to get the remaining exchanges.
 */
using System.Collections.Generic;

/// <summary>
/// A single stage location (world type, world, stage and event id) with a list id, a pickel id and
/// a level.
/// </summary>
public class apiData_TrialPickel
{
	public int world_type;
	public int world_id;
	public int stage_id;
	public int world_event_id;
	public int list_id;
	public int pickel_id;
	public int level;
}

public class apiData_EventFurniture
{
	public int furniture_id	;
	public int icon_priority;
	
	/// <summary>
	/// コラボ家具フラグ（1＝コラボ、0＝通常）
	/// </summary>
	public int collabo = 0;
};

/// <summary>
/// A stage location plus rate and add values, both zero by default; nothing in this class applies
/// them.
/// </summary>
public class apiData_Campaign
{
	public int world_type = 0;
	public int world_id = 0;
	public int stage_id = 0;
	public int world_event_id = 0;
	public int rate = 0;
	public int add = 0;
}

/// <summary>
/// A type code and a value, gathered into apiData_ContestEvent.rate_list.
/// </summary>
public class apiData_FurnitureRate
{
	public int rate_type = 0;
	public int rate_value = 0;
}
public class apiData_FurnitureParam
{
	public int param_type = 0;
	public int rate_type = 0;
}

public class apiData_FurnitureCrownBorder
{
	public int border_type = 0;
	public int border_value = 0;
}
/// <summary>
/// Groups the rate, parameter and crown-border lists of a furniture contest; none is initialised,
/// so each may be null.
/// </summary>
public class apiData_ContestEvent
{
	public List<apiData_FurnitureRate> rate_list;
	public List<apiData_FurnitureParam> param_list;
	public List<apiData_FurnitureCrownBorder> score_border;
}

/// <summary>
/// One row of an event ranking; the name, SNS and message strings stay null until assigned.
/// </summary>
public class apiData_EventRankingData
{
	public int player_id = 0;	// プレイヤーID
	public int user_rank = 0;		// ユーザーランク
	public string name;		// ニックネーム
	public string facebook_id;	// SNS画像を取得するためのID  					0ならアイコンと画像表示
	public string facebook_name;// ランキングのTOPバーで表示するSNS名前  		0なら名前を表示する。
	public string message;		// ランキングのTOPバーで表示するメッセージ  	0なら名前を表示する。
	public int score = 0;			// スコア
	public int rank = 0;			// ランキング  0はRankingなし
	public int room_id = 0;			// 部屋ID	
	public int status = 0;	// ステータス  0:通常 1:貰っている 2:送っている
	public int is_today_applause = 0;// 今日拍手をもらったかどうか 1:もらった 2:もらっていない	
	/// <summary>
	/// Each entry builds its UserPickel lazily through GetUserPickel.
	/// </summary>
	public List< apiData_UserPickel >	used_pickel	= null;	// ピックル
	
};

/// <summary>
/// A point and its rank; the score, gift and team records below follow the same value-and-rank
/// shape.
/// </summary>
public class apiData_MyPoint
{
	public int my_point = 0;
	public int my_point_rank = 0;
}
public class apiData_MyScore
{
	public int my_score = 0;
	public int my_score_rank = 0;
}
public class apiData_FriendScore
{
	public int friend_score = 0;
}
/// <summary>
/// A company's score row; group_score_list here is a single integer, not a list.
/// </summary>
public class apiData_TeamScore
{
	public int company_id = 0;
	public int group_score_list = 0;
	public int icon_flg = 0;
	public int company_rank = 0;
}
public class apiData_GivePoint
{
	public int my_gift_give_point = 0;
	public int my_gift_give_point_rank = 0;
}
public class apiData_ReceivePoint
{
	public int my_gift_receive_point = 0;
	public int my_gift_receive_point_rank = 0;
}
/// <summary>
/// Ranking data for one event stage; each score kind is a list of the small records above, and none
/// of the lists is initialised.
/// </summary>
public class apiData_RankingEvent
{
	public int world_id = 0;
	public int world_type = 0;
	public int event_id = 0;
	public int stage_id = 0;
	public List<apiData_MyPoint> my_point_list;
	public List<apiData_MyScore> my_score_list;
	public List<apiData_FriendScore> friend_score_list;
	public List<apiData_TeamScore> group_score_list;
	public List< apiData_EventRankingData > ranking_list;
	public List<apiData_GivePoint> give_point_list;
	public List<apiData_ReceivePoint> receive_point_list;
	public int friend_sum_num = 0;
	public int my_company_id = 0;
}

public class apiData_EventEffectPickel
{
	public int skill_id = 0;
}

public class apiData_Ranking_Seq
{
	public string open_date;
	public string close_date;
	public string name;
	public string period_text;
}

public class CAPIData_Ranking_Seq
{
	public List<apiData_Ranking_Seq> list ;
}

/// <summary>
/// A named grade bounded by border_min and border_max; nothing here checks that min is not above
/// max.
/// </summary>
public class apiData_Ranking_Grade
{
	public int grade_id = 0;
	public int border_min = 0;
	public int border_max = 0;
	public string name;
}

public class CAPIData_Ranking_Grade
{
	public List<apiData_Ranking_Grade> list;
}


/// <summary>
/// Wraps a list of companies; apiData_Event.company is a list of these wrappers, so the entries sit
/// two lists deep.
/// </summary>
public class apiData_Company
{
	public List<apiData_Company_List> list;
}

public class apiData_Company_List
{
	public int company_id = 0;
	public string company_name;
	public string icon_image;
	public int icon_color = 0;
}

/// <summary>
/// Wraps a list that links event ids to company ids.
/// </summary>
public class apiData_RankingCompany
{
	public List<apiData_RankingCompany_List> list;
}

public class apiData_RankingCompany_List
{
	public int event_id = 0;
	public int company_id = 0;
}

public class apiData_ChallangeStageReward
{
	public int present_id = 0;
	public int param_id = 0;
	public int present_num = 0;
	public int campaign_present_num = 0;
	public int message_id = 0;
}

public class apiData_ChallangeStageSchedule
{
	public int seq_id = 0;
	public string start_date;
	public string end_date;
}

public class apiData_EventTutorial
{
	public int tutorial_id = 0;
}

/// <summary>
/// One item exchangeable for event points, with its time window and exchange counts; the properties
/// below work out the open state, end time and remaining count again on every read.
/// </summary>
public class apiData_PointTradeItem
{
	public int event_id = 0;
	public int goods_id = 0;
	public int goods_item_type = 0;
	public int goods_item_id = 0;
	public int get_item_count = 0;
	public int exchange_max = 0;
	public int level = 0;
	public string start_date;
	public string end_date;
	public int consume_event_point = 0;
	public int now_exchange_count = 0;
	public string get_message;

	/// <summary>報酬のOPEN状態の取得</summary>
	public bool	IsOpen
	{
		get
		{
			// Compares against Common.nowServerTime, and start_date is converted anew each time
			// IsOpen is read, so the result can change between reads.
			System.DateTime openDate  = Common.ConvertToDateTime( start_date, Common.nowServerTime );
			// Open when now is at or after the start and strictly before EndDate: with a start of
			// 10:00 and an end of 12:00, 10:00 is open and 12:00 is closed.
			return ( System.DateTime.Compare( Common.nowServerTime, openDate ) >= 0 && System.DateTime.Compare( Common.nowServerTime, EndDate ) < 0 );
		}
	}
	
	/// <summary>終了時刻</summary>
	public System.DateTime EndDate
	{
		// Converted on every read; DateTime.MinValue is the second argument here, whereas IsOpen
		// passes the server time when it converts start_date.
		get { return Common.ConvertToDateTime( end_date, System.DateTime.MinValue ); }
	}
	
	/// <summary>残り交換回数の取得</summary>
	public int	RestExchangeCount
	{
		// Not clamped: exchange_max 5 with now_exchange_count 3 gives 2, and a count above the
		// maximum gives a negative number.
		get { return exchange_max - now_exchange_count; }
	}
}

/// <summary>
/// Complete settings of one event; most lists stay null or unset until filled, and end_date_second
/// is a separate string beside end_date.
/// </summary>
public class apiData_Event
{
	public int event_id = 0;      		// イベントID
	public string start_date;    	// 開始日時
	public string end_date;      	// 終了日時
	public string end_date_second;      	// 終了日時
	public string text_explain;  	// 簡易説明
	public string adjust_token_android;  	// Androidトークン
	public string adjust_token_ios;  	// IOSトークン
	public int event_kind = 0;  	//アドバンスORシンプル.  1：アドバンス　2：シンプル
	public int campaign_kind = 0;  	//  通常、コラボ.  1：通常　2：コラボ
	public List< string > tex_list = null;      		// 説明文
	public List< string > url_list = null;      		// 関連URL
	public string icon_close_date = null;      		// アイコン非表示終了日時
	public List< apiData_EventFurniture > furniture_list = null;	// イベント家具リスト
	public int world_id; // チンドンリワールドID。
	public string stage_bg_asset = null; // マップ画面背景画像
	public string puzlle_bg_asset = null; // パズル画面背景画像
    public int gacha_id = 0; // 該当ガチャID

	//------------------------------------
	// kanri-api
	//------------------------------------
	public List<apiData_Campaign> campaign_info_list;
	public bool is_login_bonus;
	public int material_add;
	public int exp_rate;
	public List<apiData_EventReward> reward_list;
	/// <summary>
	/// Holds CAPIData_EventReward items, a different type from the apiData_EventReward entries in
	/// reward_list.
	/// </summary>
	public List<CAPIData_EventReward> multi_reward_list;
	public List<apiData_TrialPickel> trial_pickel_list;
	public apiData_ContestEvent furniture_contest;
	public apiData_RankingEvent ranking;
	public string period_text;
	public int send_gift_max = 0;
	public List<apiData_EventEffectPickel> pickel_skill = null;
	/// <summary>
	/// ranking_seq and ranking_grade are lists of wrappers, and each wrapper holds its own inner
	/// list.
	/// </summary>
	public List<CAPIData_Ranking_Seq> ranking_seq;
	public int gift_point_friend_bonus = 0;
	public List<CAPIData_Ranking_Grade> ranking_grade;
	public List<apiData_Company> company;
	public List<apiData_RankingCompany> ranking_company;
	public string company_score;
	public int icon_flg;
	public int my_company_id;
	public List<apiData_EventTutorial> event_tutorial;
	/// <summary>
	/// Each entry works out its own open state and remaining exchanges.
	/// </summary>
	public List<apiData_PointTradeItem> point_trade_item;
	public List<apiData_ChallangeStageReward> charange_stage_reward_list;
	public List<apiData_ChallangeStageSchedule> charange_stage_schedule_list;
	public string item_exchange_end_date;
	public int event_point = 0;
	public int ranking_type;
	public int view_type;
	public int ranking_seq_id;
	public int my_event_point;
	public int my_use_event_point;
	public int send_event_point;
	public int use_total_event_point;
	public int send_status;
	public int get_event_point;
	public int own_event_point;
	public int get_event_point_boost;
	public int group_score;
	public int get_event_trade_point;
	public int total_event_trade_point;
	public int get_event_trade_point_boost;
}

public class apiData_GiftReceive
{
	public int player_id;
	public string name;
	public string message;
	public int room_id;
	public int door_id;
	public int rank ;
	public string facebook_id ;
	public string facebook_name ;
	public int is_today_gift;
	public int gift_point;
	public string gift_time;
	public int status ;
}

/// <summary>イベント　プレゼント受け取りリスト</summary>
public class CAPIData_GiftReceiveList
{
	/// <summary>
	/// receive_total_point is stored as given, not summed from the list here.
	/// </summary>
	public List<apiData_GiftReceive> list ;
	public int receive_total_point;
}

/// <summary>イベント　各個報酬(データ型＝個数問題回避用)</summary>
public class apiData_EventRewardItem
{
	public int present_id;              // プレゼントID
	public int param_id;                // 種別依存データ
	public int present_num;             // プレゼント個数
	public int level;					// レベル　非表示データ
	public int message_id;              // メッセージID
	public int ranking_border ;
};

/// <summary>イベント　報酬情報</summary>
public class apiData_EventReward
{
	/// <summary>
	/// item_list and the flat fields below can both be present; nothing in this class picks one
	/// over the other.
	/// </summary>
	public List<apiData_EventRewardItem> item_list;		// 報酬リマインダー　単品報酬マスタが参照先になる
	//	v1データ形式（互換用）
	public int present_id;              // プレゼントID
	public int param_id;                // 種別依存データ
	public int present_num;             // プレゼント個数
	public int level;                   // レベル(ランキング報酬で使用) 
	public int point_num;                	// 必要ポイント数(地震報酬で使用)
	public int border_max;
	public int border_min;
	public int message_id;              // メッセージID
	/// <summary>
	/// is_get is a plain integer flag with no enforced values.
	/// </summary>
	public int is_get;
};

// インゲーム報酬
public class CAPIData_EventReward_Seq
{
	public List<apiData_EventReward> list = null;
}

// イベントリクエストキー
public class CAPIData_EventToken
{
	public int event_id	= 0;		// イベントID
	public string token;		// 取得キー
	public int token_count = 0; 	// キーパーツ量
	public int token_id = 0; 	// キーID
};

public class apiData_EventTokenParts
{
	public int id;
	public string token;
	public int last_event_id;
	public int count;
};

// イベントリクエストキーリスト
public class CAPIData_EventTokenList
{
	public List<apiData_EventTokenParts> token_list = null;
}

// 拡張ショップ
public class APIData_ExtendShopParam
{
	/// <summary>
	/// Current extension count, gem and rainbow gem costs, and the maximum; nothing checks
	/// extend_count against extend_max.
	/// </summary>
	public int extend_count = 0;		// 拡張数
	public int extend_cost_jem = 0;		// ジェム拡張金額
	public int extend_cost_rainbow = 0;	// レインボージェム拡張金額
	public int extend_max = 0;			// 最大拡張数
}

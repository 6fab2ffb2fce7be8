/*
 * Turns one event entry from the server into state that can be queried. SetInfo copies the scalar
 * fields, converts the dates, and rebuilds each derived list: rewards, furniture, skills, trial
 * pickels, campaigns, ranking sequences, grades, companies and tutorials. It ends with
 * SetMyRanking, which writes the player's ranking numbers into UserInfo_Event, and calling SetInfo
 * again refreshes the object in place. Banner textures load separately: SetInfo records their
 * names, SetLoadTexture starts one coroutine per missing texture, and IsFinishedLoadTexture turns
 * true once the pending count is back at zero. Open checks, sequences and grades compare
 * Common.nowServerTime against the lists built here.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// イベント情報
/// One event of the event list (event/listAll, event/info), with the ranking state that
/// event/myRanking adds. EventListMng holds the list and picks the events running now.
/// </summary>
public class EventInfo
{
	//--------------------
	// 定数
	//--------------------
	public static readonly int sc_WeeklyEventID = 1;			// これ以下のイベントIDは一撃(ウィークリー)
	/// <summary>
	/// A zero-based list position plus this value gives the sequence number, and subtracting it
	/// maps back; SetMyRanking and GetRankingSequenceInfo rely on this.
	/// </summary>
	public static readonly int sc_iMinGroupRankingSeq = 1;		// ランキングの回数は1から

	/// <summary>
	/// {0:D2} pads to two digits, so Level_03 gives event_team_grade_03 and EnumMax gives
	/// event_team_grade_07.
	/// </summary>
	private static readonly string sc_strTeamGradeSprite = "event_team_grade_{0:D2}";
	private static readonly string sc_strRankingIconSprite = "event_ranking_icon_{0:D2}_{1:D2}";
	private static readonly string sc_strCompanyAtlas = "chara_team_icon";
	private static readonly string sc_strCrownTexture = "texture/contest_crown_{0:D2}";

	// ランキング種別(サーバーのランキング種別と同じ値)
	public enum eRankingType
	{
		/// <summary>
		/// GetRankingIconSpriteName writes this value into the icon name, so renumbering changes
		/// which sprite is loaded.
		/// </summary>
		TotalPoint = 1,		// 累計獲得ポイント
		HighScore,			// ハイスコア
		CompanyRanking,		// 会社ランキング
		CompanyPoint,		// 会社の獲得ポイント
		EnumMax,
	}

	// チームのグレード
	public enum eTeamGrade
	{
		/// <summary>
		/// GetTeamGrade casts a position in the border-sorted grade list to this enum, so Level_00
		/// is the lowest border. EnumMax stands for no border reached.
		/// </summary>
		Level_00,
		Level_01,
		Level_02,
		Level_03,
		Level_04,
		Level_05,
		Level_06,
		EnumMax,
	}

	// テクスチャ種別(tex_list の並び)
	public enum eTextureKind
	{
		/// <summary>
		/// SetInfo matches tex_list entries to these kinds by position, and EnumMax sizes
		/// textureNames_ and textures_. A new kind goes before EnumMax, in the same order as the
		/// server's list.
		/// </summary>
		Banner_S,
		Banner_L,
		Banner_Gacha,
		BG,
		Gift,
		PointExchange,
		EnumMax,
	}

	// URL種別(url_list の並び)
	private enum eURLKind
	{
		/// <summary>
		/// The same positional rule applies to url_list and urlList_.
		/// </summary>
		Rule,
		Collabo,
		FurnitureCollabo,
		Hint,
		EnumMax,
	}

	//--------------------
	// 会社(キャラチーム)
	//--------------------
	public class CompanyInfo
	{
		public int CompanyId { get; private set; }
		public string TeamName { get; private set; }
		public int TeamColorIndex { get; private set; }
		private string iconName_;

		public CompanyInfo( apiData_Company_List data )
		{
			CompanyId = data.company_id;
			TeamName = data.company_name;
			TeamColorIndex = data.icon_color;
			iconName_ = data.icon_image;
		}

		/// <summary>
		/// 会社アイコンを設定(bAll:全体アイコン, bWin:優勝アイコン)
		/// </summary>
		public void SetSprite( UISprite scrSprite, bool bAll = false, bool bWin = false )
		{
			// A null sprite is ignored. Otherwise the sprite is enabled before the asynchronous
			// change, and the same atlas name is passed for both name arguments.
			if( null == scrSprite ) return;
			scrSprite.enabled = true;
			// Example: with bAll and bWin both true, "_all_win" is appended to the icon name; with
			// both false, the plain icon name is used.
			string strName = iconName_ + ( bAll ? "_all" : string.Empty ) + ( bWin ? "_win" : string.Empty );
			GameCommon.ChangeSprite_Async( scrSprite, sc_strCompanyAtlas, sc_strCompanyAtlas, strName );
		}
	}

	//--------------------
	// 家具コンテスト
	//--------------------
	public class FurnitureContest
	{
		private List<FurnitureRateInfo> rateList_ = new List<FurnitureRateInfo>();
		private List<FurnitureParamRate> paramList_ = new List<FurnitureParamRate>();
		private List<FurnitureContestCrown> crownList_ = new List<FurnitureContestCrown>();	// ボーダー昇順

		public FurnitureContest( apiData_ContestEvent data )
		{
			// Each of the three lists is optional in the data. A missing one leaves its list
			// empty, and lookups then fall back to defaults or null.
			if( null != data.rate_list )
			{
				foreach( apiData_FurnitureRate rate in data.rate_list )
				{
					rateList_.Add( new FurnitureRateInfo( rate.rate_type, rate.rate_value ) );
				}
			}
			if( null != data.param_list )
			{
				foreach( apiData_FurnitureParam param in data.param_list )
				{
					paramList_.Add( new FurnitureParamRate( param.param_type, param.rate_type ) );
				}
			}
			if( null != data.score_border )
			{
				foreach( apiData_FurnitureCrownBorder border in data.score_border )
				{
					crownList_.Add( new FurnitureContestCrown( border.border_type, border.border_value ) );
				}
				// The ascending sort is what lets GetCrownTexture take the last reached entry as
				// the best crown.
				crownList_.Sort( ( a, b ) => a.Border_.CompareTo( b.Border_ ) );
			}
		}

		/// <summary>
		/// 家具パラメータ種別のレートを取得(レートが無ければ None のレート)
		/// </summary>
		public FurnitureRateInfo GetContestRateInfo( int iParamType )
		{
			// This is a two-step lookup: parameter type to rate kind, then rate kind to rate. A
			// miss at either step returns a new default FurnitureRateInfo instead of null.
			FurnitureParamRate param = paramList_.Find( p => p.ParamType_ == iParamType );
			FurnitureRateInfo rate = ( null != param ) ? rateList_.Find( r => r.RateKind_ == param.RateKind_ ) : null;
			return ( null != rate ) ? rate : new FurnitureRateInfo();
		}

		/// <summary>
		/// スコアで到達した王冠のテクスチャ(未到達なら null)
		/// </summary>
		public Texture GetCrownTexture( int iScore )
		{
			// Example: borders 100, 300 and 600 with a score of 450 select the 300 crown, and a
			// score below 100 gives null. The resource path is the crown kind as two digits
			// appended to texture/contest_crown_.
			FurnitureContestCrown crown = crownList_.FindLast( c => c.Border_ <= iScore );
			if( null == crown ) return null;
			return Resources.Load( string.Format( sc_strCrownTexture, (int)crown.CrownKind_ ) ) as Texture;
		}

		/// <summary>
		/// 王冠のテクスチャを取得し、王冠が無ければ貼り先を隠す
		/// </summary>
		public Texture GetCrownTexture( UITexture scrTexture, int iScore )
		{
			Texture tex = GetCrownTexture( iScore );
			// Hides the target when no crown is reached, and the caller assigns the returned
			// texture. scrTexture must be non-null.
			scrTexture.enabled = ( null != tex );
			return tex;
		}

		/// <summary>
		/// 加算されるコンテストポイントを表示
		/// </summary>
		public void SetUILabelAddPoint( UILabel scrLabel, int iScore )
		{
			// N0 adds group separators for the current culture and drops decimals; for example,
			// 12345 gives +12,345 under an English culture.
			scrLabel.text = "+" + iScore.ToString( "N0" );
		}
	}

	//--------------------
	// ランキングの回数
	//--------------------
	public class RankingSequenceInfo
	{
		public string SequenceName { get; private set; }
		public string PeriodText { get; private set; }
		public DateTime StartDate { get; private set; }
		public DateTime EndDate { get; private set; }

		public RankingSequenceInfo( apiData_Ranking_Seq data )
		{
			SequenceName = data.name;
			PeriodText = data.period_text;
			StartDate = Common.ConvertToDateTime( data.open_date, new DateTime() );
			EndDate = Common.ConvertToDateTime( data.close_date, new DateTime() );
		}

		// 集計中
		public bool IsOpen()
		{
			// The start is inclusive and the end exclusive, so IsPassed turns true at the same
			// instant this turns false.
			return ( StartDate <= Common.nowServerTime ) && ( Common.nowServerTime < EndDate );
		}

		// 集計終了
		public bool IsPassed()
		{
			return EndDate <= Common.nowServerTime;
		}
	}

	//--------------------
	// ランキングイベント情報
	//--------------------
	public class RankingEvent
	{
		/// <summary>
		/// TargetWorld is a field, not a property, so the constructor can assign its members in
		/// place. If it were a property of this struct type, those assignments would not compile.
		/// </summary>
		public struct World
		{
			public WorldInfo.eWorldType worldType;
			public int worldId;
			public int eventId;
			public int stageId;
		}

		public World TargetWorld;							// ランキング対象のワールド
		public int FriendSum_Num { get; private set; }		// フレンド集計の上位人数
		public int MyCompanyId { get; private set; }		// 所属している会社

		public RankingEvent( apiData_RankingEvent data )
		{
			TargetWorld.worldType = (WorldInfo.eWorldType)data.world_type;
			TargetWorld.worldId = data.world_id;
			TargetWorld.eventId = data.event_id;
			TargetWorld.stageId = data.stage_id;
			FriendSum_Num = data.friend_sum_num;
			MyCompanyId = data.my_company_id;
		}

		/// <summary>
		/// ランキング対象か(ステージ0はワールド全体)
		/// </summary>
		public bool IsMatchWorld( int iWorldId, WorldInfo.eWorldType eWorldType, int iEventId, int iStageId )
		{
			// World id, world type and event id must all match. A stage id of 0 from the caller
			// skips the stage check and matches any stage of that world.
			return ( TargetWorld.worldId == iWorldId ) && ( TargetWorld.worldType == eWorldType ) && ( TargetWorld.eventId == iEventId )
				&& ( 0 == iStageId || TargetWorld.stageId == iStageId );
		}
	}

	//--------------------
	// メンバ
	//--------------------
	public int EventID { get; private set; }
	public eEventKind EventKind { get; private set; }
	public eCampaignKind CampaignKind { get; private set; }
	public int WorldID { get; private set; }
	public int GachaID { get; private set; }
	public DateTime StartDay { get; private set; }
	public DateTime EndDay { get; private set; }
	public string Text_Period { get; private set; }
	public string Text_Explain { get; private set; }
	public bool IsLoginBonus { get; private set; }
	public int SendGiftMax { get; private set; }
	public int FriendGiftBonusRate { get; private set; }			// 1/10000
	public int TotalEventTradePoint { get; set; }					// 交換に使えるポイント
	public List<apiData_PointTradeItem> PointTradeItems { get; private set; }
	public List<LoginBonusData> LoginBonusList { get; set; }		// event/eventLoginBonusList
	public List<EventReward> RewardList { get; private set; }
	public List<EventFurnitureInfo> FurnitureInfoList { get; private set; }
	public List<EventEffectiveSkill> EffectiveSkillIdList { get; private set; }
	public FurnitureContest FurnitureContestInfo { get; private set; }
	public RankingEvent RankingEventInfo { get; private set; }
	public List<CompanyInfo> Companies { get; private set; }

	/// <summary>
	/// Entries missing from url_list read as empty strings, because SetInfo fills every slot.
	/// </summary>
	public string URL_Rule { get { return urlList_[(int)eURLKind.Rule]; } }
	public string URL_Collabo { get { return urlList_[(int)eURLKind.Collabo]; } }
	public string URL_FurnitureCollabo { get { return urlList_[(int)eURLKind.FurnitureCollabo]; } }
	public string URL_Hint { get { return urlList_[(int)eURLKind.Hint]; } }
	public int RankingSeqenceNum { get { return rankingSeqList_.Count; } }
	/// <summary>
	/// Stays null until the Gift texture has downloaded; SetTexture falls back to a default for
	/// other kinds.
	/// </summary>
	public Texture Tex_Gift { get { return textures_[(int)eTextureKind.Gift]; } }
	/// <summary>
	/// Counts the downloads still running. It becomes true once none are left, including after
	/// failed downloads.
	/// </summary>
	public bool IsFinishedLoadTexture { get { return 0 >= loadingTextureNum_; } }
	public CompanyInfo MyCompanyInfo
	{
		// Null when no ranking data has arrived or when no company has MyCompanyId.
		get { return ( null == RankingEventInfo ) ? null : Companies.Find( p => p.CompanyId == RankingEventInfo.MyCompanyId ); }
	}

	private DateTime EndDay_Second_;
	private DateTime ItemExchangeEndDay_;
	private string adjustTokenAndroid_;
	private string[] urlList_ = new string[(int)eURLKind.EnumMax];
	private string[] textureNames_ = new string[(int)eTextureKind.EnumMax];
	private Texture[] textures_ = new Texture[(int)eTextureKind.EnumMax];
	private int loadingTextureNum_ = 0;
	private List<EventRewardList> multiRewardList_ = new List<EventRewardList>();
	private List<TrialPickel> trialPickelList_ = new List<TrialPickel>();
	private List<CampaignInfo> campaignList_ = new List<CampaignInfo>();
	private List<RankingSequenceInfo> rankingSeqList_ = new List<RankingSequenceInfo>();
	private List<apiData_Ranking_Grade> gradeList_ = new List<apiData_Ranking_Grade>();	// 下限昇順
	private List<apiData_EventTutorial> tutorialList_ = new List<apiData_EventTutorial>();

	//--------------------
	// 生成・設定
	//--------------------
	public EventInfo( apiData_Event data )
	{
		// Construction and later refreshes both go through SetInfo, so an existing object can be
		// updated in place.
		SetInfo( data );
	}

	/// <summary>
	/// イベント情報の設定(event/listAll, event/info の1件)
	/// </summary>
	public void SetInfo( apiData_Event data )
	{
		EventID = data.event_id;
		EventKind = (eEventKind)data.event_kind;
		CampaignKind = (eCampaignKind)data.campaign_kind;
		WorldID = data.world_id;
		GachaID = data.gacha_id;
		// 開始日が読めなければ開始済み、第二終了日と交換終了日が無ければ一つ前の終了日
		StartDay = Common.ConvertToDateTime( data.start_date, new DateTime() );
		EndDay = Common.ConvertToDateTime( data.end_date, new DateTime() );
		EndDay_Second_ = Common.ConvertToDateTime( data.end_date_second, EndDay );
		ItemExchangeEndDay_ = Common.ConvertToDateTime( data.item_exchange_end_date, EndDay_Second_ );
		Text_Period = data.period_text;
		Text_Explain = data.text_explain;
		adjustTokenAndroid_ = data.adjust_token_android;
		IsLoginBonus = data.is_login_bonus;
		SendGiftMax = data.send_gift_max;
		FriendGiftBonusRate = data.gift_point_friend_bonus;
		TotalEventTradePoint = data.total_event_trade_point;
		PointTradeItems = data.point_trade_item;

		for( int i = 0; i < urlList_.Length; ++i )
		{
			// A null url_list, or positions past its length, become empty strings.
			urlList_[i] = ( null != data.url_list && i < data.url_list.Count ) ? data.url_list[i] : string.Empty;
		}
		for( int i = 0; i < textureNames_.Length; ++i )
		{
			string strName = ( null != data.tex_list && i < data.tex_list.Count ) ? data.tex_list[i] : string.Empty;
			// A texture is dropped only when its name changes. Refreshing the same event keeps
			// downloaded textures, and SetLoadTexture fetches only the changed ones.
			if( strName != textureNames_[i] )
			{
				textureNames_[i] = strName;
				textures_[i] = null;
			}
		}

		// 報酬
		RewardList = MakeRewardList( data.reward_list );
		// Rebuilt on each call so that reward sets from an earlier refresh do not linger.
		multiRewardList_ = new List<EventRewardList>();
		if( null != data.multi_reward_list )
		{
			foreach( CAPIData_EventReward multi in data.multi_reward_list )
			{
				List<EventReward> rewards = MakeRewardList( multi.list );
				// Group and company rankings keep seq_id so GetSpecifyMultiRewardList_Group can
				// pick one sequence's set. Other kinds are tagged with the event kind instead.
				if( eEventKind.GroupRanking == EventKind || eEventKind.CompanyRanking == EventKind )
				{
					multiRewardList_.Add( new EventRewardList( multi.reward_type, rewards, multi.seq_id ) );
				}
				else
				{
					multiRewardList_.Add( new EventRewardList( multi.reward_type, rewards, EventKind ) );
				}
			}
		}

		// 家具
		FurnitureInfoList = new List<EventFurnitureInfo>();
		if( null != data.furniture_list )
		{
			foreach( apiData_EventFurniture furniture in data.furniture_list )
			{
				// collabo is a number in the data, and only 1 marks a collaboration furniture.
				FurnitureInfoList.Add( new EventFurnitureInfo( furniture.furniture_id, furniture.icon_priority, 1 == furniture.collabo ) );
			}
		}
		// Null unless the event carries contest data.
		FurnitureContestInfo = ( null != data.furniture_contest ) ? new FurnitureContest( data.furniture_contest ) : null;

		// 有効スキル
		EffectiveSkillIdList = new List<EventEffectiveSkill>();
		if( null != data.pickel_skill )
		{
			foreach( apiData_EventEffectPickel skill in data.pickel_skill )
			{
				EffectiveSkillIdList.Add( new EventEffectiveSkill( skill.skill_id ) );
			}
		}

		// トライアルピックル
		trialPickelList_ = new List<TrialPickel>();
		if( null != data.trial_pickel_list )
		{
			foreach( apiData_TrialPickel trial in data.trial_pickel_list )
			{
				AddTrialPickel( new TrialPickel( (WorldInfo.eWorldType)trial.world_type, trial.world_id, trial.stage_id, trial.world_event_id, trial.list_id, trial.pickel_id, trial.level ) );
			}
		}

		// キャンペーン(合成は場所によらない倍率、素材は加算数、経験値は百分率)
		campaignList_ = new List<CampaignInfo>();
		// CombineUp stores one entry from exp_rate, which GetCampaignRate_Combine reads as entry
		// 0. In that case campaign_info_list is not read.
		if( eCampaignKind.CombineUp == CampaignKind )
		{
			campaignList_.Add( new CampaignInfo( data.exp_rate ) );
		}
		else if( null != data.campaign_info_list )
		{
			// MaterialUp entries carry the add count with bRate false, and every other kind
			// carries rate.
			bool bRate = ( eCampaignKind.MaterialUp != CampaignKind );
			foreach( apiData_Campaign campaign in data.campaign_info_list )
			{
				campaignList_.Add( new CampaignInfo( (WorldInfo.eWorldType)campaign.world_type, campaign.world_id, campaign.stage_id, campaign.world_event_id, bRate ? campaign.rate : campaign.add, bRate ) );
			}
		}

		// ランキングの回数・グレード・会社
		rankingSeqList_ = new List<RankingSequenceInfo>();
		if( null != data.ranking_seq )
		{
			// Blocks are flattened in order, so a position in rankingSeqList_ is the sequence
			// number minus one.
			foreach( CAPIData_Ranking_Seq seq in data.ranking_seq )
			{
				if( null == seq.list ) continue;
				foreach( apiData_Ranking_Seq seqData in seq.list )
				{
					rankingSeqList_.Add( new RankingSequenceInfo( seqData ) );
				}
			}
		}
		gradeList_ = new List<apiData_Ranking_Grade>();
		if( null != data.ranking_grade )
		{
			foreach( CAPIData_Ranking_Grade grade in data.ranking_grade )
			{
				if( null != grade.list ) gradeList_.AddRange( grade.list );
			}
			// Sorted ascending by border_min after all blocks are merged, so each position is the
			// grade GetTeamGrade returns.
			gradeList_.Sort( ( a, b ) => a.border_min.CompareTo( b.border_min ) );
		}
		Companies = new List<CompanyInfo>();
		if( null != data.company )
		{
			foreach( apiData_Company company in data.company )
			{
				if( null == company.list ) continue;
				foreach( apiData_Company_List companyData in company.list )
				{
					Companies.Add( new CompanyInfo( companyData ) );
				}
			}
		}
		// Position i holds the tutorial for stage i+1, which GetTutorialLabel reads.
		tutorialList_ = ( null != data.event_tutorial ) ? data.event_tutorial : new List<apiData_EventTutorial>();

		// Runs last, after EventKind is set, because SetMyRanking tests the kind for team
		// rankings.
		SetMyRanking( data );
	}

	/// <summary>
	/// 自分のランキング情報の設定(event/myRanking, パズル結果のイベント情報)
	/// </summary>
	public void SetMyRanking( apiData_Event data )
	{
		apiData_RankingEvent ranking = data.ranking;
		// Without ranking data nothing here changes, so RankingEventInfo keeps whatever an earlier
		// call set.
		if( null == ranking )
		{
			return;
		}
		RankingEventInfo = new RankingEvent( ranking );

		// リストの並びが回数(1から)
		if( null != ranking.my_point_list )
		{
			for( int i = 0; i < ranking.my_point_list.Count; ++i )
			{
				// Example: the third entry, at index 2, is stored for sequence 3.
				UserInfo_Event.SetRankingStatusSpecify( i + sc_iMinGroupRankingSeq, UserInfo_Event.eRankingStatus.TotalPoint, ranking.my_point_list[i].my_point );
				UserInfo_Event.SetRankingStatusSpecify( i + sc_iMinGroupRankingSeq, UserInfo_Event.eRankingStatus.Rank_TotalPoint, ranking.my_point_list[i].my_point_rank );
			}
		}
		if( null != ranking.my_score_list )
		{
			for( int i = 0; i < ranking.my_score_list.Count; ++i )
			{
				UserInfo_Event.SetRankingStatusSpecify( i + sc_iMinGroupRankingSeq, UserInfo_Event.eRankingStatus.HighScore, ranking.my_score_list[i].my_score );
				UserInfo_Event.SetRankingStatusSpecify( i + sc_iMinGroupRankingSeq, UserInfo_Event.eRankingStatus.Rank_HighScore, ranking.my_score_list[i].my_score_rank );
			}
		}
		if( null != ranking.friend_score_list )
		{
			for( int i = 0; i < ranking.friend_score_list.Count; ++i )
			{
				UserInfo_Event.SetRankingStatusSpecify( i + sc_iMinGroupRankingSeq, UserInfo_Event.eRankingStatus.FriendSum, ranking.friend_score_list[i].friend_score );
			}
		}
		// Team rankings take the team sum from the event block's group_score, not from the ranking
		// block.
		if( eEventKind.TeamRanking == EventKind )
		{
			UserInfo_Event.EventTotalPointSum_Team = data.group_score;
		}
		if( null != ranking.group_score_list )
		{
			// Company scores are set first and then copied into the total, in that order.
			UserInfo_Event.SetGroupScoreList_CompanyRanking( ranking.group_score_list );
			UserInfo_Event.CopyGroupScoreList_Total();
		}
		if( null != ranking.give_point_list && 0 < ranking.give_point_list.Count )
		{
			// Only the first entry of each gift point list is used.
			UserInfo_Event.GiftRankingGivePoint = ranking.give_point_list[0];
		}
		if( null != ranking.receive_point_list && 0 < ranking.receive_point_list.Count )
		{
			UserInfo_Event.GiftRankingReceivePoint = ranking.receive_point_list[0];
		}
	}

	/// <summary>
	/// 報酬リストの生成(ボーダーは必要ポイント、無ければ順位)
	/// </summary>
	public static List<EventReward> MakeRewardList( List<apiData_EventReward> dataList )
	{
		List<EventReward> list = new List<EventReward>();
		if( null == dataList )
		{
			return list;
		}
		for( int i = 0; i < dataList.Count; ++i )
		{
			apiData_EventReward data = dataList[i];
			// Example: point_num 0 with border_max 10 gives border 10, while point_num 500 gives
			// 500 whatever border_max holds. The list position becomes the reward's index.
			EventReward reward = new EventReward( i, ( 0 < data.point_num ) ? data.point_num : data.border_max );
			reward.bGet = ( 0 != data.is_get );
			// With an item_list, each item keeps its own ranking_border. Without one, the row
			// itself becomes a single item with border 0.
			if( null != data.item_list )
			{
				foreach( apiData_EventRewardItem item in data.item_list )
				{
					reward.AddItem( (GameCommon.eGoodType)item.present_id, item.param_id, item.present_num, item.level, item.ranking_border );
				}
			}
			else
			{
				reward.AddItem( (GameCommon.eGoodType)data.present_id, data.param_id, data.present_num, data.level, 0 );
			}
			list.Add( reward );
		}
		return list;
	}

	//--------------------
	// 開催判定
	//--------------------
	/// <summary>
	/// 開催中か 1:終了日まで 2:第二終了日まで 3:ポイント交換終了日まで
	/// </summary>
	public bool IsOpen( int iKind )
	{
		// Any kind other than 2 or 3, including 1, uses EndDay. The start is inclusive and the end
		// exclusive.
		DateTime end = EndDay;
		switch( iKind )
		{
		case 2:
			end = EndDay_Second_;
			break;
		case 3:
			end = ItemExchangeEndDay_;
			break;
		}
		return ( StartDay <= Common.nowServerTime ) && ( Common.nowServerTime < end );
	}

	public bool IsFurnitureEvent()
	{
		return 0 < FurnitureInfoList.Count;
	}

	public bool IsGachaEvent()
	{
		// A gacha id of 0 or below means the event has no gacha.
		return 0 < GachaID;
	}

	public bool IsCampaignEvent()
	{
		return eEventKind.Campaign == EventKind;
	}

	public string GetAdjustEventToken()
	{
		return adjustTokenAndroid_;
	}

	/// <summary>
	/// ステージ後に出すイベントチュートリアル(無ければ EnumMax)
	/// </summary>
	public eTutorialLabel GetTutorialLabel( int iStage )
	{
		// Stage numbers start at 1, so stage 1 reads entry 0. Stage 0 or a stage past the list
		// returns EnumMax.
		int iIndex = iStage - 1;
		if( 0 > iIndex || tutorialList_.Count <= iIndex )
		{
			return eTutorialLabel.EnumMax;
		}
		return (eTutorialLabel)tutorialList_[iIndex].tutorial_id;
	}

	//--------------------
	// テクスチャ
	//--------------------
	/// <summary>
	/// 未取得のテクスチャをダウンロード
	/// </summary>
	public void SetLoadTexture()
	{
		for( int i = 0; i < textureNames_.Length; ++i )
		{
			// Skips slots with no name or with a texture already held. Each download started adds
			// one to loadingTextureNum_.
			if( string.IsNullOrEmpty( textureNames_[i] ) || null != textures_[i] ) continue;
			++loadingTextureNum_;
			// EventInfo has no base class, so it borrows the scene manager to run the coroutine.
			SystemRoot.SceneManagerScript.StartCoroutine( LoadTexture( i ) );
		}
	}

	private IEnumerator LoadTexture( int iKind )
	{
		// The URL is EventListMng.TextureURLBase followed by the texture name.
		WWW www = new WWW( EventListMng.TextureURLBase + textureNames_[iKind] );
		yield return www;
		// On error the slot stays null, and SetTexture shows EventListMng.Tex_Default in its
		// place.
		if( string.IsNullOrEmpty( www.error ) )
		{
			textures_[iKind] = www.texture;
		}
		// Decremented whether or not the download succeeded, so a failed load still lets
		// IsFinishedLoadTexture turn true.
		--loadingTextureNum_;
	}

	/// <summary>
	/// テクスチャを貼る(無ければダミー)
	/// </summary>
	public void SetTexture( eTextureKind eKind, UITexture scrTexture )
	{
		if( null == scrTexture ) return;
		Texture tex = textures_[(int)eKind];
		scrTexture.mainTexture = ( null != tex ) ? tex : EventListMng.Tex_Default;
	}

	//--------------------
	// 報酬
	//--------------------
	public static List<string> GetAssetBundleNameList( IList<EventReward> scrRewardList )
	{
		List<string> list = new List<string>();
		foreach( EventReward reward in scrRewardList )
		{
			// Null rewards are skipped, and the bundle names of the rest are gathered into one
			// list.
			if( null != reward ) AssetManager.AddAssetNameToList( reward.GetBundleNameList(), list );
		}
		return list;
	}

	public IList<EventReward> GetSpecifyMultiRewardList( int iListType, EventRewardList.eRewardType eReward )
	{
		// Passes sequence 1 as the default sequence.
		return GetSpecifyMultiRewardList_Group( sc_iMinGroupRankingSeq, iListType, eReward );
	}

	public IList<EventReward> GetSpecifyMultiRewardList_Group( int iSeqId, int iListType, EventRewardList.eRewardType eReward )
	{
		EventRewardList list = multiRewardList_.Find( p => p.IsMatch( iListType, eReward, iSeqId ) );
		// Returns null, not an empty list, when no set matches, so callers must check.
		return ( null != list ) ? list.RewardList : null;
	}

	/// <summary>
	/// ポイント達成報酬(回数のあるランキングは今の回)
	/// </summary>
	public IList<EventReward> GetAcheiveRewardList()
	{
		switch( EventKind )
		{
		case eEventKind.GroupRanking:
		case eEventKind.CompanyRanking:
			// Group and company rankings use the running sequence's set. Other kinds use list type
			// 1 of the default sequence.
			return GetSpecifyMultiRewardList_Group( GetNowSequence(), 1, EventRewardList.eRewardType.Achieve );
		}
		return GetSpecifyMultiRewardList( 1, EventRewardList.eRewardType.Achieve );
	}

	//--------------------
	// ランキング
	//--------------------
	/// <summary>
	/// 今の回数(最後に始まった回、始まる前は1)
	/// </summary>
	public int GetNowSequence()
	{
		int iSeq = sc_iMinGroupRankingSeq;
		for( int i = 0; i < rankingSeqList_.Count; ++i )
		{
			// Keeps the highest position whose start has passed. Example: with three sequences and
			// the current time between the second and third starts, the result is 2. Before the
			// first start, or with no sequences, it is 1.
			if( rankingSeqList_[i].StartDate <= Common.nowServerTime )
			{
				iSeq = i + sc_iMinGroupRankingSeq;
			}
		}
		return iSeq;
	}

	public RankingSequenceInfo GetRankingSequenceInfo( int iSeq )
	{
		int iIndex = iSeq - sc_iMinGroupRankingSeq;
		// A sequence number out of range, including 0, gives null.
		return ( 0 <= iIndex && iIndex < rankingSeqList_.Count ) ? rankingSeqList_[iIndex] : null;
	}

	/// <summary>
	/// ポイントのグレード(下限に届いた最後のグレード、どれにも届かなければ EnumMax)
	/// </summary>
	public eTeamGrade GetTeamGrade( int iPoint )
	{
		eTeamGrade eGrade = eTeamGrade.EnumMax;
		for( int i = 0; i < gradeList_.Count; ++i )
		{
			// Example: borders 0, 100 and 500 with 250 points give Level_01. Points below the
			// lowest border leave EnumMax.
			if( gradeList_[i].border_min <= iPoint )
			{
				eGrade = (eTeamGrade)i;
			}
		}
		return eGrade;
	}

	public static void SetTeamGradeSprite( UISprite scrSprite, eTeamGrade eGrade )
	{
		if( null == scrSprite ) return;
		// EnumMax hides the sprite, but its name is set in either case.
		scrSprite.enabled = ( eTeamGrade.EnumMax != eGrade );
		scrSprite.spriteName = string.Format( sc_strTeamGradeSprite, (int)eGrade );
	}

	public void SetTeamGradeSprite( UISprite scrSprite, int iPoint )
	{
		SetTeamGradeSprite( scrSprite, GetTeamGrade( iPoint ) );
	}

	public static string GetRankingIconSpriteName( eRankingType eType, eEventKind eKind )
	{
		// The event kind comes first and the ranking type second, each as two digits, so HighScore
		// (2) gives a name ending in _02.
		return string.Format( sc_strRankingIconSprite, (int)eKind, (int)eType );
	}

	//--------------------
	// キャンペーン
	//--------------------
	public float GetCampaignRate( WorldInfo.eWorldType eWorldType, int iWorldID, int iStageID, int iWorldEventID )
	{
		// The first matching entry wins; with none, the rate is CampaignInfo.NONRATE_.
		CampaignInfo info = campaignList_.Find( p => p.IsMatch( eWorldType, iWorldID, iStageID, iWorldEventID ) );
		return ( null != info ) ? info.Rate : CampaignInfo.NONRATE_;
	}

	public float GetCampaignRate_Combine()
	{
		// Reads the single CombineUp entry. For other kinds this is whichever campaign came first.
		return ( 0 < campaignList_.Count ) ? campaignList_[0].Rate : CampaignInfo.NONRATE_;
	}

	public bool IsCampaignWorld( WorldInfo.eWorldType eWorldType, int iWorldID, int iWorldEventID )
	{
		// Ignores the stage, so any entry for the world counts.
		return campaignList_.Exists( p => p.IsMatch_World( eWorldType, iWorldID, iWorldEventID ) );
	}

	//--------------------
	// トライアルピックル
	//--------------------
	public void AddTrialPickel( TrialPickel scrData )
	{
		// SetInfo replaces this list, so a trial added here lasts only until the next refresh.
		trialPickelList_.Add( scrData );
	}

	public void ReleaseTrialPickel()
	{
		trialPickelList_.Clear();
	}

	public TrialPickel GetTrialPickel( WorldInfo.eWorldType eWorldType, int iWorldId, int iStageId, int iWorldEventId, int iListId )
	{
		// Returns the first matching trial, or null.
		return trialPickelList_.Find( p => p.IsMatch( eWorldType, iWorldId, iStageId, iWorldEventId, iListId ) );
	}

	//--------------------
	// 家具・スキル
	//--------------------
	public bool IsEventFurniture( int iFurnitureID )
	{
		// Ignores the collaboration flag, unlike GetEventFurnitureInfo with bCollabo true.
		return FurnitureInfoList.Exists( p => p.furnitureId == iFurnitureID );
	}

	public bool IsExistFurniture( int iFurnitureID, bool bCollabo )
	{
		return null != GetEventFurnitureInfo( iFurnitureID, bCollabo );
	}

	/// <summary>
	/// イベント家具の情報(bCollabo ならコラボ家具のみ)
	/// </summary>
	public EventFurnitureInfo GetEventFurnitureInfo( int iFurnitureID, bool bCollabo )
	{
		// bCollabo false matches any furniture with the id, and true matches only collaboration
		// furniture.
		return FurnitureInfoList.Find( p => p.furnitureId == iFurnitureID && ( !bCollabo || p.collabo ) );
	}

	public bool IsEffectiveSkill( int iSkillId, int iStageId = -1, int iFloorId = -1 )
	{
		// Stage and floor default to -1 and are passed unchanged to each entry's IsEffective.
		return EffectiveSkillIdList.Exists( p => p.iSkillId == iSkillId && p.IsEffective( iStageId, iFloorId ) );
	}
}

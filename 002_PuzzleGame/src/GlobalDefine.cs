/*
 * Holds client-side game state in in-memory objects: user settings, material items, daily-mission
 * and reward progress, per-stage star results, and static event data. DailyMission and
 * AchieveReward each pair a master dictionary with a progress dictionary and an ordered ID list.
 * In each, UpdateAchieve walks the ID list and collects the IDs whose progress meets the master
 * threshold into an achieve list, which later calls read. StageStarNum's setters only move results
 * upward. UserInfo_Event keeps event counters and ranking values in static fields, and stores team
 * point and reward records in PlayerPrefs as underscore-joined strings tied to the current user.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Keeps the player's settings in memory. The volume and safe values live in a nested
/// UserOptionData, so that object can be handed out whole through OptionData; the push, icon and
/// link settings sit in fields of this class.
/// </summary>
public class UserOption
{
	private UserOptionData	optionData_;
	/// <summary>
	/// The four link strings start with defaults and can be replaced through their setters.
	/// </summary>
	private string	creditURL_		= "https://info.example/";
	private string	referenceURL_	= "https://203.0.113.10/taj_web/html/contact.html";
	private string	helpURL_		= "https://info.example/";
	private string	kiyakuURL_		= "https://203.0.113.10/taj_web/html/kiyaku.html";
	private int		infoPush_;
	private int		staminaPush_;
	private int		facebook_;
	private int		homeIcon_;
	private bool	buttonEnable_;

	/// <summary>
	/// Groups the values that are copied as a unit. The copy constructor duplicates all three
	/// fields, so later changes to the source do not show in the copy.
	/// </summary>
	public class UserOptionData 
	{
		public double bgmVolume;
		public double seVolume;
		public int safe;

		public UserOptionData()
		{
			// Both volumes default to full, 1.0; the float literal widens to double.
			bgmVolume = 1.0f;
			seVolume = 1.0f;
			safe = GameCommon.SAFE_OFF;
		}

		public UserOptionData( UserOptionData source )
		{
			bgmVolume = source.bgmVolume;
			seVolume = source.seVolume;
			safe = source.safe;
		}

	}

	/// <summary>
	/// Defaults are information and stamina push on (1), facebook_ off (0) and home icon on (1).
	/// buttonEnable_ is left false.
	/// </summary>
	public UserOption()
	{
		optionData_ = new UserOptionData();
		infoPush_ = 1;
		staminaPush_ = 1;
		facebook_ = 0;
		homeIcon_ = 1;
	}

	public UserOptionData OptionData
	{
		get { return optionData_; }
	}

	/// <summary>
	/// Volumes are stored as double but exposed as float. The getter narrows on read, so any
	/// precision beyond float is lost; the setter widens.
	/// </summary>
	public float BgmVolume
	{
		get { return (float)optionData_.bgmVolume; }
		set { optionData_.bgmVolume = value; }
	}

	public float SeVolume
	{
		get { return (float)optionData_.seVolume; }
		set { optionData_.seVolume = value; }
	}

	public int Safe
	{
		get { return optionData_.safe; }
		set { optionData_.safe = value; }
	}

	public int InfoPush
	{
		get { return infoPush_;}
		set{ infoPush_ = value;}
	}

	public int StaminaPush
	{
		get { return staminaPush_;}
		set{ staminaPush_ = value;}
	}

	public int Facebook
	{
		get { return facebook_;}
		set{ facebook_ = value;}
	}
	
	public int HomeIcon
	{
		get { return homeIcon_;}
		set{ homeIcon_ = value;}
	}

	/// <summary>
	/// Any positive homeIcon_ counts as on; zero and negative values count as off.
	/// </summary>
	public bool IsHomeIcon
	{
		get { return (homeIcon_ > 0);}
	}
	
	public string CreditURL
	{
		get { return creditURL_;}
		set{ creditURL_ = value;}
	}

	public string ReferenceURL
	{
		get { return referenceURL_;}
		set{ referenceURL_ = value;}
	}

	public string HelpURL
	{
		get { return helpURL_;}
		set{ helpURL_ = value;}
	}

	public string KiyakuURL
	{
		get { return kiyakuURL_;}
		set{ kiyakuURL_ = value;}
	}

	public bool ButtonEnable
	{
		get { return buttonEnable_;}
		set{ buttonEnable_ = value;}
	}
}

//--------------------------------------------------------------
// 素材アイテム
//--------------------------------------------------------------
public class ItemMaterial
{
	// 素材アイテムID
	private int ItemId_;	
	// 保有数
	private int Num_;
		// 新規フラグ
	private bool IsNew_;

	/// <summary>
	/// New items start with IsNew false, and the caller sets the flag when needed.
	/// </summary>
	public ItemMaterial( int id, int num ) { ItemId_ = id; Num_ = num; IsNew_ = false; }

	public int ItemId { get { return ItemId_; } }
	public int Num
	{
		get { return Num_; }
		set { Num_ = value; }
	}
	
	public bool IsNew
	{
		get { return IsNew_; }
		set { IsNew_ = value; }
	}
}

/// <summary>
/// dailyMissionList_ holds the master entries and missionData_ the player's progress, matched
/// across the two by ID. idList_ sets the order of checking. achievePostList_ holds the IDs the
/// last UpdateAchieve found newly achieved.
/// </summary>
public class DailyMission
{
	Dictionary<long,Cdailymission>			dailyMissionList_;
	Dictionary<long,apiData_DMission>	missionData_;
	List<long>	idList_;
	string		day_;
	List<long>	achievePostList_ = new List<long>();

	public DailyMission()
	{
		dailyMissionList_ = new Dictionary<long,Cdailymission>();
		missionData_ = new Dictionary<long,apiData_DMission>();
		idList_ = new List<long>();
		day_ = string.Empty;
	}

	public Dictionary<long,Cdailymission> dailyMissionList 
	{
		get { return dailyMissionList_; }
		set { dailyMissionList_ = value; }
	}
	
	public List<long> IdList
	{
		get { return idList_; }
		set { idList_ = value; }
	}

	public Dictionary<long,apiData_DMission> MissionData
	{
		get { return missionData_; }
		set { missionData_ = value; }
	}

	public string Day
	{
		get { return day_; }
		set { day_ = value; }
	}

	public List<long> AchievePostList
	{
		get { return achievePostList_; }
	}

	/// <summary>
	/// Clears progress and the ID order but keeps the master list and the achieve list. The achieve
	/// list therefore still reflects the last UpdateAchieve until it runs again.
	/// </summary>
	public void Reset()
	{
		missionData_.Clear ();
		idList_.Clear ();
	}

	/// <summary>
	/// True when no progress is held, for example right after construction or Reset.
	/// </summary>
	public bool IsUpdateList()
	{
		if( missionData_.Count < 1 ) return true;

		return false;
	}

	public bool IsSearchData()
	{
		return ( achievePostList_.Count > 0 );
	}

	/// <summary>
	/// Rebuilds achievePostList_ in idList_ order. An ID counts only when it has both master and
	/// progress data, its count reaches dailymission_value and is_achieve is still below 1;
	/// is_achieve is then set to 1 so a second call skips it. Example: value 5, count 5 and
	/// is_achieve 0 add the ID; a second call finds is_achieve 1 and adds nothing.
	/// </summary>
	public void UpdateAchieve()
	{
		achievePostList_.Clear();

		Cdailymission mst;
		apiData_DMission data;
		long id;

		achievePostList_.Clear ();
		for( int i = 0; i < idList_.Count; ++i )
		{
			id = idList_[ i ];
			// IDs missing from either dictionary are skipped, so the indexer lookups below cannot
			// throw.
			if( !dailyMissionList_.ContainsKey( id ) || !missionData_.ContainsKey( id ) ) continue;

			mst = dailyMissionList_[ id ];
			data = missionData_[ id ];
			
			if( data.count >= mst.dailymission_value && data.is_achieve < 1 )
			{
				achievePostList_.Add( id );

				// UIの達成フラグを変更する必要がないので、DBのものを更新する
				data.is_achieve = 1;
			}
		}
	}
}

/// <summary>
/// Tracks achievement rewards in the same way as DailyMission, with three differences. It uses int
/// IDs, it may take the count from UserInfo, and it reorders its ID list by group category when new
/// rewards arrive. UpdateAchieve must run before UpdateIdList, because UpdateIdList drops the IDs
/// that UpdateAchieve collected.
/// </summary>
public class AchieveReward
{
	// マスタデータ
	Dictionary<int, Creward>	rewardList_;
	// 進捗状況
	Dictionary<int, RewardData>	dataList_;
	// IDリスト
	List<int>	idList_;
	// 達成してるか
	bool		isAchieve_;
	// 新規報酬フラグ
	bool		newFlag_;
	// 達成報酬
	List<int>	achievePostList_ = new List<int>();

	public AchieveReward()
	{
		rewardList_ = new Dictionary<int, Creward>();
		dataList_ = new Dictionary<int, RewardData>();
		idList_ = new List<int>();
		newFlag_ = false;
	}

	public bool NewFlag
	{
		get { return newFlag_; }
		set { newFlag_ = value; }
	}

	/// <summary>
	/// Clears progress and the ID order only; master data, the achieve list and NewFlag are kept.
	/// </summary>
	public void Reset()
	{
		dataList_.Clear ();
		idList_.Clear ();
	}

	public Dictionary<int, Creward> rewardList 
	{
		get { return rewardList_; }
		set { rewardList_ = value; }
	}
	
	public List<int> IdList
	{
		get { return idList_; }
		set { idList_ = value; }
	}

	public Dictionary<int, RewardData> Reward
	{
		get { return dataList_; }
		set { dataList_ = value; }
	}

	public List<int> AchievePostList
	{
		get { return achievePostList_; }
	}

	/// <summary>
	/// Returns null for an unknown ID instead of throwing.
	/// </summary>
	public RewardData GetReward( int id )
	{
		if( !dataList_.ContainsKey( id ) ) return null;

		return dataList_[ id ];
	}

	/// <summary>
	/// IDs below 1 are ignored. A new ID gets a full RewardData. An existing one has count, uiCount
	/// and uiMax replaced but keeps the show_type it was created with.
	/// </summary>
	public void UpdateReward( int id, int count, int uiCount, int uiMax, int show_type )
	{
		if( id < 1 ) return;

		if( !dataList_.ContainsKey( id ) )
		{
			dataList_.Add( id, new RewardData( count, uiCount, uiMax, show_type ) );
		}
		else
		{
			dataList_[ id ].count = count;
			dataList_[ id ].uiCount = uiCount;
			dataList_[ id ].uiMax = uiMax;
		}
	}

	public bool IsUpdateList()
	{
		if( dataList_.Count < 1 ) return true;

		return false;
	}

	public bool IsSearchData()
	{
		return ( achievePostList_.Count > 0 );
	}

	public bool IsAchieve
	{
		get { return isAchieve_; }
	}

	/// <summary>
	/// Unlike DailyMission, this never changes the progress data. An entry that meets its condition
	/// is collected again on every call until UpdateIdList removes it. isAchieve_ ends true if any
	/// ID qualified.
	/// </summary>
	public void UpdateAchieve()
	{
		Creward mst;
		RewardData data;
		int id;
		int count;

		achievePostList_.Clear ();
		isAchieve_ = false;

		for( int i = 0; i < idList_.Count; ++i )
		{
			id = idList_[ i ];
			
			if( !rewardList_.ContainsKey( id ) || !dataList_.ContainsKey( id ) ) continue;
			
			mst = rewardList_[ id ];
			data = dataList_[ id ];
			
			count = data.count;
			// Rank-up and friend-count conditions are judged against the current values in
			// UserInfo, not the stored count. Example: condition value 10, stored count 3 and
			// UserInfo.Rank 12 give achieved.
			if( mst.rewardconditions == (int)eQUESTCONDITION.RANK_UP )
			{
				count = UserInfo.Rank;
			}
			else if( mst.rewardconditions == (int)eQUESTCONDITION.FRIEND_NUM )
			{
				count = UserInfo.FriendNum;
			}

			if ( count >= mst.rewardconditions_value )
			{
				achievePostList_.Add( id );
				isAchieve_ = true;
			}
		}
	}
	
	/// <summary>
	/// Each incoming ID whose category is at least 1 is inserted just before the first existing ID
	/// of the same category; if no category matches, the ID is not added. Example: idList_ [10,
	/// 20], with 20 and incoming 25 both in category 2, gives [10, 25, 20].
	/// </summary>
	public void UpdateIdList( List<int> in_idList )
	{
		int groupCategory;

		for( int i = 0; i < in_idList.Count; ++i )
		{
			groupCategory = GetGroupCategoryId( in_idList[ i ] );
			if( groupCategory < 1 ) continue;
			
			for( int j = 0; j < idList_.Count; ++j )
			{
				if( groupCategory == GetGroupCategoryId( idList_[ j ] ) )
				{
					idList_.Insert( j, in_idList[ i ] );
					// The insert shifts the matched item to j+1. Without the break, the loop would
					// meet the same category again at the next index and keep inserting without
					// end.
					break;
				}
			}
		}

		// Every ID from the last UpdateAchieve is then removed from both the ID list and the
		// progress data, so collected rewards drop out.
		for( int i = 0; i < achievePostList_.Count; ++i )
		{
			RemoveIdList( achievePostList_[ i ] );

			if( dataList_.ContainsKey( achievePostList_[ i ] ) )
			{
				dataList_.Remove( achievePostList_[ i ] );
			}
		}

		// NewFlag reflects whether anything was passed in, even if no ID was actually inserted.
		newFlag_ = ( in_idList.Count > 0 );
	}
	
	// 種別IDを取得
	private int GetGroupCategoryId( int id )
	{
		// Unknown IDs give 0, which UpdateIdList treats as having no category.
		if( !rewardList_.ContainsKey( id ) ) return 0;
		return rewardList_[ id ].categorycarve;
	}

	/// <summary>
	/// Removes only the first occurrence of id; an id that is not present leaves the list
	/// unchanged.
	/// </summary>
	private void RemoveIdList( int id )
	{
		int index = 0;
		bool isResult = false;

		for( index = 0; index < idList_.Count; ++index )
		{
			if( idList_[ index ] == id )
			{
				isResult = true;
				break;
			}
		}

		if( isResult )
		{
			idList_.RemoveAt( index );
		}
	}

	public class RewardData 
	{
		public int count;
		public int uiCount;
		public int uiMax;
		public int show_type;

		public RewardData( int in_count, int in_uiCount, int in_uiMax, int in_showType )
		{
			count = in_count;
			uiCount = in_uiCount;
			uiMax = in_uiMax;
			show_type = in_showType;
		}
		
		/// <summary>
		/// This is a plain cast, so values outside 0 to 2 come back as unnamed eDisplay values
		/// rather than failing.
		/// </summary>
		public eDisplay GetShowType()
		{
			return ( eDisplay )show_type;
		}

		public enum eDisplay
		{
			None = 0,
			Active_Truthful,
			Active_Fake,
		}
	}
}


/// <summary>
/// Records the star results for one stage in one world kind: a normal star count and two
/// special-star slots. Its setters only raise values, so merging new results never lowers what was
/// already earned.
/// </summary>
public class StageStarNum
{
	private WorldKindData	worldKind;
	private int				stageId;
	private int				normalStarNum;
	private bool[]			spStar;

	//--------------------------------------------------------------------------------
	/*
		@brief		セット
		@param		iWorldID		ワールドID
		@param		iWorldType		ワールドタイプ
		@param		iEventID		イベントならイベントのID
		@param		iStageID		ステージのID
		@param		iNormalNum		ノーマル評価の獲得数
		@param		bSpStar			true/falseの配列で各スペシャル評価の獲得状況を配列構造で保持している
	*/
	//--------------------------------------------------------------------------------
	public StageStarNum( int iWorldID, WorldInfo.eWorldType iWorldType, int iEventID, int iStageID, int iNormalNum = 0, bool[] bSpStar = null )
	{
		// spStar is always a fresh two-slot array, so the passed array is never kept;
		// SetSpecialStarNum copies out what it holds.
		worldKind	  = new WorldKindData( iWorldID, iWorldType, iEventID ); 
		stageId		  = iStageID;
		normalStarNum = iNormalNum; 
		spStar		  = new bool[2];

		SetSpecialStarNum( bSpStar );
	}
	
	//--------------------------------------------------------------------------------
	/*
		@brief		指定のワールドか
		@param		iWorldID		ワールドID
		@param		iWorldType		ワールドタイプ
		@param		iEventID		イベントならイベントのID
		@param		iStageID		ステージのID
		@return		true:指定のワールドである false:指定のワールドでない
	*/
	//--------------------------------------------------------------------------------
	public bool IsMatch( int iWorldID, WorldInfo.eWorldType iWorldType, int iEventID, int iStageID )
	{
		// Matches only when the world kind and the stage ID both agree.
		return worldKind.IsMatch( iWorldID, iWorldType, iEventID ) && iStageID == stageId;
	}
	
	//--------------------------------------------------------------------------------
	/*
		@brief		獲得スターの個数取得
		@param		eStar			スター種別
		@return		獲得スター数
	*/
	//--------------------------------------------------------------------------------
	public int GetStarNum( eStarKind eStar )
	{
		switch( eStar )
		{
		case eStarKind.Normal:
			return normalStarNum;
		case eStarKind.Special:
			{
				int iNum = 0;
				// Counts the set slots, so the result is 0, 1 or 2.
				for( int i = 0; i < 2; ++i ) if( spStar[i] ) ++iNum;
				return iNum;
			}
		default: 
			return 0;
		}
	}
	
	//--------------------------------------------------------------------------------
	/*
		@brief		スペシャル評価の獲得状況配列の取得
		@return		スペシャル評価の獲得状況配列
	*/
	//--------------------------------------------------------------------------------
	public bool[] GetSpStarArray()
	{
		// Returns the internal array itself. Writes by the caller change this object and skip the
		// never-lower rule.
		return spStar;
	}
	
	//--------------------------------------------------------------------------------
	/*
		@brief		ノーマル評価の獲得設定
		@param		iNum			ノーマル評価の獲得数
	*/
	//--------------------------------------------------------------------------------
	public void SetNormalStarNum( int iNum )
	{
		// Only raises the count. Example: with 2 stored, a call with 1 keeps 2 and a call with 3
		// stores 3.
		if( iNum > normalStarNum ) normalStarNum = iNum;
	}
	
	//--------------------------------------------------------------------------------
	/*
		@brief		スペシャル評価の獲得状況配列の設定
		@param		bSpStar			スペシャル評価の獲得状況配列
	*/
	//--------------------------------------------------------------------------------	
	public void SetSpecialStarNum( bool[] bSpStar )
	{
		// 配列は参照型なので、別のインスタンスにコピー
		if( null == bSpStar ) return;
		// Walks at most two slots. Shorter input leaves the remaining slots unchanged, and
		// anything past index 1 is ignored. Example: stored [true, false] with input [false, true]
		// gives [true, true].
		for( int i = 0; i < 2; ++i )
		{
			if( i >= bSpStar.Length ) continue;
			if( spStar[i] ) continue; // もしホームサーバーと違ったら大変なことになるので、取ったということは変えない方向で
			spStar[i] = bSpStar[i];
		}
	}
}

/// <summary>
/// Static store for event state, so values persist until overwritten and are not tied to any
/// instance. Most members are plain accessors; ranking values go through RankingStatusList_, and
/// team records go through PlayerPrefs.
/// </summary>
public static class UserInfo_Event
{
	//--------------------
	// メンバ変数
	//--------------------

	private static int HaveGiftNum_;			// プレゼントBOXの中に入っているギフト数
	private static int SendGiftNum_;			// 今月送ることができるギフト数（*贈れる「数」　ポイントではない
	private static int SendGiftSum_;			// 送ったギフトを獲得ポイント数に換算した合計点数
	private static int ReceiveGiftSum_;			// 受けたギフトを獲得ポイント数に換算した合計点数
	private static int SendGiftBonus_;			// ギフト贈呈ボーナス（配らない限り公開しない
	private static int EventPoint_;				// 獲得ポイント
	private static int EventPoint_NoBonus_;		// 獲得ポイント（送付ボーナスを含まない）
	private static int FurnitureScore_;			// 箱庭経由で獲得したイベントポイント
	private static int FurnitureScore_Max_;		// 箱庭家具設置ができる最大数

	private static List<LoginBonusInfo_Event>	LoginBonusList_Event_;	// イベント中のログインボーナスの受け取り状況管理
	private static List<EventReward>			EventRewardGetList_;	// イベント報酬配布

	// PlayerPrefsのキー
	private static readonly string sc_strTeamPointKey = "TEAM_POINT";
	private static readonly string sc_strTeamRewardKey = "TEAM_REWARD";

	// 配列で変更できる版
	private static readonly int sc_iRankingSeqMax = 4;
	/// <summary>
	/// Slot n-1 holds sequence n, so valid sequence IDs are 1 through 4. Slots are created on first
	/// access by GetRankingStatus.
	/// </summary>
	private static RankingStatus[] RankingStatusList_ = new RankingStatus[ sc_iRankingSeqMax ];
	public class RankingStatus
	{
		/// <summary>
		/// Holds one int per eRankingStatus value, indexed by casting the enum. EnumMax sizes the
		/// array, so new statuses must go before it.
		/// </summary>
		public int[] iStatus = new int[ (int)eRankingStatus.EnumMax ];
	}

	// ランキング用ステータス種別
	public enum eRankingStatus
	{
		TotalPoint = 0,		// 累計獲得ポイント
		HighScore,			// ハイスコア
		FriendSum,			// 合計獲得スコア
		TeamSum,			// チーム合計獲得ポイント
		Rank_TotalPoint,	// 累計獲得ポイントランキング
		Rank_HighScore,		// ハイスコアランキング
		Rank_Friend,		// フレンドランキング
		EnumMax,
	}

	/// <summary>
	/// CompanyRankingList takes the latest list. CompanyRankingListTotal is the copy that the rank
	/// and point lookups read, and only CopyGroupScoreList_Total refreshes it.
	/// </summary>
	public static List<apiData_TeamScore> CompanyRankingList		{ get; private set; }	// ギフト経由のチーム内ランキング表示用
	public static List<apiData_TeamScore> CompanyRankingListTotal	{ get; private set; }	// ギフト経由のチーム内ランキング表示用 配信されるもののコピー（ランキングの差分検知用）

	public static apiData_GivePoint		GiftRankingGivePoint	{ get; set; }		// ギフト経由で贈った獲得ポイント表示用
	public static apiData_ReceivePoint	GiftRankingReceivePoint	{ get; set; }		// ギフト経由で贈られた獲得ポイント表示用

	//--------------------
	// プロパティ
	//--------------------
	
	public static int HaveGiftNum
	{
		set{ HaveGiftNum_ = value;}
		get{ return HaveGiftNum_;}
	}
	
	public static int SendGiftNum
	{
		set{ SendGiftNum_ = value;}
		get{ return SendGiftNum_;}
	}

	public static int SendGiftSum
	{
		set{ SendGiftSum_	= value;}
		get{ return SendGiftSum_;}
	}

	public static int ReceiveGiftSum
	{
		set{ ReceiveGiftSum_	= value;}
		get{ return ReceiveGiftSum_;}
	}

	public static int SendGiftBonus
	{
		set{ SendGiftBonus_	= value;}
		get{ return SendGiftBonus_;}
	}
	
	public static int EventPoint
	{
		set{ EventPoint_	= value;}
		get{ return EventPoint_;}
	}

	// 送付ボーナスを含まない
	public static int EventPoint_NoBonus
	{
		set{ EventPoint_NoBonus_	= value;}
		get{ return EventPoint_NoBonus_;}
	}

	/// <summary>
	/// All the Event ranking properties use sequence 1, which is slot 0 of RankingStatusList_.
	/// </summary>
	public static int EventTotalPoint
	{
		set{ SetRankingStatusSpecify( 1, eRankingStatus.TotalPoint, value ); }
		get{ return GetRankingStatusSpecify( 1, eRankingStatus.TotalPoint ); }
	}
	
	public static int EventHighScore
	{
		set{ SetRankingStatusSpecify( 1, eRankingStatus.HighScore, value ); }
		get{ return GetRankingStatusSpecify( 1, eRankingStatus.HighScore ); }
	}

	public static int EventHighScoreSum_MineFriend
	{
		set{ SetRankingStatusSpecify( 1, eRankingStatus.FriendSum, value ); }
		get{ return GetRankingStatusSpecify( 1, eRankingStatus.FriendSum ); }
	}

	public static int EventTotalPointSum_Team
	{
		set{ SetRankingStatusSpecify( 1, eRankingStatus.TeamSum, value ); }
		get{ return GetRankingStatusSpecify( 1, eRankingStatus.TeamSum ); }
	}

	
	public static int EventRank_Point
	{
		set{ SetRankingStatusSpecify( 1, eRankingStatus.Rank_TotalPoint, value ); }
		get{ return GetRankingStatusSpecify( 1, eRankingStatus.Rank_TotalPoint ); }
	}
	
	public static int EventRank_HighScore
	{
		set{ SetRankingStatusSpecify( 1, eRankingStatus.Rank_HighScore, value ); }
		get{ return GetRankingStatusSpecify( 1, eRankingStatus.Rank_HighScore ); }
	}

	public static int EventRank_Friend
	{
		set{ SetRankingStatusSpecify( 1, eRankingStatus.Rank_Friend, value ); }
		get{ return GetRankingStatusSpecify( 1, eRankingStatus.Rank_Friend ); }
	}
	
	public static int FurnitureScore
	{
		set{ FurnitureScore_	= value;}
		get{ return FurnitureScore_;}
	}
	
	public static int FurnitureScore_Max
	{
		set{ FurnitureScore_Max_	= value;}
		get{ return FurnitureScore_Max_;}
	}

	public static List<EventReward> EventRewardGetList
	{
		set{ EventRewardGetList_ = value;}
		get{ return EventRewardGetList_;}
	}

	public static string EventVersion
	{
		set{ EventVersion_ = value;}
		get{ return EventVersion_;}
	}

	private static string EventVersion_;

	public static List<LoginBonusInfo_Event> LoginBonusList_Event
	{
		get{return LoginBonusList_Event_;}
	}

	//--------------------
	// 処理
	//--------------------

	public static void AddLBInfo_Event( LoginBonusInfo_Event info )
	{
		// The list is created on the first add, so it is null until then and again after
		// ReleaseLBInfo_Event.
		if( LoginBonusList_Event_ == null )
		{
			LoginBonusList_Event_ = new List<LoginBonusInfo_Event>();
		}

		LoginBonusList_Event_.Add( info );
	}

	public static void ReleaseLBInfo_Event()
	{

		if( LoginBonusList_Event_ != null )
		{
			LoginBonusList_Event_.Clear();
		}

		LoginBonusList_Event_ = null;
	}

	/// <summary>
	/// Returns the first entry whose eventID matches, or null when none matches or the list is
	/// null.
	/// </summary>
	public static LoginBonusInfo_Event GetLBInfo_Event( int eventId )
	{
		if( LoginBonusList_Event_ == null ) return null;
		LoginBonusInfo_Event findInfo = LoginBonusList_Event_.Find(delegate(LoginBonusInfo_Event info) {
			return eventId == info.eventID;
		});

		return findInfo;
	}

	//--------------------------------------------------------------
	///*
	//	@brief	獲得ポイント文字取得
	//	@param	iPoint		獲得ポイント
	//	@return	文字列
	//*/
	//--------------------------------------------------------------
	public static string GetPointText( int iPoint ) { return iPoint.ToString("N0"); }
	//-------------------------------------------------------------------
	///*
	//	@brief	ランク文字取得
	//	@param	iRank	ランク
	//	@return	文字列
	//*/
	//-------------------------------------------------------------------
	public static string GetRankText( int iRank ) { return 0 < iRank ? iRank.ToString() : "-"; }	
	
	//-----------------------------------------------
	///*
	//	@brief	次の報酬を獲得する獲得ポイント取得
	//	@param	scrRewardList	報酬リスト
	//	@param	iPoint		獲得ポイント
	//	@return	必要獲得ポイント
	//*/
	//-----------------------------------------------
	public static int GetNeedPoint_NextReward( List<EventReward> scrRewardList,int iPoint)
	{
		// A null list is passed on as null, so the IList overload returns 0; otherwise a read-only
		// view is passed.
		return UserInfo_Event.GetNeedPoint_NextReward( scrRewardList == null ? null : scrRewardList.AsReadOnly(), iPoint );
	}

	/// <summary>
	/// Returns the gap to the first entry whose iBorder exceeds iPoint, so the list is expected in
	/// rising border order. Example: borders 100 and 300 with point 150 give 150. Returns 0 when no
	/// border is higher or the list is null.
	/// </summary>
	public static int GetNeedPoint_NextReward( IList<EventReward> scrRewardList, int iPoint )
	{
		int iNeedPoint = 0;

		// 取得できる報酬無し
		if( null == scrRewardList ) return iNeedPoint;

		for( int i = 0; i < scrRewardList.Count; ++i )
		{
			if(scrRewardList[i].iBorder > iPoint)
			{
				iNeedPoint = scrRewardList[i].iBorder - iPoint;
				break;
			}
		}
		return iNeedPoint;
	}

	//----------------------------------------
	///*
	//	@brief	次の報酬を取得
	//	@param	scrRewardList	報酬リスト
	//	@param	iPoint		獲得ポイント
	//	@return	最も近い次の報酬
	//*/
	//----------------------------------------
	public static EventReward.EventRewardItem GetNextRewardItem(List<EventReward> scrRewardList, int iPoint)
	{
		return UserInfo_Event.GetNextRewardItem( scrRewardList.AsReadOnly(), iPoint );
	}

	/// <summary>
	/// Takes the first item of the first reward whose border is above iPoint, or null when every
	/// border is at or below it.
	/// </summary>
	public static EventReward.EventRewardItem GetNextRewardItem( IList<EventReward> scrRewardList, int iPoint )
	{
		EventReward.EventRewardItem scrRewardItem = null;

		for( int i = 0; i < scrRewardList.Count; ++i )
		{
			if( scrRewardList[i].iBorder > iPoint )
			{
				scrRewardItem = scrRewardList[i].scrItemList[0];
				break;
			}
		}
		return scrRewardItem;
	}

#region LEADER
	// ランキング用自身のステータス取得
	private static RankingStatus GetRankingStatus( int iSeqId )
	{
		// Maps a sequence ID to an array index. Out-of-range IDs give null, which the callers turn
		// into 0 or a no-op.
		int iSeq = iSeqId - 1;
		if( iSeq < 0 || RankingStatusList_.Length <= iSeq ) return null;

		// nullならnewして持っておく
		if( RankingStatusList_[ iSeq ] == null ) RankingStatusList_[ iSeq ] = new RankingStatus();

		return RankingStatusList_[ iSeq ];
	}

	// Get
	public static int GetRankingStatusSpecify( int iSeqId, eRankingStatus eStatus )
	{
		RankingStatus status = GetRankingStatus( iSeqId );
		if( status == null ) return 0;

		return status.iStatus[ (int)eStatus ];
	}

	// Set
	public static void SetRankingStatusSpecify( int iSeqId, eRankingStatus eStatus, int iValue )
	{
		RankingStatus status = GetRankingStatus( iSeqId );
		if( status == null ) return;

		status.iStatus[ (int)eStatus ] = iValue;
	}
#endregion
#region EventRanking
	//------------------------------------------
	/*
		@brief	自チーム獲得ポイントの更新記録を残す
		@param	iEventID	_イベントID
		@param	iPoint		_獲得ポイント（アバター引き済み）
	*/
	//------------------------------------------
	public static void SetLatestTeamPoint( int iEventId, int iPoint )
	{
		// Stored as event ID, user ID and point joined by underscores, for example 5_100_2300. One
		// key holds only the latest record, so each call replaces the previous one.
		string strData = iEventId + "_" + UserInfo.Id + "_" + iPoint;	// イベントID＋ユーザーID＋獲得ポイント
		PlayerPrefs.SetString( sc_strTeamPointKey, strData );
	}
	//------------------------------------------
	/*
		@brief	自チーム獲得ポイントの更新記録を取得（獲得ポイント取得の前に実行してから）
		@param	iEventID	_イベントID
		@return	獲得ポイント（アバター引き済み）
	*/
	//------------------------------------------
	public static int GetLatestTeamPoint( int iEventId )
	{
		// The default 0_0_0 means no record. The stored value counts only if both the event and
		// the user match; otherwise the result is 0. Example: stored 5_100_2300, event 5 and user
		// 100 give 2300. Parts that do not parse read as 0.
		string strData = PlayerPrefs.GetString( sc_strTeamPointKey, "0_0_0" );	// イベントID＋ユーザーID＋獲得ポイント
		string[] strDatas = strData.Split('_');
		int iEventId2;
		int.TryParse( strDatas[0], out iEventId2 );
		int iUserId;
		int.TryParse( strDatas[1], out iUserId );
		if( iEventId2 != iEventId
		|| iUserId != UserInfo.Id
		|| strDatas.Length < 3 ) return 0;	// おかしなデータかNULLは0を返す
		int iPoint;
		int.TryParse( strDatas[2], out iPoint );
		return iPoint;
	}

	//------------------------------------------
	/*
		@brief	チーム獲得ポイント報酬をとったか記録を残す
		@param	iEventID	_イベントID
		@param	iRewardIndex		_報酬インデックス
	*/
	//------------------------------------------
	public static void SetGetTeamRewardIndex( int iEventId, int iRewardIndex )
	{
		// Uses the same layout as the team point record under its own key, and only the latest
		// index is kept.
		string strData = iEventId + "_" + UserInfo.Id + "_" + iRewardIndex;	// イベントID＋ユーザーID＋報酬インデックス
		PlayerPrefs.SetString( sc_strTeamRewardKey, strData );
	}
	//------------------------------------------
	/*
		@brief	チーム獲得ポイント報酬をとったか記録を取得（報酬取得後に実行してから）
		@param	iEventID	_イベントID
		@return	報酬インデックス
	*/
	//------------------------------------------
	public static int SetGetTeamRewardIndex( int iEventId )
	{
		// Reads the record back. -1 means no matching record, which leaves index 0 free to mean a
		// real index.
		string strData = PlayerPrefs.GetString( sc_strTeamRewardKey, "0_0_0" );	// イベントID＋ユーザーID＋報酬インデックス
		string[] strDatas = strData.Split('_');
		int iEventId2;
		int.TryParse( strDatas[0], out iEventId2 );
		int iUserId;
		int.TryParse( strDatas[1], out iUserId );
		if( iEventId2 != iEventId
		|| iUserId != UserInfo.Id
		|| strDatas.Length < 3 ) return -1;	// おかしなデータかNULLは-1を返す
		int iRewardIndex;
		int.TryParse( strDatas[2], out iRewardIndex );
		return iRewardIndex;
	}
#endregion

#region TEAM RANKING
	public static void SetGroupScoreList_CompanyRanking( List<apiData_TeamScore> list )
	{
		// A null list leaves the previous ranking in place.
		if( list != null ) CompanyRankingList = list;
	}
	public static void CopyGroupScoreList_Total()
	{
		// Copies into a new list, so replacing CompanyRankingList later does not change the
		// totals; the entries themselves are shared.
		if( CompanyRankingList != null ) CompanyRankingListTotal = new List<apiData_TeamScore>( CompanyRankingList );
	}

	/// <summary>
	/// Returns -1 when no copy exists or the company is absent, and reads only the Total copy.
	/// </summary>
	public static int GetCompanyRank( int companyId )
	{
		if( CompanyRankingListTotal == null ) return -1;
		apiData_TeamScore temp = CompanyRankingListTotal.Find( p=>p.company_id == companyId );
		if( temp == null ) return -1;
		return temp.company_rank;
	}
	/// <summary>
	/// Does the same lookup as GetCompanyRank but returns 0 when the company is missing, and
	/// otherwise returns its group_score_list field.
	/// </summary>
	public static int GetCompanyPoint( int companyId )
	{
		if( CompanyRankingListTotal == null ) return 0;
		apiData_TeamScore temp = CompanyRankingListTotal.Find( p=>p.company_id == companyId );
		if( temp == null ) return 0;
		return temp.group_score_list;
	}
#endregion
}

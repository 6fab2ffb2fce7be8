/*
 * Holds the signed-in player's state as process-wide static fields: currencies, profile, owned
 * furniture and pickels, world lists, and per-stage progress such as stars, high scores, opened
 * stages and the last stage played. Most collections start null and are filled by the Init*
 * methods or by setters, so InitFurniture must run before the furniture members are read, and
 * Pickel must be assigned before pickel counts are taken. Most progress tables use a packed int
 * key, (world type << 16) | world id, and substitute the event id for the world id under
 * conditions each method checks. These tables create a default entry on first lookup. A few
 * settings, the daily counters and the last-seen times skip the fields and read and write
 * PlayerPrefs directly.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using UnityEngine;

public static class UserInfo
{
    private static int Gold_ = 0;
    public static int Gold {
        get
        {
            return Gold_;
        }
        set
        {
            Gold_ = value;
        }
    }

	/// <summary>
	/// Caps only the shown value: if Gold is above GameCommon.GOLD_MAX the cap is returned, while
	/// Gold itself keeps the full amount. GachaP_Disp, JemNum_Disp and FreeJemNum_Disp follow the
	/// same pattern with their own caps.
	/// </summary>
	public static int Gold_Disp { get { return Mathf.Min( GameCommon.GOLD_MAX, Gold ); } }
    
    private static int GachaPoint_ = 0;

	public const int MAX_STAMINA = 5;
	public const int TUTORIAL_STAGE_NUM = 7;

    public static int GachaP {
        get
        {
            return GachaPoint_;
        }
        set
        {
            GachaPoint_ = value;
        }
    }

	public static int GachaP_Disp { get { return Mathf.Min( GameCommon.GACHA_P_MAX, GachaP ); } }
    
    private static List<ItemMaterial> ItemMaterialList_;
    public static List<ItemMaterial> ItemMaterialList {
        get
        {
            return ItemMaterialList_;
        }
        set
        {
            ItemMaterialList_ = value;
        }
    }
    
    private static Dictionary<int, UserFurniture> FurnitureList_;
    /// <summary>
    /// Builds a new array from the dictionary's values on every read, so callers get a snapshot
    /// they can iterate while furniture is added or removed. The UserFurniture objects in it are
    /// the live ones, so changing a field on one changes the stored furniture. InitFurniture or
    /// AddFurniture must have created the dictionary first.
    /// </summary>
    public static UserFurniture[] Furniture {
        get
        {
            List<UserFurniture> tmpList = new List<UserFurniture> ();
            foreach (UserFurniture uf in FurnitureList_.Values) {
                tmpList.Add (uf);
            }

            return tmpList.ToArray ();
        }
    }
    /// <summary>
    /// Returns a new dictionary with the same keys and the same UserFurniture references. Adding or
    /// removing keys in the copy leaves the store untouched, but editing an entry's fields does
    /// not.
    /// </summary>
    public static Dictionary<int, UserFurniture> Furniture_ {
        get {
            return new Dictionary<int, UserFurniture> (FurnitureList_);
        }
    }

    private static int PlayWorld_ = 0;
    public static readonly string PLAYWORLD_KEY = "PLAYWORLD_KEY";

    /// <summary>
    /// PlayWorld, PlayWorldType, PlayStage and PlayEvent hold the current selection in memory only.
    /// The matching PlayerPrefs_ properties read and write a separately persisted copy, and neither
    /// side updates the other, so callers must copy between them when saving or restoring.
    /// </summary>
    public static int PlayWorld
    {
        get
        {
            return PlayWorld_;
        }
        set
        {
            PlayWorld_ = value;
        }
    }
    public static int PlayerPrefs_PlayWorld
    {
        get
        {
            return PlayerPrefs.GetInt(PLAYWORLD_KEY, 0);
        }
        set
        {
            PlayerPrefs.SetInt(PLAYWORLD_KEY, value);
        }
    }

    private static WorldInfo.eWorldType PlayWorldType_;
    public static readonly string PLAYWORLDTYPE_KEY = "PLAYTYPE_KEY";

    public static WorldInfo.eWorldType PlayWorldType
    {
        get
        {
            return PlayWorldType_;
        }
        set
        {
            PlayWorldType_ = value;
        }
    }
    public static WorldInfo.ePlayStage PlayStageType { get; set; }
    public static WorldInfo.eWorldType PlayerPrefs_PlayWorldType
    {
        get
        {
            return (WorldInfo.eWorldType)PlayerPrefs.GetInt(PLAYWORLDTYPE_KEY, 0);
        }
        set
        {
            PlayerPrefs.SetInt(PLAYWORLDTYPE_KEY, (int)value);
        }
    }

    private static int PlayStage_;
    public static readonly string PLAYSTAGE_KEY = "PLAYSTAGE_KEY";
    
    public static int PlayStage {
        get
        {
            return PlayStage_;
        }
        set
        {
            PlayStage_ = value;
        }
    }
    /// <summary>
    /// Unlike the other persisted selections, which default to 0, the stage defaults to 1 when no
    /// value has been saved.
    /// </summary>
    public static int PlayerPrefs_PlayStage
    {
        get
        {
            return PlayerPrefs.GetInt(PLAYSTAGE_KEY, 1);
        }
        set
        {
            PlayerPrefs.SetInt(PLAYSTAGE_KEY, value);
        }
    }


    private static int PlayEvent_ = 0;
    public static readonly string PLAYWORLDEVENT_KEY = "PLAYEVENT_KEY";

    public static int PlayEvent
    {
        get
        {
            return PlayEvent_;
        }
        set
        {
            PlayEvent_ = value;
        }
    }
    public static int PlayerPrefs_PlayEvent
    {
        get
        {
            return PlayerPrefs.GetInt(PLAYWORLDEVENT_KEY, 0);
        }
        set
        {
            PlayerPrefs.SetInt(PLAYWORLDEVENT_KEY, value);
        }
    }

    private static int PlayMotif_ = 0;
    public static int PlayMotif
    {
        get
        {
            return PlayMotif_;
        }
        set
        {
            PlayMotif_ = value;
        }
    }

	/// <summary>
	/// Derives the mode from PlayWorldType and, for event worlds, from PlayEvent. An event world
	/// whose PlayEvent equals EventInfo.sc_WeeklyEventID counts as Weekly, like the dedicated
	/// weekly challenge type, and any other event id gives Event. A world type not in the switch,
	/// such as None, leaves the result at ePlayMode.None.
	/// </summary>
	public static ePlayMode PlayMode
    {
        get
        {
			ePlayMode playMode = ePlayMode.None;
			switch( PlayWorldType ){
			case WorldInfo.eWorldType.Normal:
				playMode = ePlayMode.Normal;
				break;
			case WorldInfo.eWorldType.Kids:
				playMode = ePlayMode.Kids;
				break;
			case WorldInfo.eWorldType.Event:
				{
					if( EventInfo.sc_WeeklyEventID == PlayEvent ) {
						playMode = ePlayMode.Weekly;
					} else {
						playMode = ePlayMode.Event;
					}
				}
				break;
			case WorldInfo.eWorldType.WeeklyChallange:
				playMode = ePlayMode.Weekly;
				break;
			}
			return playMode;
		}
	}

	public static readonly string WEIGHTSETTING_KEY = "WEIGHT_KEY";
	/// <summary>
	/// Persisted under WEIGHTSETTING_KEY with a default of 0. There is no in-memory copy, so each
	/// read and each write goes to PlayerPrefs.
	/// </summary>
	public static int EffectSetting
	{
		get
		{
            return PlayerPrefs.GetInt(WEIGHTSETTING_KEY, 0);
		}
		set
		{
            PlayerPrefs.SetInt(WEIGHTSETTING_KEY, value);
		}
	}

	private static List<UserPickel> PickelList_;
	public static List<UserPickel> Pickel {
		get {
			return PickelList_;
		}
		set {
			PickelList_ = value;
		}
	}

    private static UserCatalog CatalogInfo_;
    public static UserCatalog Catalog
    {
        get
        {
            return CatalogInfo_;
        }
    }
    
    private static UserRoomSave RoomList_;
	public static UserRoomSave Room {
        get
        {
            return RoomList_;
        }
    }

    private static List<RoomFurnitureData> RoomFurnitureList_;
    /// <summary>
    /// コンバート用
    /// </summary>
	public static List<RoomFurnitureData> RoomFurniture {
        get
        {
            return RoomFurnitureList_;
        }
        set
        {
            RoomFurnitureList_ = value;
        }
    }
    
    private static LoginBonusInfo LoginBonus_;
	public static LoginBonusInfo LoginBonus
    {
        get
        {
            return LoginBonus_;
        }
    }

	public static readonly string LASTCONTESTEVENT_KEY = "LASTCONTEST_KEY";
	/// <summary>最後に開いたタイムアタックイベント</summary>
	public static int PlayerPrefs_LastContestID {
		get {
			return PlayerPrefs.GetInt( LASTCONTESTEVENT_KEY, 0 );
		}
		set {
			PlayerPrefs.SetInt( LASTCONTESTEVENT_KEY, value );
		}
	}
	/// <summary>持っている家具を全部並べたときのスコア</summary>
	public static int GetFurnitureContestScore_Mine()
	{
		// Returns 0 whenever the contest event is not enabled. Otherwise it sums GetContestScore
		// over owned furniture that is currently placed (IsSet). Unplaced pieces and ids with no
		// decoration data add nothing, so three placed pieces scoring 10, 20 and 30 give 60.
		if( EventListMng.IsEnableEventContest() == false )
		{
			return 0;
		}

		int                 iRet = 0;
		UserFurniture[]     aUserFurnitureList = UserInfo.Furniture;
		DecorationData      cDeco = null;
		for( int i = 0; i < aUserFurnitureList.Length; i++ )
		{
			if( aUserFurnitureList[ i ].IsSet == true )
			{
				cDeco = DecorationDataList.Instance.getDecorationData( aUserFurnitureList[ i ].FurnitureID );
				if( cDeco != null )
				{
					iRet += cDeco.GetContestScore();
				}
			}
		}
		return iRet;
	}

    private static int Exp_ = 0;
    public static int Exp
    {
        get
        {
            return Exp_;
        }
        set
        {
            Exp_ = value;
        }
    }

    private static int Rank_ = 0;
    public static int Rank
    {
        get
        {
            return Rank_;
        }
        set
        {
            Rank_ = value;
        }
    }

    private static int Stamina_ = 0;
    public static int Stamina
    {
        get
        {
            return Stamina_;
        }
        set
        {
            Stamina_ = value;
        }
    }

    private static int StaminaMax_ = 0;
    public static int StaminaMax
    {
        get
        {
            return StaminaMax_;
        }
        set
        {
            StaminaMax_ = value;
        }
	}

	private static string name_;
	public static string Name {
		get {
			return name_;
		}
		set {
			name_ = value;
		}
	}

	private static int id_;
	public static int Id {
		get {
			return id_;
		}
		set {
			id_ = value;
		}
	}

	private static string comment_;
	public static string Comment {
		get {
			return comment_;
		}
		set {
			comment_ = value;
		}
	}

	private static int bFBIcon_;
	public static int IsDispFbIcon {
		get {
			return bFBIcon_;
		}
		set {
			bFBIcon_ = value;
		}
	}

	//引継ぎ招待ID
	private static string invitationId_;
	public static string InvitationId {
		get {
			return invitationId_;
		}
		set {
			invitationId_ = value;
		}
	}

	//引継ぎパスワード
	private static string inheritPassword_;
	public static string InheritPassword {
		get {
			return inheritPassword_;
		}
		set {
			inheritPassword_ = value;
		}
	}
    
    private static int furnitureMaxNum_ = 0;
    public static int FurnitureMaxNum
    {
        get {
            return furnitureMaxNum_;
        }
        set {
            furnitureMaxNum_ = value;
        }
    }
    
    private static int roomFurnitureMaxNum_ = 0;
    /// <summary>
    /// The highest slot number AddFurniture tries when picking a free id, and the placed-piece
    /// limit checked by IsRoomFurnitureMax. It starts at 0 and is not set by InitFurniture.
    /// </summary>
    public static int RoomFurnitureMaxNum
    {
        get
        {
            return roomFurnitureMaxNum_;
        }
        set
        {
            roomFurnitureMaxNum_ = value;
        }
    }

    public static int FurnitureNum
    {
        get
        {
            return FurnitureList_.Count;
        }
    }

    /// <summary>
    /// Fixed limits that the methods here do not check themselves. FurnitureExtendMax is a plain
    /// static field, so unlike the others it can be reassigned at runtime.
    /// </summary>
    public static readonly int PICKEL_LIMIT = 500;
    public static readonly int PICKEL_MIN = 5;
    public static readonly int FURNITURE_ONE_LIMIT = 99;
    public static int FurnitureExtendMax = 999;
    
    private static AchieveReward achieveReward_;
    public static AchieveReward AchieveRewardList {
        get{return achieveReward_;}
    }
    
    private static DailyMission dailyMissionReward_;
    public static DailyMission dailyMissonList {
        get { return dailyMissionReward_; }
    }
		
    private static UserOption Option_;
	public static UserOption Option {
        get
        {
            return Option_;
        }
    }
    
    private static int ServerRoomGrade_ = 0;
    public static int ServerRoomGrade
    {
        get
        {
            return ServerRoomGrade_;
        }
        set
        {
            ServerRoomGrade_ = value;
        }
    }

    private static int RoomGrade_ = 0;
    public static int RoomGrade
    {
        get
        {
            return RoomGrade_;
        }
        set
        {
            RoomGrade_ = value;
        }
    }
    
    private static int HomeRoomId_ = 0;
    public static int HomeRoomId
    {
        get
        {
            return HomeRoomId_;
        }
        set
        {
            HomeRoomId_ = value;
        }
    }

	/// <summary>
	/// Counts entries of pickeltype 1, while PickelMaterialNum counts pickeltype 2 from the same
	/// list, so an entry of any other type is in neither count. Pickel must have been assigned,
	/// since both scan PickelList_ directly.
	/// </summary>
	public static int PickelNum
    {
        get
        {
			return PickelList_.Where( x => x.MasterData.pickeltype == 1 ).Count();
        }
    }
    
    private static int pickelMaxNum_ = 0;
	public static int PickelMaxNum
    {
        get
        {
            return pickelMaxNum_;
        }
        set
        {
            pickelMaxNum_ = value;
        }
    }

    /// <summary>
    /// True once the count reaches the limit, not only above it. While PickelMaxNum is still 0 it
    /// is true even for an empty list.
    /// </summary>
    public static bool IsPickelMax {
        get { return (PickelNum >= pickelMaxNum_); }
    }

	public static int PickelMaterialNum
    {
        get
        {
			return PickelList_.Where( x => x.MasterData.pickeltype == 2 ).Count();
        }
    }

    private static int pickelMaterialMaxNum_ = 0;
	public static int PickelMaterialMaxNum
    {
        get
        {
            return pickelMaterialMaxNum_;
        }
        set
        {
            pickelMaterialMaxNum_ = value;
        }
    }

    public static bool IsPickelMaterialMax
    {
        get { return (PickelMaterialNum >= pickelMaterialMaxNum_); }
    }

    // ---------------------------------------------
    private static int friendMaxNum_;
    public static int FriendMaxNum
    {
        get
        {
            return friendMaxNum_;
        }
        set
        {
            friendMaxNum_ = value;
        }
    }

    private static int friendNum_;
    public static int FriendNum
    {
        get
        {
            return friendNum_;
        }
        set
        {
            friendNum_ = value;
        }
	}

	/// <summary>
	/// 指定オペレーションの必要消費無料石数を取得
	/// </summary>
	public static int GetNeedFreeJemNum_OnClient( eUseFreeJem_OnClient eUseKind )
	{
		// Guards the table lookup: a value cast outside 0..EnumMax-1 returns 0 instead of indexing
		// NEED_FREEJEM_ONCLIENT.
		if( eUseKind < 0 || eUseKind >= eUseFreeJem_OnClient.EnumMax )
		{
			return 0;
		}
		return NEED_FREEJEM_ONCLIENT[ (int)eUseKind ];
	}
	/// <summary>
	/// Member order is the index into NEED_FREEJEM_ONCLIENT. A new kind must go before EnumMax,
	/// together with a cost at the same position in that array.
	/// </summary>
	public enum eUseFreeJem_OnClient
	{
		HealStamina,					// スタミナ
		RetryPuzzle,					// パズル再挑戦

		EnumMax
	};
	/// <summary>
	/// One cost per eUseFreeJem_OnClient member, in enum order; both shown kinds cost 100.
	/// </summary>
	private static readonly int[] NEED_FREEJEM_ONCLIENT = new int[]{
		100,	/* HealStamina	*/
		100,	/* RetryPuzzle	*/
	};

	// オレンジ石(有)
	private static int JemNum_;
    public static int JemNum
    {
        get
        {
            return JemNum_;
        }
        set
        {
            JemNum_ = value;
        }
    }
    //表示用
	public static int JemNum_Disp { get { return Mathf.Min( GameCommon.JEM_MAX, JemNum ); } }
	// ブルー石(無)
    private static int FreeJemNum_;
    public static int FreeJemNum
    {
        get
        {
            return FreeJemNum_;
        }
        set
        {
            FreeJemNum_ = value;
        }
    }
    //表示用
	public static int FreeJemNum_Disp { get { return Mathf.Min( GameCommon.FREE_JEM_MAX, FreeJemNum ); } }
	// 金腕輪
	private static int RingNum_;
	public static int RingNum
	{
		get
		{
			return RingNum_;
		}
		set
		{
			RingNum_ = value;
		}
	}

	private static string KidsPassword_;
	public static string KidsPassword
	{
		get
		{
			return KidsPassword_;
		}
		set
		{
			KidsPassword_ = value;
		}
	}

	// ---------------------------------------------
    // 拡張回数
    // ---------------------------------------------
    private static int ExpandFurnitureUseJem_;
    public static int ExpandFurnitureUseJem { get { return ExpandFurnitureUseJem_; } set { ExpandFurnitureUseJem_ = value; } }

    private static int ExpandFurnitureUseFreeJem_;
    public static int ExpandFurnitureUseFreeJem { get { return ExpandFurnitureUseFreeJem_; } set { ExpandFurnitureUseFreeJem_ = value; } }

    private static int ExpandPickelUseJem_;
    public static int ExpandPickelUseJem { get { return ExpandPickelUseJem_; } set { ExpandPickelUseJem_ = value; } }

    private static int ExpandPickelUseFreeJem_;
    public static int ExpandPickelUseFreeJem { get { return ExpandPickelUseFreeJem_; } set { ExpandPickelUseFreeJem_ = value; } }

    //---------------------------------------------
    // お知らせ情報
    //---------------------------------------------
    private static Dictionary<int, InformationData> InfoData_;
    public static Dictionary<int, InformationData> InfoData
    {
        set { InfoData_ = value; }
        get { return InfoData_; }
    }

    //---------------------------------------------
    // ツールを解禁したスタイル位
    //---------------------------------------------
    private static int UnlockToolRank_;
    public static int UnlockToolRank
    {
        get { return UnlockToolRank_; }
        set { UnlockToolRank_ = value; }
    }

    //---------------------------------------------
    // クリア済み
    //---------------------------------------------
    private static int ClearStageNum_;
    public static int ClearStageNum
    {
        set { ClearStageNum_ = value; }
        get { return ClearStageNum_; }
    }

    //---------------------------------------------
    // 獲得したスター数
    //---------------------------------------------
    private static int StarAllNum_;
    public static int StarAllNum
    {
        set { StarAllNum_ = value; }
        get { return StarAllNum_; }
    }

    //---------------------------------------------

    private static int StaminaRecoveryTime_;
    public static int StaminaRecoveryTime
    {
        get
        {
            return StaminaRecoveryTime_;
        }
        set
        {
            StaminaRecoveryTime_ = value;
        }
    }

    private static int StaminaNextRecoveryTime_;
    public static int StaminaNextRecoveryTime
    {
        get
        {
            return StaminaNextRecoveryTime_;
        }
        set
        {
            StaminaNextRecoveryTime_ = value;
        }
    }

    //---------------------------------------------

    private static int NGWardFlag_;
    public static int NGWardFlag
    {
        get { return NGWardFlag_; }
        set { NGWardFlag_ = value; }
    }

    public static bool IsExecuteJemOnceADay { get; set; }

    //-----------------------

    private static List<int> FurnitureTypeList_;
    public static List<int> FurnitureTypeList
    {
        get
        {
            return FurnitureTypeList_;
        }
        set
        {
            FurnitureTypeList_ = value;
        }
    }

    private static bool IsNewCreateFurniture_ = false;
    public static bool SearchNewCreateFurniture()
    {
        // Does work only while Common.eFlag.IndexTabIsFurniture is set, and removes that flag
        // before returning, so the search runs once each time the flag is raised. A second call
        // returns false until something sets the flag again, whether or not the first call found
        // anything.
        if (Common.Flag.Get(Common.eFlag.IndexTabIsFurniture) == false)
        {
            return false;
        }

        // 持っている家具が最新か確認する
        // 表示されている家具と保管家具を比較しているので必ず開催中のイベントがあるとは限らない
        Dictionary<int, DecorationData> DecorationDataInfo = DecorationDataList.Instance.getDecorationDataList_();
        bool ret = false;
        // Only decorations belonging to the current PlayWorld, PlayWorldType and PlayEvent are
        // considered, and ids already in FurnitureTypeList are skipped as owned. FurnitureTypeList
        // must therefore be assigned before this runs.
        foreach (var data in DecorationDataInfo)
        {
            if (data.Value.world != PlayWorld)
            {
                continue;
            }
            if (data.Value.w_type != PlayWorldType)
            {
                continue;
            }
            if (data.Value.w_event != PlayEvent)
            {
                continue;
            }

            bool isFind = false;
            int fId = data.Key;

            for(int i = 0 ; i < FurnitureTypeList.Count; ++i)
            {
                if(FurnitureTypeList[i] == fId)
                {
                    isFind = true;
                    break;
                }
            }

            if(isFind)
            {
                continue;
            }

            // A result below 1 from IsCheckDecorationMaterial means the piece is skipped. The
            // first id that passes every test makes the result true and ends the scan.
            fId = global::Furniture.FurnitureDataMaker.Instance.IsCheckDecorationMaterial(fId);

            if(fId < 1)
            {
                continue;
            }

            ret = true;
            break;
        }

        Common.Flag.Remove(Common.eFlag.IndexTabIsFurniture);

        return ret;
    }

	//-----------------------
	//-----------------------
	public static List<WorldInfo> WorldList { get { return WorldInfoList_; } }
	/// <summary>
	/// Each filtered list is built fresh with LINQ on every read, so GetWorldInfo and GetWorldCount
	/// allocate a new list per call. SetWorldInfo must have run first, because WorldInfoList_
	/// starts null.
	/// </summary>
	public static List<WorldInfo> NormalWorldList { get { return WorldInfoList_.Where( x => x.Type == WorldInfo.eWorldType.Normal ).ToList(); } }
	public static List<WorldInfo> KidsWorldList { get { return WorldInfoList_.Where( x => x.Type == WorldInfo.eWorldType.Kids ).ToList(); } }
	public static List<WorldInfo> EventWorldList { get { return WorldInfoList_.Where( x => x.Type == WorldInfo.eWorldType.Event ).ToList(); } }
	public static List<WorldInfo> WeeklyChallengeWorldList { get { return WorldInfoList_.Where( x => x.Type == WorldInfo.eWorldType.WeeklyChallange ).ToList(); } }

	private static List<WorldInfo> WorldInfoList_;
	/// <summary>
	/// With type None the stored list is replaced by the caller's list object itself, so later
	/// changes to either are shared. With a specific type, only the old worlds of that type are
	/// removed and the new ones appended, leaving other types in place: sending Event worlds keeps
	/// the Normal and Kids entries. On the first call the store is created empty instead of
	/// cleared.
	/// </summary>
	public static void SetWorldInfo( List<WorldInfo> list, WorldInfo.eWorldType type = WorldInfo.eWorldType.None )
    {
        if (WorldInfoList_ == null) {
			WorldInfoList_ = new List<WorldInfo> ();
		} else {
			ClearWorldInfo( type );
		}

		if( type == WorldInfo.eWorldType.None )
		{
			WorldInfoList_ = list;
		}
		else
		{
			WorldInfoList_.AddRange( list );
		}
    }

	/// <summary>
	/// Type None empties the whole list. A specific type removes only matching entries, which are
	/// first collected into a separate list so WorldInfoList_ is not modified while the Where query
	/// enumerates it.
	/// </summary>
	public static void ClearWorldInfo( WorldInfo.eWorldType type = WorldInfo.eWorldType.None ){
		if( WorldInfoList_ == null )
			return;

		if( type == WorldInfo.eWorldType.None ){
			WorldInfoList_.Clear();
		} else {
			List<WorldInfo> _list = WorldInfoList_.Where( x => x.Type == type ).ToList();
			for( int i=0; i<_list.Count; i++ )
				WorldInfoList_.Remove( _list[i] );
		}
	}

	/// <summary>
	/// Picks the list for the given type, then returns the first world whose WorldID and EventID
	/// both match; non-event worlds are found with the default eId of 0. A type outside the four
	/// listed, or no match, gives null.
	/// </summary>
	public static WorldInfo GetWorldInfo( int wid, WorldInfo.eWorldType wtype, int eId = 0 ){
		WorldInfo[] _worldInfo;
		switch( wtype )
		{
		case WorldInfo.eWorldType.Normal:
			_worldInfo = NormalWorldList.ToArray();
			break;
		case WorldInfo.eWorldType.Kids:
			_worldInfo = KidsWorldList.ToArray();
			break;
		case WorldInfo.eWorldType.Event:
			_worldInfo = EventWorldList.ToArray();
			break;
		case WorldInfo.eWorldType.WeeklyChallange:
			_worldInfo = WeeklyChallengeWorldList.ToArray();
			break;
		default:
			return null;
		}

		return System.Array.Find( _worldInfo, p => ( p.WorldID == wid ) && ( p.EventID == eId ) );
	}

	/// <summary>
	/// Returns string.Empty rather than null when the world is not found.
	/// </summary>
	public static string GetWorldName( int wid, WorldInfo.eWorldType wtype, int eId )
	{
		WorldInfo _wInfo = GetWorldInfo( wid, wtype, eId );
		if( _wInfo != null )
			return _wInfo.WorldName;

		return string.Empty;
	}
	
	/// <summary>
	/// Uses the same type filters as the world lists; None or any other unlisted type gives 0.
	/// </summary>
	public static int GetWorldCount( WorldInfo.eWorldType type ){
		switch( type )
		{
		case WorldInfo.eWorldType.Normal:
			return NormalWorldList.Count;
		case WorldInfo.eWorldType.Kids:
			return KidsWorldList.Count;
		case WorldInfo.eWorldType.Event:
			return EventWorldList.Count;
		case WorldInfo.eWorldType.WeeklyChallange:
			return WeeklyChallengeWorldList.Count;
		default:
			return 0;
		}
	}
	
	private static List<StarInfo> WorldStarInfo_;
	/// <summary>
	/// Adds a new StarInfo when no entry matches the world, type and event, and only in that case
	/// are prevNum and prevSpNum used. An existing entry is updated through UpdateStar with num and
	/// spNum alone, keeping its stored previous counts.
	/// </summary>
	public static void SetStarInfo( int num, int prevNum, int spNum, int prevSpNum, int worldId, WorldInfo.eWorldType worldType, int eventId )
    {
		StarInfo _info = SearchStarInfo( worldId, worldType, eventId );

        if( _info == null )
        {
			if( WorldStarInfo_ == null )
				WorldStarInfo_ = new List<StarInfo> ();

			WorldStarInfo_.Add( new StarInfo( num, prevNum, spNum, prevSpNum, worldId, worldType, eventId ) );
		} else {

			_info.UpdateStar( num, spNum );
        }
    }

	/// <summary>
	/// Same lookup as SetStarInfo, but a newly created entry starts with previous counts of 0.
	/// </summary>
	public static void UpdateStarInfo( int num, int spNum, int worldId, WorldInfo.eWorldType worldType, int eventId )
    {
		StarInfo _info = SearchStarInfo( worldId, worldType, eventId );

		if( _info == null )
			SetStarInfo( num, 0, spNum, 0, worldId, worldType, eventId );
		else
			_info.UpdateStar( num, spNum );
    }

	/// <summary>
	/// Linear search that returns the first entry matching all three keys. It returns null when
	/// none match or when nothing has been stored yet.
	/// </summary>
	public static StarInfo SearchStarInfo( int worldId, WorldInfo.eWorldType worldType, int eventId )
	{
		StarInfo info = null;
		if( WorldStarInfo_ == null )
			return info;

        for (int i = 0; i < WorldStarInfo_.Count; ++i)
        {
			if( worldId != WorldStarInfo_[i].WorldId ) continue;
			if( worldType != WorldStarInfo_[i].WorldType ) continue;
			if( eventId != WorldStarInfo_[i].EventId ) continue;

            info = WorldStarInfo_[i];
            break;
        }

		return info;
	}

	/// <summary>
	/// When no entry exists for the current play world, returns a new zeroed StarInfo that is not
	/// added to the list, so updates made to it are not kept. Use SetStarInfo or UpdateStarInfo to
	/// store values.
	/// </summary>
	public static StarInfo SearchPlayStarInfo(){
		StarInfo _info = SearchStarInfo( PlayWorld, PlayWorldType, PlayEvent );
		if( _info == null )
			_info = new StarInfo( 0, 0, 0, 0, PlayWorld, PlayWorldType, PlayEvent );

		return _info;

	}

	public static void InitItemMaterialList()
    {
		// Loads the item_material master data and rebuilds the user list from scratch, discarding
		// any amounts already held.
		Citem_materialList master = JsonLoad.Load<Citem_materialList>("item_material", JsonLoad.NO_SAVE_TAG);
        ItemMaterialList_ = new List<ItemMaterial>();
		for (int i = 0; i <= master.list.Count; i++)
		{
            // Each entry gets the loop index as its id and 0 as its second value.
            ItemMaterialList_.Add( new ItemMaterial( i, 0 ) );		
		}
    }

	/// <summary>
	/// Returns the first entry whose ItemId matches, or null. ItemMaterialList must have been
	/// initialised first.
	/// </summary>
	public static ItemMaterial SearchUserMaterialData(int id)
    {
        foreach(var data in ItemMaterialList)
        {
            if (data.ItemId == id)
            {
                return data;
            }
        }

        return null;
    }

	private static Dictionary<int, bool> UnsetNewFurniture_;
	public static Dictionary<int, bool> UnsetNewFurniture {
		get{ return UnsetNewFurniture_; }
		set{ UnsetNewFurniture_ = value; }
	}

    public static void InitRoomList()
    {
        RoomList_ = new UserRoomSave();
    }

    /// <summary>
    /// IsCheck starts true on every fresh LoginBonusInfo.
    /// </summary>
    public static void InitLoginBonus()
    {
        LoginBonus_ = new LoginBonusInfo();
        LoginBonus_.IsCheck = true;
    }

    public static void InitCatalog()
    {
        CatalogInfo_ = new UserCatalog();
    }

	/// <summary>
	/// Both getPickel and getPickelMaterial return new lists, so removing items from them does not
	/// affect PickelList_; use removePickel to remove owned items.
	/// </summary>
	public static List<UserPickel> getPickel()
    {
        return PickelList_.Where(x => x.MasterData.pickeltype == 1).ToList<UserPickel>();
    }

	public static List<UserPickel> getPickelMaterial()
    {
        return PickelList_.Where(x => x.MasterData.pickeltype == 2).ToList<UserPickel>();
    }

    /// <summary>
    /// Removes the owned entry, matched by Contains, and then clears every puzzle loadout slot that
    /// holds the same UniqueId. Slots are set to null rather than removed, so the other pickels
    /// keep their positions in each loadout; readers of GetPuzzlePickel must skip nulls.
    /// </summary>
    public static void removePickel(UserPickel picData)
    {
        if (PickelList_.Contains(picData))
        {
            PickelList_.Remove(picData);
        }

		if( PuzzlePickel_ == null )
			return;

		foreach( var li in PuzzlePickel_.Values )
        {
			for( int i=0; i<li.Count; i++ )
            {
				if( li[i] == null )
					continue;

				if( picData.UniqueId == li[i].UniqueId )
                {
					li[i] = null;
                }
            }
        }
    }
    
    /// <summary>
    /// Updates level, experience and limit-over count on the owned entry and on every puzzle
    /// loadout entry with the same UniqueId, so the values agree whether or not the loadouts hold
    /// the same objects. An unknown id changes nothing in the owned list but is still searched for
    /// in the loadouts.
    /// </summary>
    public static void updatePickel(uint uId, int lv, int exp, int loc)
    {
        var data = PickelList_.Find(x => x.UniqueId == uId);
        if (data != null)
        {
            data.Lv = lv;
            data.Exp = exp;
            data.LimitOverCount = loc;
        }

		if( PuzzlePickel_ == null )
			return;

		if( PuzzlePickel_.Count == 0 )
			return;

        foreach (var pp in PuzzlePickel_.Values)
		{
            if (pp == null)					continue;
            if (pp.Count <= 0)				continue;

			// The null test is needed because removePickel leaves null slots in these lists.
			data = pp.Find( x => ( x != null ) && ( x.UniqueId == uId ) );
			if( data != null ) {
				data.Lv = lv;
				data.Exp = exp;
				data.LimitOverCount = loc;
			}
        }
    }

    /// <summary>
    /// Creating the options also resets the friend limit to 10.
    /// </summary>
    public static void InitOption()
    {
        Option_ = new UserOption();
        friendMaxNum_ = 10;
    }

    public static void InitDairyMissionList()
    {
        // The records are keyed by each record's id, and Dictionary.Add throws ArgumentException
        // if the master data repeats an id.
        CdailymissionList master = JsonLoad.Load<CdailymissionList>("dailymission", JsonLoad.NO_SAVE_TAG);
        dailyMissionReward_ = new DailyMission();
        for (int i = 0; i < master.list.Count; i++)
        {
            dailyMissionReward_.dailyMissionList.Add(master.list[i].id, master.list[i]);
        }
    }

    public static void InitAchieveRewardList()
    {
        // The reward and reward_ext records go into one dictionary, so their ids must not overlap,
        // because Add throws on a repeated key.
        CrewardList master = JsonLoad.Load<CrewardList>("reward", JsonLoad.NO_SAVE_TAG);
        achieveReward_ = new AchieveReward();
        for (int i = 0; i < master.list.Count; i++)
        {
            achieveReward_.rewardList.Add(master.list[i].id, master.list[i]);
        }

		// アイロニークリア報酬対応
		Creward_extList master_ext = JsonLoad.Load<Creward_extList>("reward_ext", JsonLoad.NO_SAVE_TAG);
        for (int i = 0; i < master_ext.list.Count; i++)
        {
			// Each reward_ext record is copied field by field into a Creward, so both sources can
			// be read through the same type.
			Creward addData = new Creward();
			addData.id = master_ext.list[i].id;
			addData.difficultymes = master_ext.list[i].difficultymes;
			addData.conditionsmes = master_ext.list[i].conditionsmes;
			addData.rewardmes = master_ext.list[i].rewardmes;
			addData.categorycarve = master_ext.list[i].categorycarve;
			addData.rewardconditions = master_ext.list[i].rewardconditions;
			addData.rewardconditions_value = master_ext.list[i].rewardconditions_value;
			addData.rewardcategory = master_ext.list[i].rewardcategory;
			addData.rewardcategory_value = master_ext.list[i].rewardcategory_value;
			
            achieveReward_.rewardList.Add( master_ext.list[i].id, addData);		
		}
    }

    public static void InitExpand()
    {
        // Every expansion counter, for jem and free jem on both furniture and pickels, starts at
        // 3.
        ExpandFurnitureUseFreeJem_ = 3;
        ExpandFurnitureUseJem_ = 3;

        ExpandPickelUseFreeJem_ = 3;
        ExpandPickelUseJem_ = 3;
    }

    //---------------------------------------------
    // お知らせ情報
    //---------------------------------------------
    public static void InitInfoData()
    {
        InfoData_ = new Dictionary<int, InformationData>();
    }

    //-----------------------
    // 家具のハンタイ
    //-----------------------
    public static void InitFurniture()
    {
        // Resets the furniture limit to 99 and replaces the owned furniture and the unset-new map
        // with empty ones, dropping everything held before.
        furnitureMaxNum_ = 99;

        FurnitureList_ = new Dictionary<int, UserFurniture>();

        UnsetNewFurniture_ = new Dictionary<int, bool>();
    }

    public static UserFurniture GetFurniture(int uniqueId)
    {
        if (FurnitureList_.ContainsKey(uniqueId))
        {
            return FurnitureList_[uniqueId];
        }
        else
        {
            return null;
        }
    }
    
	/// <summary>
	/// Returns the first placed piece with the given FurnitureID, in any category, or null.
	/// Unplaced pieces are ignored.
	/// </summary>
	public static UserFurniture SearchFloorOrWallFurniture(int fId)
    {
        foreach (var uf in FurnitureList_.Values)
        {
            if (uf.IsSet == false)
            {
                continue;
            }

            if (uf.FurnitureID != fId)
            {
                continue;
            }

            return uf;
        }
        return null;
    }

    /// <summary>
    /// Counts placed, non-null entries against RoomFurnitureMaxNum and is true once the count
    /// reaches the limit. With no dictionary it returns false, while with a dictionary and a limit
    /// still at 0 it returns true.
    /// </summary>
    public static bool IsRoomFurnitureMax()
    {
        if (FurnitureList_ == null)
        {
            return false;
        }

        return FurnitureList_.Count(x => x.Value != null && x.Value.IsSet) >= roomFurnitureMaxNum_;
    }
    
    public static UserFurniture AddFurniture(int uId, int fId)
    {
        // floorは正しく置けていればハマモノひとつなので上書き
        // 装飾以外は { 0, -1, 0, 0 }

        return AddFurniture(uId, fId, 0, 0, -1, 0, true);
    }
    
	/// <summary>
	/// Creates the store on demand, so it can run before InitFurniture. It then picks a slot in one
	/// of three ways: a wall or floor swap, an automatic slot when uId is 0, or the given uId.
	/// </summary>
	public static UserFurniture AddFurniture(int uId, int fId, int rot, int type, int arrayId, int parentUID, bool isSet)
    {
        if (FurnitureList_ == null)
        {
            InitFurniture();
        }
        
        DecorationData tmpDData = DecorationDataList.Instance.getDecorationData(fId);
        // A wall or floor piece replaces the one already placed. The first placed piece whose
        // decoration category matches (16 when the new piece is category 16, otherwise 17) has
        // only its FurnitureID changed and is returned, ignoring uId, rotation and the other
        // arguments. If no such piece is placed, the new piece is added like any other.
        if(tmpDData != null && tmpDData.IsWallOrFloor){
            bool isWall  = tmpDData.category == 16;

            foreach(var uFurniture in FurnitureList_.Values)
            {
                if(uFurniture == null)
                {
                    continue;
                }

                if(uFurniture != null && uFurniture.IsSet == false)
                {
                    continue;
                }

                tmpDData = DecorationDataList.Instance.getDecorationData(uFurniture.FurnitureID);
                if(tmpDData == null)
                {
                    continue;
                }

                if(isWall){
                    if(tmpDData.category == 16){
                        uFurniture.FurnitureID = fId;
                        return uFurniture;
                    }
                }else{
                    if(tmpDData.category == 17){
                        uFurniture.FurnitureID = fId;
                        return uFurniture;
                    }
                }

            }
        }

        if (uId == 0)
        {
            // A uId of 0 asks for a slot: keys 1..RoomFurnitureMaxNum are tried in order, the
            // first existing unplaced slot is overwritten, and the first missing key becomes the
            // new id. With a limit of 3, key 1 placed and key 2 unplaced, slot 2 is reused; with
            // key 1 placed and no key 2, a new entry goes under 2. If every key up to the limit
            // exists and is placed, uId stays 0 and null is returned.
            for (int i = 1; i <= RoomFurnitureMaxNum; i++)
            {
                if (FurnitureList_.ContainsKey(i))
                {
                    if (FurnitureList_[i].IsSet)
                    {
                        continue;
                    }
                    FurnitureList_[i].FurnitureID = fId;
                    FurnitureList_[i].Rot = rot;
                    FurnitureList_[i].Type = type;
                    FurnitureList_[i].ArrayID = arrayId;
                    FurnitureList_[i].ParentID = parentUID;
                    FurnitureList_[i].IsSet = isSet;
                    return FurnitureList_[i];
                }
                else
                {
                    uId = i;
                    break;
                }
            }
        }
        else
        {
            // A given uId overwrites the existing entry in place; otherwise a new entry is created
            // under that id below, as long as the id is positive.
            if (FurnitureList_.ContainsKey(uId))
            {
                FurnitureList_[uId].FurnitureID = fId;
                FurnitureList_[uId].Rot = rot;
                FurnitureList_[uId].Type = type;
                FurnitureList_[uId].ArrayID = arrayId;
                FurnitureList_[uId].ParentID = parentUID;
                FurnitureList_[uId].IsSet = isSet;
                return FurnitureList_[uId];
            }
        }
        
        if (uId > 0)
        {
            FurnitureList_.Add(uId, new UserFurniture(uId, fId, rot, type, arrayId, parentUID, isSet));
            return FurnitureList_[uId];
        }

        return null;
    }

    /// <summary>
    /// Removes one unplaced instance of a furniture type, matched by FurnitureID rather than by
    /// dictionary key; placed pieces are never removed. Only the first unplaced match is removed,
    /// and only when its key is above 0, the range AddFurniture assigns.
    /// </summary>
    public static void RemoveFurniture(int furnitureId)
    {
        int openIndex = -1;
        
        foreach (var data in FurnitureList_)
        {
            // 対象家具ではない
            if (data.Value.FurnitureID != furnitureId)
            {
                continue;
            }

            // 配置中ではない
            if (data.Value.IsSet)
            {
                continue;
            }

            openIndex = data.Key;
            // The loop stops before removing, because a Dictionary cannot be modified while it is
            // being enumerated.
            break;
        }
        
        if (openIndex > 0)
        {
            FurnitureList_.Remove(openIndex);
        }
    }
    
    /// <summary>
    /// Marks every placed child whose parent is unplaced as unplaced too, and lowers that
    /// decoration's set_count by one, clamped at 0. Entries whose ParentID has no matching key,
    /// such as 0 when no key 0 exists, are skipped.
    /// </summary>
    public static void CheckParentFurniture()
    {
        UserFurniture parentFurniture = null;
        DecorationData dData = null;

        foreach (var uData in FurnitureList_.Values)
        {
            parentFurniture = UserInfo.GetFurniture(uData.ParentID);

            if (parentFurniture == null)
            {
                continue;
            }
            
            if (uData.IsSet && (parentFurniture.IsSet == false))
            {
                uData.IsSet = false;
                dData = DecorationDataList.Instance.getDecorationData(uData.FurnitureID);
                
                if(dData != null)
                {
                    dData.set_count = Mathf.Max(0, dData.set_count - 1);
                }
            }
        }
    }
    
    /// <summary>
    /// Copies placement from RoomFurnitureList_ back onto the owned furniture: each listed id that
    /// exists gets its index, rotation and type and is marked placed. Ids not owned are skipped,
    /// and RoomFurniture must have been set first.
    /// </summary>
    public static void ConvertFurniture()
    {
        {
            int id;
            for (int i = 0; i < RoomFurnitureList_.Count; i++)
            {
                id = RoomFurnitureList_[i].UniqueID;

                if (FurnitureList_.ContainsKey(id) == false)
                {
                    continue;
                }
                  
                FurnitureList_[id].ArrayID = RoomFurnitureList_[i].Index;
                FurnitureList_[id].Rot = RoomFurnitureList_[i].Rot;
                FurnitureList_[id].Type = (int)RoomFurnitureList_[i].Type;
                FurnitureList_[id].IsSet = true;

                // A piece placed on top records its parent and takes the parent's IsSet as it
                // stands at this point in the loop. A parent that is not owned leaves the child
                // unplaced.
                if (RoomFurnitureList_[i].PlaceOnTop)
                {
                    int parerntId = RoomFurnitureList_[i].ParentFurniture.UniqueID;
                    FurnitureList_[id].ParentID = parerntId;

                    if (FurnitureList_.ContainsKey(parerntId))
                    {
                        FurnitureList_[id].IsSet = FurnitureList_[parerntId].IsSet;
                    }
                    else
                    {
                        FurnitureList_[id].IsSet = false;
                    }
                }
            }
        }
    }
    
    /// <summary>
    /// Does the reverse of ConvertFurniture by rebuilding RoomFurnitureList_ from the owned
    /// furniture. The list is created when needed and cleared otherwise, so no entry from an
    /// earlier run survives. Furniture for which CreateRoomFurnitureData returns null is left out.
    /// </summary>
    public static void ConvertRoomFurniture()
    {
        if (RoomFurnitureList_ == null)
        {
            RoomFurnitureList_ = new List<RoomFurnitureData>();
        }
        
        if (RoomFurnitureList_.Count > 0)
        {
            RoomFurnitureList_.Clear();
        }
        
        foreach (var uFurniture in FurnitureList_.Values)
        {
            RoomFurnitureData data = uFurniture.CreateRoomFurnitureData();

            if (data == null)
            {
                continue;
            }

            RoomFurnitureList_.Add(data);
        }
    }
    
    /// <summary>
    /// Builds the furniture position records to send for HomeRoomId, treating dataList as an
    /// earlier snapshot. An owned piece whose current data IsEqualData to its snapshot is skipped,
    /// so only changed pieces are sent; snapshot pieces no longer owned are skipped too.
    /// </summary>
    public static List<apiData_FurniturePos> CreateSendData_FurniturePos(UserFurniture[] dataList)
    {
        List<apiData_FurniturePos> retData = new List<apiData_FurniturePos>();
        // endIndex is how many more pieces are owned now than the snapshot held. Those extra
        // pieces are assumed to sit under the keys that follow the snapshot, so a 5-item snapshot
        // with 7 owned pieces sends keys 6 and 7 in full, and a key not present is skipped. If the
        // count has not grown, this pass does nothing.
        int endIndex = FurnitureList_.Count - dataList.Length;

        for (int i = 0; i < dataList.Length; i++)
        {
            if (FurnitureList_.ContainsKey(dataList[i].UniqueID) == false)
            {
                continue;
            }

            UserFurniture user_furniture = FurnitureList_[dataList[i].UniqueID];
            
            if (user_furniture.IsEqualData(dataList[i]))
            {
                continue;
            }

            apiData_FurniturePos data = new apiData_FurniturePos();
            data.room_id = HomeRoomId;
			data.set_furniture_id = user_furniture.UniqueID;
			data.furniture_id = user_furniture.FurnitureID;
            data.pos_idx = user_furniture.ArrayID;
            data.rotate = user_furniture.Rot;
            data.set_type = user_furniture.Type;
            data.parent_furniture_id = user_furniture.ParentID;
            data.is_set = user_furniture.IsSet ? 1 : 0;

            retData.Add(data);
        }

        if (endIndex > 0)
        {
            int index;
            
            for (int i = 0; i < endIndex; i++)
            {
                index = dataList.Length + 1 + i;

                if (FurnitureList_.ContainsKey(index) == false)
                {
                    continue;
                }

                apiData_FurniturePos data = new apiData_FurniturePos();
                data.room_id = HomeRoomId;
				data.set_furniture_id = FurnitureList_[index].UniqueID;
				data.furniture_id = FurnitureList_[index].FurnitureID;
                data.pos_idx = FurnitureList_[index].ArrayID;
                data.rotate = FurnitureList_[index].Rot;
                data.set_type = FurnitureList_[index].Type;
                data.parent_furniture_id = FurnitureList_[index].ParentID;
                data.is_set = FurnitureList_[index].IsSet ? 1 : 0;

                retData.Add(data);
            }
        }
        
        return retData;
    }

	/// <summary>
	/// Adds a furniture type id only if it is not already listed, keeping FurnitureTypeList free of
	/// duplicates for the counting methods.
	/// </summary>
	public static void AddFurnitureType( int fId )
    {
        for( int i = 0; i < FurnitureTypeList.Count; ++i ) {
            if( FurnitureTypeList[i] == fId )
            {
                return;
            }
        }

        FurnitureTypeList.Add(fId);
    }

    /// <summary>
    /// Counts decorations whose world, world type and event all match. For an event id above
    /// EventInfo.sc_WeeklyEventID outside the weekly challenge, the count becomes every decoration
    /// the event's EventInfo marks as event furniture, provided that info is found.
    /// </summary>
    public static int FurnitureNumWorld(int worldId, WorldInfo.eWorldType worldType, int eventId)
    {
        List<DecorationData> list = new List<DecorationData>( DecorationDataList.Instance.getDecorationDataList_().Values );
        List<DecorationData> world_furniture = list.FindAll( delegate(DecorationData a)
                                { return ((a.world == worldId) && (a.w_type == worldType) && (a.w_event == eventId)); }
                                );
        
		if( (eventId > EventInfo.sc_WeeklyEventID) && (worldType != WorldInfo.eWorldType.WeeklyChallange) )
		{
			EventInfo evInfo = EventListMng.GetEventInfo( eventId );
			if( evInfo != null )
			{
				world_furniture = list.FindAll( a => evInfo.IsEventFurniture(a.id) );
			}
		}

        return world_furniture.Count;
    }

    /// <summary>
    /// Returns the owned share of a world's furniture as a whole percentage, truncated by the int
    /// cast: 3 owned out of 8 gives 37. A world with no furniture returns 0 without dividing.
    /// </summary>
    public static int FurnitureComplete(int worldId, WorldInfo.eWorldType worldType, int eventId)
    {
        int num = FurnitureNumWorld(worldId, worldType, eventId);

        if (num < 1)
        {
            return num;
        }

        int Furniture_typenum = CalcFurnitureTypeWorld(worldId, worldType, eventId);

        return (int)((float)Furniture_typenum / (float)num * 100.0f);
    }

    public static int PlayWorldFurnitureComplete()
    {
        return FurnitureComplete(PlayWorld, PlayWorldType, PlayEvent);
    }
    
    /// <summary>
    /// Counts owned type ids that belong to the world, using the same event rule as
    /// FurnitureNumWorld so the percentage compares like with like. Ids with no decoration data are
    /// skipped, and an unset type list gives 0.
    /// </summary>
    public static int CalcFurnitureTypeWorld(int worldId, WorldInfo.eWorldType type, int eventId )
    {
        if (FurnitureTypeList_ == null)
        {
            return 0;
        }
        
        int cnt = 0;

        int id = 0;
		DecorationData data;
		EventInfo eveInfo = EventListMng.GetEventInfo( eventId );
        for (int i = 0; i < FurnitureTypeList_.Count; ++i)
        {
            id = FurnitureTypeList_[i];
            data = DecorationDataList.Instance.getDecorationData( id );
            if( data == null )            continue;

			// The event branch needs the EventInfo; if it is missing, the world, type and event
			// fields decide instead.
			if( (eventId > EventInfo.sc_WeeklyEventID) && (type != WorldInfo.eWorldType.WeeklyChallange) && (eveInfo != null) )
			{
				if( eveInfo.IsEventFurniture(data.id) == false )				continue;
			}
			else
			{
				if( worldId != data.world )		continue;
				if( type != data.w_type )		continue;
				if( eventId != data.w_event )	continue;
			}

			++cnt;
        }
        return cnt;
    }

	/// <summary>
	/// Pickel loadouts per stage, keyed by (world type * 10000) + (world * 100) + stage. They are
	/// loaded from save data on first use and written back only by SavePuzzlePickel.
	/// </summary>
	private static Dictionary<int, List<UserPickel>> PuzzlePickel_ = null;
    /// <summary>
    /// Returns the live loadout list for the current PlayWorld, PlayStage and PlayWorldType,
    /// creating an empty one if the stage has none, so edits to the returned list are kept without
    /// a further call. World type 2, world 3, stage 12 gives key 20312, and worlds and stages must
    /// stay below 100 for keys not to collide.
    /// </summary>
    public static List<UserPickel> GetPuzzlePickel()
    {
		int worldId = PlayWorld;
		int stageId = PlayStage;
		int world_type = (int)PlayWorldType;
        if (PuzzlePickel_ == null)
        {
			PuzzlePickel_ = PuzzlePickelSaveData.Load();
        }

		int _pickelKey = ( world_type * 10000 ) + ( worldId * 100 ) + stageId;

		if( ! PuzzlePickel_.ContainsKey( _pickelKey ) ){
			PuzzlePickel_.Add( _pickelKey, new List<UserPickel>() );
		}

		return PuzzlePickel_[ _pickelKey ];
	}

	/// <summary>
	/// Reverses the key packing in GetPuzzlePickel: 20312 gives worldType 2, world 3 and stage 12.
	/// </summary>
	public static void ConvertPuzzlePickelKeyToId( int key, out int world, out int stage, out int worldType ){
		worldType = key / 10000;
		world = ( key % 10000 ) / 100;
		stage = key % 100;
	}

    public static void SavePuzzlePickel()
    {
		// Writes every loadout at once. If GetPuzzlePickel has not run yet, the dictionary passed
		// is still null.
		PuzzlePickelSaveData.Save (PuzzlePickel_);
    }

	/// <summary>
	/// High scores per world or event, then per stage.
	/// </summary>
	private static Dictionary<int, Dictionary<int, int>> HiScore_ = null;

	/// <summary>
	/// Reads and records in one call. Event worlds are keyed by event id and others by world id:
	/// type 2 with id 5 gives (2 &lt;&lt; 16) | 5 = 131077. Missing entries are created at 0, and
	/// num replaces the stored score only if it is higher, so calling with the default 0 just
	/// reads.
	/// </summary>
	public static int Hiscore( int world, WorldInfo.eWorldType wtype, int stage, int eventId, int num = 0 )
	{
		int type = (int)wtype;
		int _key;
		if( wtype != WorldInfo.eWorldType.Event ){
			_key = (type<<16)|world;
		} else {
			_key = (type<<16)|eventId;
		}

		if (HiScore_ == null)
        {
			HiScore_ = new Dictionary<int, Dictionary<int, int>> ();
        }

		if( ! HiScore_.ContainsKey( _key ) )
        {
			HiScore_.Add( _key, new Dictionary<int, int> () );
        }

		if( ! HiScore_ [_key].ContainsKey( stage ) )
        {
			HiScore_ [_key].Add( stage, 0 );
        }

		if( num > HiScore_[_key][stage] ){
			HiScore_[_key][stage] = num;
		}

		return HiScore_ [_key] [stage];
    }

	/// <summary>
	/// Star records for each stage, created on first lookup.
	/// </summary>
	private static List<StageStarNum> Star_ = null;

	/// <summary>
	/// Finds the record for the world, type, event and stage, and adds a zeroed one if none exists,
	/// so every lookup leaves an entry behind.
	/// </summary>
	private static StageStarNum GetStageStarNum( int world, WorldInfo.eWorldType wtype, int stage, int eventId ){
		if( Star_ == null )
		{
			Star_ = new List<StageStarNum> ();
		}

		StageStarNum _data = null;
		_data = Star_.Find( d => d.IsMatch( world, wtype, eventId, stage ) );

		if( _data == null )
		{
			_data = new StageStarNum( world, wtype, eventId, stage, 0, null );
			Star_.Add( _data );
		}
		return _data;
	}

	/// <summary>
	/// Passes num to SetNormalStarNum on every call, including the default 0, then returns the
	/// stored normal star count. How a new value is combined with the old one is decided by
	/// StageStarNum.
	/// </summary>
	public static int PossetionNormalStar( int world, WorldInfo.eWorldType wtype, int stage, int eventId, int num = 0 ) {
		
		StageStarNum _data = GetStageStarNum( world, wtype, stage, eventId );
		_data.SetNormalStarNum( num );

		return _data.GetStarNum (eStarKind.Normal);
	}
		
	/// <summary>
	/// Works like PossetionNormalStar but for special stars, and the default null array is passed
	/// on as well.
	/// </summary>
	public static int PossetionSpecialStar(int world, WorldInfo.eWorldType wtype, int stage, int eventId, bool[] spStar = null )
	{

		StageStarNum _data = GetStageStarNum( world, wtype, stage, eventId );
		_data.SetSpecialStarNum( spStar );

		return _data.GetStarNum (eStarKind.Special);
	}

	/// <summary>
	/// Passes null explicitly, so the params overload leaves the stored flags alone and only reads
	/// them.
	/// </summary>
	public static bool[] PossetionSpecialStarArray( int world,  WorldInfo.eWorldType wtype, int stage, int eventId ){

		return PossetionSpecialStarArray (world, wtype, stage, eventId, null );
	}

	public static bool[] PossetionSpecialStarArray(int world, WorldInfo.eWorldType wtype, int stage, int eventId, params bool[] spStar )
	{

		StageStarNum _data = GetStageStarNum( world, wtype, stage, eventId );

		// A non-null array updates the flags before they are returned.
		if (spStar != null) {

			_data.SetSpecialStarNum( spStar );
		} 

		return _data.GetSpStarArray ();
	}

    /// <summary>
    /// Open flags per world or event, then per stage. Each world key is seeded with stages 1 and 2
    /// closed the first time it is touched.
    /// </summary>
    private static Dictionary<int, Dictionary<int, bool>> StageOpen_ = null;
	public static bool isStageOpen(int world, WorldInfo.eWorldType wtype, int stage, int event_id )
    {
		// Stage tables put the event id in the key only for event ids above
		// EventInfo.sc_WeeklyEventID outside the weekly challenge; other worlds, weekly events
		// included, use the world id. The same rule repeats in SetStageOpen, InitStageOpen,
		// NewOpenStage and LastPlayStage and must stay identical in each.
		int type = (int)wtype;
		int _key = type<<16|world;

		if( event_id > EventInfo.sc_WeeklyEventID && wtype != WorldInfo.eWorldType.WeeklyChallange )
		{
			_key = type<<16|event_id;
		}

		// Creates the entry first so the indexer below cannot miss; a stage never set reads as
		// closed.
		InitStageOpen( world, wtype, stage, event_id );
		
		return StageOpen_ [_key] [stage];
    }

	public static void SetStageOpen( int world, WorldInfo.eWorldType wtype, int stage, int event_id, bool flag, bool material = false )
    {
		int type = (int)wtype;
		int _key = type<<16|world;
		
		if( event_id > EventInfo.sc_WeeklyEventID && wtype != WorldInfo.eWorldType.WeeklyChallange )
		{
			_key = type<<16|event_id;
		}
		
		InitStageOpen( world, wtype, stage, event_id );

		StageOpen_[_key][stage] = flag;

		// With material set, only the flag changes and the new-stage highlight is left as it was.
		if (material) {

			return;
		}
		// InitStageOpen on the next stage returns false only when that stage is already known and
		// closed. Opening a stage in that case highlights the next one, capped at 15; otherwise
		// the highlight is cleared. On a fresh world, opening stage 1 highlights the pre-seeded
		// stage 2, while opening stage 2 adds stage 3 as new and clears the highlight.
		if( InitStageOpen( world, wtype, stage + 1, event_id ) == false && flag){
            int tmp_stage = stage + 1;
            if (tmp_stage > 15)
            {
                tmp_stage = 15;
            }

			NewOpenStage(world, wtype,event_id, tmp_stage);
        } else {
			NewOpenStage(world, wtype,event_id,0);

        }
            
    }

	/// <summary>
	/// ステージがオープンの初期化が可能かどうか
	/// </summary>
	private static bool InitStageOpen( int world, WorldInfo.eWorldType wtype, int stage, int event_id ) {
		// Makes sure the world key and stage exist and reports the stage's state: true when the
		// stage had to be added (it is stored as closed), otherwise the stored open flag. Callers
		// that only need the entry to exist ignore the result.
		bool result = false;

		int type = (int)wtype;
		int _key = type<<16|world;
		
		if( event_id > EventInfo.sc_WeeklyEventID && wtype != WorldInfo.eWorldType.WeeklyChallange )
		{
			_key = type<<16|event_id;
		}

		if( StageOpen_ == null )
        {
			StageOpen_ = new Dictionary<int, Dictionary<int, bool>>();
        }
        
		if( !StageOpen_.ContainsKey( _key ) )
        {
			StageOpen_.Add( _key, new Dictionary<int, bool>());
			StageOpen_[_key].Add(1, false);
			StageOpen_[_key].Add(2, false);
        }


		if( ! StageOpen_[_key].ContainsKey( stage ) )
        {
			StageOpen_[_key].Add( stage, false );
			result = true;
        }
		else
        {
			result = StageOpen_[_key][stage];
        }
		return result;
	}

	private static Dictionary<int, int> StageNewOpen_ = null;
	/// <summary>
	/// -1の場合は現状の状態の取得、0の場合は強調表示削除（値が渡された場合はその値が未開放ステージの候補になる）、それ以上は強調表示するステージ
	/// </summary>
	public static int NewOpenStage(int world, WorldInfo.eWorldType wtype, int event_id, int stage = -1 )
    {
		// Keeps one highlighted stage per world key, starting at 0. A stage of 0 or more is stored
		// and returned, while the default -1 only reads.
		int type = (int)wtype;
		int _key = type<<16|world;
		
		if( event_id > EventInfo.sc_WeeklyEventID && wtype != WorldInfo.eWorldType.WeeklyChallange )
		{
			_key = type<<16|event_id;
		}
		
		if( StageNewOpen_ == null )
        {
			StageNewOpen_ = new Dictionary<int, int>();
        }
        
		if( ! StageNewOpen_.ContainsKey( _key ) )
        {
			StageNewOpen_.Add(_key, 0);
        }

		if (stage >= 0)
        {
			StageNewOpen_[_key] = stage;
        }

		return StageNewOpen_[_key];
    }
	
	
	private static Dictionary<int, int> LastPlayStage_ = null;
	/// <summary>
	/// Returns the stage to resume. The first call for a world key seeds it with 1 and then walks
	/// that world's open flags in stored order, moving the value to one past each open stage at or
	/// above it, so open stages 1, 2 and 3 give 4.
	/// </summary>
	public static int LastPlayStage( int world, WorldInfo.eWorldType wtype, int event_id, int stage = -1 )
	{
		int type = (int)wtype;
		int _key = type<<16|world;
		
		if( event_id > EventInfo.sc_WeeklyEventID && wtype != WorldInfo.eWorldType.WeeklyChallange )
		{
			_key = type<<16|event_id;
		}
		
		if( LastPlayStage_ == null )
        {
			LastPlayStage_ = new Dictionary<int, int>();
        }
        
		if( ! LastPlayStage_.ContainsKey( _key ) )
        {
			LastPlayStage_.Add(_key, 1);
			if( StageOpen_ != null )
			{
				foreach (var list in StageOpen_)
				{
					if (list.Key == _key)
					{
						foreach(var playStage in list.Value){
							if(LastPlayStage_[list.Key] <= playStage.Key){
								if(playStage.Value){
									LastPlayStage_[list.Key] = playStage.Key + 1;
								}
							}
						}
						break;
					}
				}
			}
        }

		// Passing a stage stores it and clears the highlight. Reading with -1 returns the
		// highlighted stage instead when one is set, so a newly opened stage takes precedence;
		// other negative values return the stored stage without checking the highlight.
		if (stage >= 0)
        {
			LastPlayStage_[_key] = stage;
			NewOpenStage(world,wtype,event_id,0);
        }else{
			int openStage = NewOpenStage(world,wtype,event_id,-1);
			if(stage == -1 && openStage > 0){
				return openStage;
			}
		}

		return LastPlayStage_[_key];
	}

	//フレンド関連

	/// <summary>
	/// スクロールバーのローカル座標(トップページでのみ有効）
	/// </summary>
	private static Vector3 friend_dr_localPosition;
	public static Vector3 Friend_dr_localPosition
	{
		get
		{
			return friend_dr_localPosition;
		}
		set
		{
			friend_dr_localPosition = value;
		}
	}
	
	/// <summary>
	/// スクロールバーのオフセット(トップページでのみ有効）
	/// </summary>
	private static Vector2 friend_dr_clipOffset;
	public static Vector2 Friend_dr_clipOffset
	{
		get
		{
			return friend_dr_clipOffset;
		}
		set
		{
			friend_dr_clipOffset = value;
		}
	}

	//-----------------------
	// スコアボーナス倍率
	//-----------------------
	private static Dictionary<WorldInfo, Dictionary<int, bool>> scoreBonus_;

	/// <summary>
	/// スコアボーナス倍率のリセット処理
	/// </summary>
	public static void ResetScoreBonus()
	{
		// Rebuilds the score bonus table from scratch, with one set per unlocked world holding the
		// owned furniture type ids that belong to it. Locked worlds get no set, so their bonus is
		// 0.
		if( scoreBonus_ == null )
		{
			scoreBonus_ = new Dictionary<WorldInfo, Dictionary<int, bool>>();
		}

		scoreBonus_.Clear();

		if( WorldList == null )
		{
			return;
		}

		WorldInfo _info = null;
		for( int i = 0; i < WorldList.Count; ++i ){

			if( ! WorldList[i].IsUnlock ) continue;
			_info = WorldList[i];
			if( ! scoreBonus_.ContainsKey( _info ) ){
				scoreBonus_.Add( _info , new Dictionary<int, bool>() );
			}
		}

		if( FurnitureTypeList_ == null )
		{
			return;
		}
		// 家具情報を取得して計算
		int id = 0;
		
		DecorationData data;
		for( int i = 0; i < FurnitureTypeList_.Count; ++i ){

			id = FurnitureTypeList_[i];
			data = DecorationDataList.Instance.getDecorationData( id );

			if( data == null )		continue;

			// Each id is added to the first world whose id, type and event match, and the search
			// then stops, so an id counts toward one world at most.
			foreach( var pair in scoreBonus_ ){
				if(	( pair.Key.WorldID != data.world ) ||
				 	( pair.Key.Type !=  data.w_type) ||
				 	( pair.Key.EventID !=  data.w_event) )
				{
					continue;
				}
				if(pair.Value.ContainsKey(id)) continue;
				pair.Value.Add(id, true);
				break;
			}
		}
	}

	/// <summary>
	/// スコアボーナス計算
	/// </summary>
	public static float CalcScoreBonusMagnification( int worldId, WorldInfo.eWorldType type, int eventId )
	{
		// The bonus is the number of owned furniture types in the matching world times
		// SbFurnitureMf, rounded to four decimals to drop the error from adding floats one by one:
		// 12 types at 0.005 give 0.06. It stays 0 until ResetScoreBonus has built the table, for
		// worlds not in the table, and while SbFurnitureMf is 0.
		float num = 0;
		
		if( scoreBonus_ == null )
		{
			return num;
		}
		
		if( scoreBonus_.Count < 1 )
		{
			return num;
		}

		Dictionary<int, bool> scoreBonus = null;
		foreach (var pair in scoreBonus_)
		{
			if( pair.Key.WorldID != worldId )	continue;
			if( pair.Key.Type != type )			continue;
			if( pair.Key.EventID != eventId )	continue;

			scoreBonus = pair.Value;
			break;
		}

		if( scoreBonus == null )
		{
			return num;
		}

		for (int i = 0; i < scoreBonus.Count; i++)
		{
			num += sbFurnitureMf_;
		}

		return (float)System.Math.Round((double)num, 4);
	}

	/// <summary>
	/// スコアボーナス計算(プレイするワールドについて)
	/// </summary>
	public static float CalcScoreBonusMagnification(){
		return CalcScoreBonusMagnification( PlayWorld, PlayWorldType, PlayEvent );
	}

	//-----------------------
	// スコアボーナスランク
	//-----------------------
	private static float sbRankMf_ = 0.05f;
	public static float SbRankMf
	{
		get
		{
			return sbRankMf_;
		}
		set
		{
			sbRankMf_ = value;
		}
	}

	//-----------------------
	// スコアボーナス家具
	//-----------------------
	private static float sbFurnitureMf_;
	public static float SbFurnitureMf
	{
		get
		{
			return sbFurnitureMf_;
		}
		set
		{
			sbFurnitureMf_ = value;
		}
	}
	
	/// <summary>
	/// スコアボーナスランク計算
	/// </summary>
	public static float CalcScoreBonusRank()
	{
		// Rank times SbRankMf, rounded to four decimals; with the default 0.05, rank 7 gives 0.35.
		return (float)System.Math.Round((double)(Rank_ * sbRankMf_), 4);
	}
	
	/// <summary>
	/// 最後に取得したPickelのIDリスト
	/// </summary>
	public static List<int> loadAlreadyGetPickelList()
	{
		// Both the PlayerPrefs key and the stored text go through Network_Cmn's encoding with the
		// same parameter that saveAlreadyGetPickelList uses, so the two must change together. The
		// decoded text is a comma-separated id list, and an empty or missing value gives an empty
		// list.
		List<int> list = new List<int>();
		
		string resultStr = PlayerPrefs.GetString(Network_Cmn.StringToEncString( "ALREADYGETPICKEL", 83), string.Empty );
		if (string.IsNullOrEmpty(resultStr))
		{
			return list;
		}
		
		resultStr = Network_Cmn.EncStringToString( resultStr, 83 );
		
		string[] s = resultStr.Split(',');

		if( s.Length <= 0 ){
			return list;
		}

		for( int i=0; i<s.Length; i++ )
		{		
			int tmp = 0;
			// Parts that are not integers are dropped instead of failing the whole load.
			if( int.TryParse( s[i] , out tmp ) )
			{
                list.Add(tmp);
			}
		}
		return list;
	}

	/// <summary>
	/// 最後に取得したPickelのIDリスト
	/// </summary>
	public static void saveAlreadyGetPickelList(List<int> list)
	{
		// Joins the ids with commas, so 4, 9 and 12 become "4,9,12". An empty list saves an empty
		// string, which loadAlreadyGetPickelList reads back as no ids.
		string saveText = list.Count > 0 ? "" + list[0] : "";
		
		for( int i=1; i<list.Count; i++ )
		{
			saveText += "," + list[i];
		}
		
		PlayerPrefs.SetString(Network_Cmn.StringToEncString( "ALREADYGETPICKEL" , 83), Network_Cmn.StringToEncString( saveText, 83 ) );
		
		// PlayerPrefs.Save writes to disk now rather than waiting for the application to quit.
		PlayerPrefs.Save();
	}

	//--------------------
	// ハウス家具バッジ算出
	//--------------------
	public static void FunitureBadgeCalc()
	{
		// Counts shop furniture that earns a badge: a decoration qualifies when
		// IsCheckDecorationMaterial returns its own id, it is not yet owned, and its moneycost is
		// within current Gold. Non-event pieces passing these tests count; event pieces also need
		// UnlockToolRank of at least 4, an event_id above 0 and an open event for their w_event.
		int num = 0;
		Dictionary<int, DecorationData> DecorationDataInfo = DecorationDataList.Instance.getDecorationDataList_();
		
		foreach( KeyValuePair<int, DecorationData> item in DecorationDataInfo )
		{
			if( item.Key != global::Furniture.FurnitureDataMaker.Instance.IsCheckDecorationMaterial( item.Key ) )	continue;
			
			if( FurnitureTypeList.Contains( item.Key ) ) continue;
			
			if( item.Value.moneycost > UserInfo.Gold ) continue;
			
			if (item.Value.w_event == 0)
			{
				++num;
			}
			else
			{
				if( UserInfo.UnlockToolRank >= 4 )
				{
					if( item.Value.event_id > 0 )
					{
						if( EventListMng.IsExistOpenEvent( item.Value.w_event, false ) )
						{
							++num;
						}
					}
				}
			}
		}

		// The count is cached here, so this must be called again after Gold or owned furniture
		// changes for the badge to follow.
		Home_Funiture_Badge_Num = num;
	}

	//--------------------
	// ハウスガチャ算出
	//--------------------
	//設定は通知されませんのでデフォルトは直接入れ込んで100
	public static int Home_Gacha_Badge_Num = 0;
	public static int Home_Funiture_Badge_Num = 0;

	public static void GachaBadgeCalc()
	{
		// A cost of 0 is replaced by 100 before dividing, which also keeps the division from
		// failing. Integer division gives whole draws: 250 points at cost 100 give 2.
		if( GameCommon.Home_Gacha_Badge_Cost == 0 )	GameCommon.Home_Gacha_Badge_Cost = 100;

		if( UserInfo.GachaPoint_ == 0 )
			Home_Gacha_Badge_Num = 0;
		else
			Home_Gacha_Badge_Num = UserInfo.GachaPoint_ / GameCommon.Home_Gacha_Badge_Cost;
	}

	//-------------------------
	// 最終送信時間処理 
	//-------------------------
	public enum eLatestTimeKind
	{
		/// <summary>
		/// Member order indexes both LATESTTIME_KEYLIST and LatestTimeList_, so new kinds go before
		/// EnumMax with a matching key.
		/// </summary>
		Clapped = 0,					// いいね(クラップ)
		ReceiveGift,					// プレゼント受取
		//
		EnumMax,
	}

	// 時間保存先頭
	private static readonly string[] LATESTTIME_KEYLIST = new string[]{
		// Clapped
		 "LAST_CLAP"
		// ReceiveGift
		,"LAST_GIFT"
	};

	// 時間記録
	private static DateTime[] LatestTimeList_ = null;
	public static void SetLatestTime( eLatestTimeKind eTimeKind, string strTime )
	{
		// Allocated on first use with one slot per kind. Slots not yet set hold default(DateTime),
		// which equals DateTime.MinValue.
		if( LatestTimeList_ == null ) LatestTimeList_ = new DateTime[(int)eLatestTimeKind.EnumMax];

		try
		{
			// The server time is read in the invariant culture. Any failure, including null,
			// stores MinValue, so a later comparison treats it as oldest.
			LatestTimeList_[ (int)eTimeKind ] = DateTime.ParseExact( strTime, "yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture.DateTimeFormat );
		}
		catch
		{
			LatestTimeList_[ (int)eTimeKind ] = DateTime.MinValue;
		}
	}
	/// <summary>
	/// Returns the server-side time last recorded by SetLatestTime, or DateTime.MinValue when none
	/// has been recorded.
	/// </summary>
	public static DateTime GetLatestTime( eLatestTimeKind eTimeKind )
	{
		if( LatestTimeList_ == null )
		{
			LatestTimeList_ = new DateTime[(int)eLatestTimeKind.EnumMax];
			LatestTimeList_[ (int)eTimeKind ] = DateTime.MinValue;
		}
		return LatestTimeList_[ (int)eTimeKind ];
	}

	// 時間保存
	public static void SetLatestTime_PlayerPrefs( eLatestTimeKind eTimeKind )
	{
		// Records the current server time as the moment this kind was last seen, in the same
		// format the reader parses.
		PlayerPrefs.SetString( LATESTTIME_KEYLIST[ (int)eTimeKind ], Common.nowServerTime.ToString( "yyyy-MM-dd HH:mm:ss" ) );
	}
	/// <summary>
	/// A missing key reads as an empty string, which ParseExact rejects, so a kind never saved
	/// comes back as DateTime.MinValue.
	/// </summary>
	public static DateTime GetLatestTime_PlayerPrefs( eLatestTimeKind eTimeKind )
	{
		try
		{
			return DateTime.ParseExact( PlayerPrefs.GetString( LATESTTIME_KEYLIST[ (int)eTimeKind ] ), "yyyy-MM-dd HH:mm:ss", CultureInfo.CurrentCulture.DateTimeFormat );
		}
		catch
		{
			return DateTime.MinValue;
		}
	}

	// 新規時間判定
	public static bool IsNewLatestTime( eLatestTimeKind eTimeKind )
	{
		// True when the server reports a newer time than the one last saved on the device. If
		// neither is known, both are MinValue and the result is false.
		return GetLatestTime( eTimeKind ).CompareTo( GetLatestTime_PlayerPrefs( eTimeKind ) ) > 0;
	}

	//---------------------------
	// 本日カウント処理 
	//---------------------------
	// 種別
	public enum eTodayCount
	{
		/// <summary>
		/// Member order indexes sc_iTodayCountTh, and member names form the PlayerPrefs keys, so
		/// renaming a member loses its saved count.
		/// </summary>
		Result_CreateFurniture_No = 0,	// リザルト家具作成くる？
		Result_ApplyFriend_No,			// リザルトフレンド申請くる？
		//
		EnumMax,
	}

	// キー
	private enum eTodayCountKey
	{
		Date = 0,						// 取得日
		Count,							// カウント
		//
		EnumMax,
	}
	/// <summary>
	/// Concatenates the two enum names, so Result_CreateFurniture_No with Date gives
	/// "Result_CreateFurniture_NoDate".
	/// </summary>
	private static string GetTodayCountKey( eTodayCount eKind, eTodayCountKey eKey )
	{
		return eKind + string.Empty + eKey;
	}

	// カウント取得
	public static int GetTodayCount( eTodayCount eKind )
	{
		// 取得日
		string KeyDate = GetTodayCountKey( eKind, eTodayCountKey.Date );
		// Reading also rolls the day over: when the saved date string differs from today's server
		// date, the date is updated and the count reset to 0 before 0 is returned. The day
		// boundary follows Common.nowServerTime, not the device clock.
		string KeyCount = GetTodayCountKey( eKind, eTodayCountKey.Count );
		string strDate = PlayerPrefs.GetString( KeyDate, string.Empty );
		string strDateNow = Common.nowServerTime.ToString( "yyyy/MM/dd" );
		
		// 本日分かチェック
		int iCount = 0;
		if( strDateNow.Equals( strDate ) )
		{
			// 本日分ならカウント返却
			iCount = PlayerPrefs.GetInt( KeyCount, 0 );
		}
		else
		{
			// 本日ではない
			PlayerPrefs.SetString( KeyDate, strDateNow );
			PlayerPrefs.SetInt( KeyCount, 0 );
		}

		return iCount;
	}

	// カウント加算
	public static void AddTodayCount( eTodayCount eKind, int iAddNum = 1 )
	{
		// Reads through GetTodayCount first, so a count left from an earlier day is reset before
		// adding: 2 saved yesterday plus 1 today stores 1.
		string KeyCount = GetTodayCountKey( eKind, eTodayCountKey.Count );
		int iCount = GetTodayCount( eKind );
		
		PlayerPrefs.SetInt( KeyCount, iCount + iAddNum );
	}

	// 閾値以上か
	private static readonly int[] sc_iTodayCountTh = new int[]{
		// Result_CreateFurniture_No
		 3
		// Result_ApplyFriend_No
		,3
	};
	/// <summary>
	/// Both kinds have a limit of 3, and a kind is over once it reaches the limit, so the third
	/// count already returns true.
	/// </summary>
	public static bool IsTodayCountOver( eTodayCount eKind )
	{
		int iCount = GetTodayCount( eKind );
		return iCount >= sc_iTodayCountTh[ (int)eKind ];
	}

	//-----------------------
	// FBターゲットユーザー
	//-----------------------
	private static string fbName_;
	private static string fbId_ ;

	public static string FB_Name
	{
		get {
			return fbName_;
		}
		set {
			fbName_ = value;
		}
	}
	public static string FB_Id
	{
		get {
			return fbId_;
		}
		set {
			fbId_ = value;
		}
	}

	/// <summary>
	/// Drop maps to FreeJemNum, and an item type not listed is ignored. GetOwnPoint below uses the
	/// same mapping and returns 0 for other types.
	/// </summary>
	public static void SetOwnPoint( GameCommon.eConsumeItem type, int point )
	{
		switch (type)
		{
		case GameCommon.eConsumeItem.Jem:
			JemNum = point;
			break;
		case GameCommon.eConsumeItem.Drop:
			FreeJemNum = point;
			break;
		case GameCommon.eConsumeItem.Gold:
			Gold = point;
			break;
		case GameCommon.eConsumeItem.GachaP:
			GachaP = point;
			break;
        case GameCommon.eConsumeItem.Ring:
            RingNum = point;
            break;
		}
	}

	public static int GetOwnPoint( GameCommon.eConsumeItem type )
	{
		switch( type )
		{
		case GameCommon.eConsumeItem.Jem:
			return JemNum;
		case GameCommon.eConsumeItem.Drop:
			return FreeJemNum;
		case GameCommon.eConsumeItem.Gold:
			return Gold;
		case GameCommon.eConsumeItem.GachaP:
			return GachaP;
        case GameCommon.eConsumeItem.Ring:
            return RingNum;
		default:
			return 0;
		}
	}
}

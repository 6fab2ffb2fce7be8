/*
 * Keeps one static list of EventInfo entries and answers queries about which of them are currently
 * open. Entries arrive through Add and are dropped by Init or Release. Most queries first filter
 * the list by IsOpen(1) or IsOpen(2), where a true bEndDaySecond picks the second check. They then
 * search that filtered copy by ID, kind, gacha ID, furniture or campaign. Banner textures follow a
 * two-step order: UpdateTexture starts loading on every entry, then IsFinishedLoadTexture is
 * polled until it reports true.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Linq;

/// <summary>
/// イベントリスト管理マネージャ
/// </summary>
public static class EventListMng
{
	/// <summary>
	/// 現在開催中のイベントリスト
	/// </summary>
	static private List<EventInfo> NowEventList_
	{
		// Computed on each read: FindAll returns a fresh list of the entries whose IsOpen(1) is
		// true. A caller's copy does not change when events are added later, and each read walks
		// the whole list.
		get
		{
			return EventList_.FindAll((EventInfo info) =>
			    {
					return info.IsOpen(1);
			    });
		}
	}
	/// <summary>
	/// Same filter with IsOpen(2); the methods taking bEndDaySecond read this list when the flag is
	/// true.
	/// </summary>
	static public List<EventInfo> NowEventList_Second
	{
		get
		{
			return EventList_.FindAll((EventInfo info) =>
			    {
				return info.IsOpen(2);
			    });
		}
	}

	/// <summary>
	/// 取得対象になっているイベントリスト
	/// 取得日～配信終了日の間のイベント
	/// </summary>
	static public List<EventInfo> NowEventList
	{
		// Public view with the IsOpen(1) filter, used by the trial pickel methods below.
		get
		{
			return EventList_.FindAll((EventInfo info) =>
			    {
				return info.IsOpen(1);
			    });
		}
	}

	// テクスチャのURLベース
	static string TextureURLBase_ = string.Empty;
	public static string TextureURLBase
	{
		get { return TextureURLBase_; }
		set { TextureURLBase_ = value; }
	}

	/// <summary>
	/// イベント一覧
	/// </summary>
	static List<EventInfo> EventList_ = new List<EventInfo>();
	// テクスチャロード完了フラグ
	static bool IsFinishedLoadTexture_ = true;
	static Texture2D Tex_Default_     = null;
	static public Texture2D Tex_Default
	{
		// Loaded from Resources on first read and cached, and Release sets the cache back to null
		// so the next read loads it again. If the resource cannot be loaded as a Texture2D, the
		// cache stays null and each read retries the load.
		get
		{
			if( null == Tex_Default_ )
			{
				Tex_Default_ = Resources.Load( "texture/EventBanner_Dummy" ) as Texture2D;
			}
			return Tex_Default_;
		}
	}

	/// <summary>
	/// イベント関連のクラスを初期化
	/// </summary>
	static public void Init()
	{
		// Release runs first so the default banner cache is dropped as well, and the list is then
		// replaced here.
		Release();
		EventList_ = new List<EventInfo>();

		// イベントバージョンを初期化
		UserInfo_Event.EventVersion = string.Empty;
	}
	/// <summary>
	/// 現在のリストのテクスチャを更新
	/// </summary>
	static public void UpdateTexture()
	{
		List<EventInfo> List = EventList_;
		// Clearing the latch makes the next IsFinishedLoadTexture call poll every entry again.
		IsFinishedLoadTexture_ = false;
		for( int i = 0; i < List.Count; i++ )
		{
			List[i].SetLoadTexture();
		}
	}
	/// <summary>
	/// テクスチャロード完了判定
	/// </summary>
	static public bool IsFinishedLoadTexture()
	{
		List<EventInfo> List = EventList_;
		// The flag works as a latch: once every entry reports its texture loaded it stays true,
		// and later calls return at once until UpdateTexture clears it. An empty list counts as
		// finished.
		if( false == IsFinishedLoadTexture_ )
		{
			bool result = true;
			for( int i = 0; i < List.Count; i++ )
			{
				// Stops at the first entry still loading; e.g. with three entries where the second
				// is loading, only two are checked and the flag stays false.
				result &= List[i].IsFinishedLoadTexture;
				if( false == result )
				{
					break;
				}
			}
			IsFinishedLoadTexture_ = result;
		}
		return IsFinishedLoadTexture_;
	}
	/// <summary>
	/// イベント情報の追加
	/// </summary>
	static public void Add( EventInfo scrInfo )
	{
		// Duplicate IDs are not checked, so the ID lookups below return whichever matching entry
		// comes first in insertion order.
		if( null == EventList_ )
		{
			EventList_ = new List<EventInfo>();
		}
		EventList_.Add( scrInfo );
	}
	/// <summary>
	/// 全情報の解放
	/// </summary>
	static public void Release()
	{
		if( null != EventList_ )
		{
			// Tex_Default_ is only reset when the list exists.
			EventList_.Clear();
			EventList_ = new List<EventInfo>();
			Tex_Default_ = null;
		}
	}
	/// <summary>
	/// 現在開催されているイベントが存在するかどうか
	/// </summary>
	static public bool IsExistEvent( bool bEndDaySecond = false )
	{
		// False when no entry passes the chosen open check, including when nothing was added.
		List<EventInfo> NowEvent = null;
		if( bEndDaySecond )
		{
			NowEvent = NowEventList_Second; ;
		}
		else
		{
			NowEvent = NowEventList_;
		}
		return (NowEvent.Count > 0);
	}
	/// <summary>
	/// 現在良い家具イベントが開催されているかどうか
	/// </summary>
	static public bool IsExistFurnitureEvent( bool bEndDaySecond = false )
	{
		List<EventInfo> NowEvent = null;
		if( bEndDaySecond )
		{
			NowEvent = NowEventList_Second; ;
		}
		else
		{
			NowEvent = NowEventList_;
		}
		// An event counts when its own IsFurnitureEvent reports true; an empty list gives false.
		return NowEvent.Exists
		( 
			(EventInfo info) =>
			{
				return info.IsFurnitureEvent();
			} 
		);
	}
	/// <summary>
	/// 現在開催されているイベントリストの取得
	/// </summary>
	static private List<EventInfo> GetEventList( bool bEndDaySecond )
	{
		// Shared by the ID, kind and gacha lookups; several other methods repeat this choice
		// inline.
		if( bEndDaySecond )
		{
			return NowEventList_Second;
		}
		return NowEventList_;
	}
	/// <summary>
	/// IDによる情報取得
	/// </summary>
	static public EventInfo GetEventInfo( int iEventID, bool bEndDaySecond = false )
	{
		var NowEvent = GetEventList( bEndDaySecond );
		// Searches only open entries, so a registered but closed event yields null here, while
		// GetEventInfo_FromAll skips the open check.
		return NowEvent.Find
		( 
			( EventInfo info ) =>
			{
				return info.EventID == iEventID;
			} 
		);
	}
	/// <summary>
	/// 開催関係なくリストから取得
	/// </summary>
	static public EventInfo GetEventInfo_FromAll( int iEventID )
	{
		return EventList_.Find
		(
			( EventInfo info ) =>
			{
				return info.EventID == iEventID;
			}
		);
	}
	/// <summary>
	/// イベント情報取得(種類指定)
	/// </summary>
	static public List<EventInfo> GetEventInfo( eEventKind eKind, bool bEndDaySecond = false  )
	{
		// Always returns a new list, never null, which is empty when no open event has the kind;
		// entries keep the list's order.
		List<EventInfo> res = new List<EventInfo>();

		var NowEvent = GetEventList( bEndDaySecond );
		int max = NowEvent.Count;
		for( int ii = 0; ii < max; ++ii )
		{
			EventInfo info = NowEvent[ ii ];

			if( info.EventKind == eKind )
			{
				res.Add( info );
			}
		}

		return res;
	}
	/// <summary>
	/// ルーレットIDによる情報取得
	/// </summary>
	static public EventInfo GetEventInfo_GachaID( int iGachaID, bool bEndDaySecond = false )
	{
		var NowEvent = GetEventList( bEndDaySecond );
		// Returns the first open event whose GachaID equals the argument, or null.
		return NowEvent.Find
		( 
			( EventInfo info ) =>
			{
				return info.GachaID == iGachaID;
			} 
		);
	}
	/// <summary>
	/// イベントコンテストの取得
	/// </summary>
	static public EventInfo GetContestEventInfo( bool bEndDaySecond = false )
	{
		// Below unlock rank 4 no contest is reported even when one is open, so the contest methods
		// further down give their empty results at lower ranks.
		if( UserInfo.UnlockToolRank < 4 )
		{
			return null;
		}
		List<EventInfo> NowEvent = null;
		if( bEndDaySecond )
		{
			NowEvent = NowEventList_Second;
		}
		else
		{
			NowEvent = NowEventList_;
		}
		// Only the first FurnitureContest entry is returned; later ones are ignored.
		foreach( EventInfo info in NowEvent )
		{
			if( info.EventKind == eEventKind.FurnitureContest )
			{
				return info;
			}
		}
		return null;
	}
	/// <summary>
	/// 開催されている家具のイベントのIDリストを取得
	/// </summary>
	static public int[] GetFurnitureEventIDList( bool bEndDaySecond = true )
	{
		// Defaults to the IsOpen(2) list, unlike most lookups here.
		List<EventInfo> NowEvent = null;
		if( bEndDaySecond )
		{
			NowEvent = NowEventList_Second;
		}
		else
		{
			NowEvent = NowEventList_;
		}

		List<int> EventIDs = new List<int>();
		foreach( EventInfo info in NowEvent )
		{
			if( info.IsFurnitureEvent() )
			{
				EventIDs.Add( info.EventID );
			}
		}
		return EventIDs.ToArray();
	}
	/// <summary>
	/// 開催されているイベントのルーレットIDを配列で取得
	/// </summary>
	static public int[] GetEventGachaIDList( bool bEndDaySecond = false )
	{
		// Collects the GachaID of every open event whose IsGachaEvent is true, in list order; an
		// empty array when none.
		List<EventInfo> NowEvent = GetEventList( bEndDaySecond );
		List<int> GachaIDs = new List<int>();
		foreach( EventInfo info in NowEvent )
		{
			if( info.IsGachaEvent() )
			{
				GachaIDs.Add( info.GachaID );
			}
		}
		return GachaIDs.ToArray();
	}
	/// <summary>
	/// キャンペーンの実行倍率を取得
	/// </summary>
	static public float GetCampaignRate( eCampaignKind eCampaign, WorldInfo.eWorldType iWorldType = WorldInfo.eWorldType.None, int iWorldID = -1, int iStageID = -1, int iWorldEventID = -1 )
	{
		// Always uses the IsOpen(1) list. The first open campaign event of the requested kind
		// decides the result, and later ones of that kind are not consulted. Kinds other than
		// CombineUp, ExpUp and MaterialUp never match and fall through to NONRATE_.
		List<EventInfo> NowEvent = NowEventList_;
		for( int i = 0; i < NowEvent.Count; i++ )
		{
			if( !NowEvent[i].IsCampaignEvent() )
			{
				continue;
			}
			switch( eCampaign )
			{
			case eCampaignKind.CombineUp:
				if( NowEvent[i].CampaignKind == eCampaignKind.CombineUp )
				{
					// The combine rate takes no world or stage arguments.
					return NowEvent[i].GetCampaignRate_Combine();
				}
				break;
			case eCampaignKind.ExpUp:
			case eCampaignKind.MaterialUp:
				if( eCampaign == NowEvent[i].CampaignKind )
				{
					// World, stage and world event arguments are passed through so the event
					// decides the rate per stage.
					return NowEvent[i].GetCampaignRate( iWorldType, iWorldID, iStageID, iWorldEventID );
				}
				break;
			}
		}
		return CampaignInfo.NONRATE_;
	}
	/// <summary>
	/// ステージが倍率がかかるステージ群と一致するかどうか
	/// ※高速化のための専用処理
	/// </summary>
	static public bool IsCampaignWorld( eCampaignKind eCampaign, WorldInfo.eWorldType iWorldType, int iWorldID, int iWorldEventID )
	{
		// Unlike GetCampaignRate, a matching-kind event whose world check fails does not end the
		// search; the loop moves on to later events. CombineUp always yields false here.
		List<EventInfo> NowEvent = NowEventList_;
		for( int i = 0; i < NowEvent.Count; i++ )
		{
			if( !NowEvent[i].IsCampaignEvent() )
			{
				continue;
			}
			switch( eCampaign )
			{
			case eCampaignKind.ExpUp:
			case eCampaignKind.MaterialUp:
				if( eCampaign == NowEvent[i].CampaignKind )
				{
					if( NowEvent[i].IsCampaignWorld( iWorldType, iWorldID, iWorldEventID ) )
					{
						return true;
					}
				}
				break;
			}
		}
		return false;
	}
	/// <summary>
	/// トライアルピックルを追加
	/// </summary>
	static public void AddTrialPickel( int iEventId, TrialPickel scrData )
	{
		// Looks up only IsOpen(1) events, and the result is used without a null check, so the
		// event must be open.
		EventInfo scrEvent = GetEventInfo( iEventId );
		scrEvent.AddTrialPickel( scrData );
	}
	/// <summary>
	/// バトル中につかむトライアルピックルを解放
	/// </summary>
	static public void ReleaseTrialPickel( int iEventId )
	{
		// Same precondition as AddTrialPickel: the event must be open under IsOpen(1).
		EventInfo scrEvent = GetEventInfo( iEventId );
		scrEvent.ReleaseTrialPickel();
	}
	/// <summary>
	/// バトル中につかむトライアルピックルを解放(一式)
	/// </summary>
	static public void ReleaseTrialPickel()
	{
		// Releases on every event open under IsOpen(1); closed events keep their data.
		var EventList = NowEventList;
		for( int i = 0; i < EventList.Count; i++ )
		{
			EventList[i].ReleaseTrialPickel();
		}
	}
	/// <summary>
	/// 指定ワールド,ステージ,リストIDのトライアルピックルを返す
	/// </summary>
	static public TrialPickel GetTrialPickel
	(
		WorldInfo.eWorldType iWorldType,
		int iWorldId,
		int iStageId,
		int iWorldEventId,
		int iListId
	)
	{
		TrialPickel data = null;
		// Events are asked in list order.
		var EventList = NowEventList;
		for( int i = 0; i < EventList.Count; i++ )
		{
			data = EventList[i].GetTrialPickel
			(
				iWorldType,
				iWorldId,
				iStageId,
				iWorldEventId,
				iListId
			);
			if( null != data )
			{
				// 最初に見つかった一個だけ返す
				break;
			}
		}
		return data;
	}
	/// <summary>
	/// ワールドIDを指定して、イベント情報を返す
	/// </summary>
	static public EventInfo GetEventInfo_WorldID( int iWorldID, int iEventID )
	{
		// Both world ID and event ID must match, searched in the IsOpen(1) list only.
		var NowEvent = NowEventList_;
		return NowEvent.Find
		( 
			( EventInfo info ) =>
			{
				return info.WorldID == iWorldID && info.EventID == iEventID;
			} 
		);
	}
	/// <summary>
	/// 現在開催中の家具イベントのIDを取得
	/// </summary>
	static public int[] GetEventIDList_FurnitureID( int iFurnitureID, bool bEndDaySecond = true )
	{
		List<EventInfo> NowEvent = null;
		if( bEndDaySecond )
		{
			NowEvent = NowEventList_Second;
		}
		else
		{
			NowEvent = NowEventList_;
		}

		List<int> EventIDs = new List<int>();
		for( int i = 0; i < NowEvent.Count; i++ )
		{
			if( NowEvent[ i ].IsFurnitureEvent() )
			{
				EventIDs.Add( NowEvent[ i ].EventID );
			}
		}
		return EventIDs.ToArray();
	}
	/// <summary>
	/// ログインボーナスのイベントIDを取得
	/// </summary>
	static public int[] GetEventList_LoginBonus()
	{
		// Returns the IDs of IsOpen(1) login bonus events in list order.
		List<EventInfo> NowEvent = NowEventList_;
		List<int> EventIDs = new List<int>();
		for( int i = 0; i < NowEvent.Count; i++ )
		{
			if( NowEvent[i].IsLoginBonus )
			{
				EventIDs.Add( NowEvent[i].EventID );
			}
		}
		return EventIDs.ToArray();
	}


	/// <summary>
	/// 指定家具が有効になっているイベントのＩＤを取得
	/// ※有効なイベントが一つもない場合は、-1を返しますので注意
	/// </summary>
	static public int GetEventId_FurnitureID( int iFurnitureID, bool bCollabo = true )
	{
		int iEventId = -1;
		// Always checks the IsOpen(2) list. With bCollabo true, an event that holds the furniture
		// but has no collaboration URL is skipped and the search goes on. E.g. if the first holder
		// lacks a URL and the second has one, the second's ID is returned.
		List<EventInfo> NowEvent = NowEventList_Second;
		for( int i = 0; i < NowEvent.Count; i++ )
		{
			if( NowEvent[i].IsExistFurniture( iFurnitureID, bCollabo ) )
			{
				if( bCollabo && string.IsNullOrEmpty( NowEvent[i].URL_FurnitureCollabo ) )
				{
					continue;
				}
				iEventId = NowEvent[ i ].EventID;
				break;
			}
		}
		return iEventId;
	}
	/// <summary>
	/// 指定家具が有効になっているイベントの家具情報を取得
	/// ※有効なイベントが一つもない場合は、null を返しますので注意
	/// </summary>
	static public EventFurnitureInfo GetEventFurnitureInfo( int iFurnitureID, bool bCollabo = true )
	{
		List<EventInfo> NowEvent = NowEventList_Second;
		EventFurnitureInfo info = null;
		for( int i = 0; i < NowEvent.Count; i++ )
		{
			// Same search as GetEventId_FurnitureID, returning the furniture entry instead of the
			// ID.
			info = NowEvent[i].GetEventFurnitureInfo( iFurnitureID, bCollabo );
			if( null == info )
			{
				continue;
			}
			if( bCollabo && string.IsNullOrEmpty( NowEvent[i].URL_FurnitureCollabo ) )
			{
				continue;
			}
			return info;
		}
		return null;
	}
	/// <summary>
	/// 指定家具がイベントで期間を持っている家具であるかどうか
	/// </summary>
	static public bool IsEventFurniture( int iFurnitureID )
	{
		// True when any event open under IsOpen(2) reports the furniture as its own.
		List<EventInfo> NowEvent = NowEventList_Second;
		for( int i = 0; i < NowEvent.Count; i++ )
		{
			if( NowEvent[i].IsEventFurniture( iFurnitureID ) )
			{
				return true;
			}
		}
		return false;
	}

	/// <summary>
	/// 存在するかどうかに関わらず、開催しているイベントであるかどうか
	/// </summary>
	static public bool IsExistOpenEvent( int event_id, bool endDay_second )
	{
		bool bRet = false;
		// Maps the flag onto the IsOpen argument: true gives 2, false gives 1.
		int kind = endDay_second ? 2 : 1;
		
		// Searches all registered events, open or not.
		for( int i = 0; i < EventList_.Count; ++i )
		{
			if( event_id == EventList_[i].EventID )
			{
				if( EventList_[i].IsOpen(kind) )
				{
					bRet = true;
				}
				// The loop stops at the first entry with the ID whether or not it is open, so a
				// later duplicate is never examined.
				break;
			}
		}

		return bRet;
	}

	//--------------------------------
	// イベントコンテスト用関数
	//--------------------------------
	/// <summary>
	/// イベント家具コンテストのレートを取得
	/// 先にIsEnableEventContestで存在確認が必要
	/// </summary>
	static public FurnitureRateInfo GetContestRateInfo( int iFurnitureParam )
	{
		// 最初の一つのイベント家具コンテストを検索して返す
		FurnitureRateInfo data = null;
		
		EventInfo scrEvent = GetContestEventInfo();
		if( null != scrEvent )
		{
			// Uses the contest info without a null check; IsEnableEventContest checks both the
			// event and this info.
			data = scrEvent.FurnitureContestInfo.GetContestRateInfo( iFurnitureParam );
		}
		else
		{
			// With no contest, including below unlock rank 4, a default rate object is returned
			// instead of null.
			data = new FurnitureRateInfo();
		}
		return data;
	}
	/// <summary>
	/// 家具コンテストのイベントが一つでも存在しているかどうか
	/// 注意：家具コンテストのURLが存在するかどうかは見ていない
	/// 注意：存在しているかどうかの判定なので、有効かどうかは見ていない
	/// </summary>
	static public bool IsEnableEventContest()
	{
		return null != GetEnableEventContest();
	}
	/// <summary>
	/// 家具コンテストのイベントが一つでも有効かどうか
	/// </summary>
	static public EventInfo.FurnitureContest GetEnableEventContest()
	{
		// 最初の一つのイベント家具コンテストを検索して判定する
		EventInfo.FurnitureContest data = null;
		// Null when there is no contest event or it has no contest info; otherwise the info of the
		// first contest found.
		EventInfo scrEvent = GetContestEventInfo();
		if( null == scrEvent )
		{
			return null;
		}
		data = scrEvent.FurnitureContestInfo;
		if( null == data )
		{
			return null;
		}
		return data;
	}


	/// <summary>
	/// ギフトイベントを取得(1つのイベントしか存在しない前提)
	/// </summary>
	static public EventInfo GetGiftEvent_OnlyOne(bool bEndDaySecond = false)
	{
		// GiftExchange entries are preferred, and GiftExchangeRanking is only looked at when no
		// GiftExchange event is open. The first entry of the chosen kind wins.
		var EventList = GetEventInfo(eEventKind.GiftExchange, bEndDaySecond);
		if( null != EventList && 0 < EventList.Count )
		{
			return EventList[ 0 ];
		}
		EventList = GetEventInfo(eEventKind.GiftExchangeRanking, bEndDaySecond);
		if( null != EventList && 0 < EventList.Count )
		{
			return EventList[ 0 ];
		}
		return null;
	}
	/// <summary>
	/// ランキングイベントを取得(1つのイベントしか存在しない前提)
	/// </summary>
	static public EventInfo GetRankingEvent_OnlyOne( bool bEndDaySecond = false )
	{
		// Kinds are tried in the fixed order Ranking, GroupRanking, TeamRanking, CompanyRanking,
		// and the first kind with an open event supplies its first entry.
		var EventList = GetEventInfo(eEventKind.Ranking, bEndDaySecond);
		if( null == EventList || 0 >= EventList.Count )
		{
			EventList = GetEventInfo(eEventKind.GroupRanking, bEndDaySecond);
		}
		if( null == EventList || 0 >= EventList.Count )
		{
			EventList = GetEventInfo(eEventKind.TeamRanking, bEndDaySecond);
		}
		if( null == EventList || 0 >= EventList.Count )
		{
			EventList = GetEventInfo(eEventKind.CompanyRanking, bEndDaySecond);
		}
		if( null != EventList && 0 < EventList.Count )
		{
			return EventList[ 0 ];
		}
		return null;
	}

	//ハイスコアランキング
	static public bool IsRankingWorld(int iWorldId, WorldInfo.eWorldType iWorldType, int iEventId)
	{
		// Uses the IsOpen(1) ranking event and passes stage 0 to IsMatchWorld, whereas
		// IsHighScoreRankingStage passes the caller's stage ID.
		var eventInfo = EventListMng.GetRankingEvent_OnlyOne();
		if (eventInfo == null)
		{
			return false;
		}
		var rankInfo = eventInfo.RankingEventInfo;
		if (rankInfo == null)
		{
			return false;
		}
		return rankInfo.IsMatchWorld(iWorldId, iWorldType, iEventId, 0);
	}

	static public bool IsHighScoreRankingStage(int iWorldId, WorldInfo.eWorldType iWorldType, int iEventId, int iStageId)
	{
		// False when no ranking event is open or it carries no ranking info.
		var eventInfo = EventListMng.GetRankingEvent_OnlyOne();
		if (eventInfo == null)
		{
			return false;
		}
		var rankInfo = eventInfo.RankingEventInfo;
		if (rankInfo == null)
		{
			return false;
		}
		return rankInfo.IsMatchWorld(iWorldId, iWorldType, iEventId, iStageId);
	}

	/// <summary>
	/// 現在開催中のスキルを無効化するイベントリストを返す
	/// </summary>
	static public List<EventInfo> GetExistEffectiveSkillEventList( bool bEndDaySecond = false )
	{
		List<EventInfo> NowEvent = null;
		List<EventInfo> InvalidSkillList = new List<EventInfo>();
		
		if( bEndDaySecond )
		{
			NowEvent = NowEventList_Second;
		}
		else
		{
			NowEvent = NowEventList_;
		}

		for( int i = 0; i < NowEvent.Count; ++i )
		{
			// Events with a null or empty EffectiveSkillIdList are left out; the result is a new
			// list, empty when none qualify.
			if( null == NowEvent[ i ].EffectiveSkillIdList ) continue;
			if( 0 >= NowEvent[ i ].EffectiveSkillIdList.Count ) continue;

			InvalidSkillList.Add( NowEvent[ i ] );
		}

		return InvalidSkillList;
	}

	/// <summary>
	/// 独自ポイント交換イベントかどうかを返す
	/// </summary>
	static public bool IsPointExchangeEvent( int eventId )
	{
		// Only events open under IsOpen(1) are considered, so a closed point exchange event gives
		// false.
		var eventInfo = GetEventInfo( eventId );
		return eventInfo != null && eventInfo.EventKind == eEventKind.PointExchange;
	}
}

/*
 * Configures the reward list subwindow for team ranking events, driving its three tabs through
 * overrides of the ranking base class. The tabs are team contribution point rewards, contribution
 * rank rewards and high score rank rewards. GetMode maps the current tab in m_iNowTab to an
 * eRewardMode. That mode then selects the reward list, child prefab file, icon sprite, score text
 * format, bottom bar and label contents. SetRankingType seeds the toggles and m_iNowTab,
 * IsChangedTab picks up later toggle changes, and Last_Init writes the tab's ranking type and
 * sequence back to GameCommon.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// イベントメインUIサブウィンドウ - イベント報酬一覧 - チームランキング
/// </summary>
public class EventMainUI_SubWindow_Reward_TeamRanking : EventMainUI_SubWindow_Reward_Ranking_Base
{
	/// <summary>
	/// 下部補助UI種類
	/// </summary>
	public enum eBottonUIKind
	{
		/// <summary>
		/// Each value indexes m_goBottomUIRootList; UpdateBottomUIActive sets MyPoint inactive in
		/// every mode.
		/// </summary>
		TeamPoint = 0,						// チーム貢献pt報酬
		MyPoint,							// 個人貢献pt報酬
		Rank,								// 順位報酬
		
		EnumMax
	}
	
	/// <summary>
	/// ラベル種類
	/// </summary>
	public enum eLabelKind
	{
		/// <summary>
		/// Values index m_scrLabelList, so the inspector array must follow this order; EnumMax
		/// gives its size.
		/// </summary>
		LeftTab = 0,						// (タブ)貢献pt表示
		CenterTab,							// (タブ)貢献pt順位
		RightTab,							// (タブ)最高得点順位
		TeamSumExplain,						// チーム合計(説明)
		TeamSum,							// チーム合計
		PointExplain,						// 貢献ポイント(説明)
		Point,								// 貢献ポイント
		RankExplain,						// 順位(説明)
		Rank,								// 順位
		RankUnit,							// 順位単位
		CloseButton,						// 閉じる(バツ)ボタン
		Prepare,							// 準備中表記
		BorderText,							// ボーダーテキスト

		EnumMax
	}

	/// <summary>
	/// スプライト種類
	/// </summary>
	public enum eSpriteKind
	{
		/// <summary>
		/// Index into m_scrSpriteList; TeamGrade is its only slot.
		/// </summary>
		TeamGrade = 0,						// チームグレード

		EnumMax
	}
	
	/// <summary>
	/// 報酬モード
	/// </summary>
	public enum eRewardMode
	{
		/// <summary>
		/// These are the integers the base class passes as iMode; the order must match
		/// sc_strChildFileName and the switch in GetRewardList.
		/// </summary>
		TeamPoint_Achieve = 0,		// チーム貢献pt
		Contribute_Ranking,			// 個人貢献pt順位
		HighScore_Ranking,			// 最高スコア順位

		EnumMax
	}

	/// <summary>
	/// タブ種類
	/// </summary>
	public enum eTabKind
	{
		/// <summary>
		/// Tab indices follow the order of m_scrTabToggleList; GetMode maps Left, Center and Right
		/// onto the three reward modes in the same order.
		/// </summary>
		Left,			// 左
		Center,			// 中
		Right,			// 右

		EnumMax
	}

	/// <summary>
	/// ラベル
	/// </summary>
	public UILabel[] m_scrLabelList = new UILabel[(int)eLabelKind.EnumMax];

	/// <summary>
	/// スプライト
	/// </summary>
	public UISprite[] m_scrSpriteList = new UISprite[(int)eSpriteKind.EnumMax];

	/// <summary>
	/// 準備中オブジェクト
	/// </summary>
	public GameObject m_goPrepareObj;

	/// <summary>
	/// 下部UIルートゲーム
	/// </summary>
	public GameObject[] m_goBottomUIRootList = new GameObject[(int)eBottonUIKind.EnumMax];

	/// <summary>
	/// タブ用トグル
	/// </summary>
	public UIToggle[] m_scrTabToggleList = new UIToggle[(int)eTabKind.EnumMax];

	/// <summary>
	/// 子要素ファイル名一覧
	/// </summary>
	private static readonly string[] sc_strChildFileName = new string[(int)eRewardMode.EnumMax]
	{
		"reward_list",
		"reward_list_multi",
		"reward_list_multi",	// 同じバージョンで十分！
	};

	/// <summary>
	/// ランキング表示タイプ設定
	/// </summary>
	/// <param name="eType">ランキング表示タイプ</param>
	protected override void SetRankingType( int iSequence, EventInfo.eRankingType eType )
	{
		// The base is always given TotalPoint whatever eType is; eType only chooses the starting
		// tab below.
		base.SetRankingType( iSequence, EventInfo.eRankingType.TotalPoint );
		// 貢献ptに相当するタブを決める
		int iTabNo = 0;
		switch( eType )
		{
			case EventInfo.eRankingType.TotalPoint:
				iTabNo = (int)eTabKind.Left;
				break;

			case EventInfo.eRankingType.HighScore:
				iTabNo = (int)eTabKind.Right;
				break;
		}
		
		for( int i=0; i<(int)eTabKind.EnumMax; ++i )
		{
			// Exactly one toggle is switched on and m_iNowTab is set to match, so IsChangedTab
			// reports no change until the user picks another tab.
			m_scrTabToggleList[i].value = iTabNo == i;
		}
		m_iNowTab = iTabNo;
	}

	/// <summary>
	/// 共通ラベル設定
	/// </summary>
	protected override void SetCommonLabel()
	{
		// チーム合計
		m_scrLabelList[(int)eLabelKind.TeamSumExplain].text = Message.Instance.getMessage( "eventui", 39 );
		// 貢献ポイント
		m_scrLabelList[(int)eLabelKind.PointExplain].text = Message.Instance.getMessage( "eventui", 16 );
		// 順位
		m_scrLabelList[(int)eLabelKind.RankExplain].text = Message.Instance.getMessage( "eventui", 23 );
		// 位
		m_scrLabelList[(int)eLabelKind.RankUnit].text = Message.Instance.getMessage( "eventui", 24 );
		// とじる
		m_scrLabelList[(int)eLabelKind.CloseButton].text = Message.Instance.getMessage( "common", 4 );

		// タブ
		m_scrLabelList[(int)eLabelKind.LeftTab].text = Message.Instance.getMessage( "eventui", 42 );
		// Tab captions are fixed message texts and do not depend on the starting ranking type.
		m_scrLabelList[(int)eLabelKind.CenterTab].text = Message.Instance.getMessage( "eventui", 43 );
		m_scrLabelList[(int)eLabelKind.RightTab].text = Message.Instance.getMessage( "eventui", 44 );

		// 準備中表記
		m_scrLabelList[(int)eLabelKind.Prepare].text = Message.Instance.getMessage( "eventui", 37 );
		// ボーダーテキスト
		m_scrLabelList[(int)eLabelKind.BorderText].text = string.Empty;
	}

	/// <summary>
	/// ネットワーク通信情報(待ち)
	/// </summary>
	protected override bool NetWork_Wait()
	{
		// Returns false, keeping the base in its wait step, until the network exchange ends;
		// reward flags are recomputed only after that.
		if( SystemRoot.Network_Ctrl_.NetworkConnect_END() )
		{
			// チーム貢献pt報酬の取得状態を設定
			var rewardList = GetRewardList( m_iNowSeq, (int)eRewardMode.TeamPoint_Achieve );
			if( rewardList != null )
			{
				// 取得
				bool bEnough = false;
				if( rewardList.Count > 0 )
				{
					var item = rewardList[ 0 ].GetEnableFirstItem();
					if( item != null )
					{
						bEnough = UserInfo_Event.EventTotalPoint >= item.RankingBorder;
					}
				}

				foreach( var reward in rewardList )
				{
					// A reward counts as obtained when the team sum reaches its iBorder and the
					// personal border is met. For example, a team sum of 12000 with iBorder 10000
					// and bEnough true sets bGet.
					reward.bGet = UserInfo_Event.EventTotalPointSum_Team >= reward.iBorder && bEnough;
				}
			}

			return true;
		}

		return false;
	}
	
	/// <summary>
	/// アセット読込情報初期化
	/// </summary>
	protected override void AssetDL_Init()
	{
		// Gathers asset bundle names from all three reward modes without duplicates. It then
		// requests one load, and shows the loading indicator, only when some bundle is not yet
		// loaded.
		IList<EventReward> listInfo = null;

		List<string> listBandle = new List<string>();
		List<string> listRankItemBandle = new List<string>();
		for( int i=0; i<(int)eRewardMode.EnumMax; ++i )
		{
			listInfo = GetRewardList( m_iNowSeq, i );
			// Modes without a reward list contribute no bundles.
			if( listInfo == null )
			{
				continue;
			}
			listRankItemBandle = EventInfo.GetAssetBundleNameList( listInfo );

			for( int j=0; j<listRankItemBandle.Count; ++j )
			{
				// The same bundle can appear under several modes, so Contains keeps each name
				// once.
				if( !listBandle.Contains(listRankItemBandle[j]) )
				{
					listBandle.Add(listRankItemBandle[j]);
				}
			}

		}

		// When no bundles are found, nothing is requested and the loading indicator is left
		// untouched.
		if( listBandle.Count > 0 )
		{
			string[] strList = listBandle.ToArray();
			if( !(SystemRoot.AssetManagerScript.IsAssetsLoaded(strList)) )
			{
				SystemRoot.AssetManagerScript.AssetBandleDataLoad(strList, false, true);
				SystemRoot.SetLoadingObjectActive(true);
			}
		}
	}
	
	/// <summary>
	/// 情報なし初期化処理
	/// </summary>
	protected override void NoInfoInit()
	{
		// After the base setup, the point, rank and team sum labels all show 0 because no event
		// info exists.
		base.NoInfoInit();

		for( int i = 0; i < (int)eLabelKind.EnumMax; ++i )
		{
			// 何も情報がないので 0 を設定
			m_scrLabelList[(int)eLabelKind.Point].text = "0";
			m_scrLabelList[(int)eLabelKind.Rank].text = "0";
			m_scrLabelList[(int)eLabelKind.TeamSum].text = "0";
		}
	}

	/// <summary>
	/// 下部Bar表示モード更新
	/// </summary>
	/// <param name="iMode">モード</param>
	protected override void UpdateBottomUIActive( int iMode )
	{
		// Team point mode shows only the team point bar, while both ranking modes share the rank
		// bar. An iMode outside the enum leaves every root unchanged.
		switch( (eRewardMode)iMode )
		{
			case eRewardMode.TeamPoint_Achieve:
				m_goBottomUIRootList[(int)eBottonUIKind.TeamPoint].SetActive( true );
				m_goBottomUIRootList[(int)eBottonUIKind.MyPoint].SetActive( false );
				m_goBottomUIRootList[(int)eBottonUIKind.Rank].SetActive( false );
				break;

			case eRewardMode.Contribute_Ranking:
				m_goBottomUIRootList[(int)eBottonUIKind.TeamPoint].SetActive( false );
				m_goBottomUIRootList[(int)eBottonUIKind.MyPoint].SetActive( false );
				m_goBottomUIRootList[(int)eBottonUIKind.Rank].SetActive( true );
				break;

			case eRewardMode.HighScore_Ranking:
				m_goBottomUIRootList[(int)eBottonUIKind.TeamPoint].SetActive( false );
				m_goBottomUIRootList[(int)eBottonUIKind.MyPoint].SetActive( false );
				m_goBottomUIRootList[(int)eBottonUIKind.Rank].SetActive( true );
				break;
		}
	}

	/// <summary>
	/// ラベル更新
	/// </summary>
	/// <param name="iSeq">現在のシーケンス</param>
	/// <param name="iMode">モード</param>
	protected override void UpdateLabel( int iSeq, int iMode )
	{
		// Each mode fills the same three labels plus the border text. Values that do not apply to
		// a mode are shown as a formatted zero rather than hidden.
		switch( (eRewardMode)iMode )
		{
			case eRewardMode.TeamPoint_Achieve:
				m_scrLabelList[(int)eLabelKind.TeamSum].text = UserInfo_Event.GetPointText( UserInfo_Event.EventTotalPointSum_Team );

				m_scrLabelList[(int)eLabelKind.Point].text = UserInfo_Event.GetPointText( 0 );
				
				m_scrLabelList[(int)eLabelKind.Rank].text = UserInfo_Event.GetRankText( 0 );

				// The border shown is the RankingBorder of the first enabled item in the first
				// team point reward, the same personal requirement NetWork_Wait checks. The text
				// stays empty when the border is 0 or no item exists.
				int iBorder = 0;
				var rewardList = GetRewardList( iSeq, 0 );
				if( rewardList != null && rewardList.Count > 0 )
				{
					var item = rewardList[ 0 ].GetEnableFirstItem();
					if( item != null )
					{
						iBorder = item.RankingBorder;
					}
				}
				// 貢献ポイントの取得条件をテキスト表示
				m_scrLabelList[ (int)eLabelKind.BorderText ].text = 0 < iBorder ? 
					string.Format( Message.Instance.getMessage( "eventui", 69 ), iBorder ) : string.Empty;
				break;
			
			case eRewardMode.Contribute_Ranking:
				m_scrLabelList[(int)eLabelKind.TeamSum].text = UserInfo_Event.GetPointText( 0 );
				m_scrLabelList[(int)eLabelKind.Point].text = UserInfo_Event.GetPointText( 0 );
				// The contribution rank tab shows the player's point rank; the high score tab
				// below shows the high score rank instead.
				m_scrLabelList[(int)eLabelKind.Rank].text = UserInfo_Event.GetRankText( UserInfo_Event.EventRank_Point );
				
				m_scrLabelList[ (int)eLabelKind.BorderText ].text = string.Empty;
				break;
			
			case eRewardMode.HighScore_Ranking:
				m_scrLabelList[(int)eLabelKind.TeamSum].text = UserInfo_Event.GetPointText( 0 );
				m_scrLabelList[(int)eLabelKind.Point].text = UserInfo_Event.GetPointText( 0 );
				m_scrLabelList[(int)eLabelKind.Rank].text = UserInfo_Event.GetRankText( UserInfo_Event.EventRank_HighScore );
				
				m_scrLabelList[ (int)eLabelKind.BorderText ].text = string.Empty;
				break;
		}
	}

	/// <summary>
	/// スプライト更新
	/// </summary>
	/// <param name="iMode">モード</param>
	protected override void UpdateSprite( int iMode )
	{
		// Only team point mode touches the team grade sprite; the ranking modes leave it in its
		// current state.
		switch( (eRewardMode)iMode )
		{
			case eRewardMode.TeamPoint_Achieve:
				// The sprite is activated before SetTeamGradeSprite, which sets it from the last
				// stored team point for this event.
				m_scrSpriteList[(int)eSpriteKind.TeamGrade].gameObject.SetActive( true );
				// チームグレード設定
				m_scrEventInfo.SetTeamGradeSprite( m_scrSpriteList[(int)eSpriteKind.TeamGrade],
					UserInfo_Event.GetLatestTeamPoint( m_scrEventInfo.EventID ) );
				break;
			
			case eRewardMode.Contribute_Ranking:
			case eRewardMode.HighScore_Ranking:
				break;
		}
	}

	/// <summary>
	/// 報酬無し設定
	/// </summary>
	/// <param name="bNoReward">参照</param>
	protected override void SetUI_NoReward( bool bNoReward )
	{
		// The preparing object follows bNoReward, and the Unity null check skips it when no
		// reference is assigned.
		base.SetUI_NoReward( bNoReward );

		if( m_goPrepareObj )
		{
			m_goPrepareObj.SetActive( bNoReward );
		}
	}

	/// <summary>
	/// タブ変更時初期化処理
	/// </summary>
	protected override void Init_OnSwitchTab()
	{
		base.Init_OnSwitchTab();

		// The grade change dialog is raised only for team ranking events.
		if( m_scrEventInfo.EventKind != eEventKind.TeamRanking )
		{
			return;
		}

		switch( (eTabKind)m_iNowTab )
		{
			case eTabKind.Left:
				// Switching to the left tab spawns a self-running EventMainUI_TeamGradeDialog
				// under this window. It receives the last stored team point as the previous value,
				// the current team sum as the new value and the player's own total as the personal
				// points.
				GameObject goTeamGradeDialog = NGUITools.AddChild( this.gameObject );
				EventMainUI_TeamGradeDialog scrTeamGradeDialog = goTeamGradeDialog.AddComponent<EventMainUI_TeamGradeDialog>();
				scrTeamGradeDialog.SetInfo( m_scrEventInfo, UserInfo_Event.GetLatestTeamPoint(m_scrEventInfo.EventID), UserInfo_Event.EventTotalPointSum_Team, UserInfo_Event.EventTotalPoint, m_scrSpriteList[(int)eSpriteKind.TeamGrade] );
				break;
		}
	}

	/// <summary>
	/// 子要素名取得
	/// </summary>
	/// <param name="iMode">モード</param>
	/// <returns>子要素名</returns>
	protected override string GetChildName( int iMode )
	{
		// Modes 1 and 2 resolve to the same file, and iMode must lie within 0 to 2 or the array
		// access throws.
		return EventMainUI_SubWindow_Reward_Ranking_Base.sc_strChildDirectory + sc_strChildFileName[ iMode ];
	}

	/// <summary>
	/// アイコンスプライト名
	/// </summary>
	/// <param name="iMode">参照</param>
	/// <param name="iIndex">参照</param>
	/// <returns>スプライト名</returns>
	protected override string GetIconSpriteName( int iMode, int iIndex )
	{
		string strRet = string.Empty;
		// Ranking modes choose a crown by row index: Gold, Silver and Copper use their own entry
		// in sc_strCrownSpriteName, and any other index uses the fallback entry. Team point mode
		// uses the team ranking total point icon for every row.
		switch( (eRewardMode)iMode )
		{
			case eRewardMode.Contribute_Ranking:
			case eRewardMode.HighScore_Ranking:
				switch( ( EventMainUI_SubWindow_Ranking_Base.RankingData.eCrownKind )iIndex )
				{
					case EventMainUI_SubWindow_Ranking_Base.RankingData.eCrownKind.Gold:
					case EventMainUI_SubWindow_Ranking_Base.RankingData.eCrownKind.Silver:
					case EventMainUI_SubWindow_Ranking_Base.RankingData.eCrownKind.Copper:
						strRet = EventMainUI_SubWindow_Ranking_Base.RankingData.sc_strCrownSpriteName[ iIndex ];
						break;
					default:
						strRet = EventMainUI_SubWindow_Ranking_Base.RankingData.sc_strCrownSpriteName[ 3 ];
						break;
				}
				break;
			
			case eRewardMode.TeamPoint_Achieve:
				strRet = EventInfo.GetRankingIconSpriteName( EventInfo.eRankingType.TotalPoint, eEventKind.TeamRanking );
				break;
		}

		// An unknown mode returns an empty string.
		return strRet;
	}

	/// <summary>
	/// 報酬リスト取得
	/// </summary>
	/// <param name="iMode">参照</param>
	protected override IList<EventReward> GetRewardList( int iSeq, int iMode )
	{
		IList<EventReward> retList = null;
		// Team point and contribution rank modes both request list 1, split by Achieve versus
		// Ranking type, while high score rank requests list 2. Any other mode returns null.
		switch( (eRewardMode)iMode )
		{
			case eRewardMode.TeamPoint_Achieve:
				retList = m_scrInfo.GetSpecifyMultiRewardList( 1, EventRewardList.eRewardType.Achieve );
				break;
			
			case eRewardMode.Contribute_Ranking:
				retList = m_scrInfo.GetSpecifyMultiRewardList( 1, EventRewardList.eRewardType.Ranking );
				break;
			
			case eRewardMode.HighScore_Ranking:
				retList = m_scrInfo.GetSpecifyMultiRewardList( 2, EventRewardList.eRewardType.Ranking );
				break;
		}

		return retList;
	}

	/// <summary>
	/// 得点文字列取得
	/// </summary>
	/// <param name="iMode">参照</param>
	/// <param name="iScore">参照</param>
	/// <returns>得点文字列</returns>
	protected override string GetScoreText( int iMode, int iScore, int iScore_Prev )
	{
		// Team point borders are formatted with group separators, so 12000 becomes 12,000 under
		// the current culture.
		switch( ( eRewardMode )iMode )
		{
			case eRewardMode.TeamPoint_Achieve:
				return iScore.ToString( "N0" );
			
			case eRewardMode.Contribute_Ranking:
			case eRewardMode.HighScore_Ranking:
				// 順位は小さいが上位なので！
				if( iScore == iScore_Prev )
				{
					// A single rank shows one value with the unit. A range puts iScore_Prev first:
					// prev 4 with score 10 gives 4, the unit, a wave dash, 10 and the unit.
					return ( iScore + m_strRankingUnit );
				}
				else
				{
					return iScore_Prev + m_strRankingUnit + " ～ " + iScore + m_strRankingUnit;
				}
			
		}
		
		// An unknown mode shows a formatted zero.
		return 0.ToString( "N0" );
	}

	/// <summary>
	/// チームグレード取得
	/// </summary>
	/// <param name="iMode">参照</param>
	/// <param name="iScore">参照</param>
	/// <returns>チームグレード</returns>
	protected override EventInfo.eTeamGrade GetTeamGrade( int iMode, int iScore )
	{
		// Only team point rows get a grade computed from iScore; the ranking modes return EnumMax.
		switch( ( eRewardMode )iMode )
		{
			case eRewardMode.TeamPoint_Achieve:
				return m_scrEventInfo.GetTeamGrade( iScore );

		}
		
		return EventInfo.eTeamGrade.EnumMax;
	}
	
	/// <summary>
	/// タブ数取得
	/// </summary>
	/// <returns>タブ数</returns>
	protected override int GetTabMax()
	{
		// Three tabs, matching the size of m_scrTabToggleList.
		return (int)eTabKind.EnumMax;
	}

	/// <summary>
	/// モード取得
	/// </summary>
	/// <param name="eType">参照</param>
	/// <param name="iTab">参照</param>
	/// <returns>ビューランキング種類</returns>
	protected override int GetMode( EventInfo.eRankingType eType, int iTab )
	{
		// Tabs map one to one onto reward modes and eType is not used; an out-of-range tab keeps
		// the team point default.
		eRewardMode eViewMode = eRewardMode.TeamPoint_Achieve;

		switch( (eTabKind)iTab )
		{
			case eTabKind.Left://貢献Pt報酬
				eViewMode = eRewardMode.TeamPoint_Achieve;
				break;

			case eTabKind.Center://貢献順位報酬
				eViewMode = eRewardMode.Contribute_Ranking;
				break;

			case eTabKind.Right://最高得点順位報酬
				eViewMode = eRewardMode.HighScore_Ranking;
				break;
		}

		return (int)eViewMode;
	}
	
	/// <summary>
	/// モードタブ変更確認処理
	/// </summary>
	/// <returns>変更あり/なし</returns>
	protected override bool IsChangedTab()
	{
		// Returns true for the first toggle that is on but differs from m_iNowTab, adopting it as
		// the current tab. A repeated call without further toggling therefore returns false.
		for( int i=0; i<(int)eTabKind.EnumMax; ++i )
		{
			if( m_scrTabToggleList[i].value && m_iNowTab != i )
			{
				m_iNowTab = i;
				return true;
			}
		}
		return false;
	}
	
	/// <summary>
	/// 最終初期化処理
	/// </summary>
	protected override void Last_Init()
	{
		// When leaving for the ranking screen, the left and center tabs map to the total point
		// ranking and the right tab to high score, with the current sequence. Any other exit
		// resets GameCommon to total point and the minimum group ranking sequence.
		base.Last_Init();

		switch( m_eButtonKind )
		{
			case eButtonKind.GoRanking:
				switch( (eTabKind)m_iNowTab )
				{
					case eTabKind.Left:
					case eTabKind.Center:
						GameCommon.EventUIRankingType = EventInfo.eRankingType.TotalPoint;
						break;

					case eTabKind.Right:
						GameCommon.EventUIRankingType = EventInfo.eRankingType.HighScore;
						break;
				}
				GameCommon.EventUISequence = m_iNowSeq;
				break;

			default:
				GameCommon.EventUIRankingType = EventInfo.eRankingType.TotalPoint;
				GameCommon.EventUISequence = EventInfo.sc_iMinGroupRankingSeq;
				break;
		}
	}
}

/*
 * Supplies the group variant of the ranking window. Two tabs, group and friend, combine with the
 * ranking type (total points or high score) into one of four view kinds, and each view decides
 * which labels, icons and bottom panel are shown. The view kind travels as an int:
 * GetViewRankingKind produces it and the update methods cast it back to eViewRankingKind. Figures
 * are read per sequence through GetNowSeqStatus using m_iNowSeq, and IsChangedTab records the
 * selected tab in m_iNowTab.
 */
using UnityEngine;


public class EventMainUI_SubWindow_GroupRanking : EventMainUI_SubWindow_Ranking_Base
{
	////////////////
	// 描画種別. //
	////////////////
	protected enum eBottomUI
	{
		RankAndPoint = 0,
		OnlyPoint,
		
		EnumMax,
	};
	
	public enum eTabKind
	{
		Group,
		Friend,
		
		EnumMax,
	};

	////////////////
	// 表示種別. //
	////////////////
	public enum eViewRankingKind
	{
		PointGroup,
		PointFriendSum,
		HighScoreGroup,
		HighScoreFriend,
		
		EnumMax,
	};
	
	/// <summary>
	/// Indexed by tab: Group gives 2 and Friend gives 3; any other tab index falls outside the
	/// array.
	/// </summary>
	private static readonly int[] sc_iViewType_Server =
	{
		2,  //グループ内獲得スコア.
		3,  //フレンド内最高記録.
	};


	/////////////////
	// ラベル種別. //
	/////////////////
	public enum eLabelKind
	{
		Tab_Group = 0,
		Tab_Friend,
		Title,
		RankExplain,
		RankNum,
		RankUnit,
		PointNum,
		Point_FriendSumExplain,
		Point_FriendSum,
		MakeSureReward,
		CloseButton,
		Sequence,
		Sequence2,
		Period,
		Period2,

		EnumMax,
	};
	
	
	///////////////////
	// スプライト種別. //
	///////////////////
	public enum eSprite
	{
		PointNumSide = 0,
		Point_FriendSumSide,
		
		EnumMax,
	};
	
	
	
	///////////////
	// Public 変数 //
	///////////////
	public UIToggle[] m_scrTabToggleList			= new UIToggle[ (int)eTabKind.EnumMax ];
	/// <summary>
	/// Array sizes follow the EnumMax entries, so each slot is reached by casting the matching enum
	/// value to int.
	/// </summary>
	public GameObject[] m_goBottomUIRootList		= new GameObject[ (int)eBottomUI.EnumMax ];
	public UILabel[] m_scrLabelList					= new UILabel[ (int)eLabelKind.EnumMax ];
	public UISprite[] m_scrSpriteList				= new UISprite[ (int)eSprite.EnumMax ];
	
	
	
	//////////////////////
	// Private Function //
	//////////////////////
	/*
	 * @brief ラベルの更新共通処理.
	 */
	protected override void SetCommonLabel()
	{
		// These texts do not depend on the view; the base version runs after they are written.
		m_scrLabelList[ (int)eLabelKind.MakeSureReward ].text			= Message.Instance.getMessage( "eventui", 5 );
		m_scrLabelList[ (int)eLabelKind.CloseButton ].text				= Message.Instance.getMessage( "common", 4 );
		m_scrLabelList[ (int)eLabelKind.Tab_Group ].text				= Message.Instance.getMessage( "eventui", 38 );
		m_scrLabelList[ (int)eLabelKind.RankExplain ].text				= Message.Instance.getMessage( "eventui", 23 );
		m_scrLabelList[ (int)eLabelKind.RankUnit ].text					= Message.Instance.getMessage( "eventui", 24 );
		m_scrLabelList[ (int)eLabelKind.Point_FriendSumExplain ].text	= Message.Instance.getMessage( "eventui", 32 );
		
		base.SetCommonLabel();
	}
	
	/*
	 * @brief 画面表示の更新.
	 * @param kind 表示するランキングタブの種類.
	 */
	protected override void UpdateLabel( int iSequence, int iView )
	{
		//ラベル更新.
		switch( (eViewRankingKind)iView )
		{
		// Total-point views caption the friend tab with message 30, and high-score views caption
		// it with message 21.
		case eViewRankingKind.PointGroup:
			// グループ内獲得スコア
			m_scrLabelList[ (int)eLabelKind.Tab_Friend ].text = Message.Instance.getMessage( "eventui", 30 );	//フレンドタブ.
			// Rank and points come from the sequence in m_iNowSeq through GetNowSeqStatus.
			m_scrLabelList[ (int)eLabelKind.RankNum ].text			= UserInfo_Event.GetRankText( GetNowSeqStatus( UserInfo_Event.eRankingStatus.Rank_TotalPoint ) );		//順位.
			m_scrLabelList[ (int)eLabelKind.PointNum ].text			= UserInfo_Event.GetPointText( GetNowSeqStatus( UserInfo_Event.eRankingStatus.TotalPoint ) );		//獲得数.
			m_scrLabelList[ (int)eLabelKind.Point_FriendSum ].text	= string.Empty;		//フレンド合計.
			break;
			
		// The friend-sum view blanks rank and points and shows only the summed friend figure,
		// which matches the OnlyPoint panel chosen in UpdateBottomUI.
		case eViewRankingKind.PointFriendSum:
			// 友達内獲得スコア
			m_scrLabelList[ (int)eLabelKind.Tab_Friend ].text = Message.Instance.getMessage( "eventui", 30 );	//フレンドタブ.
			m_scrLabelList[ (int)eLabelKind.RankNum ].text		= string.Empty;		//順位.
			m_scrLabelList[ (int)eLabelKind.PointNum ].text		= string.Empty;		//獲得数.
			m_scrLabelList[ (int)eLabelKind.Point_FriendSum ].text = UserInfo_Event.GetPointText( GetNowSeqStatus( UserInfo_Event.eRankingStatus.FriendSum ) );			//フレンド合計.
			break;
			
		case eViewRankingKind.HighScoreGroup:
			// グループ内ハイスコア
			m_scrLabelList[ (int)eLabelKind.Tab_Friend ].text = Message.Instance.getMessage( "eventui", 21 );	//フレンドタブ.
			m_scrLabelList[ (int)eLabelKind.RankNum ].text			= UserInfo_Event.GetRankText( GetNowSeqStatus( UserInfo_Event.eRankingStatus.Rank_HighScore ) );	//順位.
			m_scrLabelList[ (int)eLabelKind.PointNum ].text			= UserInfo_Event.GetPointText( GetNowSeqStatus( UserInfo_Event.eRankingStatus.HighScore ) );		//獲得数.
			m_scrLabelList[ (int)eLabelKind.Point_FriendSum ].text	= string.Empty;			//フレンド合計.
			break;
			
		// Fills the same rank and high-score labels as HighScoreGroup; a later
		// SetRankText_FriendSum call can overwrite the rank.
		case eViewRankingKind.HighScoreFriend:
			// フレンド内ハイスコア
			m_scrLabelList[ (int)eLabelKind.Tab_Friend ].text = Message.Instance.getMessage( "eventui", 21 );

			m_scrLabelList[ (int)eLabelKind.RankNum ].text			= UserInfo_Event.GetRankText( GetNowSeqStatus( UserInfo_Event.eRankingStatus.Rank_HighScore ) );	//順位.
			m_scrLabelList[ (int)eLabelKind.PointNum ].text			= UserInfo_Event.GetPointText( GetNowSeqStatus( UserInfo_Event.eRankingStatus.HighScore ) );		//獲得数.
			m_scrLabelList[ (int)eLabelKind.Point_FriendSum ].text	= string.Empty;			//フレンド合計.
			break;
		}
		// The headings use the iSequence argument, while the figures above use m_iNowSeq; both
		// label pairs get the same name and period text.
		m_scrLabelList[ (int)eLabelKind.Sequence ].text	= m_scrEventInfo.GetRankingSequenceInfo(iSequence).SequenceName;
		m_scrLabelList[ (int)eLabelKind.Sequence2 ].text = m_scrEventInfo.GetRankingSequenceInfo(iSequence).SequenceName;
		m_scrLabelList[ (int)eLabelKind.Period ].text	= m_scrEventInfo.GetRankingSequenceInfo(iSequence).PeriodText;
		m_scrLabelList[ (int)eLabelKind.Period2 ].text	= m_scrEventInfo.GetRankingSequenceInfo(iSequence).PeriodText;
	}
	
	/// <summary>
	/// Reads one ranking status value for the current sequence m_iNowSeq.
	/// </summary>
	private int GetNowSeqStatus( UserInfo_Event.eRankingStatus eStatus )
	{
		return UserInfo_Event.GetRankingStatusSpecify( m_iNowSeq, eStatus );
	}
	
	/*
	 * @brief スプライトの更新処理.
	 * @param kind 画面の表示種別.
	 */
	protected override void UpdateSprite( int iView )
	{
		switch( (eViewRankingKind)iView )
		{
		case eViewRankingKind.PointGroup:
		case eViewRankingKind.PointFriendSum:
			// Both icons show the same ranking type here: total point for point views and high
			// score for high-score views.
			m_scrSpriteList[ (int)eSprite.PointNumSide ].spriteName			= EventInfo.GetRankingIconSpriteName( EventInfo.eRankingType.TotalPoint, eEventKind.Ranking );
			m_scrSpriteList[ (int)eSprite.Point_FriendSumSide ].spriteName	= EventInfo.GetRankingIconSpriteName( EventInfo.eRankingType.TotalPoint, eEventKind.Ranking );
			break;
			
		case eViewRankingKind.HighScoreGroup:
		case eViewRankingKind.HighScoreFriend:
			m_scrSpriteList[ (int)eSprite.PointNumSide ].spriteName			= EventInfo.GetRankingIconSpriteName( EventInfo.eRankingType.HighScore, eEventKind.Ranking );
			m_scrSpriteList[ (int)eSprite.Point_FriendSumSide ].spriteName	= EventInfo.GetRankingIconSpriteName( EventInfo.eRankingType.HighScore, eEventKind.Ranking );
			break;
		}
	}
	
	/*
	 * @brief 画面最下部の描画状態の更新.
	 */
	protected override void UpdateBottomUI( int iView )
	{
		switch( (eViewRankingKind)iView )
		{
		case eViewRankingKind.PointGroup:
		case eViewRankingKind.HighScoreGroup:
		case eViewRankingKind.HighScoreFriend:
			// Exactly one of the two bottom roots is active; only the friend-sum view shows the
			// point-only panel.
			m_goBottomUIRootList[ (int)eBottomUI.RankAndPoint ].SetActive( true );
			m_goBottomUIRootList[ (int)eBottomUI.OnlyPoint ].SetActive( false );
			break;
			
		case eViewRankingKind.PointFriendSum:
			m_goBottomUIRootList[ (int)eBottomUI.RankAndPoint ].SetActive( false );
			m_goBottomUIRootList[ (int)eBottomUI.OnlyPoint ].SetActive( true );
			break;
		}
	}
	
	/*
	 * @brief フレンド合計文言分岐
	 */
	protected override void SetRankText_FriendSum( int iRank, int iView )
	{
		// Only HighScoreFriend replaces the rank label with the given rank; every other view
		// ignores the call.
		switch( (eViewRankingKind)iView )
		{
		case eViewRankingKind.HighScoreFriend:	m_scrLabelList[ (int)eLabelKind.RankNum ].text = UserInfo_Event.GetRankText(iRank);	break;
		}
	}
	
	/*
	 * ビュータイプ固有変換処理.
	 */
	protected override int	GetViewRankingKind( EventInfo.eRankingType eType, int iTab )
	{
		//ビュー取得.
		eViewRankingKind kind	= eViewRankingKind.PointGroup;
		// An unknown type or tab keeps the PointGroup default; for example, HighScore with tab 1
		// (Friend) gives HighScoreFriend, returned as 3.
		switch( eType )
		{
		case	EventInfo.eRankingType.TotalPoint:
		{
			switch( (eTabKind)iTab )
			{
			case eTabKind.Group:
				kind	= eViewRankingKind.PointGroup;
				break;
			case eTabKind.Friend:
				kind	= eViewRankingKind.PointFriendSum;
				break;
			default:
				break;
			}
			break;
		}
		case	EventInfo.eRankingType.HighScore:
		{
			switch( (eTabKind)iTab )
			{
			case eTabKind.Group:
				kind	= eViewRankingKind.HighScoreGroup;
				break;
			case eTabKind.Friend:
				kind	= eViewRankingKind.HighScoreFriend;
				break;
			default:
				break;
			}
			break;
		}
		default:
			break;
		}
		return (int)kind;
	}
	
	/*
	 * @brief タブ状態のチェック.
	 */
	protected override bool IsChangedTab()
	{
		//タブ変更チェック.
		for( int i = 0; i < (int)eTabKind.EnumMax; i++ )
		{
			// Skips unassigned toggles; the first active toggle whose index differs from m_iNowTab
			// becomes the new tab and reports a change, so an active toggle that matches the
			// current tab yields false.
			if( null == m_scrTabToggleList[ i ] )	continue;
			
			if( true == m_scrTabToggleList[ i ].value )
			{
				if( m_iNowTab != i )
				{
					m_iNowTab	= i;
					return true;
				}
			}
		}
		
		return false;
	}
	
	//ビュータイプ取得.
	protected override int	GetViewType_Server( int iTab )
	{
		// A tab outside 0..1, the length of sc_iViewType_Server, throws an index exception.
		return sc_iViewType_Server[ iTab ];
	}
	
	//友達ビューか.
	protected override bool	IsFriendTab( int iTab )
	{
		// Only the Friend tab counts as a friend tab.
		switch( (eTabKind)iTab )
		{
		case	eTabKind.Friend:
			return true;
		}
		return false;
	}
	
	//友達ビューか.
	protected override bool	IsFriendSumView( int iView )
	{
		// Only PointFriendSum is a friend-sum view; HighScoreFriend sits on the friend tab but
		// shows a rank rather than a sum.
		switch( (eViewRankingKind)iView )
		{
		case eViewRankingKind.PointFriendSum:
			return true;
		}
		return false;
	}
};

/*
 * Supplies the standard variant of the ranking window. Three tabs (top, around the player, friends
 * only) combine with the ranking type into six view kinds, and each kind sets the labels, icons
 * and bottom panel. Unlike the group variant, figures come directly from UserInfo_Event's event
 * totals, so UpdateLabel never reads its iSequence argument. Tab changes are detected from the
 * toggle list and stored in m_iNowTab, and GetViewType_Server and the friend checks answer per tab
 * or per view.
 */
using UnityEngine;


public class EventMainUI_SubWindow_Ranking : EventMainUI_SubWindow_Ranking_Base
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
		TOP = 0,
		AroundMyself,
		OnlyFriend,
		
		EnumMax,
	};

	////////////////
	// 表示種別. //
	////////////////
	public enum eViewRankingKind
	{
		PointTop = 0,
		PointMyself,
		PointFriend,
		HighScoreTop,
		HighScoreMyself,
		HighScoreFriendSum,
		
		EnumMax,
	};
	
	/// <summary>
	/// Indexed by tab: TOP gives 1, AroundMyself gives 2 and OnlyFriend gives 3.
	/// </summary>
	private static readonly int[] sc_iViewType_Server =
	{
		1,
		2,
		3,
	};


	/////////////////
	// ラベル種別. //
	/////////////////
	public enum eLabelKind
	{
		Tab_TOP = 0,
		Tab_AroundMySelf,
		Tab_OnlyFriend,
		Title,
		RankExplain,
		RankNum,
		RankUnit,
		PointExplain,
		PointNum,
		Point_FriendSumExplain,
		Point_FriendSum,
		MakeSureReward,
		CloseButton,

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
	/// Each array is sized by its enum's EnumMax and indexed by the enum value cast to int.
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
		m_scrLabelList[ (int)eLabelKind.MakeSureReward ].text			= Message.Instance.getMessage( "eventui", 5 );
		m_scrLabelList[ (int)eLabelKind.CloseButton ].text				= Message.Instance.getMessage( "common", 4 );
		// The top and around-myself tab captions are fixed here; the friend tab caption is set per
		// view in UpdateLabel.
		m_scrLabelList[ (int)eLabelKind.Tab_TOP ].text					= Message.Instance.getMessage( "eventui", 19 );
		m_scrLabelList[ (int)eLabelKind.Tab_AroundMySelf ].text			= Message.Instance.getMessage( "eventui", 20 );
		m_scrLabelList[ (int)eLabelKind.RankUnit ].text					= Message.Instance.getMessage( "eventui", 24 );
		m_scrLabelList[ (int)eLabelKind.RankExplain ].text				= Message.Instance.getMessage( "eventui", 23 );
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
		// Total-point views caption the friend tab with message 21, and high-score views caption
		// it with message 30.
		case eViewRankingKind.PointTop:
			m_scrLabelList[ (int)eLabelKind.Tab_OnlyFriend ].text		= Message.Instance.getMessage( "eventui", 21 );	//フレンドタブ.
			m_scrLabelList[ (int)eLabelKind.RankNum ].text			= UserInfo_Event.GetRankText( UserInfo_Event.EventRank_Point );			//順位.
			// Point views show the player's event total points.
			m_scrLabelList[ (int)eLabelKind.PointNum ].text			= UserInfo_Event.GetPointText( UserInfo_Event.EventTotalPoint );		//獲得数.
			m_scrLabelList[ (int)eLabelKind.Point_FriendSum ].text	= string.Empty;		//フレンド合計.
			break;
			
		// Shows the same rank and total as PointTop; only the tab differs.
		case eViewRankingKind.PointMyself:
			m_scrLabelList[ (int)eLabelKind.Tab_OnlyFriend ].text		= Message.Instance.getMessage( "eventui", 21 );	//フレンドタブ.
			m_scrLabelList[ (int)eLabelKind.RankNum ].text			= UserInfo_Event.GetRankText( UserInfo_Event.EventRank_Point  );	//順位.
			m_scrLabelList[ (int)eLabelKind.PointNum ].text			= UserInfo_Event.GetPointText( UserInfo_Event.EventTotalPoint );			//獲得数.
			m_scrLabelList[ (int)eLabelKind.Point_FriendSum ].text	= string.Empty;						//フレンド合計.
			break;
			
		case eViewRankingKind.PointFriend:
			m_scrLabelList[ (int)eLabelKind.Tab_OnlyFriend ].text		= Message.Instance.getMessage( "eventui", 21 );	//フレンドタブ.
			// The friend view uses the friend rank but still shows the player's own total points;
			// SetRankText_FriendSum may replace this rank.
			m_scrLabelList[ (int)eLabelKind.RankNum ].text			= UserInfo_Event.GetRankText( UserInfo_Event.EventRank_Friend );	//順位.
			m_scrLabelList[ (int)eLabelKind.PointNum ].text			= UserInfo_Event.GetPointText( UserInfo_Event.EventTotalPoint )	;		//獲得数.
			m_scrLabelList[ (int)eLabelKind.Point_FriendSum ].text	= string.Empty;		//フレンド合計.
			break;
			
		case eViewRankingKind.HighScoreTop:
			m_scrLabelList[ (int)eLabelKind.Tab_OnlyFriend ].text		= Message.Instance.getMessage( "eventui", 30 );	//フレンドタブ.
			// High-score views read the high-score rank and best score instead of the point
			// totals.
			m_scrLabelList[ (int)eLabelKind.RankNum ].text			= UserInfo_Event.GetRankText( UserInfo_Event.EventRank_HighScore );	//順位.
			m_scrLabelList[ (int)eLabelKind.PointNum ].text			= UserInfo_Event.GetPointText( UserInfo_Event.EventHighScore );	//獲得数.
			m_scrLabelList[ (int)eLabelKind.Point_FriendSum ].text	= string.Empty;		//フレンド合計.
			break;
			
		case eViewRankingKind.HighScoreMyself:
			m_scrLabelList[ (int)eLabelKind.Tab_OnlyFriend ].text		= Message.Instance.getMessage( "eventui", 30 );	//フレンドタブ.
			m_scrLabelList[ (int)eLabelKind.RankNum ].text			= UserInfo_Event.GetRankText( UserInfo_Event.EventRank_HighScore );	//順位.
			m_scrLabelList[ (int)eLabelKind.PointNum ].text			= UserInfo_Event.GetPointText( UserInfo_Event.EventHighScore );	//獲得数.
			m_scrLabelList[ (int)eLabelKind.Point_FriendSum ].text	= string.Empty;		//フレンド合計.
			break;
			
		case eViewRankingKind.HighScoreFriendSum:
			m_scrLabelList[ (int)eLabelKind.Tab_OnlyFriend ].text = Message.Instance.getMessage( "eventui", 30 );

			// The friend-sum view blanks rank and score and shows only
			// EventHighScoreSum_MineFriend, which matches the OnlyPoint panel chosen in
			// UpdateBottomUI.
			m_scrLabelList[ (int)eLabelKind.RankNum ].text			= string.Empty;						//順位.
			m_scrLabelList[ (int)eLabelKind.PointNum ].text			= string.Empty;						//獲得数.
			m_scrLabelList[ (int)eLabelKind.Point_FriendSum ].text	= UserInfo_Event.GetPointText( UserInfo_Event.EventHighScoreSum_MineFriend );	//フレンド合計.
			break;
			
		}
	}
	
	/*
	 * @brief スプライトの更新処理.
	 * @param kind 画面の表示種別.
	 */
	protected override void UpdateSprite( int iView )
	{
		switch( (eViewRankingKind)iView )
		{
		case eViewRankingKind.PointTop:
		case eViewRankingKind.PointMyself:
		case eViewRankingKind.PointFriend:
		case eViewRankingKind.HighScoreFriendSum:
			// Point views get the total-point icon beside the points and the high-score icon
			// beside the friend sum; HighScoreFriendSum also lands here, so its visible friend-sum
			// figure gets the high-score icon.
			m_scrSpriteList[ (int)eSprite.PointNumSide ].spriteName			= EventInfo.GetRankingIconSpriteName( EventInfo.eRankingType.TotalPoint, eEventKind.Ranking );
			m_scrSpriteList[ (int)eSprite.Point_FriendSumSide ].spriteName	= EventInfo.GetRankingIconSpriteName( EventInfo.eRankingType.HighScore, eEventKind.Ranking );
			break;
			
		case eViewRankingKind.HighScoreTop:
		case eViewRankingKind.HighScoreMyself:
			// The high-score views swap the two icons.
			m_scrSpriteList[ (int)eSprite.PointNumSide ].spriteName			= EventInfo.GetRankingIconSpriteName( EventInfo.eRankingType.HighScore, eEventKind.Ranking );
			m_scrSpriteList[ (int)eSprite.Point_FriendSumSide ].spriteName	= EventInfo.GetRankingIconSpriteName( EventInfo.eRankingType.TotalPoint, eEventKind.Ranking );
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
		case eViewRankingKind.PointTop:
		case eViewRankingKind.PointMyself:
		case eViewRankingKind.PointFriend:
		case eViewRankingKind.HighScoreTop:
		case eViewRankingKind.HighScoreMyself:
			// Only HighScoreFriendSum switches to the point-only panel; the other five views show
			// rank and points.
			m_goBottomUIRootList[ (int)eBottomUI.RankAndPoint ].SetActive( true );
			m_goBottomUIRootList[ (int)eBottomUI.OnlyPoint ].SetActive( false );
			break;
			
		case eViewRankingKind.HighScoreFriendSum:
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
		switch( (eViewRankingKind)iView )
		{
		// Only the PointFriend view takes the supplied rank; for any other view the label keeps
		// the text UpdateLabel gave it.
		case eViewRankingKind.PointFriend:	m_scrLabelList[ (int)eLabelKind.RankNum ].text = UserInfo_Event.GetRankText(iRank);	break;
		}
	}
	
	/*
	 * ビュータイプ固有変換処理.
	 */
	protected override int	GetViewRankingKind( EventInfo.eRankingType eType, int iTab )
	{
		//ビュー取得.
		eViewRankingKind kind	= eViewRankingKind.PointTop;
		// Falls back to PointTop for an unknown type or tab; for example, HighScore with tab 2
		// (OnlyFriend) gives HighScoreFriendSum, returned as 5.
		switch( eType )
		{
		case	EventInfo.eRankingType.TotalPoint:
		{
			switch( (eTabKind)iTab )
			{
			case eTabKind.TOP:
				kind	= eViewRankingKind.PointTop;
				break;
			case eTabKind.AroundMyself:
				kind	= eViewRankingKind.PointMyself;
				break;
			case eTabKind.OnlyFriend:
				kind	= eViewRankingKind.PointFriend;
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
			case eTabKind.TOP:
				kind	= eViewRankingKind.HighScoreTop;
				break;
			case eTabKind.AroundMyself:
				kind	= eViewRankingKind.HighScoreMyself;
				break;
			case eTabKind.OnlyFriend:
				kind	= eViewRankingKind.HighScoreFriendSum;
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
			// Null toggles are skipped; returns true only when an active toggle's index differs
			// from the stored tab, updating m_iNowTab, so the lowest such index wins if several
			// are on.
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
		// A tab index outside 0..2 falls outside sc_iViewType_Server and throws an index
		// exception.
		return sc_iViewType_Server[ iTab ];
	}
	
	//友達ビューか.
	protected override bool	IsFriendTab( int iTab )
	{
		// Only OnlyFriend is a friend tab.
		switch( (eTabKind)iTab )
		{
		case	eTabKind.OnlyFriend:
			return true;
		}
		return false;
	}
	
	//友達ビューか.
	protected override bool	IsFriendSumView( int iView )
	{
		// Only HighScoreFriendSum is a friend-sum view; PointFriend sits on a friend tab but shows
		// a rank instead of a sum.
		switch( (eViewRankingKind)iView )
		{
		case eViewRankingKind.HighScoreFriendSum:
			return true;
		}
		return false;
	}
};

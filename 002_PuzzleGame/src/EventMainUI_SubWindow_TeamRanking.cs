/*
 * Specialises the ranking subwindow for team ranking events, which have no tabs and no friend
 * ranking, so the view is chosen from the ranking type alone. The contribution view shows the
 * player's point rank, own points, team sum, contribution icon and team grade sprite, and shows
 * the team sum bar. The high score view shows the high score rank and score and hides that bar.
 * ControlStep_Init raises the team grade dialog for the contribution view.
 */
using UnityEngine;

/// <summary>
/// イベントメインUIサブウィンドウ - チームランキング画面
/// </summary>
public class EventMainUI_SubWindow_TeamRanking : EventMainUI_SubWindow_Ranking_Base
{
	/// <summary>
	/// 下部UI
	/// </summary>
	protected enum eBottomUI
	{
		TeamSum,	// チーム合計ポイント

		EnumMax
	}
	
	/// <summary>
	/// ビューランキング種類
	/// </summary>
	public enum eViewRankingKind
	{
		Contribute,	// 貢献ポイント
		HighScore,			// 最高スコア

		EnumMax
	}

	/// <summary>
	/// ラベル種類
	/// </summary>
	public enum eLabelKind
	{
		/// <summary>
		/// Values index m_scrLabelList in inspector order.
		/// </summary>
		RankExplain,			// 「あなたの順位」
		RankNum,				// 外部からセットされる順位
		RankUnit,				// 「位」
		PointNum,				// 外部からセットされるポイント
		Point_TeamSumExplain,	// 「チーム合計」
		Point_TeamSum,			// チーム合計得点
		MakeSureReward,			// 「特典を見る」
		CloseButton,			// 「とじる」

		EnumMax
	} 

	public enum eSprite
	{
		/// <summary>
		/// Values index m_scrSpriteList; TeamGrade is slot 1, which NetWork_Init addresses by
		/// number.
		/// </summary>
		PointNumSide,		// 外部からセットされるポイントの横にある小さいアイコン
		TeamGrade,			// チームグレード

		EnumMax
	}

	/// <summary>
	/// 下部UIルートゲーム
	/// </summary>
	public GameObject[] m_goBottomUIRootList = new GameObject[(int)eBottomUI.EnumMax];

	/// <summary>
	/// ラベルスプライト
	/// </summary>
	public UILabel[] m_scrLabelList = new UILabel[(int)eLabelKind.EnumMax];

	/// <summary>
	/// スプライト群
	/// </summary>
	public UISprite[] m_scrSpriteList = new UISprite[(int)eSprite.EnumMax];

	/// <summary>
	/// 共通ラベル初期化
	/// </summary>
	protected override void SetCommonLabel()
	{
		// 「特典を見る」
		m_scrLabelList[(int)eLabelKind.MakeSureReward].text = Message.Instance.getMessage( "eventui", 5 );
		// 「とじる」
		m_scrLabelList[(int)eLabelKind.CloseButton].text = Message.Instance.getMessage( "common", 4 );
		// 「順位」
		m_scrLabelList[(int)eLabelKind.RankExplain].text = Message.Instance.getMessage( "eventui", 23 );
		// 「位」
		m_scrLabelList[(int)eLabelKind.RankUnit].text = Message.Instance.getMessage( "eventui", 24 );
		// 「チーム合計」
		m_scrLabelList[(int)eLabelKind.Point_TeamSumExplain].text = Message.Instance.getMessage( "eventui", 39 );
		
		// 以下は親クラスで設定
		base.SetCommonLabel();
	}

	/// <summary>
	/// ネットワーク通信情報(初期化)
	/// </summary>
	protected override void NetWork_Init()
	{
		// チームグレードスプライトを初期状態では非表示に
		if( this.m_scrSpriteList[1] != null )
		{
			// The team grade sprite starts hidden, and UpdateSprite shows it again only in the
			// contribution view.
			this.m_scrSpriteList[1].gameObject.SetActive( false );
		}
		base.NetWork_Init();
	}
	
	/// <summary>
	/// ラベル更新
	/// </summary>
	/// <param name="iSequence">参照</param>
	/// <param name="iView">参照</param>
	protected override void UpdateLabel( int iSequence, int iView )
	{
		switch( (eViewRankingKind)iView )
		{
			case eViewRankingKind.Contribute:
				// The contribution view fills the rank, own points and team sum labels.
				m_scrLabelList[(int)eLabelKind.RankNum].text = UserInfo_Event.GetRankText( UserInfo_Event.EventRank_Point );
				m_scrLabelList[(int)eLabelKind.PointNum].text = UserInfo_Event.GetPointText( UserInfo_Event.EventTotalPoint );
				m_scrLabelList[(int)eLabelKind.Point_TeamSum].text = UserInfo_Event.GetPointText( UserInfo_Event.EventTotalPointSum_Team );
				break;

			case eViewRankingKind.HighScore:
				m_scrLabelList[(int)eLabelKind.RankNum].text = UserInfo_Event.GetRankText( UserInfo_Event.EventRank_HighScore );
				m_scrLabelList[(int)eLabelKind.PointNum].text = UserInfo_Event.GetPointText( UserInfo_Event.EventHighScore );
				// The high score view clears the team sum text, and UpdateBottomUI hides its bar
				// as well.
				m_scrLabelList[(int)eLabelKind.Point_TeamSum].text = string.Empty;
				break;
		}
	}

	/// <summary>
	/// スプライト更新
	/// </summary>
	/// <param name="iView">参照</param>
	protected override void UpdateSprite( int iView )
	{
		switch( (eViewRankingKind)iView )
		{
			case eViewRankingKind.Contribute:
				// Pt表示Spriteの横の小さい貢献pt表示
				m_scrSpriteList[(int)eSprite.PointNumSide].spriteName = EventInfo.GetRankingIconSpriteName( EventInfo.eRankingType.TotalPoint, eEventKind.TeamRanking );
				// チームグレード初期化
				if( this.m_scrSpriteList[(int)eSprite.TeamGrade] != null )
				{
					// The sprite is activated and set from the last stored team point. The high
					// score case below leaves it untouched, so it stays hidden there after
					// NetWork_Init.
					this.m_scrSpriteList[(int)eSprite.TeamGrade].gameObject.SetActive( true );
					this.m_scrEventInfo.SetTeamGradeSprite( m_scrSpriteList[(int)eSprite.TeamGrade], UserInfo_Event.GetLatestTeamPoint(this.m_scrEventInfo.EventID) );
				}
				break;
			
			case eViewRankingKind.HighScore:
				m_scrSpriteList[(int)eSprite.PointNumSide].spriteName = EventInfo.GetRankingIconSpriteName( EventInfo.eRankingType.HighScore, eEventKind.TeamRanking );
				break;
		}
	}
	
	/// <summary>
	/// 下部UI設定
	/// </summary>
	/// <param name="iView">参照</param>
	protected override void UpdateBottomUI( int iView )
	{
		switch( (eViewRankingKind)iView )
		{
			case eViewRankingKind.Contribute:
				// m_goBottomUIRootList holds only the TeamSum root.
				m_goBottomUIRootList[0].SetActive( true );
				break;
			
			case eViewRankingKind.HighScore:
				m_goBottomUIRootList[0].SetActive( false );
				break;
		}
	}
	
	/// <summary>
	/// 友達順位表記更新
	/// </summary>
	/// <param name="iRank">友達順位</param>
	protected override void SetRankText_FriendSum( int iRank, int iView )
	{
		
	}

	/// <summary>
	/// 通常動作初期化
	/// </summary>
	protected override void ControlStep_Init()
	{
		base.ControlStep_Init();

		// The grade dialog is skipped unless the event kind is TeamRanking.
		if( this.m_scrEventInfo.EventKind != eEventKind.TeamRanking )
		{
			return;
		}

		// m_iNowTab is passed along, but the view depends only on m_eNowRanking.
		var eViewMode = (eViewRankingKind)GetViewRankingKind( m_eNowRanking, m_iNowTab );
		switch( eViewMode )
		{
			case eViewRankingKind.Contribute:
				// The dialog gets the last stored team point as the previous value and the current
				// team sum as the new value. It stores the new value itself, so the next open
				// starts from it.
				GameObject goTeamGradeDialog = NGUITools.AddChild( this.gameObject );
				EventMainUI_TeamGradeDialog scrTeamGradeDialog = goTeamGradeDialog.AddComponent<EventMainUI_TeamGradeDialog>();
				scrTeamGradeDialog.SetInfo( this.m_scrEventInfo, UserInfo_Event.GetLatestTeamPoint(this.m_scrEventInfo.EventID), UserInfo_Event.EventTotalPointSum_Team, UserInfo_Event.EventTotalPoint, m_scrSpriteList[(int)eSprite.TeamGrade] );
				break;
			
			case eViewRankingKind.HighScore:
				break;
		}
	}

	/// <summary>
	/// ビューランキング種類取得
	/// </summary>
	/// <param name="eType">ランキング表示タイプ</param>
	/// <param name="iTab">タブ</param>
	/// <returns>ビューランキング種類</returns>
	protected override int GetViewRankingKind( EventInfo.eRankingType eType, int iTab )
	{
		// iTab is ignored, and ranking types other than TotalPoint or HighScore fall back to the
		// contribution view.
		eViewRankingKind eViewMode = eViewRankingKind.Contribute;
		switch( eType )
		{
			case EventInfo.eRankingType.TotalPoint:
				eViewMode = eViewRankingKind.Contribute;
				break;

			case EventInfo.eRankingType.HighScore:
				eViewMode = eViewRankingKind.HighScore;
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
		// Always false, because this window has no tab toggles to change.
		return false;
	}

	/// <summary>
	/// サーバーに送信するビュータイプ取得
	/// </summary>
	/// <param name="iTab">参照</param>
	/// <returns>ビュータイプ</returns>
	protected override int GetViewType_Server( int iTab )
	{
		// The same view type is sent whatever tab is given.
		return 2;
	}

	/// <summary>
	/// 友達ランキングが指定されたタブか
	/// </summary>
	/// <param name="iTab">参照</param>
	/// <returns>友達タブか否か</returns>
	protected override bool IsFriendTab( int iTab )
	{
		// No tab is a friend tab in this window.
		return false;
	}

	/// <summary>
	/// 友達の合計ランキング表示かどうか
	/// </summary>
	/// <param name="iView">参照</param>
	/// <returns>友達の合計ランキング表示か否か</returns>
	protected override bool IsFriendSumView( int iView )
	{
		// The friend sum view is never used here, matching the empty SetRankText_FriendSum.
		return false;
	}
}

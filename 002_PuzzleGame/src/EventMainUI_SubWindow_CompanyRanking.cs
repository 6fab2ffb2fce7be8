/*
 * Specializes the shared ranking sub-window for a company event with three views: company ranking,
 * point contribution and personal high score. The view is derived from the current ranking type,
 * not from a tab. It fetches ranking data for the chosen view and sequence, and downloads company
 * icon assets when needed. It then fills labels, the own-company icon, the bottom panels and the
 * sequence arrows for that view. Company view builds its list through
 * CompanyRankingViewController, while the other views use the base list. On exit it stores the
 * ranking type and sequence in GameCommon for the next screen.
 */
using UnityEngine;
using System.Collections;
using System;

/// <summary>
/// イベントメインUI サブウインドウ企業ランキング.
/// </summary>
public class EventMainUI_SubWindow_CompanyRanking : EventMainUI_SubWindow_Ranking_Base {
	#region define
	// 表示するランキングの種類
	private enum eViewRankingKind {
		/// <summary>
		/// The integer values of this enum are the iView values passed to the update hooks.
		/// GetViewRankingKind maps ranking types onto them.
		/// </summary>
		Company = 0,						// 会社
		Contribute = 1,						// 貢献度
		HighScore = 2,						// 個人ハイスコア
		EnumMax = 3,
	};
	#endregion

	#region variable
	
	// 会社
	[SerializeField][ObjectSet("rank_chara_team_icon_mine")]
	private UISprite spriteTeamIconMine;				// 自分の会社のアイコン
	[SerializeField][ObjectSet("title_chara_team_label01")]
	private UILabel labelTitleTeam01;					// タイトルラベル01( キャラチーム対抗ランキング )
	[SerializeField][ObjectSet("rank_team_btn_txt")]
	private UILabel labelTeamButton;					// タイトルラベル01( キャラチームランキンググラフ)

	// 貢献度
	[SerializeField][ObjectSet("title_point_label01")]
	private UILabel labelPoint01;						// タイトルラベル01( ポイント貢献度ランキング )

	// ハイスコア
	[SerializeField][ObjectSet("title_highscore_label01")]
	private UILabel labelHighScore;						// タイトルラベル01( ハイスコアランキング )
	
	// 報酬ボタン
	[SerializeField][ObjectSet("rankreward_btn_label")]
	private UILabel labelRewardButton;					// 報酬受取ボタンラベル

	// 貢献度
	[SerializeField][ObjectSet("rank_mine_txt01")]
	private UILabel labelRankMine01;					// 自分の順位ラベル01
	
	// ハイスコア
	[SerializeField][ObjectSet("rank_highscore_mine_txt01")]
	private UILabel labelRankHighscoreMine01;			// 自分の順位ラベル01（ハイスコア）
	

	// 会社
	[SerializeField][ObjectSet("rank_mine_txt00")]
	private UILabel labelRankMine00;					// 自分の順位ラベル00
	[SerializeField][ObjectSet("point_chara_team_txt00")]
	private UILabel labelPointCharaTeam00;				// キャラチームポイントラベル00

	// ハイスコア
	[SerializeField][ObjectSet("rank_highscore_mine_txt00")]
	private UILabel labelRankHighscoreMine00;			// 自分の順位ラベル00（ハイスコア）

	[SerializeField][ObjectSet("rank_close_label")]
	private UILabel labelClose;							// 閉じるラベル


	// 会社
	[SerializeField][ObjectSet("title_chara_team_label02")]
	private UILabel labelTitleCharaTeam02;				// タイトルラベル02( チームXXタイムアタック )
	[SerializeField][ObjectSet("title_chara_team_limit_label")]
	private UILabel labelTitleCharaTeamLimit;			// タイトルラベル02限定時間(ex.期間限定： )
	
	// 貢献度
	[SerializeField][ObjectSet("point_mine_label")]
	private UILabel labelPointMine;						// 自分のポイントラベル
	[SerializeField][ObjectSet("rank_value")]
	private UILabel labelRankValue;						// 自分の順位の値 
	
	// 会社
	[SerializeField][ObjectSet("point_chara_team_label")]
	private UILabel labelPointCharaTeam;				// チームポイントラベル
	
	// ハイスコア
	[SerializeField][ObjectSet("highscore_mine_label")]
	private UILabel labelHighscoreMine;					// 自分のハイスコアラベル
	[SerializeField][ObjectSet("rank_highscore_value")]
	private UILabel labelRankHighscoreValue;			// 自分の順位の値(ハイスコア)

	[SerializeField][ObjectSet("rank_team_info_label")]
	private UILabel labelRankTeamInfo;					// ランキングの期限ラベル

	// 会社(優勝)
	[SerializeField][ObjectSet("rank_team_info_win_label")]
	private UILabel labelRankTeamInfoWin;				// ランキングの期限ラベル(優勝) 

	[SerializeField][ObjectSet("point_noplay_label")]
	private UILabel labelPointNoplay;					// [貢献度なし]表示用ラベル
	[SerializeField][ObjectSet("highscore_noplay_label")]
	private UILabel labelHighscoreNoplay;				// [ハイスコアなし]表示用ラベル


	// 会社
	[SerializeField][ObjectSet("01rank_point_mine")]
	private Transform transPointMine = null;			// 自分の順位とポイントを表示するTransform
	[SerializeField][ObjectSet("02point_chara_team")]
	private Transform transPointCharaTeam = null;		// 自分の会社のポイントを表示するTransform

	// ハイスコア
	[SerializeField][ObjectSet("03rank_highscore_mine")]
	private Transform transRankHighscoreMine = null;	// ハイスコアを表示するTransform

	/// <summary>
	/// Used only in Company view, and hidden in the other views.
	/// </summary>
	[SerializeField][ObjectSet("chara_team_wid00")]
	private CompanyRankingViewController viewController = null;	// キャラチームランキングViewController
	#endregion
	#region function_Network

	protected override void NetWork_Init() {
		// Only company ranking requests the sequence being viewed. Other ranking types request the
		// event's current sequence, so browsing earlier sequences affects only the company
		// ranking.
		int iSeq = m_iNowSeq;
		if (m_eNowRanking != EventInfo.eRankingType.CompanyRanking) {
			iSeq = m_scrEventInfo.GetNowSequence();

			// 個人ハイスコア系ランキングは同期しない
		}
		// The server view type comes from GetViewType_Server, which reads m_eNowRanking and
		// ignores the tab.
		SystemRoot.Network_Ctrl_.EventRanking(m_iEventID, (int)m_eNowRanking, GetViewType_Server(m_iNowTab), iSeq);
	}

	/// <summary>
	/// 会社ロゴなどリソース確認
	/// </summary>
	protected override  void AssetDL_Init(){
		// The download starts only for a CompanyRanking event whose icon bundle the asset manager
		// still reports as needed. A loading overlay is shown for the duration.
		string assetkey = "chara_team_icon";

		//ダウンロード前判定
		if(m_scrEventInfo != null && 
		   m_scrEventInfo.EventKind == eEventKind.CompanyRanking && 
		   AssetManager.IsNecessaryLoadAsset (assetkey)){
			//ダウンロードチェック
			SystemRoot.AssetManagerScript.AssetBandleDataLoad( assetkey, false ,true);
			//ロード画面開始
			SystemRoot.SetLoadingObjectActive( true );
		}
	}

	/// <summary>
	/// リソース確認待機
	/// </summary>
	protected override bool AssetDL_Wait(){
		//終了待ち
		if(SystemRoot.AssetManagerScript.IsRequestEndAll()){
			//ロード画面終了
			SystemRoot.SetLoadingObjectActive(false);
			// Returns true once every asset request has ended and the overlay has been hidden. The
			// overlay is switched off here even if AssetDL_Init never showed it.
			return true;
		}else{
			return false;
		}
	}
	#endregion

	#region function
	protected override void Init() {
		base.Init();

		if (spriteTeamIconMine != null) {
			// The icon starts hidden until UpdateSprite finds the player's company.
			spriteTeamIconMine.enabled = false;
		}
	
		//キャラチームランキングViewController
		if (viewController != null) {
			viewController.gameObject.SetActive(false);
		}
	}

	/// <summary>
	/// ラベル関連の初期化
	/// </summary>
	protected override void SetCommonLabel() {
		base.SetCommonLabel();
		
		SetText(this.labelTitleTeam01, Message.Instance.getMessage("eventui", 49));		// キャラチーム対抗ランキング
		SetText(this.labelTeamButton, Message.Instance.getMessage("eventui", 49));		// キャラチーム対抗ランキング(ボタン)

		SetText(this.labelPoint01, Message.Instance.getMessage("eventui", 40));			// ポイント貢献度ランキング

		SetText(this.labelHighScore, Message.Instance.getMessage("eventui", 50));		// ハイスコアランキング

		SetText(this.labelRewardButton, Message.Instance.getMessage("eventui", 5));		// 報酬受取ラベル
		
		SetText(this.labelRankMine01, Message.Instance.getMessage("eventui", 24));		// 自分の順位
		SetText(this.labelRankHighscoreMine01, Message.Instance.getMessage("eventui", 24));	// 自分の順位（ハイスコア）

		SetText(this.labelRankMine00, Message.Instance.getMessage("eventui", 51));		// 会社内順位
		SetText(this.labelPointCharaTeam00, Message.Instance.getMessage("eventui", 39));	// 会社ポイント
		SetText(this.labelRankHighscoreMine00, Message.Instance.getMessage("eventui", 23));	// 個人ハイスコア

		SetText(this.labelClose, Message.Instance.getMessage("common", 4));				// 閉じる

		// クリアしておきたいラベル
		UILabel[] labels =
		{
			// 会社
			labelTitleCharaTeam02, labelTitleCharaTeamLimit, labelPointMine, labelRankValue, labelPointCharaTeam,
			// ハイスコア
			labelHighscoreMine, labelRankHighscoreValue,
			// 会社
			labelRankTeamInfo,
		};
		// Clears labels that later updates fill per view, so no text remains from an earlier
		// display.
		foreach (UILabel label in labels)
		{
			SetText (label, string.Empty);
		}
	}

	/// <summary>
	/// ラベルの更新
	/// </summary>
	/// <param name="iView">滞在ビュー</param>
	protected override void UpdateLabel(int iSequence, int iView) {
		base.UpdateLabel(iSequence, iView);

		// Only values 0 to 2 change anything here. Any other value leaves only the base update
		// applied.
		switch( (eViewRankingKind)iView ) {
			// 会社
			case eViewRankingKind.Company: {
				// The title and period come from the viewed sequence, but the remaining-time text
				// and the rank come from the current sequence.
				EventInfo.RankingSequenceInfo seqInfo = m_scrEventInfo.GetRankingSequenceInfo (iSequence);
				if (seqInfo != null) {
					SetText (labelTitleCharaTeam02, seqInfo.SequenceName);
					SetText (labelTitleCharaTeamLimit, seqInfo.PeriodText);
				}
				SetRemainingTimeText (iSequence);

				SetMyRankPoint ();

				// The rank shown is the player's TotalPoint rank in the current sequence, whatever
				// sequence is being viewed.
				SetText (labelRankValue, UserInfo_Event.GetRankText (UserInfo_Event.GetRankingStatusSpecify (m_scrEventInfo.GetNowSequence (), UserInfo_Event.eRankingStatus.Rank_TotalPoint)));
				}break;
			
			// 貢献度
			case eViewRankingKind.Contribute:
				SetMyRankPoint ();

				SetText (labelRankValue, UserInfo_Event.GetRankText (UserInfo_Event.GetRankingStatusSpecify( m_scrEventInfo.GetNowSequence(), UserInfo_Event.eRankingStatus.Rank_TotalPoint )));

				// When MyCompanyInfo is null, company id 0 is used for the point lookup.
				SetText (labelPointCharaTeam, UserInfo_Event.GetPointText (UserInfo_Event.GetCompanyPoint (m_scrEventInfo.MyCompanyInfo != null ? m_scrEventInfo.MyCompanyInfo.CompanyId : 0)));

				// Contribute view hides both deadline labels. Only Company view shows them,
				// through SetRemainingTimeText.
				if (labelRankTeamInfoWin != null) {
					labelRankTeamInfoWin.gameObject.SetActive (false);
				}
				if (labelRankTeamInfo != null) {
					labelRankTeamInfo.gameObject.SetActive (false);
				}
				break;
			
			// ハイスコア
			case eViewRankingKind.HighScore:
				// High score view hides the same two deadline labels after filling its own rank.
				SetMyHighScoreRank ();

				SetText (this.labelRankHighscoreValue, UserInfo_Event.GetRankText (UserInfo_Event.GetRankingStatusSpecify( m_scrEventInfo.GetNowSequence(), UserInfo_Event.eRankingStatus.Rank_HighScore )));

				if (labelRankTeamInfoWin != null) {
					labelRankTeamInfoWin.gameObject.SetActive (false);
				}
				if (labelRankTeamInfo != null) {
					labelRankTeamInfo.gameObject.SetActive (false);
				}
				break;
		}
	}

	/// <summary>
	/// 自分のポイントなどを取得し、テキストを更新
	/// </summary>
	private void SetMyRankPoint() {
		int iNowSeq = m_scrEventInfo.GetNowSequence();
		int iTotalPoint = UserInfo_Event.GetRankingStatusSpecify( iNowSeq, UserInfo_Event.eRankingStatus.TotalPoint );
		// Zero or negative points show the no-play message with the sequence name. If the sequence
		// info is null, neither label is toggled and their earlier visibility stays.
		if( iTotalPoint <= 0 ) {
			// ポイント情報が無い場合は受信されないのでテキスト入力のみする
			EventInfo.RankingSequenceInfo seqInfo = m_scrEventInfo.GetRankingSequenceInfo (iNowSeq);
			if (seqInfo != null) {
				SetText (labelPointNoplay, string.Format (Message.Instance.getMessage ("eventui", 63), seqInfo.SequenceName));	// {0}にはポイントがありません。
				SetTextEnable (this.labelPointNoplay, true);
				SetTextEnable (this.labelPointMine, false);
			}
		} else {
			SetText( labelPointMine, UserInfo_Event.GetPointText( iTotalPoint ) );
			SetTextEnable (this.labelPointNoplay, false);
			SetTextEnable (this.labelPointMine, true);
		}
	}

	/// <summary>
	/// 自分ハイスコアランキングを取得し、テキストを更新
	/// </summary>
	private void SetMyHighScoreRank() {
		int iNowSeq = m_scrEventInfo.GetNowSequence();
		int iHighScore = UserInfo_Event.GetRankingStatusSpecify( iNowSeq, UserInfo_Event.eRankingStatus.HighScore );
		// Same rule as for points: a high score of zero or less shows the no-play label. Message
		// 63 is reused for it.
		if( iHighScore <= 0 ) {
			// ハイスコア情報が無い場合は受信されないのでテキスト入力のみする
			EventInfo.RankingSequenceInfo seqInfo = m_scrEventInfo.GetRankingSequenceInfo (iNowSeq);
			if (seqInfo != null) {
				SetText (labelHighscoreNoplay, string.Format (Message.Instance.getMessage ("eventui", 63), seqInfo.SequenceName));	// {0}にはポイントがありません。
				SetTextEnable (this.labelHighscoreNoplay, true);
				SetTextEnable (this.labelHighscoreMine, false);
			}
		} else {
			SetText( labelHighscoreMine, UserInfo_Event.GetPointText( iHighScore ) );
			SetTextEnable (this.labelHighscoreNoplay, false);
			SetTextEnable (this.labelHighscoreMine, true);
		}
	}

	/// <summary>
	/// スプライトの更新
	/// </summary>
	/// <param name="iView">滞在ビュー</param>
	protected override void UpdateSprite( int iView ) {
		base.UpdateSprite(iView);

		eViewRankingKind eView = (eViewRankingKind)iView;
		// The own-company icon is updated only in Company and Contribute views. High score view
		// leaves it as it was.
		if( eView == eViewRankingKind.Company || eView == eViewRankingKind.Contribute ) {

			// 自分の会社のアイコン
			if (spriteTeamIconMine != null) {
				EventInfo.CompanyInfo myCompany = m_scrEventInfo.Companies.Find (
					delegate(EventInfo.CompanyInfo p) {
						// The company is matched by RankingEventInfo.MyCompanyId. If none matches,
						// the icon is hidden.
						return p.CompanyId == m_scrEventInfo.RankingEventInfo.MyCompanyId;
					}
				);
				if (myCompany == null) {
					spriteTeamIconMine.enabled = false;
				} else {
					// 一通りダウンロード最後に会社情報が取得できていたらアイコン再表示
					// 逐次DLはしない
					spriteTeamIconMine.enabled = true;
					myCompany.SetSprite (spriteTeamIconMine);
				}
			}
		}
	}

	/// <summary>
	/// 下部UIを更新
	/// </summary>
	/// <param name="iView">滞在ビュー</param>
	protected override void UpdateBottomUI(int iView) {
		base.UpdateBottomUI(iView);

		eViewRankingKind eView = (eViewRankingKind)iView;
		if( transPointMine != null ) {
			// Company view shows only the rank-and-points panel. Contribute also shows the
			// company-points panel. HighScore shows only the high-score panel.
			transPointMine.gameObject.SetActive( eView == eViewRankingKind.Company || eView == eViewRankingKind.Contribute );
		}
		if( transPointCharaTeam != null ) {
			transPointCharaTeam.gameObject.SetActive( eView == eViewRankingKind.Contribute );
		}
		if( transRankHighscoreMine != null ) {
			transRankHighscoreMine.gameObject.SetActive( eView == eViewRankingKind.HighScore );
		}
	}

	/// <summary>
	/// 矢印の更新
	/// </summary>
	/// <param name="iSequence">滞在シーケンス</param>
	protected override void UpdateArrow( int iSequence ) {
		// Sequence arrows work only in Company view. Other views hide every arrow button and skip
		// null entries.
		eViewRankingKind eView = (eViewRankingKind)GetViewRankingKind( m_eNowRanking, m_iNowTab );
		if( eView == eViewRankingKind.Company ) {
			base.UpdateArrow( iSequence );
		} else {
			if (m_scrSeqArrowList != null) {
				foreach (UIButton button in m_scrSeqArrowList) {
					if (button == null) {
						continue;
					}
					button.gameObject.SetActive (false);
				}
			}
		}
	}
	#endregion

	#region virtual function
	/// <summary>
	/// コントロールステップの初期化
	/// </summary>
	protected override void ControlStep_Init() {
		base.ControlStep_Init();
	}

	/// <summary>
	/// eRankingType と iTab から 滞在ビューの kind を取得する
	/// </summary>
	/// <returns>滞在ビュー</returns>
	/// <param name="eType">ランキングタイプ</param>
	/// <param name="iTab">タブ</param>
	protected override int GetViewRankingKind( EventInfo.eRankingType eType, int iTab ) {
		// TotalPoint maps to Contribute and HighScore maps to HighScore. Every other type,
		// including CompanyRanking, falls to Company. iTab does not affect the result.
		if( eType == EventInfo.eRankingType.TotalPoint )
			return (int)eViewRankingKind.Contribute;

		else if( eType == EventInfo.eRankingType.HighScore )
			return (int)eViewRankingKind.HighScore;

		else
			return (int)eViewRankingKind.Company;
	}

	/// <summary>
	/// サーバーに送る ViewType を取得する
	/// </summary>
	/// <returns>サーバーの ViewType </returns>
	/// <param name="iTab">タブ</param>
	protected override int GetViewType_Server(int iTab) {
		// The iTab argument is not used; the view comes from the current ranking and m_iNowTab.
		// Contribute and HighScore share one server view type.
		eViewRankingKind eView = (eViewRankingKind)GetViewRankingKind( m_eNowRanking, m_iNowTab );
		if( eView == eViewRankingKind.Company ) {
			return (int)EventManager.eRankingViewType.CompanyRank;
		}else {
			// 貢献度、ハイスコアなら同じURL
			return (int)EventManager.eRankingViewType.CompanyList;
		}
	}

	/// <summary>
	/// タブを切り替えたか
	/// </summary>
	/// <returns>true になった直後ならスクロールをリセットする)</returns>
	protected override bool IsChangedTab() {
		// Returning false means a tab change never triggers the scroll reset.
		return false;
	}

	/// <summary>
	/// iTab は フレンドタブか
	/// </summary>
	/// <returns><c>true</c>, フレンドタブ /<c>false</c>, それ以外</returns>
	/// <param name="iTab">タブ</param>
	protected override bool IsFriendTab(int iTab) {
		// No tab in this window counts as a friend tab.
		return false;
	}

	/// <summary>
	/// そのViewでフレンドサマリ表示するか
	/// </summary>
	/// <param name="iView">ビュー</param>
	/// <returns><c>true</c>, フレンドサマリ表示する / <c>false</c>, 表示しない</returns>
	protected override bool IsFriendSumView( int iView ) {
		// No view shows the friend summary.
		return false;
	}

	/// <summary>
	/// 子供を生成する
	/// </summary>
	protected override IEnumerator MakeChild() {
		eViewRankingKind view = (eViewRankingKind)GetViewRankingKind ( m_eNowRanking, m_iNowTab );

		if (this.viewController != null) {
			// 会社ランキングを表示する場合だけビューコントローラを生成
			this.viewController.gameObject.SetActive (view == eViewRankingKind.Company);
			this.viewController.ClearChildren ();
		}

		if (view == eViewRankingKind.Company) {
			if (this.viewController != null) {
				// Company view fills the controller for the sequence being viewed, with no
				// waiting.
				this.viewController.Init (this.m_scrEventInfo, this.m_iNowSeq);
			}
		} else {
			// Other views build the base list and wait for that coroutine to finish.
			yield return StartCoroutine( base.MakeChild() );
		}

		yield break;
	}

	/// <summary>
	/// 子供を殺す
	/// </summary>
	protected override void KillChild() {
		// After the base cleanup, the controller's children are removed and it is hidden, so it
		// never stays up over another view.
		base.KillChild();

		/// キャラチームランキング
		if (this.viewController != null) {
			this.viewController.ClearChildren ();
			this.viewController.gameObject.SetActive (false);
		}
	}

	/// <summary>
	/// 終了処理
	/// </summary>
	protected override void Last_Init() {
		base.Last_Init();

		// Leaving through the reward button records the ranking type for the current view and the
		// sequence being viewed. Any other button records company ranking and the event's current
		// sequence.
		switch( m_eButtonKind ) {
			case eButtonKind.GoRankingReward:
				// ビューの種類により受け取るボタン押下時のランキングタイプ
				switch( (eViewRankingKind)GetViewRankingKind( m_eNowRanking, m_iNowTab ) ) {
				case eViewRankingKind.Company: // 会社ランキング
					GameCommon.EventUIRankingType = EventInfo.eRankingType.CompanyRanking;
					break;
				case eViewRankingKind.Contribute: // 貢献度
					GameCommon.EventUIRankingType = EventInfo.eRankingType.TotalPoint;
					break;
				case eViewRankingKind.HighScore:  // 最高到達距離
					GameCommon.EventUIRankingType = EventInfo.eRankingType.HighScore;
					break;
				}
				GameCommon.EventUISequence = m_iNowSeq;
				break;
			default:
				GameCommon.EventUIRankingType = EventInfo.eRankingType.CompanyRanking;
				GameCommon.EventUISequence = m_scrEventInfo.GetNowSequence();
				break;
		}
	}
	#endregion

	/// <summary>
	/// Sets the two deadline labels for Company view. The remaining time is measured to the end of
	/// the current sequence. viewSequence only decides whether the winner may be shown.
	/// </summary>
	private void SetRemainingTimeText(int viewSequence) {
		UILabel labelTop = this.labelRankTeamInfoWin;		// `表示期間：お盆（8月13日5:00）〜`及び`集計期間中も集計できます。`
		UILabel labelBottom = this.labelRankTeamInfo;		// `表示期間：お盆（8月13日5:00）〜期間:XX日XX時間XX分XX秒`
		int nowSequence = m_scrEventInfo.GetNowSequence ();
		EventInfo.RankingSequenceInfo seqInfo = m_scrEventInfo.GetRankingSequenceInfo (nowSequence);
		string timeString = string.Empty;
		if (seqInfo != null) {
			TimeSpan span = seqInfo.EndDate - Common.nowServerTime;
			// An end time already reached is clamped to one second. A sequence that ended 90
			// seconds ago therefore shows one second, not a negative time.
			if (span.TotalSeconds <= 0) {
				span = new TimeSpan (0, 0, 1);
			}
			JapaneseTimeSpan jts = new JapaneseTimeSpan ();
			// The span is formatted from days down to seconds. For example, 1 day 2 hours 3
			// minutes 4 seconds yields all four units.
			jts.SetTime_MaxMin (span, eTimeUnit.Day, eTimeUnit.Second);
			timeString = jts.GetTimeAndUnitString ();
		}
		var lastSequence = m_scrEventInfo.RankingSeqenceNum;
		// A current sequence at or past RankingSeqenceNum counts as the last one. Only for that
		// sequence, once it has passed, is the winner shown instead of the countdown.
		if (nowSequence >= lastSequence) {
			if (seqInfo != null && seqInfo.IsPassed ()) { // 終了後
				if (labelBottom != null) {
					labelBottom.gameObject.SetActive (false);
				}
				if (labelTop != null) {
					string winnerComanyName = string.Empty;
					// The winner is the company of the first entry in CompanyRankingListTotal. A
					// null or empty list, or a null first entry, leaves the name empty.
					if (UserInfo_Event.CompanyRankingListTotal != null && UserInfo_Event.CompanyRankingListTotal.Count > 0 && UserInfo_Event.CompanyRankingListTotal [0] != null) {
						EventInfo.CompanyInfo winerCompanyInfo = m_scrEventInfo.Companies.Find (
							delegate(EventInfo.CompanyInfo p) {
								return p.CompanyId == UserInfo_Event.CompanyRankingListTotal [0].company_id;
							}
						);
						if (winerCompanyInfo != null) {
							winnerComanyName = winerCompanyInfo.TeamName;
						}
					}
					// The winner line appears only when a name was found and the viewed sequence
					// is the current one. Otherwise both labels end up hidden.
					if (!string.IsNullOrEmpty (winnerComanyName) && viewSequence == nowSequence) {
						labelTop.gameObject.SetActive (true);	// `期間:８月XX日XX時XX分`
						labelTop.text = string.Format (Message.Instance.getMessage ("eventui", 54), winnerComanyName);	//"優勝 {0}"
					} else {
						labelTop.gameObject.SetActive (false);
					}
				}
			} else {
				// `表示期間：お盆（8月13日5:00）〜期間:XX日XX時間XX分XX秒`
				if (labelBottom != null) {
					// While the last sequence is still running, the bottom label shows the
					// sequence name and the remaining time. It is hidden when there is no sequence
					// info.
					if (seqInfo == null) {
						labelBottom.gameObject.SetActive (false);
					} else {
						labelBottom.text = string.Format (Message.Instance.getMessage ("eventui", 52), seqInfo.SequenceName, timeString);	//"{0}　期間:{1}"
						labelBottom.gameObject.SetActive (true);
					}
				}
				if (labelTop != null) {
					labelTop.gameObject.SetActive (false);					// `期間:８月XX日XX時XX分`
				}
			}
		} else { // 集計中
			// `表示期間：お盆（8月13日5:00）〜期間:XX日XX時間XX分XX秒`
			if (labelBottom != null) {
				// Earlier sequences are treated like a running last sequence: the countdown is
				// shown and the winner line is hidden.
				if (seqInfo == null) {
					labelBottom.gameObject.SetActive (false);
				} else {
					labelBottom.text = string.Format (Message.Instance.getMessage ("eventui", 52), seqInfo.SequenceName, timeString);	//"{0}　期間:{1}"
					labelBottom.gameObject.SetActive (true);
				}
			}
			if (labelTop != null) {
				labelTop.gameObject.SetActive (false);					// `期間:８月XX日XX時XX分`
			}
		}
	}
}

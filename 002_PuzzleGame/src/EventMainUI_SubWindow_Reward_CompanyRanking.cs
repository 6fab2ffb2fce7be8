/*
 * Drives the rewards sub-window of a team ranking event by filling in the hooks of the ranking
 * reward base class. Four reward modes (team ranking, team point achievement, total point ranking,
 * high score ranking) share one index, and it selects the tab toggle, the reward list, the child
 * prefab, the visible bottom panel, the labels, the icon and the score text. AssetDL_Init starts
 * loading the team icon bundle, and First_Init then applies the player's team icon. SetRankingType
 * picks the opening tab from the requested ranking type. NetWork_Wait marks achievement rewards as
 * earned once communication ends, and Last_Init writes the chosen ranking type and sequence back
 * into GameCommon. m_iNowTab and m_iNowSeq are the shared state that ties these steps together.
 */
using System.Collections.Generic;
using UnityEngine;

public class EventMainUI_SubWindow_Reward_CompanyRanking : EventMainUI_SubWindow_Reward_Ranking_Base
{
	// ========== 定数・クラス・列挙体定義 ==========

	#region 定数参照

	// ボタンUI参照インデックス
	private enum eBottonUIKind
	{
		TeamPoint = 0,
		MyPoint,
		Rank,

		EnumMax
	}

	// 報酬基準列挙体
	public enum eRewardMode
	{
		/// <summary>
		/// The integer value of each mode is used as the tab index into tabToggles, as the iMode
		/// passed to every override, and as the index into sc_strChildFileName. EnumMax (4) is the
		/// tab count that GetTabMax returns.
		/// </summary>
		Team_Ranking = 0,
		TeamPoint_Achieve,
		Contribute_Ranking,
		HighScore_Ranking,

		EnumMax
	}
	
	#endregion


	// ========== メンバ変数定義 ==========

	#region Labels

	[SerializeField, ObjectSet("title_rank_chara_team_label")]
	private UILabel						labelTitleRankCharaTeam;		//順位ボーナス：ラベル
	[SerializeField, ObjectSet("title_rank_chara_team_label01")]
	private UILabel						labelTitleRankCharaTeam01;		//順位ボーナス：獲得・継続時におもらいできるボーナス：ラベル

	[SerializeField, ObjectSet("02title_point_sub/title_point_bg_1/title_point_bg_2/title_point_label01")]
	private UILabel						labelTitleAchieveLabel01;		//達成度報酬:（ラベル）

	[ObjectSet("rankreward_tab_btn02_label")]
	[SerializeField] private UILabel	labelRankrewardTabButton02;		//達成度報酬:（ラベル）

	[ObjectSet("03title_point_sub/title_point_bg_1/title_point_bg_2/title_point_label01")]
	[SerializeField] private UILabel	labelTitlePointLabel01;			//総ポイント

	[ObjectSet("title_highscore_label01")]
	[SerializeField] private UILabel	labelTitleHighscoreLabel01;		//最高記録

	[SerializeField, ObjectSet("rankreward_info_label")]
	private UILabel						labelRankrewardInfo;			//順位に関する報酬情報ラベル

	[ObjectSet("rankreward_tab_btn01_label")]
	[SerializeField]
	private UILabel						labelRankrewardTabButton01;		//順位報酬タブ:（ラベル）

	[SerializeField, ObjectSet("rankreward_tab_btn03_label")]
	private UILabel						labelRankrewardTabButton03;		//獲得・継続時報酬タブ:（ラベル）

	[SerializeField, ObjectSet("rankreward_tab_btn04_label")]
	private UILabel						labelRankrewardTabButton04;		//個人ランキング報酬タブ:(ラベル)

	[SerializeField, ObjectSet("point_mine_txt00")]
	private UILabel						labelPointMine00;				//自己のポイントのラベル：point_mine_txt00:

	[ObjectSet("title_rank_chara_team_label02")]
	[SerializeField]
	private UILabel						labelTitleRankCharaTeam02;		//チーム名ラベル

	[ObjectSet("title_rank_chara_team_limit_label")]
	[SerializeField]
	private UILabel						labelTitleRankCharaTeamLimit;	//イベント期間ラベル

	[ObjectSet("rank_chara_team_value")]
	[SerializeField] private UILabel	labelRankCharaTeamValue;		//現在の順位ラベル

	[ObjectSet("point_noplay_label")]
	[SerializeField] private UILabel	labelPointNoplay;				//まだプレイしていない
	[ObjectSet("point_mine_label")]
	[SerializeField] private UILabel	labelPointMine;					//自己のポイントラベル

	[SerializeField, ObjectSet("rank_value")]
	private UILabel						labelRankValue;					//現在の順位：ラベル
	#endregion


	#region Sprites

	[SerializeField, ObjectSet(new string[] { "rankreward_tab_btn01_chara_team_icon", "rank_chara_team_icon" })]
	private UISprite[]					spriteCharaTeamIcons;			//チームのアイコン：スプライト(通常・個人・所属がグローバルの場合)
	#endregion


	#region Images
	#endregion


	#region Transforms

	[SerializeField, ObjectSet("01rankreward_rank_chara_team")]
	private Transform					transRankCharaTeam;			//順位ボーナス：パネル：transform

	[SerializeField, ObjectSet("02rankreward_point_mine")]
	private Transform					transPointMine;				//獲得・継続時ポイント：パネル：transform

	[SerializeField, ObjectSet("03rankreward_rank_mine")]
	private Transform					transRankMine;				//ランキングパネル：transform
	#endregion


	#region GameObjects
	#endregion


	#region Datas

	#region 定数・DEF

	/// <summary>
	/// One prefab name per eRewardMode, in enum order. Only TeamPoint_Achieve (index 1) uses the
	/// single list, and the three ranking modes use the multi list. The array length must stay
	/// equal to eRewardMode.EnumMax, because GetChildName indexes it directly.
	/// </summary>
	readonly private static string[] sc_strChildFileName = new string[]
	{
		"reward_list_multi",
		"reward_list",
		"reward_list_multi",
		"reward_list_multi"
	};
	#endregion

	#region 変数

	#endregion

	#endregion

	#region UI系参照リスト

	/// <summary>
	/// Indexed by eRewardMode. All EnumMax entries must be assigned, because SetRankingType and
	/// IsChangedTab read every element without a null check.
	/// </summary>
	[SerializeField]
	private UIToggle[] tabToggles = new UIToggle[(int)eRewardMode.EnumMax];			//切替用タブ

	#endregion


	// ========== プロパティ ==========
	#region property

	#endregion


	// ========== デリゲード&イベント定義 ==========
	#region delegate & event

	#endregion


	// ========== メソッド ==========

	// 【MonoBehaviour定義関数】
	#region Monobehaviour Function

	#endregion


	// 【共通関数】
	#region Common Function

	protected override void AssetDL_Init()
	{
		//チームアイコンのアセットのダウンロード
		//チームアイコンを読み込んでいなければ、チームアイコンを読み込んでいく処理
		string strAssetName = "chara_team_icon";
		// The download is requested only when the bundle is not already loaded. This method
		// switches on the loading overlay but never switches it off.
		if (!SystemRoot.AssetManagerScript.IsAssetLoaded(strAssetName))
		{
			SystemRoot.AssetManagerScript.AssetBandleDataLoad(strAssetName, false, true);
			SystemRoot.SetLoadingObjectActive(true);
		}
	}

	protected override void First_Init()
	{
		base.First_Init();

		// Runs after the base init, so the icons are set on top of whatever the base prepared.
		SetTeamIcon();
	}

	protected override void SetRankingType(int iSequence, EventInfo.eRankingType eType)
	{
		base.SetRankingType(iSequence, eType);

		// Maps the ranking type to its tab. TotalPoint opens Contribute_Ranking (2), HighScore
		// opens HighScore_Ranking (3), and CompanyRanking or any other type opens Team_Ranking
		// (0).
		int iNowTab = 0;
		switch (eType)
		{
			case EventInfo.eRankingType.TotalPoint:
				iNowTab = (int)eRewardMode.Contribute_Ranking;
				break;
			case EventInfo.eRankingType.HighScore:
				iNowTab = (int)eRewardMode.HighScore_Ranking;
				break;
			case EventInfo.eRankingType.CompanyRanking:
			default:
				iNowTab = (int)eRewardMode.Team_Ranking;
				break;
		}

		// Turns on only the toggle for the chosen tab. m_iNowTab is stored afterwards, so
		// IsChangedTab does not report this starting tab as a switch.
		for (int i = 0; i < GetTabMax(); ++i)
		{
			tabToggles[i].value = ((iNowTab) == i);
		}

		m_iNowTab = iNowTab;
	}

	protected override void SetCommonLabel()
	{
		UIBase.SetText(labelTitleRankCharaTeam, string.Empty);
									/*"チーム順位を"*/
		UIBase.SetText(labelTitleRankCharaTeam01, Message.Instance.getMessage("eventui", 56));
									/*"達成度報酬"*/
		UIBase.SetText(labelTitleAchieveLabel01, Message.Instance.getMessage("eventui", 25));

									/*"達成度報酬"*/
		UIBase.SetText(labelRankrewardTabButton02, Message.Instance.getMessage("eventui", 25));

									/*"総ポイント"*/
		UIBase.SetText(labelTitlePointLabel01, Message.Instance.getMessage("eventui", 58));

									/*"最高記録"*/
		UIBase.SetText(labelTitleHighscoreLabel01, Message.Instance.getMessage("eventui", 60));

									/*"順位に関する報酬"*/
		UIBase.SetText(labelRankrewardInfo, Message.Instance.getMessage("eventui", 37));

									/*"チーム報酬"*/
		UIBase.SetText(labelRankrewardTabButton01, Message.Instance.getMessage("eventui", 57));

									/*"総ポイント報酬"*/
		UIBase.SetText(labelRankrewardTabButton03, Message.Instance.getMessage("eventui", 59));

									/*"最高記録報酬"*/
		UIBase.SetText(labelRankrewardTabButton04, Message.Instance.getMessage("eventui", 61));

		UIBase.SetText(labelPointMine00, Message.Instance.getMessage("eventui", 62));
	}

	protected override bool NetWork_Wait()
	{
		//全ての通信が終了していれば、次に勧めていく
		if (SystemRoot.Network_Ctrl_.NetworkConnect_END())
		{
			//報酬受取可否の更新
			IList<EventReward> scrRewardList = GetRewardList(m_iNowSeq, (int)eRewardMode.TeamPoint_Achieve);
			// The reward source may give back null for a sequence, so the earned flags are updated
			// only when a list exists.
			if (scrRewardList != null)
			{
				for (int i = 0; i < scrRewardList.Count; ++i)
				{
					//報酬条件達成済み判定
					int iPoint = UserInfo_Event.GetRankingStatusSpecify(m_scrEventInfo.GetNowSequence(), UserInfo_Event.eRankingStatus.TotalPoint);
					// Every reward is compared with the same total point of the event's current
					// sequence, even though the list comes from m_iNowSeq. For example, with 1200
					// points and borders of 1000 and 1500, the first reward becomes earned and the
					// second does not.
					scrRewardList[i].bGet = (iPoint >= scrRewardList[i].iBorder);
				}
			}
			// Returns true only once every network request has ended. Until then it returns false
			// and changes nothing.
			return true;
		}

		return false;
	}

	protected override void UpdateTopUIActive(int mode)
	{

	}

	protected override void UpdateBottomUIActive(int iMode)
	{
		eRewardMode eBotKind = (eRewardMode)iMode;

		//順位ボーナス
		if (transRankCharaTeam != null)
		{
			// Exactly one panel is visible per mode. The two personal ranking modes (2 and 3)
			// share transRankMine and therefore labelRankValue.
			transRankCharaTeam.gameObject.SetActive(eBotKind == eRewardMode.Team_Ranking);
		}

		//獲得・継続時ポイント
		if (transPointMine != null)
		{
			transPointMine.gameObject.SetActive(eBotKind == eRewardMode.TeamPoint_Achieve);
		}

		//ランキングパネル
		if (transRankMine != null)
		{
			transRankMine.gameObject.SetActive(eBotKind == eRewardMode.Contribute_Ranking || eBotKind == eRewardMode.HighScore_Ranking);
		}
	}

	protected override void UpdateLabel(int iSeq, int iMode)
	{
		eRewardMode eBotKind = (eRewardMode)iMode;
		switch (eBotKind)
		{
			case eRewardMode.Team_Ranking:		//順位ボーナスパネルにある、ラベルの設定
				// The title and period come from the sequence being viewed (iSeq). The team rank
				// uses the player's company id, with 0 when MyCompanyInfo is null.
				EventInfo.RankingSequenceInfo scrSeqInfo = m_scrEventInfo.GetRankingSequenceInfo(iSeq);
				if (scrSeqInfo != null)
				{
					UIBase.SetText(labelTitleRankCharaTeam02, scrSeqInfo.SequenceName);
					UIBase.SetText(labelTitleRankCharaTeamLimit, scrSeqInfo.PeriodText);
				}
				//チームの順位
				UIBase.SetText(labelRankCharaTeamValue, UserInfo_Event.GetRankText(UserInfo_Event.GetCompanyRank(m_scrEventInfo.MyCompanyInfo != null ? m_scrEventInfo.MyCompanyInfo.CompanyId : 0)));

				// The border is the RankingBorder of the first enabled item of the first team
				// reward. It stays 0 when the list is null or empty or has no enabled item, and is
				// then formatted into message 55.
				int iNowRankBorder = 0;
				IList<EventReward> scrRewardList = GetRewardList(iSeq, 0);
				if (scrRewardList != null && scrRewardList.Count > 0)
				{
					EventReward.EventRewardItem scrItem = scrRewardList[0].GetEnableFirstItem();
					if (scrItem != null)
					{
						iNowRankBorder = scrItem.RankingBorder;
					}
				}
				//チーム順位
				UIBase.SetText(labelTitleRankCharaTeam, string.Format(Message.Instance.getMessage("eventui", 55), iNowRankBorder));
				break;

			case eRewardMode.TeamPoint_Achieve:	//獲得・継続時パネルにある、ラベルの設定
				// This panel always shows the event's current sequence and ignores iSeq.
				int iNowSeq = m_scrEventInfo.GetNowSequence();
				int iNowPoint = UserInfo_Event.GetRankingStatusSpecify(iNowSeq, UserInfo_Event.eRankingStatus.TotalPoint);
				// A total of zero or less shows the not-played message with the sequence name. If
				// the sequence info is null, the visibility of neither label is changed.
				if (iNowPoint <= 0)
				{
					scrSeqInfo = m_scrEventInfo.GetRankingSequenceInfo(iNowSeq);
					if (scrSeqInfo != null)
					{
						UIBase.SetText(labelPointNoplay, string.Format(Message.Instance.getMessage("eventui", 63), scrSeqInfo.SequenceName));
						UIBase.SetTextEnable(labelPointNoplay, true);
						UIBase.SetTextEnable(labelPointMine, false);
					}
				}
				else
				{
					//自己のポイント
					UIBase.SetText(labelPointMine, UserInfo_Event.GetPointText(iNowPoint));
					UIBase.SetTextEnable(labelPointNoplay, false);
					UIBase.SetTextEnable(labelPointMine, true);
				}
				break;
				
			case eRewardMode.Contribute_Ranking:
				//総ポイント順位
				UIBase.SetText(labelRankValue, UserInfo_Event.GetRankText(UserInfo_Event.GetRankingStatusSpecify(m_scrEventInfo.GetNowSequence(), UserInfo_Event.eRankingStatus.Rank_TotalPoint)));
				break;

			case eRewardMode.HighScore_Ranking:
				//最高記録順位
				UIBase.SetText(labelRankValue, UserInfo_Event.GetRankText(UserInfo_Event.GetRankingStatusSpecify(m_scrEventInfo.GetNowSequence(), UserInfo_Event.eRankingStatus.Rank_HighScore)));
				break;

			default:
				break;
		}
	}

	protected override void UpdateSprite(int iMode)
	{
		base.UpdateSprite(iMode);
	}

	protected override void UpdateArrow(int iSequence, int iMode)
	{
		//順位以外はこれらのボタンは非表示にする
		if (iMode == (int)eRewardMode.Team_Ranking)
		{
			base.UpdateArrow(iSequence, iMode);
		}
		else
		{
			//それ以外は非表示
			foreach (var item in m_scrSeqArrowList)
			{
				if (item != null)
				{
					item.gameObject.SetActive(false);
				}
			}
		}
	}

	protected override void SetUI_NoReward(bool bNoReward)
	{
		//報酬無し時はこの報酬がなにも無いことを教えてくれる、ラベルが表示される
		if (labelRankrewardInfo != null)
		{
			// The info label stays visible only when the current mode has no reward.
			labelRankrewardInfo.gameObject.SetActive(bNoReward);
		}
	}

	protected override void Init_OnSwitchTab()
	{
		base.Init_OnSwitchTab();
	}

	protected override string GetChildName(int iMode)
	{
		// iMode must be 0 to 3. Any other value goes past the end of sc_strChildFileName.
		return sc_strChildDirectory + sc_strChildFileName[iMode];
	}

	protected override string GetIconSpriteName(int iMode, int iIndex)
	{
		string strTargetSpriteName = string.Empty;
		switch ((eRewardMode)iMode)
		{
			case eRewardMode.Team_Ranking:
			case eRewardMode.Contribute_Ranking:
			case eRewardMode.HighScore_Ranking:	//順位に合わせてクラウンのアイコン名取得
				// For the three crown kinds, iIndex itself indexes sc_strCrownSpriteName. Every
				// other index falls back to entry 3, so every rank past the crowned ones shares
				// one sprite.
				switch ((EventMainUI_SubWindow_Ranking_Base.RankingData.eCrownKind)iIndex)
				{
					case EventMainUI_SubWindow_Ranking_Base.RankingData.eCrownKind.Gold:
					case EventMainUI_SubWindow_Ranking_Base.RankingData.eCrownKind.Silver:
					case EventMainUI_SubWindow_Ranking_Base.RankingData.eCrownKind.Copper:
						strTargetSpriteName = EventMainUI_SubWindow_Ranking_Base.RankingData.sc_strCrownSpriteName[iIndex];
						break;
					default:
						strTargetSpriteName = EventMainUI_SubWindow_Ranking_Base.RankingData.sc_strCrownSpriteName[3];
						break;
				}
				break;

			case eRewardMode.TeamPoint_Achieve:
				// Every achievement row uses the same total-point icon for the team ranking event,
				// whatever the index.
				strTargetSpriteName = EventInfo.GetRankingIconSpriteName(EventInfo.eRankingType.TotalPoint, eEventKind.TeamRanking);
				break;

			default:
				break;
		}

		return strTargetSpriteName;
	}

	protected override IList<EventReward> GetRewardList(int iSeq, int iMode)
	{
		IList<EventReward> scrRet = null;
		switch ((eRewardMode)iMode)
		{
			case eRewardMode.Team_Ranking:
				// The number passed to the reward source picks the group: 3 for the team ranking,
				// 1 for both the achievement and the total point ranking (told apart by reward
				// type), and 2 for the high score ranking. An unknown mode returns null.
				scrRet = m_scrInfo.GetSpecifyMultiRewardList_Group(iSeq, 3, EventRewardList.eRewardType.Ranking);
				break;

			case eRewardMode.TeamPoint_Achieve:
				scrRet = m_scrInfo.GetSpecifyMultiRewardList_Group(iSeq, 1, EventRewardList.eRewardType.Achieve);
				break;

			case eRewardMode.Contribute_Ranking:
				scrRet = m_scrInfo.GetSpecifyMultiRewardList_Group(iSeq, 1, EventRewardList.eRewardType.Ranking);
				break;

			case eRewardMode.HighScore_Ranking:
				scrRet = m_scrInfo.GetSpecifyMultiRewardList_Group(iSeq, 2, EventRewardList.eRewardType.Ranking);
				break;

			default:
				break;
		}
		return scrRet;
	}

	protected override string GetScoreText(int iMode, int iScore, int iScore_Prev)
	{
		string strRet = string.Empty;
		switch ((eRewardMode)iMode)
		{
			case eRewardMode.TeamPoint_Achieve:
				// "N0" adds group separators and drops decimals according to the current culture.
				// For example, 12345 becomes "12,345" in an English culture.
				strRet = iScore.ToString("N0");
				break;

			case eRewardMode.Team_Ranking:
			case eRewardMode.Contribute_Ranking:
			case eRewardMode.HighScore_Ranking:
				//順位報酬なので、スコアが同じものだったら、スコアのみに切り替え
				if (iScore == iScore_Prev)
				{
					strRet = iScore + m_strRankingUnit;
				}
				else
				{
					strRet = (iScore_Prev) + m_strRankingUnit + " ～ " + iScore + m_strRankingUnit;	//データ③～②
				}
				break;

			default:
				break;
		}

		return strRet;
	}

	protected override EventInfo.eTeamGrade GetTeamGrade(int iMode, int iScore)
	{
		//ここでは何もしない
		return EventInfo.eTeamGrade.EnumMax;
	}

	protected override int GetTabMax()
	{
		//タブの最大数を返す
		return (int)eRewardMode.EnumMax;
	}

	protected override int GetMode(EventInfo.eRankingType eType, int iTab)
	{
		//表示しているランキングの種類を取得する
		return iTab;
	}

	protected override bool IsChangedTab()
	{
		//タブが切り替わったか判定する処理
		for (int i = 0; i < GetTabMax(); ++i)
		{
			//切り替わっていたらtrueで処理を返す
			if (tabToggles[i].value && m_iNowTab != i )
			{
				m_iNowTab = i;
				return true;
			}
		}

		//変化が無かったので、falseを返す
		return false;
	}

	protected override void Last_Init()
	{
		base.Last_Init();

		//呼び出し元に応じて、ランキングの順位ボーナスの初期設定を変更する
		switch (m_eButtonKind)
		{
			default:
				GameCommon.EventUIRankingType = EventInfo.eRankingType.CompanyRanking;
				GameCommon.EventUISequence = m_scrEventInfo.GetNowSequence();
				break;
			case eButtonKind.GoRanking:	//ランキングからだった場合は正確なデータをコールする
				switch ((eRewardMode)m_iNowTab)
				{
					case eRewardMode.TeamPoint_Achieve:
					case eRewardMode.Contribute_Ranking:
						GameCommon.EventUIRankingType = EventInfo.eRankingType.TotalPoint;
						break;
					case eRewardMode.HighScore_Ranking:
						GameCommon.EventUIRankingType = EventInfo.eRankingType.HighScore;
						break;
					case eRewardMode.Team_Ranking:
						GameCommon.EventUIRankingType = EventInfo.eRankingType.CompanyRanking;
						break;
				}

				GameCommon.EventUISequence = m_iNowSeq;
				break;
		}
	}
	#endregion

	#region Private Funciton

	private void SetTeamIcon()
	{
		//チームアイコンのスプライトプレハブも変更する処理
		EventInfo.CompanyInfo scrCompany = null;
		if (m_scrEventInfo.RankingEventInfo != null)
		{
			// Looks up the company whose id matches MyCompanyId. When RankingEventInfo is null or
			// no company matches, scrCompany stays null.
			scrCompany = m_scrEventInfo.Companies.Find(p => p.CompanyId == m_scrEventInfo.RankingEventInfo.MyCompanyId);
		}

		//スプライト一括変更処理(手抜き)
		foreach (var item in spriteCharaTeamIcons)
		{
			if (item == null) { continue; }

			//該当の会社が見つからなかった場合はアクティブをfalseで見送る
			if (scrCompany == null)
			{
				// With no company found, every icon is hidden rather than left showing an earlier
				// sprite.
				item.gameObject.SetActive(false);
			}
			else
			{
				item.gameObject.SetActive(true);
				scrCompany.SetSprite(item, false, false);
			}
		}
	}
	#endregion

	#region Private Event

	#endregion


	// ========== コルーチン用関数 ==========
	#region Coroutine Function

	#endregion
}

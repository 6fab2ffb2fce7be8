/*
 * Fills the NGUI widgets of an event main screen from an EventInfo and the static UserInfo_Event
 * data. It sets label texts chosen by event kind, textures, the grade or company sprite, button
 * availability, the event-end marker and the ranking-sequence tabs. The inspector arrays are read
 * at fixed positions, most of which match the nested enums; for example, m_scrLabelList[22] is
 * ContributePoint. SetLabelText and SetTabLabelText skip missing widgets, so a layout can leave
 * slots empty. SetTab runs SetTabObj before UpdateTab: SetTabObj finds the open sequence and
 * stores it in GameCommon.EventUISequence, and UpdateTab then fills the tab labels for one
 * sequence id.
 */
using System;
using UnityEngine;

public class EventMainUI_ObjectWrapper : MonoBehaviour
{
	/// <summary>
	/// Positions in m_scrLabelList. EnumMax (30) equals the length the constructor gives that
	/// array. SetNormalLabel uses the raw numbers, so reordering these members changes nothing in
	/// that method.
	/// </summary>
	public enum eLabelKind
	{
		Period,
		DateTime,
		TextCorner,
		SendGift,
		SendGiftNum,
		HaveGiftNum,
		MyPoint,
		MyPointNum,
		NextReward,
		NextRewardNum,
		MyHighScore,
		MyHighScoreNum,
		OutHighScore,
		OurHighScoreSum,
		MyPointRank,
		MyPointRankNum,
		MyHighScoreRank,
		MyHighScoreRankNum,
		TeamPoint,
		TeamPointSum,
		ContributeRanking,
		ContributeRank,
		ContributePoint,
		CompanyRank,
		CompanyEventPointNoPlay,
		CompanyHighscoreNoPlay,
		SendGiftRankingText,
		RecvGiftNum,
		RecvGiftRank,
		RecvGiftRankingText,
		EnumMax
	}

	/// <summary>
	/// Positions in m_scrTextureList. EnumMax (6) matches the array length.
	/// </summary>
	public enum eTextureKind
	{
		Banner,
		BG,
		SendGift,
		HaveGift,
		SendGiftRanking,
		RecvGiftRanking,
		EnumMax
	}

	public enum eSpriteKind
	{
		TeamGrade,
		EnumMax
	}

	/// <summary>
	/// Positions in m_scrTabLabelList. SetTabLabelText turns a member into an index, so the order
	/// must follow the tab layout.
	/// </summary>
	public enum eTabLabel
	{
		Period,
		Point_Rank,
		Point,
		NextReward,
		HighScore_Rank,
		HighScore,
		EnumMax
	}

	public UILabel m_scrTitle;

	public UILabel[] m_scrButtonLabelList;

	public EventMainUI_Button[] m_scrButtonList;

	public UILabel[] m_scrLabelList;

	public UITexture[] m_scrTextureList;

	public UILabel[] m_scrRankingUnitList;

	public UILabel[] m_scrTabLabelList;

	public EventMainUI_TabButton[] m_scrTabButtonList;

	public UISprite[] m_scrSpriteList;

	public GameObject m_goEventEnd;

	public GameObject m_goTabOpenObj;

	/// <summary>
	/// Presizes each array to its enum's EnumMax, or to the button and tab-button counts (22 and
	/// 4). m_scrRankingUnitList gets no array here and can stay null, which is why SetNormalLabel
	/// checks it.
	/// </summary>
	public EventMainUI_ObjectWrapper()
	{
		this.m_scrButtonLabelList = new UILabel[22];
		this.m_scrButtonList = new EventMainUI_Button[22];
		this.m_scrLabelList = new UILabel[30];
		this.m_scrTextureList = new UITexture[6];
		this.m_scrTabLabelList = new UILabel[6];
		this.m_scrTabButtonList = new EventMainUI_TabButton[4];
		this.m_scrSpriteList = new UISprite[1];
	}

	private void SetLabelText(UILabel scrLabel, string strText)
	{
		// Unity's overloaded equality treats destroyed widgets as null too, so unassigned and
		// destroyed labels are both skipped silently.
		if (null == scrLabel)
		{
			return;
		}
		scrLabel.text = strText;
	}

	private bool IsHaveMaterial()
	{
		bool result = true;
		return result;
	}

	private bool IsCanMakeFurniture()
	{
		bool result = true;
		return result;
	}

	/// <summary>
	/// Decides whether the CollaboHP button is shown at all in SetButtonEnable.
	/// </summary>
	private bool IsExistCollabo(EventInfo clsEventInfo)
	{
		return !string.IsNullOrEmpty(clsEventInfo.URL_Collabo);
	}

	private bool IsExistGacha()
	{
		bool result = true;
		return result;
	}

	/// <summary>
	/// Same open check that SetObject uses for the event-end marker. It gates the Play, Gacha and
	/// furniture buttons.
	/// </summary>
	private bool IsOpen(EventInfo clsEventInfo)
	{
		return clsEventInfo.IsOpen(1);
	}

	private void SetTabLabelText(EventMainUI_ObjectWrapper.eTabLabel eLabel, string strText)
	{
		if (this.m_scrTabLabelList == null)
		{
			return;
		}
		int num = (int)eLabel;
		// The bounds test means any member, including EnumMax (6 against a length of 6), is
		// ignored instead of throwing.
		if (num < 0 || num >= this.m_scrTabLabelList.Length || null == this.m_scrTabLabelList[num])
		{
			return;
		}
		this.m_scrTabLabelList[num].text = strText;
	}

	/// <summary>
	/// Shows one tab per ranking sequence, highlights the open one and picks the toggled tab. Tab i
	/// stands for sequence id i+1. num is the last open tab, and num2 is the tab to toggle. Example
	/// with 4 tabs, RankingSeqenceNum 2 and nothing open: tabs 0 and 1 are shown, tab 2 is hidden
	/// and sets num2 to 1, so the last visible tab is toggled and EventUISequence becomes 0. If
	/// sequence 1 is open, num and num2 are 0 and hiding later tabs leaves num2 alone.
	/// </summary>
	private void SetTabObj(EventInfo clsEventInfo)
	{
		int num = -1;
		int num2 = -1;
		for (int i = 0; i < this.m_scrTabButtonList.Length; i++)
		{
			// Null tab slots are skipped entirely. They neither hide nor set num2.
			if (!(null == this.m_scrTabButtonList[i]))
			{
				if (i >= clsEventInfo.RankingSeqenceNum)
				{
					this.m_scrTabButtonList[i].SetActive(false);
					// Only the first hidden tab sets the fallback, and only if no open sequence
					// was seen before it.
					if (num2 < 0)
					{
						num2 = i - 1;
					}
				}
				else
				{
					EventInfo.RankingSequenceInfo rankingSequenceInfo = clsEventInfo.GetRankingSequenceInfo(i + 1);
					// When several sequences are open, the later one overwrites num, so the
					// highest open tab wins.
					if (rankingSequenceInfo != null && rankingSequenceInfo.IsOpen())
					{
						num = i;
						num2 = i;
					}
					this.m_scrTabButtonList[i].SetActive(true);
					this.m_scrTabButtonList[i].SetTabText(rankingSequenceInfo.SequenceName);
				}
			}
		}
		if (num >= 0)
		{
			this.m_goTabOpenObj.SetActive(true);
			// Moves the open marker over the chosen tab on x only, keeping the marker's own y and
			// z.
			this.m_goTabOpenObj.transform.localPosition = new Vector3(this.m_scrTabButtonList[num].transform.localPosition.x, this.m_goTabOpenObj.transform.localPosition.y, this.m_goTabOpenObj.transform.localPosition.z);
		}
		else
		{
			this.m_goTabOpenObj.SetActive(false);
		}
		// Stores the 1-based id of the open sequence, or 0 when none is open.
		GameCommon.EventUISequence = num + 1;
		// num2 stays -1 when every slot holds a visible tab and none is open, so no tab is
		// toggled.
		if (num2 >= 0 && num2 < this.m_scrTabButtonList.Length && this.m_scrTabButtonList[num2] != null)
		{
			this.m_scrTabButtonList[num2].SetToggleValue(true);
		}
	}

	/// <summary>
	/// Slot 0 gets the large banner and slot 1 the background. Slots 2 to 5 all receive the Gift
	/// texture. Slots 4 and 5 are filled only when the array is long enough, while slots 0 to 3 are
	/// expected to exist.
	/// </summary>
	public void SetTexture(EventInfo clsEventInfo)
	{
		if (this.m_scrTextureList == null)
		{
			return;
		}
		clsEventInfo.SetTexture(EventInfo.eTextureKind.Banner_L, this.m_scrTextureList[0]);
		clsEventInfo.SetTexture(EventInfo.eTextureKind.BG, this.m_scrTextureList[1]);
		clsEventInfo.SetTexture(EventInfo.eTextureKind.Gift, this.m_scrTextureList[2]);
		clsEventInfo.SetTexture(EventInfo.eTextureKind.Gift, this.m_scrTextureList[3]);
		if (4 < this.m_scrTextureList.Length)
		{
			clsEventInfo.SetTexture(EventInfo.eTextureKind.Gift, this.m_scrTextureList[4]);
		}
		if (5 < this.m_scrTextureList.Length)
		{
			clsEventInfo.SetTexture(EventInfo.eTextureKind.Gift, this.m_scrTextureList[5]);
		}
	}

	/// <summary>
	/// Writes headings from the "eventui" message table and values from UserInfo_Event. The label
	/// set depends on EventKind. Other kinds skip the switch and get only the shared period,
	/// explanation and unit labels written after it.
	/// </summary>
	public void SetNormalLabel(EventInfo clsEventInfo)
	{
		if (this.m_scrLabelList == null)
		{
			return;
		}
		switch (clsEventInfo.EventKind)
		{
		case eEventKind.Ranking:
			this.SetLabelText(this.m_scrLabelList[6], Message.Instance.getMessage("eventui", 16));
			this.SetLabelText(this.m_scrLabelList[8], Message.Instance.getMessage("eventui", 17));
			this.SetLabelText(this.m_scrLabelList[10], Message.Instance.getMessage("eventui", 31));
			this.SetLabelText(this.m_scrLabelList[12], Message.Instance.getMessage("eventui", 32));
			this.SetLabelText(this.m_scrLabelList[14], Message.Instance.getMessage("eventui", 33));
			this.SetLabelText(this.m_scrLabelList[16], Message.Instance.getMessage("eventui", 34));
			this.SetLabelText(this.m_scrLabelList[7], UserInfo_Event.GetPointText(UserInfo_Event.EventTotalPoint));
			// Next-reward value: the points still needed, computed from the achievement reward
			// list against the personal total.
			this.SetLabelText(this.m_scrLabelList[9], UserInfo_Event.GetPointText(UserInfo_Event.GetNeedPoint_NextReward(clsEventInfo.GetAcheiveRewardList(), UserInfo_Event.EventTotalPoint)));
			this.SetLabelText(this.m_scrLabelList[11], UserInfo_Event.GetPointText(UserInfo_Event.EventHighScore));
			this.SetLabelText(this.m_scrLabelList[13], UserInfo_Event.GetPointText(UserInfo_Event.EventHighScoreSum_MineFriend));
			this.SetLabelText(this.m_scrLabelList[15], UserInfo_Event.GetRankText(UserInfo_Event.EventRank_Point));
			this.SetLabelText(this.m_scrLabelList[17], UserInfo_Event.GetRankText(UserInfo_Event.EventRank_HighScore));
			break;
		case eEventKind.GiftExchange:
		case eEventKind.GiftExchangeRanking:
		{
			// Both gift kinds show the sent total and the held count. The ranking variant below
			// adds give and receive points and ranks.
			this.SetLabelText(this.m_scrLabelList[3], Message.Instance.getMessage("eventui", 9));
			this.SetLabelText(this.m_scrLabelList[4], UserInfo_Event.SendGiftSum.ToString());
			this.SetLabelText(this.m_scrLabelList[5], UserInfo_Event.HaveGiftNum.ToString());
			if (clsEventInfo.EventKind == eEventKind.GiftExchangeRanking)
			{
				// When gift ranking data has not been loaded, points and ranks show as 0 instead
				// of failing.
				int num = (UserInfo_Event.GiftRankingGivePoint == null) ? 0 : UserInfo_Event.GiftRankingGivePoint.my_gift_give_point;
				this.SetLabelText(this.m_scrLabelList[7], UserInfo_Event.GetPointText(num));
				int num2 = (UserInfo_Event.GiftRankingGivePoint == null) ? 0 : UserInfo_Event.GiftRankingGivePoint.my_gift_give_point_rank;
				this.SetLabelText(this.m_scrLabelList[15], UserInfo_Event.GetRankText(num2));
				this.SetLabelText(this.m_scrLabelList[26], Message.Instance.getMessage("eventui", 65));
				this.SetLabelText(this.m_scrLabelList[27], UserInfo_Event.GetPointText((UserInfo_Event.GiftRankingReceivePoint == null) ? 0 : UserInfo_Event.GiftRankingReceivePoint.my_gift_receive_point));
				int num3 = (UserInfo_Event.GiftRankingReceivePoint == null) ? 0 : UserInfo_Event.GiftRankingReceivePoint.my_gift_receive_point_rank;
				this.SetLabelText(this.m_scrLabelList[28], UserInfo_Event.GetRankText(num3));
				this.SetLabelText(this.m_scrLabelList[29], Message.Instance.getMessage("eventui", 70));
			}
			break;
		}
		case eEventKind.TeamRanking:
			this.SetLabelText(this.m_scrLabelList[18], Message.Instance.getMessage("eventui", 39));
			this.SetLabelText(this.m_scrLabelList[8], Message.Instance.getMessage("eventui", 17));
			this.SetLabelText(this.m_scrLabelList[20], Message.Instance.getMessage("eventui", 40));
			this.SetLabelText(this.m_scrLabelList[16], Message.Instance.getMessage("eventui", 34));
			// Team events measure the next reward against the team's summed points, not the
			// personal total used for Ranking events.
			this.SetLabelText(this.m_scrLabelList[9], UserInfo_Event.GetPointText(UserInfo_Event.GetNeedPoint_NextReward(clsEventInfo.GetAcheiveRewardList(), UserInfo_Event.EventTotalPointSum_Team)));
			this.SetLabelText(this.m_scrLabelList[11], UserInfo_Event.GetPointText(UserInfo_Event.EventHighScore));
			this.SetLabelText(this.m_scrLabelList[17], UserInfo_Event.GetRankText(UserInfo_Event.EventRank_HighScore));
			this.SetLabelText(this.m_scrLabelList[19], UserInfo_Event.GetPointText(UserInfo_Event.EventTotalPointSum_Team));
			this.SetLabelText(this.m_scrLabelList[21], UserInfo_Event.GetRankText(UserInfo_Event.EventRank_Point));
			this.SetLabelText(this.m_scrLabelList[22], UserInfo_Event.GetPointText(UserInfo_Event.EventTotalPoint));
			break;
		case eEventKind.CompanyRanking:
		{
			// Company events show figures for the current sequence. Company rank and points use
			// CompanyId, or 0 when the player has no company.
			int nowSequence = clsEventInfo.GetNowSequence();
			this.SetLabelText(this.m_scrLabelList[18], Message.Instance.getMessage("eventui", 39));
			string rankText = UserInfo_Event.GetRankText(UserInfo_Event.GetCompanyRank((clsEventInfo.MyCompanyInfo == null) ? 0 : clsEventInfo.MyCompanyInfo.CompanyId));
			this.SetLabelText(this.m_scrLabelList[23], rankText);
			string pointText = UserInfo_Event.GetPointText(UserInfo_Event.GetCompanyPoint((clsEventInfo.MyCompanyInfo == null) ? 0 : clsEventInfo.MyCompanyInfo.CompanyId));
			this.SetLabelText(this.m_scrLabelList[19], pointText);
			this.SetLabelText(this.m_scrLabelList[20], Message.Instance.getMessage("eventui", 40));
			this.SetLabelText(this.m_scrLabelList[21], UserInfo_Event.GetRankText(UserInfo_Event.GetRankingStatusSpecify(nowSequence, UserInfo_Event.eRankingStatus.Rank_TotalPoint)));
			this.SetLabelText(this.m_scrLabelList[16], Message.Instance.getMessage("eventui", 50));
			this.SetLabelText(this.m_scrLabelList[17], UserInfo_Event.GetRankText(UserInfo_Event.GetRankingStatusSpecify(nowSequence, UserInfo_Event.eRankingStatus.Rank_HighScore)));
			int rankingStatusSpecify = UserInfo_Event.GetRankingStatusSpecify(nowSequence, UserInfo_Event.eRankingStatus.TotalPoint);
			// A total of 0 or less for this sequence shows message 63, formatted with the sequence
			// name, in label 24 and hides value label 22. Otherwise the value is shown and label
			// 24 is hidden. Toggling enabled keeps only one of the pair visible.
			if (rankingStatusSpecify <= 0)
			{
				EventInfo.RankingSequenceInfo rankingSequenceInfo = clsEventInfo.GetRankingSequenceInfo(nowSequence);
				this.SetLabelText(this.m_scrLabelList[24], string.Format(Message.Instance.getMessage("eventui", 63), new object[]
				{
					rankingSequenceInfo.SequenceName
				}));
				if (this.m_scrLabelList[24] != null)
				{
					this.m_scrLabelList[24].enabled = true;
				}
				if (this.m_scrLabelList[22] != null)
				{
					this.m_scrLabelList[22].enabled = false;
				}
			}
			else
			{
				this.SetLabelText(this.m_scrLabelList[22], UserInfo_Event.GetPointText(rankingStatusSpecify));
				if (this.m_scrLabelList[24] != null)
				{
					this.m_scrLabelList[24].enabled = false;
				}
				if (this.m_scrLabelList[22] != null)
				{
					this.m_scrLabelList[22].enabled = true;
				}
			}
			int rankingStatusSpecify2 = UserInfo_Event.GetRankingStatusSpecify(nowSequence, UserInfo_Event.eRankingStatus.HighScore);
			// Same swap for the high score: label 25 carries the message, and label 11 carries the
			// value.
			if (rankingStatusSpecify2 <= 0)
			{
				EventInfo.RankingSequenceInfo rankingSequenceInfo2 = clsEventInfo.GetRankingSequenceInfo(nowSequence);
				this.SetLabelText(this.m_scrLabelList[25], string.Format(Message.Instance.getMessage("eventui", 63), new object[]
				{
					rankingSequenceInfo2.SequenceName
				}));
				if (this.m_scrLabelList[25] != null)
				{
					this.m_scrLabelList[25].enabled = true;
				}
				if (this.m_scrLabelList[11] != null)
				{
					this.m_scrLabelList[11].enabled = false;
				}
			}
			else
			{
				this.SetLabelText(this.m_scrLabelList[11], UserInfo_Event.GetPointText(rankingStatusSpecify2));
				if (this.m_scrLabelList[25] != null)
				{
					this.m_scrLabelList[25].enabled = false;
				}
				if (this.m_scrLabelList[11] != null)
				{
					this.m_scrLabelList[11].enabled = true;
				}
			}
			// Company events leave the next-reward heading and value blank.
			this.SetLabelText(this.m_scrLabelList[8], string.Empty);
			this.SetLabelText(this.m_scrLabelList[9], string.Empty);
			break;
		}
		}
		// Runs for every event kind, after the kind-specific labels.
		this.SetLabelText(this.m_scrLabelList[0], Message.Instance.getMessage("eventui", 8));
		this.SetLabelText(this.m_scrLabelList[1], clsEventInfo.Text_Period);
		this.SetLabelText(this.m_scrLabelList[2], clsEventInfo.Text_Explain);
		// Every ranking unit label gets the same suffix text, message 24.
		if (this.m_scrRankingUnitList != null)
		{
			string message = Message.Instance.getMessage("eventui", 24);
			for (int i = 0; i < this.m_scrRankingUnitList.Length; i++)
			{
				this.SetLabelText(this.m_scrRankingUnitList[i], message);
			}
		}
	}

	/// <summary>
	/// Assigns fixed message ids by button slot. Slots 3, 10 and 19 to 21 are not written here, and
	/// several slots share messages 5 and 18.
	/// </summary>
	public void SetButtonLabel()
	{
		if (this.m_scrButtonLabelList == null)
		{
			return;
		}
		this.SetLabelText(this.m_scrButtonLabelList[0], Message.Instance.getMessage("eventui", 0));
		this.SetLabelText(this.m_scrButtonLabelList[1], Message.Instance.getMessage("eventui", 1));
		this.SetLabelText(this.m_scrButtonLabelList[2], Message.Instance.getMessage("eventui", 2));
		this.SetLabelText(this.m_scrButtonLabelList[6], Message.Instance.getMessage("common", 5));
		this.SetLabelText(this.m_scrButtonLabelList[7], Message.Instance.getMessage("eventui", 11));
		this.SetLabelText(this.m_scrButtonLabelList[18], Message.Instance.getMessage("eventui", 64));
		this.SetLabelText(this.m_scrButtonLabelList[8], Message.Instance.getMessage("eventui", 5));
		this.SetLabelText(this.m_scrButtonLabelList[4], Message.Instance.getMessage("eventui", 6));
		this.SetLabelText(this.m_scrButtonLabelList[5], Message.Instance.getMessage("eventui", 7));
		this.SetLabelText(this.m_scrButtonLabelList[9], Message.Instance.getMessage("eventui", 18));
		this.SetLabelText(this.m_scrButtonLabelList[11], Message.Instance.getMessage("eventui", 5));
		this.SetLabelText(this.m_scrButtonLabelList[12], Message.Instance.getMessage("eventui", 18));
		this.SetLabelText(this.m_scrButtonLabelList[13], Message.Instance.getMessage("eventui", 5));
		this.SetLabelText(this.m_scrButtonLabelList[14], Message.Instance.getMessage("eventui", 18));
		this.SetLabelText(this.m_scrButtonLabelList[15], Message.Instance.getMessage("eventui", 5));
		this.SetLabelText(this.m_scrButtonLabelList[16], Message.Instance.getMessage("eventui", 18));
		this.SetLabelText(this.m_scrButtonLabelList[17], Message.Instance.getMessage("eventui", 5));
	}

	/// <summary>
	/// For each button whose kind is listed, decides whether it is available. Unlisted kinds
	/// continue, leaving their state untouched. The label at the same index as the button is the
	/// one that gets grayed.
	/// </summary>
	public void SetButtonEnable(EventInfo clsEventInfo)
	{
		for (int i = 0; i < this.m_scrButtonList.Length; i++)
		{
			EventMainUI_Button eventMainUI_Button = this.m_scrButtonList[i];
			if (!(null == eventMainUI_Button))
			{
				bool flag = true;
				switch (eventMainUI_Button.GetButtonKind())
				{
				case EventMainUI.eButtonKind.ViewMaterial:
					flag = this.IsHaveMaterial();
					break;
				case EventMainUI.eButtonKind.GoFriend:
					flag = this.IsHaveMaterial();
					// For gift ranking events, the friend button also requires the event to be
					// open.
					if (clsEventInfo.EventKind == eEventKind.GiftExchangeRanking)
					{
						flag &= this.IsOpen(clsEventInfo);
					}
					break;
				case EventMainUI.eButtonKind.GoFurniture:
					flag = (this.IsCanMakeFurniture() && this.IsOpen(clsEventInfo));
					break;
				case EventMainUI.eButtonKind.CollaboHP:
					flag = this.IsExistCollabo(clsEventInfo);
					break;
				case EventMainUI.eButtonKind.Gacha:
					flag = (this.IsExistGacha() && this.IsOpen(clsEventInfo));
					break;
				case EventMainUI.eButtonKind.Play:
					flag = this.IsOpen(clsEventInfo);
					break;
				case EventMainUI.eButtonKind.TuffyHelp:
					flag = !string.IsNullOrEmpty(clsEventInfo.URL_Hint);
					break;
				default:
					continue;
				}
				EventMainUI.eButtonKind buttonKind = eventMainUI_Button.GetButtonKind();
				// Collabo and hint buttons are hidden when unavailable. All other listed kinds
				// stay visible but become non-interactive.
				if (buttonKind == EventMainUI.eButtonKind.CollaboHP || buttonKind == EventMainUI.eButtonKind.TuffyHelp)
				{
					eventMainUI_Button.SetActive(flag);
				}
				else
				{
					eventMainUI_Button.SetActive(true);
					eventMainUI_Button.SetEnable(flag);
					// The implicit bool conversion of a Unity object is false for missing or
					// destroyed labels, so the label is tinted only when it exists.
					if (!flag && this.m_scrButtonLabelList[i])
					{
						this.m_scrButtonLabelList[i].color = Color.gray;
					}
				}
			}
		}
	}

	public void SetObject(EventInfo clsEventInfo)
	{
		if (this.m_goEventEnd)
		{
			// Shows the end marker exactly when the event is no longer open.
			this.m_goEventEnd.SetActive(!clsEventInfo.IsOpen(1));
		}
	}

	public void SetTab(EventInfo clsEventInfo, int iNowSeqId)
	{
		this.SetTabObj(clsEventInfo);
		this.UpdateTab(clsEventInfo, iNowSeqId);
	}

	/// <summary>
	/// Fills the tab labels for the 1-based sequence iSeqId. Ids above RankingSeqenceNum, or
	/// sequences without info, leave the labels as they were.
	/// </summary>
	public void UpdateTab(EventInfo clsEventInfo, int iSeqId)
	{
		if (clsEventInfo == null || iSeqId > clsEventInfo.RankingSeqenceNum)
		{
			return;
		}
		EventInfo.RankingSequenceInfo rankingSequenceInfo = clsEventInfo.GetRankingSequenceInfo(iSeqId);
		if (rankingSequenceInfo == null)
		{
			return;
		}
		this.SetTabLabelText(EventMainUI_ObjectWrapper.eTabLabel.Period, rankingSequenceInfo.PeriodText);
		int rankingStatusSpecify = UserInfo_Event.GetRankingStatusSpecify(iSeqId, UserInfo_Event.eRankingStatus.Rank_TotalPoint);
		this.SetTabLabelText(EventMainUI_ObjectWrapper.eTabLabel.Point_Rank, UserInfo_Event.GetRankText(rankingStatusSpecify));
		int rankingStatusSpecify2 = UserInfo_Event.GetRankingStatusSpecify(iSeqId, UserInfo_Event.eRankingStatus.TotalPoint);
		this.SetTabLabelText(EventMainUI_ObjectWrapper.eTabLabel.Point, UserInfo_Event.GetPointText(rankingStatusSpecify2));
		int rankingStatusSpecify3 = UserInfo_Event.GetRankingStatusSpecify(iSeqId, UserInfo_Event.eRankingStatus.Rank_HighScore);
		this.SetTabLabelText(EventMainUI_ObjectWrapper.eTabLabel.HighScore_Rank, UserInfo_Event.GetRankText(rankingStatusSpecify3));
		int rankingStatusSpecify4 = UserInfo_Event.GetRankingStatusSpecify(iSeqId, UserInfo_Event.eRankingStatus.HighScore);
		this.SetTabLabelText(EventMainUI_ObjectWrapper.eTabLabel.HighScore, UserInfo_Event.GetPointText(rankingStatusSpecify4));
		// The next-reward figure uses group 1 achievement rewards of this sequence, measured
		// against this sequence's total points.
		int num = UserInfo_Event.GetRankingStatusSpecify(iSeqId, UserInfo_Event.eRankingStatus.TotalPoint);
		num = UserInfo_Event.GetNeedPoint_NextReward(clsEventInfo.GetSpecifyMultiRewardList_Group(iSeqId, 1, EventRewardList.eRewardType.Achieve), num);
		this.SetTabLabelText(EventMainUI_ObjectWrapper.eTabLabel.NextReward, UserInfo_Event.GetPointText(num));
	}

	/// <summary>
	/// Only team and company events touch the sprite, and other kinds leave it as it is. A player
	/// with no company gets the sprite hidden.
	/// </summary>
	public void SetSprite(EventInfo clsEventInfo)
	{
		switch (clsEventInfo.EventKind)
		{
		case eEventKind.TeamRanking:
			clsEventInfo.SetTeamGradeSprite(this.m_scrSpriteList[0], UserInfo_Event.GetLatestTeamPoint(clsEventInfo.EventID));
			break;
		case eEventKind.CompanyRanking:
			if (this.m_scrSpriteList[0] != null)
			{
				EventInfo.CompanyInfo myCompanyInfo = clsEventInfo.MyCompanyInfo;
				if (myCompanyInfo != null)
				{
					myCompanyInfo.SetSprite(this.m_scrSpriteList[0], false, false);
				}
				else
				{
					this.m_scrSpriteList[0].enabled = false;
				}
			}
			break;
		}
	}
}

/*
 * Holds one questionnaire's title, period, progress counts, explanation texts, banner file name
 * and optional reward. It answers whether the questionnaire is running now and whether all of its
 * questions have been answered.
 */
using UnityEngine;
using System.Collections.Generic;

public class QuestionnaireInfo
{
	public int iId { get; private set; }
	public string strTitle { get; private set; }
	public System.DateTime clsStartDate { get; private set; }
	public System.DateTime clsEndDate { get; private set; }
	public int iQuestionNum { get; private set; }
	public int iAnsweredNum { get; private set; }
	public List<string>[] strExplainList { get; private set; }
	public string strBannerFileName { get; private set; }

	private EventReward.EventRewardItem clsReward = null;

	public QuestionnaireInfo(int iId, string strTitle, string strStartDate, string strEndDate, string strBannerFileName, params List<string>[] strExplainList)
	{
		this.iId = iId;
		this.strTitle = strTitle;
		// If ConvertToDateTime returns its second argument for an unparsable string, a bad start
		// becomes MaxValue and a bad end becomes MinValue, and IsOpen stays false either way.
		this.clsStartDate = Common.ConvertToDateTime(strStartDate, System.DateTime.MaxValue, "yyyy-MM-dd HH:mm:ss");
		this.clsEndDate = Common.ConvertToDateTime(strEndDate, System.DateTime.MinValue, "yyyy-MM-dd HH:mm:ss");
		this.strBannerFileName = strBannerFileName;
		this.strExplainList = strExplainList;
	}

	public void SetQuestionNum(int iQuestionNum, int iAnsweredNum)
	{
		this.iQuestionNum = iQuestionNum;
		SetAnsweredNum(iAnsweredNum);
	}

	public void SetAnsweredNum(int iAnsweredNum)
	{
		this.iAnsweredNum = iAnsweredNum;
	}

	public void SetReward(EventReward.EventRewardItem clsReward)
	{
		this.clsReward = clsReward;
	}
	public EventReward.EventRewardItem GetReward()
	{
		return this.clsReward;
	}

	//全部回答した
	public bool IsAllAnswered()
	{
		// Both counts start at zero, so this returns true before SetQuestionNum is called. With 3
		// answered of 5 it returns false; with 5 of 5 it returns true.
		return iAnsweredNum >= iQuestionNum;
	}

	//開催中？
	public bool IsOpen()
	{
		System.DateTime SystemNowTime = Common.nowServerTime;
		// The window is half-open, measured against server time: it counts from the start time
		// inclusive up to the end time exclusive.
		return SystemNowTime.CompareTo(clsStartDate) >= 0 && SystemNowTime.CompareTo(clsEndDate) < 0;
	}

	public string GetBannerURL()
	{
		// A null or empty name is returned as is instead of building a URL. Otherwise the name is
		// joined to the list manager's banner path with a slash, e.g. path + "/" + "a.png".
		if (string.IsNullOrEmpty(strBannerFileName))
			return strBannerFileName;
		return QuestionnaireListMng.m_strBannerURLPath + "/" + strBannerFileName;
	}
}

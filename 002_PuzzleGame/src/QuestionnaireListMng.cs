/*
 * Keeps a static list of questionnaires with at most one entry per id, found by id, plus the
 * banner base URL that QuestionnaireInfo.GetBannerURL prepends.
 */
using UnityEngine;
using System.Collections.Generic;

public static class QuestionnaireListMng
{
	private static List<QuestionnaireInfo> m_clsQuestionnaireList = new List<QuestionnaireInfo>();
	public static string m_strBannerURLPath { get; private set; }//アンケートバナー格納先URL

	public static void AddQuestionnaire(QuestionnaireInfo clsQuestionnaire)
	{
		if (clsQuestionnaire == null)
			return;

		QuestionnaireInfo clsAddedQuestionnaire = GetQuestionnaireInfo(clsQuestionnaire.iId);
		// Re-adding an id drops the old object and appends the new one at the end of the list, so
		// list order follows the latest add.
		if (clsAddedQuestionnaire != null)//重複時は最新の情報に更新
		{
			m_clsQuestionnaireList.Remove(clsAddedQuestionnaire);
			clsAddedQuestionnaire = null;
		}
		m_clsQuestionnaireList.Add(clsQuestionnaire);
	}

	public static void ReleaseQuestionnaire()
	{
		m_clsQuestionnaireList.Clear();
	}

	public static void SetBannerURLPath(string strPath)
	{
		m_strBannerURLPath = strPath;
	}

	public static QuestionnaireInfo GetQuestionnaireInfo(int iId)
	{
		// Returns null when no questionnaire has that id.
		return m_clsQuestionnaireList.Find(info => iId == info.iId);
	}
}

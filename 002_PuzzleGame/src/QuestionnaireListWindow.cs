/*
 * Holds a static accessor for the main window's questionnaire list component, which is reset to
 * null when the object is destroyed, and names the steps for its fetch, first display, control,
 * answer and closing phases.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Main windowのアンケートリストを出してるクラス
/// </summary>
public class QuestionnaireListWindow : MonoBehaviour
{
	///===== クラス宣言 =====
	private static QuestionnaireListWindow g_Instance	= null;	///< アクセス用

	///===== メソッド =====

	private void OnDestroy()
	{
		// Clearing the slot here means GetInst returns null once this object is gone, so callers
		// must check the result before using it.
		g_Instance	= null;
	}

	/// <summary>
	/// 外部アクセス用関数
	/// </summary>
	public static QuestionnaireListWindow GetInst()
	{
		return g_Instance;
	}

	/// <summary>
	/// 外部アクセス用関数
	/// アンケートデータリストを渡す
	/// </summary>
	public void SetQuestionnaireList(List<QuestionnaireInfo> clsQuestionnaireList)
	{
	}

	///************** 状態遷移関連 **************
	private enum eMainStep
	{
		Net_GetQuestionnaire_Init,
		Net_GetQuestionnaire_Wait,
		First_Init,
		First_Wait,
		Control_Init,
		Control_Wait,
		Answer_Init,
		Answer_Wait,
		Last_Init,
		Last_Wait,
		End
	}
}

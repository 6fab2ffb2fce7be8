using System.Collections.Generic;

/// <summary>
/// アンケート回答状況API
/// </summary>

/// <summary>
/// アンケート回答状況リスト用
/// </summary>
public class CAPIData_QuestionnaireAnswer {
	/// <summary>
	/// Progress is already_answer_count out of question_all_count, e.g. 3 of 5.
	/// </summary>
	public List<apiData_QuestionnaireAnswer> list;
}

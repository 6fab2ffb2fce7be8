/// <summary>
/// アンケート回答状況API
/// </summary>

/// <summary>
/// アンケート回答状況リスト
/// </summary>
public class apiData_QuestionnaireAnswer
{
	// アンケートID
	public int question_id;
	// 設問回答数
	public int already_answer_count;
	// 設問数
	public int question_all_count;
}

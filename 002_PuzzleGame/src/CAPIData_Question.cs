using System.Collections.Generic;

/// <summary>
/// アンケート設問リスト
/// </summary>

/// <summary>
/// アンケートリスト
/// </summary>
public class CAPIData_Question {
	/// <summary>
	/// seq_id gives the display order of questions within a question_id.
	/// </summary>
	public List<apiData_Question> list;
}

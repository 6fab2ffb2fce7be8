using System.Collections.Generic;

/// <summary>
/// アンケート選択肢リスト
/// </summary>

/// <summary>
/// アンケート選択肢リスト
/// </summary>
public class CAPIData_Question_Option {
	/// <summary>
	/// An option belongs to the question with the same question_id and seq_id.
	/// </summary>
	public List<apiData_Question_Option> list;
}

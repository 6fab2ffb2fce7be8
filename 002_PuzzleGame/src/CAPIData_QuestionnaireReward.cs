using System.Collections.Generic;

/// <summary>
/// アンケートガチャ報酬API
/// </summary>

/// <summary>
/// アンケートガチャ報酬一覧
/// </summary>
public class CAPIData_QuestionnaireReward {
	/// <summary>
	/// Rows for one question_id are told apart by reward_seq_id.
	/// </summary>
	public List<apiData_QuestionnaireReward> list;
}

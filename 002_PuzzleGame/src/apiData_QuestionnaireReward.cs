/// <summary>
/// アンケートガチャ報酬APIレスポンス
/// </summary>

/// <summary>
/// アンケートガチャ報酬リスト
/// </summary>
public class apiData_QuestionnaireReward
{
	// アンケートID
	public int question_id;
	// 報酬区分ID
	public int reward_seq_id;
	// ガチャ報酬
	public int present_id;
	// ガチャ報酬
	public int param_id;
	// ガチャ報酬
	public int present_num;
}

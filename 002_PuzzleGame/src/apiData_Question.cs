/// <summary>
/// アンケート設問リストレスポンス
/// </summary>

/// <summary>
/// アンケート設問
/// </summary>
public class apiData_Question
{
	// アンケートID
	public int question_id;
	// 設問表示順sequence番号
	public int seq_id;
	// 回答区分
	public int answer_type;
	// メモ
	public string note;
	// 全問回答完了フラグ
	public int is_answer_complete;
	// 回答数
	public int already_answer_count;
}

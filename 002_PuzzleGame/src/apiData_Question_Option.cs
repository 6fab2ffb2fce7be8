/// <summary>
/// アンケート選択肢リストレスポンス
/// </summary>

/// <summary>
/// アンケート選択肢リスト
/// </summary>
public class apiData_Question_Option
{
	// アンケートID
	public int question_id;
	// 設問表示順sequence番号
	public int seq_id;
	// 選択肢番号
	public int choice_id;
	// 選択区分
	public int choices_type;
	// 選択肢文言
	public string note;
	// フリーワード入力桁数
	public int free_word_length;
}

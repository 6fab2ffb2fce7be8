using System.Collections.Generic;

/// <summary>
/// アンケートAPIレスポンス
/// </summary>

/// <summary>
/// 説明文_A
/// </summary>
public class apiData_Questionnaire_ExplainA
{
	// メイン説明
	public string main_text;
}
/// <summary>
/// 説明文_B
/// </summary>
public class apiData_Questionnaire_ExplainB
{
	// 詳細説明
	public string detail_text;
}

/// <summary>
/// アンケートリスト
/// </summary>
public class apiData_Questionnaire
{
	// アンケートID
	public int question_id;
	// タイトル
	public string title;
	// 開始日時
	public string start_date;
	// 終了日時
	public string end_date;
	// 説明文_A
	public List<apiData_Questionnaire_ExplainA> note_main;
	// 説明文_B
	public List<apiData_Questionnaire_ExplainB> note_detail;
	// バナー画像
	public string banner_image;
}

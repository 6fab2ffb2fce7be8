using System.Collections.Generic;

/// <summary>
/// アンケートAPIレスポンス
/// </summary>

/// <summary>
/// アンケートリスト
/// </summary>
public class CAPIData_Questionnaire {
	/// <summary>
	/// url is one value for the whole response, not one per questionnaire.
	/// </summary>
	public List<apiData_Questionnaire> list;
	public string url;
}

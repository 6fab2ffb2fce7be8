using System.Collections.Generic;
using MiniJSON;

/// <summary>
/// 期間限定ガチャスケジュール取得
/// </summary>

/// <summary>
/// ガチャ情報
/// </summary>
public class CAPIData_GachaSaleSchedule
{
	/// <summary>
	/// Dates stay raw strings; nothing in this class parses them.
	/// </summary>
	public List<apiData_GachaSaleSchedule> list;

}

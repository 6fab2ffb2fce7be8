using System.Collections.Generic;
using MiniJSON;

/// <summary>
/// プラチナガチャスケジュール取得
/// </summary>

/// <summary>
/// ガチャ情報
/// </summary>
public class CAPIData_PlatinumGachaSchedule
{
	/// <summary>
	/// GetNowSchedule_PlatinumGacha scans this in order and takes the first open match.
	/// </summary>
	public List<apiData_PlatinumGachaSchedule> list;
}

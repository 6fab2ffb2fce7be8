using System.Collections.Generic;
using MiniJSON;

/// <summary>
/// ガチャ情報取得関連のAPI
/// </summary>

/// <summary>
/// ガチャ情報
/// </summary>
public class CAPIData_Gacha
{
	/// <summary>
	/// Call InitCostType on each entry before any cost lookup; the parsed lists start empty.
	/// </summary>
	public List<apiData_Gacha> list;
}

using System.Collections.Generic;
using MiniJSON;

/// <summary>
/// ランキング取得
/// </summary>

/// <summary>
/// ランキング一覧
/// </summary>
public class CAPIData_Ranking
{
	/// <summary>
	/// Each entry carries its rank; it is not taken from the list position.
	/// </summary>
	public List<apiData_Ranking> list;
}

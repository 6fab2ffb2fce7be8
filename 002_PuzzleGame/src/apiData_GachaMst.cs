using System.Collections.Generic;
using MiniJSON;

/// <summary>
/// ガチャテーブルマスターAPIレスポンス
/// </summary>

/// <summary>
/// ガチャ情報
/// </summary>
public class apiData_GachaMst
{
	// ガチャID
	public int gacha_id;
	// 景品ID
	public int prize_id;
}

/// <summary>
/// ガチャテーブル
/// </summary>
public class CAPIData_GachaMst
{
	/// <summary>
	/// Each row pairs one gacha_id with one prize_id.
	/// </summary>
	public List<apiData_GachaMst> list;
}

using System.Collections.Generic;
using MiniJSON;

/// <summary>
/// 部屋情報API
/// </summary>

/// <summary>
/// 部屋情報
/// </summary>
public class CAPIData_Room
{
	// 部屋情報Max 0:すべて開放
	public int room_grade_max = 0;
	/// <summary>
	/// A room_grade_max of 0 means every grade is open, not that none are.
	/// </summary>
	public List<apiData_Room> list;

}

using System.Collections.Generic;
using MiniJSON;

/// <summary>
/// ログインボーナス取得API
/// </summary>

/// <summary>
/// ログインボーナス一覧
/// </summary>
public class CAPIData_LoginBonus
{
	/// <summary>
	/// ログイン日数
	/// </summary>
	public int days;
	/// <summary>
	/// 押したスタンプ数
	/// </summary>
	public int stamp;
	/// <summary>
	/// ログインボーナスリスト
	/// </summary>
	public List<apiData_LoginBonus> list;
}

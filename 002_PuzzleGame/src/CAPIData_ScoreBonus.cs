using MiniJSON;

/// <summary>
/// スコアボーナス情報取得
/// </summary>

/// <summary>
/// スコアボーナス情報
/// </summary>
public class CAPIData_ScoreBonus
{
	/// <summary>
	/// ランキング中の報酬量UP％
	/// </summary>
	public int rank_bonus = 0;
	/// <summary>
	/// 飾った家具でアプローズが入手量UP
	/// </summary>
	public int furniture_bonus = 0;
}

/// <summary>
/// ランキングAPIレスポンス
/// </summary>

/// <summary>
/// ランキング一人分
/// </summary>
public class apiData_Ranking
{
	// 順位
	public int rank;
	// プレイヤーID
	public int player_id;
	// ポイント
	public int score;
}

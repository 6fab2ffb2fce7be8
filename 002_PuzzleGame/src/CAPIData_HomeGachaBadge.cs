using MiniJSON;

/// <summary>
/// ガチャ情報取得関連のAPI
/// </summary>

/// <summary>
/// ホーム画面のガチャバッジ情報
/// </summary>
public class CAPIData_HomeGachaBadge
{
	// ガチャ無料
	public int gacha_cost;
	// 日替わりガチャ有無
	public int sale_flg;
	// ガチャを利用済みか
	public int jem_once_a_day_is_execute;
}

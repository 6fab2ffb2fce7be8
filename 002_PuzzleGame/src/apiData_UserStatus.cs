/// <summary>
/// ユーザーステータス関連API
/// </summary>

/// <summary>
/// ステータス情報
/// </summary>
public class apiData_UserStatus
{
	// ユーザーのレベル
	public int rank;
	// ユーザーの経験値
	public int exp;
	// スタミナ(回復アイテムなどで増減する保持ステミナ)
	public int stamina;
	// スタミナマックス
	public int stamina_max;
	// ユーザーが現在持っている合計スター数
	public int star_all;
	// アイコンのランク
	public int icon_rank;
	// ホーム部屋のID
	public int home_room_id;
	// 部屋情報Max 0:すべて開放
	public int room_grade_max;
	// ゴールド
	public int gold;
	// 無料のジェム
	public int gem_free;
	// 有料のジェム
	public int gem_pay;
	// ガチャポイント
	public int gacha_pt;
	// 家具最大数
	public int furniture_max;
	// ピックル最大数
	public int pickel_max;
	// 素材最大数
	public int pickel_material_max;
	// フレンド最大数
	public int friend_max;
	// 招待コード
	public string invite_code;
	// ユーザーのゲームの進行状態
	public long tutorial_flag;
	/// <summary>
	/// A second long of progress state next to tutorial_flag, giving 64 more bits. Paid and free
	/// gems are held apart in gem_pay and gem_free.
	/// </summary>
	public long tutorial_flag2;
	// お気に入り家具編成数
	public int furniture_set_max;
}

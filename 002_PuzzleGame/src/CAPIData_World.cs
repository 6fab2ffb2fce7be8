using System.Collections.Generic;
using MiniJSON;

/// <summary>
/// ワールド情報取得
/// </summary>

/// <summary>
/// ワールド情報
/// </summary>
public class CAPIData_World
{
	// ワールドタイプ
	public int world_type;
	//ワールド家具画像
	public string furniture_image_url;
	// レスポンス より
	public List<apiData_World> list;
}

/// <summary>
/// unlock_flag is inverted: 0 means unlocked, 1 means locked.
/// </summary>
public class apiData_World
{
	// ワールドID
	public int world_id;
	// ワールドタイプ
	public int world_type;
	// ワールドのイベントID
	public int event_id;
	// 解放フラグ 解放(0:解放中 1:未解放)
	public int unlock_flag;
	// ワールドスター数
	public int star_all;
	// 通常特別スター
	public int special_star_all;
	// ワールド名のtextID
	public int world_name;
	// ワールド家具名
	public string furniture_image;
	// ステージを選べるかどうかのフラグ
	public int is_stage_select;
	/// <summary>
	/// The initializer makes the cost 1 unless the response sets another value.
	/// </summary>
	public int play_stamina = 1;
}

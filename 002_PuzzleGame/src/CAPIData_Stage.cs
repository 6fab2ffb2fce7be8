using System.Collections.Generic;

#region apiData_Stage

/// <summary>
/// unlock_flag is inverted: 0 means unlocked, 1 means locked.
/// </summary>
public class apiData_Stage
{
	// ワールドID
	public int world_id;
	// ワールドのイベントID
	public int event_id;
	// ステージID
	public int stage_id;
	// スコア
	public int score;
	// スター
	public int star;
	// 通常特別スター
	public int special_star1;
	// ボーナス特別スター
	public int special_star2;
	// 解放フラグ 解放(0:解放中 1:未解放)
	public int unlock_flag;
};

#endregion // apiData_Stage

#region CAPIData_Stage

/// <summary>
/// world_id, world_type and event_id apply to every stage in list.
/// </summary>
public class CAPIData_Stage
{
	// ワールドID
	public int world_id;
	// ワールドタイプ
	public int world_type;
	// ワールドのイベントID
	public int event_id;
	// ステージごとの情報
	public List<apiData_Stage> list;
};

#endregion // CAPIData_Stage

#region CAPIData_StagePost

/// <summary>
/// A stage is named by world, type, stage and event together.
/// </summary>
public class CAPIData_StagePost
{
	// ワールドID
	public int world_id;
	// ワールドタイプ
	public int world_type;
	// ステージID
	public int stage_id;
	// ワールドのイベントID
	public int event_id;
}

#endregion // CAPIData_StagePost

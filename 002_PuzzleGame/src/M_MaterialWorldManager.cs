/*
 * Answers which worlds and stages drop a material, using the material_world master, which is
 * loaded on first use and cached; each query filters the whole list.
 */
using System.Collections.Generic;

/// <summary>
/// 素材がどのワールド・ステージで出るかのマスター管理クラス
/// </summary>
public static class M_MaterialWorldManager
{
	static Cmaterial_worldList m_data = null;

	static List<Cmaterial_world> GetData()
	{
		// While m_data stays null, every call tries the load again.
		if (null == m_data)
		{
			m_data = JsonLoad.Load<Cmaterial_worldList>("material_world", JsonLoad.NO_SAVE_TAG);
		}
		// A null master or list gives a fresh empty list, so callers never get null.
		return (null != m_data && null != m_data.list) ? m_data.list : new List<Cmaterial_world>();
	}

	/// <summary>
	/// ワールドで出る素材
	/// </summary>
	public static List<Cmaterial_world> GetMaterialWorldList(int world)
	{
		return GetData().FindAll(p => p.world == world);
	}

	/// <summary>
	/// ステージで出る素材
	/// </summary>
	public static List<Cmaterial_world> GetMaterialWorldList(int world, WorldInfo.eWorldType type, int eventId, int stage)
	{
		return GetData().FindAll(p => p.world == world && p.type == (int)type && p.eventId == eventId && p.stage == stage);
	}

	/// <summary>
	/// 素材が出るワールドIDの一覧(重複なし)
	/// </summary>
	public static List<int> GetWorldInfoFromMaterialId(int materialId)
	{
		List<int> worlds = new List<int>();
		foreach (Cmaterial_world data in GetData())
		{
			// Keeps first-seen order, e.g. rows for worlds 3, 1, 3 give [3, 1].
			if (data.material_id == materialId && !worlds.Contains(data.world))
			{
				worlds.Add(data.world);
			}
		}
		return worlds;
	}
}

/*
 * Looks up one row of the world master by world id, world type and, for event worlds, event id.
 * From that row it derives the stage asset bundle name, the resource folder, the gimmick id list
 * and the motif block prefab path. Each getter goes through GetResInfo, which loads the table on
 * its first use.
 */
using System.Collections.Generic;

/// <summary>
/// ワールドマスター管理クラス
/// ワールド(種別・イベント)ごとのアセット名・リソースパス・モチーフ等
/// </summary>
public static class M_WorldMasterManager
{
	static Cworld_masterList m_data = null;

	/// <summary>
	/// ワールド情報取得. イベントはイベントIDまで一致するもの. 無ければnull
	/// </summary>
	public static Cworld_master GetResInfo(int worldId, WorldInfo.eWorldType worldType, int eventId)
	{
		// A failed load leaves m_data null, so the next call tries to load again.
		if (null == m_data)
		{
			m_data = JsonLoad.Load<Cworld_masterList>("world_master", JsonLoad.NO_SAVE_TAG);
		}
		if (null == m_data || null == m_data.list) { return null; }

		// Event id is compared only for Event worlds. If several rows match, Find returns the
		// first.
		return m_data.list.Find(p => p.world_id == worldId && p.world_type == (int)worldType
			&& (worldType != WorldInfo.eWorldType.Event || p.event_id == eventId));
	}

	/// <summary>
	/// アセットバンドル名. 無ければ空文字
	/// </summary>
	public static string GetAssetName(int worldId, WorldInfo.eWorldType worldType, int eventId)
	{
		Cworld_master info = GetResInfo(worldId, worldType, eventId);
		return (null != info) ? info.stage_asset_name : string.Empty;
	}

	/// <summary>
	/// アセット内のリソースの置き場所("…/"で終わる). 無ければ空文字
	/// </summary>
	public static string GetResPath(int worldId, WorldInfo.eWorldType worldType, int eventId)
	{
		Cworld_master info = GetResInfo(worldId, worldType, eventId);
		return (null != info) ? info.res_path : string.Empty;
	}

	/// <summary>
	/// 通常版が使えなくなるギミック(EGimmickType)の一覧. ワールドマスターの「4,13」のような文字列から作る
	/// </summary>
	public static List<int> GetSpecialGimmickList(int worldId, WorldInfo.eWorldType worldType, int eventId)
	{
		List<int> list = new List<int>();
		Cworld_master info = GetResInfo(worldId, worldType, eventId);
		if (null == info || string.IsNullOrEmpty(info.special_gimick_list_str)) { return list; }

		foreach (string s in info.special_gimick_list_str.Split(','))
		{
			int no;
			// Each piece is trimmed and non-numeric pieces are skipped: "4, 13,x" gives [4, 13].
			if (int.TryParse(s.Trim(), out no))
			{
				list.Add(no);
			}
		}
		return list;
	}

	/// <summary>
	/// 素材アトラスを持つプレハブ(モチーフブロック)のパス
	/// </summary>
	public static string GetMaterialAtlasPath(int worldId, WorldInfo.eWorldType worldType, int eventId)
	{
		// With no matching row the path part is empty, so only the fixed prefab suffix is
		// returned.
		return GetResPath(worldId, worldType, eventId) + "prefab/pz_motif_block";
	}
}

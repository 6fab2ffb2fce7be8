/*
 * Saves and restores a map from integer keys to lists of UserPickel as JSON in player prefs,
 * storing only each item's UniqueId. Load turns the saved ids back into objects from
 * UserInfo.getPickel(). It skips keys that don't parse, and event-world keys whose world is
 * neither in the weekly table nor open. Any exception returns whatever has been rebuilt so far.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class PuzzlePickelSaveData
{
	private static readonly string PREF_KEY = "H5n2zkCngmJiR4KF";
    
	public static Dictionary<int, List<UserPickel>> Load()
	{
		Dictionary<int,List<UserPickel>> userPickelList;
		userPickelList = new Dictionary<int, List<UserPickel>>();

		string json = LocalSaveData.LoadFromPlayerPref(PREF_KEY);
		if (!string.IsNullOrEmpty(json))
		{
			try
			{
				SaveData saveData = LitJson.JsonMapper.ToObject<SaveData>(json);

				// ステージは機能がなくなったためブロックグループのみ特別処理を行っている

				List<UserPickel> stickerList = UserInfo.getPickel();

				List<WorldInfo> eventWorldList = UserInfo.EventWorldList;
				foreach (KeyValuePair<string, List<uint>> pair in saveData.datas)
				{
					int key = 0;
					if (int.TryParse(pair.Key, out key) == false)
					{
						continue;
					}

					int type = 0;
					int world = 0, block = 0;
					UserInfo.ConvertPuzzlePickelKeyToId(key, out world, out block, out type);

					// Only event-type keys are filtered: the key is kept if the weekly table has
					// the world, or if the event world list has it with EventID 0 or an open
					// event.
					if (type == (int)WorldInfo.eWorldType.Event)
					{
						Database.World worldTable = MasterData.World.GetWeekly(world);
						if (worldTable == null)
						{
							WorldInfo worldInfo = eventWorldList.Find(p => p.WorldID == world);
							if (worldInfo == null)
							{
								continue;
							}

							if (worldInfo.EventID != 0 && !EventListMng.IsExistOpenEvent(worldInfo.EventID, false) )
							{
								continue;
							}
						}
					}

					List<UserPickel> pickels = new List<UserPickel>();
					foreach (uint id in pair.Value)
					{
						uint uId = id;
						// Adds null when no item has this id, so positions in the list are kept.
						UserPickel item = stickerList.Find(p => p.UniqueId == uId);
						pickels.Add(item);
					}

					userPickelList[key] = pickels;
				}
			}
			catch (Exception)
			{
				return userPickelList;
			}
		}

		return userPickelList;
	}

	public static void Save(Dictionary<int,List<UserPickel>> pickels)
	{
		SaveData saveData = new SaveData(pickels);
		string json = LitJson.JsonMapper.ToJson(saveData);
		LocalSaveData.SaveAsPlayerPref(PREF_KEY, json);
	}

	public class SaveData
	{
		public Dictionary<string, List<uint>> datas;

		public SaveData()
		{

		}

		public SaveData(Dictionary<int,List<UserPickel>> pickels)
		{
			this.datas = new Dictionary<string, List<uint>>();
			foreach (KeyValuePair<int,List<UserPickel>> pair in pickels)
			{
				// Null entries are written as 0xffffffff so each list keeps its length.
				this.datas[pair.Key.ToString()] = (from i in pair.Value select i == null ? (uint)0xffffffff : i.UniqueId).ToList();
			}
		}
	}
}

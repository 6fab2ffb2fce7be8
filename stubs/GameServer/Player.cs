// Stand-in for the game's server: the in-memory player that user/create makes, and the session
// that user/startLogin hands out.
using System;
using System.Collections.Generic;

namespace GameServer
{
	using LitJson;
	using JsonData = LitJson.JsonData;

	public class Session
	{
		public string Id;
		public int Count;
		public bool Created;		// answered once with session.status CREATE so the client keeps Id
		public Player Player;
	}

	public class OwnPickel
	{
		public int OwnId, PickelId, Level = 1, Exp, Rebirth;
	}

	public class StageRecord
	{
		public int Score, Star, Special1, Special2;
		public bool Cleared;
	}

	public class Player
	{
		public int Id;
		public string UserId, Name = "", Comment = "", InviteCode, Password, DeviceToken = "";
		public int Rank = 1, Exp, Stamina, StaminaMax, Gold, GemFree, GemPay, GachaPt;
		public int FurnitureMax, PickelMax, PickelMaterialMax, FriendMax, FurnitureSetMax, RoomGradeMax = 1, HomeRoomId = 1;
		public long Tutorial, Tutorial2;
		public int InvitedBy, FacebookShow;
		public bool GaveStone;
		public DateTime StaminaTime = DateTime.Now;
		public JsonData Config = Json.Obj("bgm", 100, "se", 100, "payment", 0, "push_stamina", 1, "push_info", 1, "homeicon", 0);
		public Dictionary<int, JsonData> Extcoop = new Dictionary<int, JsonData>();

		public List<OwnPickel> Pickels = new List<OwnPickel>();
		public int NextOwnPickelId = 1;
		public SortedDictionary<int, int> Materials = new SortedDictionary<int, int>();
		public HashSet<int> NewMaterials = new HashSet<int>();
		public SortedDictionary<int, int> Furniture = new SortedDictionary<int, int>();
		public JsonData FurniturePos = Json.Arr(new JsonData[0], x => x);
		public int DoorId = 1;
		public int Ring;	// stage rings, the trade shop's points
		public Dictionary<int, Dictionary<int, int>> BoxDraw = new Dictionary<int, Dictionary<int, int>>();	// gacha id: prize id: drawn
		public Dictionary<int, int> Tickets = new Dictionary<int, int>();
		public Dictionary<int, int> Traded = new Dictionary<int, int>();	// by goods id
		public HashSet<string> Serials = new HashSet<string>();
		public Dictionary<int, HashSet<int>> Answered = new Dictionary<int, HashSet<int>>();	// question id: seq ids
		public Dictionary<string, JsonData> Tokens = new Dictionary<string, JsonData>();	// apiData_EventTokenParts by token
		private DateTime today_;
		private Dictionary<string, int> todayCalls_ = new Dictionary<string, int>();
		public HashSet<int> MissionsClaimed = new HashSet<int>();

		// Stages by "world_type/world_id/event_id/stage_id"; Open holds the playable ones.
		public Dictionary<string, StageRecord> Stages = new Dictionary<string, StageRecord>();
		public HashSet<string> Open = new HashSet<string>();

		public Dictionary<int, int[]> GachaCount = new Dictionary<int, int[]>();	// first, one, five, ten
		public DateTime GemGachaDay, LoginDay, ApplauseDay;
		public int LoginDays;
		public bool LoginStamp;
		public HashSet<int> Claimed = new HashSet<int>();
		public HashSet<int> Applauded = new HashSet<int>();
		public Dictionary<int, DateTime> ApplauseTime = new Dictionary<int, DateTime>();	// when each player (by id) last applauded this one
		public int ApplauseCount;
		public Dictionary<int, int> EventPoints = new Dictionary<int, int>();	// by event id
		public List<JsonData> Presents;	// the present box, filled at its first look
		public HashSet<int> ReadNotices = new HashSet<int>();
		public HashSet<int> CheckedBadges = new HashSet<int>();	// the home badges' attention ids checked
		public Dictionary<string, int> EventState = new Dictionary<string, int>();	// by "event id/what": points used, rewards got, ...

		public static string Key(int type, int world, int eventId, int stage)
		{
			return type + "/" + world + "/" + eventId + "/" + stage;
		}

		public StageRecord Stage(string key)
		{
			StageRecord rec;
			if (!Stages.TryGetValue(key, out rec)) Stages[key] = rec = new StageRecord();
			return rec;
		}

		// Calls of each route made today (daily missions count them).
		public Dictionary<string, int> TodayCalls()
		{
			if (today_ != DateTime.Today)
			{
				today_ = DateTime.Today;
				todayCalls_.Clear();
				MissionsClaimed.Clear();
			}
			return todayCalls_;
		}

		// What a consume item id (GameCommon.eConsumeItem) spends.
		public ref int Point(int consumeItem)
		{
			switch ((GameCommon.eConsumeItem)consumeItem)
			{
			case GameCommon.eConsumeItem.Jem: return ref GemPay;
			case GameCommon.eConsumeItem.Drop: return ref GemFree;
			case GameCommon.eConsumeItem.Gold: return ref Gold;
			case GameCommon.eConsumeItem.GachaP: return ref GachaPt;
			case GameCommon.eConsumeItem.Ring: return ref Ring;
			}
			throw new ApiError(ENetworkCode.eErrorId_Goods_Consume_Item_Not_Enough, "no consume item " + consumeItem);
		}

		// Stamina comes back by one every GameCommon.STAMINA_RECOVERYTIME seconds up to the maximum.
		public void Recover()
		{
			DateTime now = DateTime.Now;
			if (Stamina >= StaminaMax)
			{
				StaminaTime = now;
				return;
			}
			int n = (int)((now - StaminaTime).TotalSeconds / GameCommon.STAMINA_RECOVERYTIME);
			Stamina = Math.Min(StaminaMax, Stamina + n);
			StaminaTime = StaminaTime.AddSeconds(n * GameCommon.STAMINA_RECOVERYTIME);
		}

		// Spends gems: purchase_type 1 paid gems, 2 free gems (ObjectGacha.eStoneType.Jem/FreeJem); too
		// few answer the code the gacha screen reads for a shortage of the stone paid with.
		public void Spend(int purchaseType, int paid, int free)
		{
			if (purchaseType == (int)ObjectGacha.eStoneType.FreeJem)
			{
				if (GemFree < free) throw new ApiError(ENetworkCode.eErrorId_FurnitureCreate_Gold_not_Enough, "not enough free gems");
				GemFree -= free;
			}
			else
			{
				if (GemPay < paid) throw new ApiError(ENetworkCode.eErrorId_FurnitureCreate_Gold_not_Enough, "not enough gems");
				GemPay -= paid;
			}
		}

		public OwnPickel AddPickel(int pickelId, int level)
		{
			OwnPickel p = new OwnPickel { OwnId = NextOwnPickelId++, PickelId = pickelId, Level = Math.Max(1, level) };
			Pickels.Add(p);
			return p;
		}

		public void AddMaterial(int id, int num)
		{
			int have;
			Materials.TryGetValue(id, out have);
			Materials[id] = Math.Min(Math.Max(0, have + num), PickelMaterialMax);
			if (num > 0) NewMaterials.Add(id);
		}

		public JsonData Status()
		{
			Recover();
			return Json.Obj("rank", Rank, "exp", Exp, "stamina", Stamina, "stamina_max", StaminaMax, "star_all", StarAll(false),
				"icon_rank", Rank, "home_room_id", HomeRoomId, "room_grade_max", RoomGradeMax, "gold", Gold,
				"gem_free", GemFree, "gem_pay", GemPay, "gacha_pt", GachaPt, "furniture_max", FurnitureMax,
				"pickel_max", PickelMax, "pickel_material_max", PickelMaterialMax, "friend_max", FriendMax,
				"invite_code", InviteCode, "tutorial_flag", Tutorial, "tutorial_flag2", Tutorial2, "furniture_set_max", FurnitureSetMax);
		}

		// The common "user" block (CAPIData_User) of the answers.
		public JsonData User()
		{
			return Json.Obj("player_id", Id, "os_type", 2, "other_player_id", 0, "name", Name, "message", Comment,
				"review_page", "", "ng_word_flag", 0, "status", Status());
		}

		public int StarAll(bool special, string prefix = "")
		{
			int n = 0;
			foreach (KeyValuePair<string, StageRecord> s in Stages)
			{
				if (!s.Key.StartsWith(prefix)) continue;
				n += special ? s.Value.Special1 + s.Value.Special2 : s.Value.Star;
			}
			return n;
		}

		public JsonData PickelJson(OwnPickel p)
		{
			return Json.Obj("own_pickel_id", p.OwnId, "pickel_id", p.PickelId, "level", p.Level, "awakening_level", 0,
				"exp", p.Exp, "next_exp", 0, "price", 0, "is_event", 0, "pickel_num", 1, "hierarchy_no", 0,
				"rebirth_count", p.Rebirth, "first_level", p.Level, "name", "");
		}

		public JsonData PickelBlock(IEnumerable<OwnPickel> list)
		{
			return Json.List(list, PickelJson, "purchase_type", 0);
		}

		public JsonData MaterialBlock(Master master)
		{
			return Json.List(Materials, m => Json.Obj("material_id", m.Key, "material_num", m.Value,
				"price", Json.Int(master.Row("item_material", m.Key), "sell"), "is_new", NewMaterials.Contains(m.Key) ? 1 : 0));
		}

		public JsonData FurnitureBlock()
		{
			return Json.List(Furniture, f => Json.Obj("furniture_id", f.Key, "furniture_num", f.Value,
				"arrange_num", Arranged(f.Key), "price", 0, "name", ""));
		}

		public int Arranged(int furnitureId)
		{
			int n = 0;
			foreach (JsonData pos in Json.Items(FurniturePos)) if (Json.Int(pos, "furniture_id") == furnitureId && Json.Int(pos, "is_set") != 0) n++;
			return n;
		}

		public JsonData FurniturePosBlock()
		{
			JsonData d = Json.Obj("room_id", HomeRoomId, "door_id", DoorId);
			d["list"] = FurniturePos;
			return d;
		}

		public JsonData RoomBlock()
		{
			return Json.List(new int[] { HomeRoomId }, r => Json.Obj("room_id", r, "grade", RoomGradeMax, "applause_count", ApplauseCount), "room_grade_max", RoomGradeMax);
		}

		// apiData_Friend of this player as another player sees it: whether that player applauded it
		// and sent it a gift today, and when this player last applauded that player.
		public JsonData FriendJson(int status, bool applauded, bool gifted, string applauseTime)
		{
			return Json.Obj("friend_id", Id, "room_id", HomeRoomId, "name", Name, "message", Comment,
				"last_login", LoginDay.ToString("yyyy-MM-dd HH:mm:ss"), "rank", Rank, "status", status, "facebook_id", "",
				"facebook_name", "", "is_today_applause", applauded ? 1 : 0, "is_today_gift", gifted ? 1 : 0, "applause_time", applauseTime,
				"used_pickel", Json.Arr(Pickels.GetRange(0, Math.Min(1, Pickels.Count)), p => Json.Obj("pickel_id", p.PickelId,
					"level", p.Level, "hierarchy_no", 0, "rebirth_count", p.Rebirth)), "door_id", DoorId);
		}
	}
}

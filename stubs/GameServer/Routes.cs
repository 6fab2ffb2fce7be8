// Stand-in for the game's server: the API routes. Each answer is built from the request and the
// player of the session; the calls that change the player change it here.
using System;
using System.Collections.Generic;
using System.Linq;

namespace GameServer
{
	using LitJson;
	using JsonData = LitJson.JsonData;

	public class Routes
	{
		private delegate JsonData Handler(Request r, Session s, Player p);

		// Routes answered before user/create made a player (system/init and user/startLogin need no session).
		private static readonly HashSet<string> NoPlayer = new HashSet<string> { "system/start", "tutorial/tipsListAll",
			"event/listAll", "user/create", "inherit/setPassword", "user/getTokenCountList" };
		private static readonly int[] StoneCost = { 1, 1, 100 };	// gacha point, paid gem, free gem for one gem's worth

		private readonly Server server_;
		private readonly Master master_;
		private readonly JsonData conf_;
		private readonly Dictionary<string, Handler> routes_ = new Dictionary<string, Handler>();
		private readonly Dictionary<string, Session> sessions_ = new Dictionary<string, Session>();
		public readonly Dictionary<int, Player> Players = new Dictionary<int, Player>();
		// Friend links by "a/b": the status (FriendData.eFriendStatus) of b as a sees it.
		private readonly Dictionary<string, int> friends_ = new Dictionary<string, int>();
		private readonly Random random_ = new Random();
		private int nextPlayerId_ = 1;

		public Routes(Server server)
		{
			// Calls that only log or ask for the user block.
			foreach (string route in new[] { "user/logSNS", "user/setBirthday", "tutorial/listAll", "puzzle/review", "furniture/catalog" })
				routes_[route] = (r, s, p) => null;
			server_ = server;
			master_ = server.Master;
			conf_ = master_.Server;
			AddSystem();
			AddPuzzle();
			AddItems();
			AddGacha();
			AddHome();
			AddFriend();
			AddEvent();
		}

		public JsonData Call(string route, Request r, ref Session session)
		{
			Handler handler;
			if (!routes_.TryGetValue(route, out handler)) throw Bad("unknown route " + route);
			if (route == "user/startLogin") session = NewSession(null);
			else if (route != "system/init")
			{
				string id = r.Str("session", "id");
				if (!sessions_.TryGetValue(id, out session)) throw new ApiError(ENetworkCode.eErrorId_Session_has_Expired, "unknown session");
				session.Count++;
				int playerId = r.Int("user", "player_id");
				if (session.Player != null && playerId != 0 && playerId != session.Player.Id) throw new ApiError(ENetworkCode.eErrorId_Session_has_Expired, "unknown player " + playerId);
				if (session.Player == null && !NoPlayer.Contains(route)) throw new ApiError(ENetworkCode.eErrorId_Session_has_Expired, "no player in this session");
			}
			JsonData answer = handler(r, session, session != null ? session.Player : null);
			// The daily missions count the calls accepted: not a refused applause (its answer names no
			// other player, as FriendRoom reads it).
			if (session != null && session.Player != null && !(route == "applause/send" && Json.Int(Json.Get(answer, "user"), "other_player_id") == 0))
				session.Player.TodayCalls()[route] = Count(session.Player.TodayCalls(), route) + 1;
			if (answer == null) answer = new JsonData();
			if (session != null && session.Player != null && !answer.ContainsKey("user")) answer["user"] = session.Player.User();
			return answer;
		}

		private static ApiError Bad(string message)
		{
			return new ApiError(ENetworkCode.JSON_PARSE_ERROR, message);
		}

		private static JsonData Obj(params object[] kv) { return Json.Obj(kv); }
		private int Conf(string key) { return Json.Int(conf_, key); }

		private Session NewSession(Player player)
		{
			Session s = new Session { Id = Guid.NewGuid().ToString("N"), Created = true, Player = player };
			sessions_[s.Id] = s;
			return s;
		}

		#region system / user
		private void AddSystem()
		{
			routes_["system/init"] = (r, s, p) => Obj("recvSystemInit", Obj("run_level", 1, "access_type", 0,
				"asset_path", server_.ApiPath.Replace(Server.API_PATH, Server.ASSETS_PATH), "api_path", server_.ApiPath, "config_list", Json.Get(conf_, "config_list")));
			routes_["system/start"] = (r, s, p) =>
			{
				JsonData system = Obj("url_master_json", server_.MasterUrl, "url_assets", server_.BaseUrl + Server.ASSETS_PATH, "svr_sw", 0);
				foreach (string name in new[] { "kiyaku", "shikin", "tokutei", "contact", "help", "credit", "copyright" }) system["url_" + name] = server_.BaseUrl + "web/" + name;
				system["url_movie"] = server_.BaseUrl + Server.MOVIE_PATH;
				return Obj("system", system);
			};
			routes_["user/startLogin"] = (r, s, p) =>
			{
				p = Players.Values.FirstOrDefault(x => x.UserId == r.Str("user", "user_id") && r.Str("user", "user_id") != "");
				if (p != null) Login(p);
				s.Player = p;
				return Obj("user", p != null ? p.User() : Obj("player_id", 0), "config", (p ?? new Player()).Config,
					"system", Obj("info", Json.Get(conf_, "system_info")));
			};
			routes_["user/create"] = (r, s, p) =>
			{
				string userId = r.Str("user", "user_id");
				if (userId == "") throw Bad("no user_id");
				if (p == null && Players.Values.Any(x => x.UserId == userId)) throw Bad("user_id already has a player");
				if (p == null) s.Player = p = NewPlayer(userId);
				s.Created = true;
				return null;
			};
			routes_["user/statusAll"] = (r, s, p) => Obj("pickel", p.PickelBlock(p.Pickels), "material", p.MaterialBlock(master_),
				"furniturePos", p.FurniturePosBlock(), "room", p.RoomBlock(), "world", WorldBlock(p, (int)WorldInfo.eWorldType.Normal), "furniture", p.FurnitureBlock(),
				"scoreBonus", Obj("rank_bonus", p.Rank * Json.Int(Json.Get(conf_, "score_bonus"), "rank"), "furniture_bonus", Json.Int(Json.Get(conf_, "score_bonus"), "furniture")));
			routes_["user/invite"] = (r, s, p) =>
			{
				Player inviter = Players.Values.FirstOrDefault(x => x.InviteCode == Json.Str(Json.Get(r["user"], "status"), "invite_code"));
				if (p.InvitedBy != 0) throw new ApiError(ENetworkCode.eErrorId_UserInvite_Your_Already_Invited, "already invited", 0);
				if (inviter == null || inviter == p) throw new ApiError(ENetworkCode.eErrorId_UserInvite_Code_Not_Exist, "no such invite code", 0);
				p.InvitedBy = inviter.Id;
				return null;
			};
			routes_["user/logMovie"] = (r, s, p) => Obj("log", Obj("file_name", r.Str("log", "file_name")));
			routes_["user/loginBonusList"] = (r, s, p) =>
			{
				JsonData list = Json.Arr(Json.Items(Json.Get(conf_, "login_bonus")), b => Obj("day", Json.Int(b, "day"), "type", Json.Int(b, "type"),
					"item_id", Json.Int(b, "item_id"), "num", Json.Int(b, "num"), "no", Json.Int(b, "day"), "event_id", 0, "level", 1, "is_get", Json.Int(b, "day") <= BonusDay(p)));
				JsonData answer = Obj("lbonus", Obj("days", BonusDay(p), "stamp", p.LoginStamp ? BonusDay(p) : 0, "list", list), "gacha", GachaBadge(p));
				p.LoginStamp = false;
				return answer;
			};
			routes_["user/recoveryStamina"] = (r, s, p) =>
			{
				p.Recover();
				p.Spend(r.Int("user", "purchase_type"), Conf("stamina_gem"), UserInfo.GetNeedFreeJemNum_OnClient(UserInfo.eUseFreeJem_OnClient.HealStamina));
				p.Stamina += p.StaminaMax;
				return null;
			};
			routes_["user/setDeviceToken"] = (r, s, p) => { p.DeviceToken = r.Str("user", "device_token"); return null; };
			routes_["user/setExtcoop"] = (r, s, p) =>
			{
				JsonData coop = Json.Get(r["user"], "extcoop");
				if (Json.Int(coop, "is_coop") != 0) p.Extcoop[Json.Int(coop, "extcoop_id")] = coop;
				else p.Extcoop.Remove(Json.Int(coop, "extcoop_id"));
				return null;
			};
			routes_["user/setName"] = (r, s, p) => SetProfile(p, r.Str("user", "name"), p.Comment, p.FacebookShow);
			routes_["user/setProfile"] = (r, s, p) => SetProfile(p, r.Str("user", "name"), r.Str("user", "message"), r.Int("user", "facebook_show_flg"));
			routes_["user/getTokenCountList"] = (r, s, p) => Obj("token", Obj("token_list", Json.Arr(p != null ? p.Tokens.Values : null, x => x)));
			routes_["user/setTokenCount"] = (r, s, p) =>
			{
				string token = r.Str("token", "token");
				JsonData t = p.Tokens.ContainsKey(token) ? p.Tokens[token] : p.Tokens[token] = Obj("id", p.Tokens.Count + 1, "token", token);
				t["last_event_id"] = r.Int("token", "event_id");
				t["count"] = r.Int("token", "token_count");
				return null;
			};
			routes_["inherit/getPassword"] = (r, s, p) =>
			{
				if (p.Password == null) p.Password = (p.Id * 7919 + random_.Next(100000, 999999)).ToString("x8");
				JsonData user = p.User();
				user["inherit"] = Obj("password", p.Password, "result", 0);
				return Obj("user", user);
			};
			routes_["inherit/setPassword"] = (r, s, p) =>
			{
				string password = Json.Str(Json.Get(r["user"], "inherit"), "password");
				Player old = Players.Values.FirstOrDefault(x => x.Password != null && x.Password == password && x != p);
				if (old == null) throw new ApiError(ENetworkCode.eErrorId_InheritSetPassword_Not_Exist, "no such password", 0);
				foreach (Player own in Players.Values.Where(x => x.UserId == r.Str("user", "user_id"))) own.UserId = null;
				old.UserId = r.Str("user", "user_id");
				old.Password = null;
				s.Player = old;
				return null;
			};
			routes_["config/setStatus"] = (r, s, p) =>
			{
				foreach (string key in new[] { "bgm", "se", "payment", "push_stamina", "push_info", "homeicon" }) p.Config[key] = r.Int("config", key);
				return null;
			};
			routes_["serial/setCode"] = (r, s, p) =>
			{
				// status 0: given, with the data's message; 1: unknown or already used. A code of no
				// campaign is taken from any screen (the options screen sends campaign "info").
				JsonData serial = Json.Items(Json.Get(conf_, "serial")).FirstOrDefault(x => Json.Str(x, "serial_code") == r.Str("serial", "serial_code")
					&& (Json.Str(x, "campaign_code") == "" || Json.Str(x, "campaign_code") == r.Str("serial", "campaign_code")));
				bool given = serial != null && p.Serials.Add(Json.Str(serial, "serial_code"));
				if (given) Give(p, Json.Int(serial, "type"), Json.Int(serial, "item_id"), Json.Int(serial, "num"));
				return Obj("serial", Obj("serial_code", r.Str("serial", "serial_code"), "campaign_code", r.Str("serial", "campaign_code"), "status", given ? 0 : 1,
					"message", given ? Json.Str(serial, "message") : serial != null ? "This serial code was already used." : "This serial code does not exist."));
			};
			routes_["tutorial/setAchieve"] = (r, s, p) =>
			{
				JsonData status = Json.Get(r["user"], "status");
				p.Tutorial = Json.Long(status, "tutorial_flag");
				p.Tutorial2 = Json.Long(status, "tutorial_flag2");
				return null;
			};
			routes_["tutorial/tipsListAll"] = (r, s, p) => Obj("tips", Obj("list", Json.Get(conf_, "tips")));
			routes_["tutorial/giveStone"] = (r, s, p) =>
			{
				if (!p.GaveStone) p.GemFree += Conf("tutorial_stone");
				p.GaveStone = true;
				return null;
			};
		}

		private Player NewPlayer(string userId)
		{
			JsonData c = Json.Get(conf_, "player");
			Player p = new Player { Id = nextPlayerId_++, UserId = userId, Stamina = Json.Int(c, "stamina"),
				StaminaMax = Json.Int(c, "stamina"), Gold = Json.Int(c, "gold"), GemFree = Json.Int(c, "gem_free"), GemPay = Json.Int(c, "gem_pay"),
				FurnitureMax = Json.Int(c, "furniture_max"), PickelMax = Json.Int(c, "pickel_max"), PickelMaterialMax = Json.Int(c, "pickel_material_max"),
				FriendMax = Json.Int(c, "friend_max"), FurnitureSetMax = Json.Int(c, "furniture_set_max") };
			p.InviteCode = (100000 + p.Id).ToString();
			foreach (JsonData pk in Json.Items(Json.Get(c, "pickel"))) p.AddPickel(Json.Int(pk, "pickel_id"), Json.Int(pk, "level"));
			p.Ring = Json.Int(c, "ring");
			foreach (JsonData t in Json.Items(Json.Get(c, "ticket"))) p.Tickets[Json.Int(t, "ticket_id")] = Json.Int(t, "num");
			foreach (JsonData f in Json.Items(Json.Get(c, "furniture_pos")))
			{
				JsonData pos = JsonMapper.ToObject(f.ToJson());
				pos["room_id"] = p.HomeRoomId;
				p.FurniturePos.Add(pos);
				p.Furniture[Json.Int(f, "furniture_id")] = Count(p.Furniture, Json.Int(f, "furniture_id")) + 1;
			}
			// The first stage of each first world is open (map/worldInfo shows its world unlocked).
			foreach (JsonData w in Json.Items(Json.Get(master_.Table("world"), "normal")).Take(1))
				foreach (JsonData st in Json.Items(Json.Get(w, "stage")).Take(1)) p.Open.Add(Player.Key((int)WorldInfo.eWorldType.Normal, Json.Int(w, "world_id"), 0, Json.Int(st, "id")));
			Players[p.Id] = p;
			Login(p);
			return p;
		}

		// A new day's first login counts one more login bonus day and gives that day's bonus.
		private void Login(Player p)
		{
			if (p.LoginDay.Date == DateTime.Today) return;
			p.LoginDay = DateTime.Now;
			p.LoginDays++;
			p.LoginStamp = true;
			foreach (JsonData b in Json.Items(Json.Get(conf_, "login_bonus")))
				if (Json.Int(b, "day") == BonusDay(p)) Give(p, Json.Int(b, "type"), Json.Int(b, "item_id"), Json.Int(b, "num"));
		}

		private int BonusDay(Player p)
		{
			int n = Math.Max(1, Json.Get(conf_, "login_bonus").Count);
			return (p.LoginDays - 1) % n + 1;
		}

		// A present of GameCommon.eGoodType.
		private void Give(Player p, int type, int id, int num)
		{
			switch ((GameCommon.eGoodType)type)
			{
			case GameCommon.eGoodType.eGold: p.Gold += num; break;
			case GameCommon.eGoodType.eStone: p.GemPay += num; break;
			case GameCommon.eGoodType.eDROP: p.GemFree += num; break;
			case GameCommon.eGoodType.ePickel: for (int i = 0; i < num; i++) p.AddPickel(id, 1); break;
			case GameCommon.eGoodType.eFurniture: p.Furniture[id] = Count(p.Furniture, id) + num; break;
			case GameCommon.eGoodType.ePickelMaterial: p.AddMaterial(id, num); break;
			}
		}

		private static int Count<TKey>(IDictionary<TKey, int> d, TKey id)
		{
			int n;
			d.TryGetValue(id, out n);
			return n;
		}

		// ng_word_flag: 0 accepted, 2 an NG word, 3 empty or too long.
		private JsonData SetProfile(Player p, string name, string comment, int facebookShow)
		{
			int flag = 0;
			if (name.Trim() == "" || Util.CalcCharCount(name) > Conf("name_max") || Util.CalcCharCount(comment) > Conf("message_max")) flag = 3;
			else if (Json.Items(Json.Get(conf_, "ng_words")).Any(w => name.Contains((string)w) || comment.Contains((string)w))) flag = 2;
			if (flag == 0)
			{
				p.Name = name;
				p.Comment = comment;
				p.FacebookShow = facebookShow;
			}
			JsonData user = p.User();
			user["ng_word_flag"] = flag;
			return Obj("user", user);
		}
		#endregion

		#region map / puzzle
		// The worlds of a world type (WorldInfo.eWorldType) in the "world" master; event worlds (with
		// the weekly world, event 1) while their event runs. Kids worlds are named by "id".
		private IEnumerable<JsonData> Worlds(int type)
		{
			JsonData table = master_.Table("world");
			switch ((WorldInfo.eWorldType)type)
			{
			case WorldInfo.eWorldType.Kids: return Json.Items(Json.Get(table, "kids"));
			case WorldInfo.eWorldType.WeeklyChallange: return Json.Items(Json.Get(table, "weekly_challenge"));
			case WorldInfo.eWorldType.Event: return Json.Items(Json.Get(table, "weekly")).Concat(Json.Items(Json.Get(table, "event"))
				.Where(w => Json.Items(events_).Any(e => Json.Int(e, "event_id") == Json.Int(w, "event_id") && Running(e))));
			}
			return Json.Items(Json.Get(table, "normal"));
		}

		private static int WorldId(JsonData w) { return Json.Int(w, "world_id", Json.Int(w, "id")); }

		// A stage is open when cleared into or the first stage of a world other than a normal one.
		private bool IsOpen(Player p, int type, JsonData w, JsonData st)
		{
			return p.Open.Contains(Player.Key(type, WorldId(w), Json.Int(w, "event_id"), Json.Int(st, "id")))
				|| (type != (int)WorldInfo.eWorldType.Normal && st == Json.Items(Json.Get(w, "stage")).First());
		}

		// The worlds of a type with their type; type 0 (None) asks for the worlds of every type.
		private IEnumerable<KeyValuePair<int, JsonData>> TypedWorlds(int type)
		{
			return (type == (int)WorldInfo.eWorldType.None ? new[] { (int)WorldInfo.eWorldType.Normal, (int)WorldInfo.eWorldType.Kids, (int)WorldInfo.eWorldType.Event, (int)WorldInfo.eWorldType.WeeklyChallange } : new[] { type }).SelectMany(t => Worlds(t).Select(w => new KeyValuePair<int, JsonData>(t, w)));
		}

		private JsonData WorldBlock(Player p, int type)
		{
			return Json.List(TypedWorlds(type), tw =>
			{
				JsonData w = tw.Value;
				int id = WorldId(w);
				string prefix = tw.Key + "/" + id + "/" + Json.Int(w, "event_id") + "/";
				bool open = Json.Items(Json.Get(w, "stage")).Any(st => IsOpen(p, tw.Key, w, st));
				return Obj("world_id", id, "world_type", tw.Key, "event_id", Json.Int(w, "event_id"), "unlock_flag", open ? 0 : 1, "star_all", p.StarAll(false, prefix),
					"special_star_all", p.StarAll(true, prefix), "world_name", id, "furniture_image", "", "is_stage_select", 1, "play_stamina", Conf("play_stamina"));
			}, "world_type", type, "furniture_image_url", server_.BaseUrl + "furniture/");
		}

		private JsonData StageBlock(Player p, int type, int worldId, int eventId, bool all)
		{
			List<JsonData> list = new List<JsonData>();
			foreach (JsonData w in Worlds(type))
			{
				int id = WorldId(w);
				if ((!all && id != worldId) || (type == (int)WorldInfo.eWorldType.Event && Json.Int(w, "event_id") != eventId)) continue;
				foreach (JsonData st in Json.Items(Json.Get(w, "stage")))
				{
					string key = Player.Key(type, id, Json.Int(w, "event_id"), Json.Int(st, "id"));
					StageRecord rec = p.Stages.ContainsKey(key) ? p.Stages[key] : new StageRecord();
					list.Add(Obj("world_id", id, "event_id", eventId, "stage_id", Json.Int(st, "id"), "score", rec.Score, "star", rec.Star,
						"special_star1", rec.Special1, "special_star2", rec.Special2, "unlock_flag", IsOpen(p, type, w, st) ? 0 : 1));
				}
			}
			return Json.List(list, x => x, "world_id", worldId, "world_type", type, "event_id", eventId);
		}

		// The world master row of a puzzle block's world, null when it is not served.
		private JsonData PlayWorld(Request r)
		{
			return Worlds(r.Int("puzzle", "world_type")).FirstOrDefault(w => WorldId(w) == r.Int("puzzle", "world_id") && Json.Int(w, "event_id") == r.Int("puzzle", "event_id"));
		}

		// The stage of a puzzle block; it must be open to the player. A world not served (an ended
		// event's) answers the code the stage select reads as the event's end; a locked stage
		// another code, which takes it back to the pickel choice.
		private string PlayStage(Request r, Player p)
		{
			string key = Player.Key(r.Int("puzzle", "world_type"), r.Int("puzzle", "world_id"), r.Int("puzzle", "event_id"), r.Int("puzzle", "stage_id"));
			if (PlayWorld(r) == null) throw new ApiError(ENetworkCode.eErrorId_EventTimeOver, "world of stage " + key + " is not served");
			JsonData st = Json.Items(Json.Get(PlayWorld(r), "stage")).FirstOrDefault(x => Json.Int(x, "id") == r.Int("puzzle", "stage_id"));
			if (st == null || !IsOpen(p, r.Int("puzzle", "world_type"), PlayWorld(r), st)) throw new ApiError(ENetworkCode.eErrorId_Pickel_Gacha_Consume_Item_not_Enough, "stage " + key + " is not open");
			return key;
		}

		private void AddPuzzle()
		{
			routes_["map/worldInfo"] = (r, s, p) => Obj("world", WorldBlock(p, r.Int("world", "world_type")), "event0", Json.List(Json.Items(events_)
				.Where(e => TypedWorlds(r.Int("world", "world_type")).Any(tw => Json.Int(tw.Value, "event_id") == Json.Int(e, "event_id"))), e => EventJson(e, p, 0), "ver", "", "url", ""));
			routes_["map/stageInfo"] = (r, s, p) => Obj("stage", StageBlock(p, r.Int("stage", "world_type"), r.Int("stage", "world_id"), r.Int("stage", "event_id"), false));
			routes_["map/getOpenStage"] = (r, s, p) => Obj("stage", StageBlock(p, r.Int("stage", "world_type"), 0, r.Int("stage", "event_id"), true));
			routes_["puzzle/start"] = (r, s, p) =>
			{
				PlayStage(r, p);
				p.Recover();
				if (p.Stamina < Conf("play_stamina")) throw new ApiError(ENetworkCode.eErrorId_Pickel_Gacha_Consume_Item_not_Enough, "not enough stamina");
				if (p.Stamina >= p.StaminaMax) p.StaminaTime = DateTime.Now;
				p.Stamina -= Conf("play_stamina");
				return Obj("puzzle", Json.Get(conf_, "puzzle"));
			};
			routes_["puzzle/goal"] = (r, s, p) =>
			{
				string key = PlayStage(r, p);
				StageRecord rec = p.Stage(key);
				rec.Cleared = true;
				rec.Score = Math.Max(rec.Score, r.Int("puzzle", "score"));
				rec.Star = Math.Max(rec.Star, Math.Min(3, r.Int("puzzle", "star")));
				rec.Special1 |= r.Int("puzzle", "special_star1") != 0 ? 1 : 0;
				rec.Special2 |= r.Int("puzzle", "special_star2") != 0 ? 1 : 0;
				p.Gold += Math.Max(0, r.Int("puzzle", "gold"));
				p.GachaPt += Math.Max(0, r.Int("puzzle", "gacha_pt"));
				AddExp(p, Math.Max(0, r.Int("puzzle", "exp")));
				foreach (JsonData m in r.List("material")) p.AddMaterial(Json.Int(m, "material_id"), Math.Max(0, Json.Int(m, "material_num")));
				foreach (JsonData pk in r.List("pickel")) for (int i = 0; i < Json.Int(pk, "pickel_num"); i++) p.AddPickel(Json.Int(pk, "pickel_id"), 1);
				OpenNext(p, r.Int("puzzle", "world_type"), r.Int("puzzle", "world_id"), r.Int("puzzle", "event_id"), r.Int("puzzle", "stage_id"));
				JsonData answer = Obj("material", p.MaterialBlock(master_), "world", WorldBlock(p, r.Int("puzzle", "world_type")));
				GoalEvent(r, p, key, answer);
				return answer;
			};
			routes_["puzzle/giveup"] = (r, s, p) => { PlayStage(r, p); return null; };
			routes_["puzzle/useGem"] = (r, s, p) =>
			{
				PlayStage(r, p);
				p.Spend(r.Int("user", "purchase_type"), Conf("continue_gem"), UserInfo.GetNeedFreeJemNum_OnClient(UserInfo.eUseFreeJem_OnClient.RetryPuzzle));
				return null;
			};
		}

		// Exp of the rank table "rank": rankexp is what the current rank needs for the next one.
		private void AddExp(Player p, int exp)
		{
			p.Exp += exp;
			for (JsonData row = master_.Row("rank", p.Rank); row != null && master_.Row("rank", p.Rank + 1) != null && p.Exp >= Json.Int(row, "rankexp"); row = master_.Row("rank", p.Rank))
			{
				p.Exp -= Json.Int(row, "rankexp");
				p.Rank++;
				p.Recover();
				p.Stamina = Math.Max(p.Stamina, p.StaminaMax);
			}
		}

		// Clearing a stage opens the next one, and the last stage of a world the next world's first
		// (of the same event).
		private void OpenNext(Player p, int type, int worldId, int eventId, int stageId)
		{
			List<string> order = new List<string>();
			foreach (JsonData w in Worlds(type).Where(x => Json.Int(x, "event_id") == eventId))
				foreach (JsonData st in Json.Items(Json.Get(w, "stage"))) order.Add(Player.Key(type, WorldId(w), eventId, Json.Int(st, "id")));
			int i = order.IndexOf(Player.Key(type, worldId, eventId, stageId));
			if (i >= 0 && i + 1 < order.Count) p.Open.Add(order[i + 1]);
		}
		#endregion

		#region pickel / material / furniture
		private OwnPickel Own(Player p, int ownId)
		{
			OwnPickel own = p.Pickels.Find(x => x.OwnId == ownId);
			if (own == null) throw new ApiError(ENetworkCode.eErrorId_Pickel_Gacha_Player_Pickel_Not_Exist, "no pickel " + ownId);
			return own;
		}

		// A level table as UserPickel reads it: the pickel master's row of that table, column of the level.
		private int LevelTable(string name, OwnPickel own)
		{
			JsonData table = Json.Get(master_.Rows(name).ElementAtOrDefault(Json.Int(master_.Row("pickel", own.PickelId), name) - 1), "table");
			return (table != null && own.Level >= 1 && own.Level <= table.Count) ? (int)table[own.Level - 1] : 0;
		}

		private void Extend(Player p, int purchaseType, ref int max, int limit)
		{
			if (max + Conf("extend_num") > limit) throw Bad("extended to the limit");
			p.Spend(purchaseType, Conf("extend_gem"), Conf("extend_gem"));
			max += Conf("extend_num");
		}

		private void AddItems()
		{
			routes_["pickel/listAll"] = (r, s, p) => Obj("pickel", p.PickelBlock(p.Pickels), "ticket", TicketBlock(p));
			routes_["pickel/extend"] = (r, s, p) => { Extend(p, r.Int("pickel", "purchase_type"), ref p.PickelMax, UserInfo.PICKEL_LIMIT); return null; };
			routes_["pickel/grow"] = (r, s, p) =>
			{
				// The first pickel listed, below its level_max, pays its consumption (UserPickel.GoldCost)
				// and takes the exp the others give (UserPickel.GainExp, times a running combine-up
				// campaign's exp_rate), which are used up; each NextExp (pickelgrow) it reaches is one level.
				List<OwnPickel> list = r.List("pickel").Select(x => Own(p, Json.Int(x, "own_pickel_id"))).Distinct().ToList();
				if (list.Count < 2) throw Bad("nothing to grow with");
				OwnPickel grown = list[0];
				int max = Json.Int(master_.Row("pickel", grown.PickelId), "level_max", int.MaxValue);
				if (grown.Level >= max) throw Bad("pickel " + grown.OwnId + " is at its top level");
				if (p.Gold < LevelTable("consumption", grown)) throw new ApiError(ENetworkCode.eErrorId_FurnitureCreate_Gold_not_Enough, "not enough gold");
				p.Gold -= LevelTable("consumption", grown);
				JsonData campaign = Json.Items(events_).FirstOrDefault(e => Json.Int(e, "event_kind") == (int)eEventKind.Campaign && Json.Int(e, "campaign_kind") == (int)eCampaignKind.CombineUp && Running(e));
				grown.Exp += (int)(list.Skip(1).Sum(used => LevelTable("pickelexp", used)) * (campaign == null ? 1.0f : Json.Int(campaign, "exp_rate") / 100.0f));
				foreach (OwnPickel used in list.Skip(1)) p.Pickels.Remove(used);
				for (int next = LevelTable("pickelgrow", grown); grown.Level < max && next > 0 && grown.Exp >= next; next = LevelTable("pickelgrow", grown))
				{
					grown.Exp -= next;
					grown.Level++;
				}
				return Obj("pickel", p.PickelBlock(list.Take(1)));
			};
			routes_["pickel/sell"] = (r, s, p) =>
			{
				List<OwnPickel> list = r.List("pickel").Select(x => Own(p, Json.Int(x, "own_pickel_id"))).Distinct().ToList();
				foreach (OwnPickel own in list)
				{
					// Sale price as UserPickel.SellValue reads it: pickelsell row of the pickel, column of its level.
					JsonData table = Json.Get(master_.Rows("pickelsell").ElementAtOrDefault(Json.Int(master_.Row("pickel", own.PickelId), "pickelsell") - 1), "table");
					p.Gold += (table != null && own.Level <= table.Count) ? (int)table[own.Level - 1] : 0;
					p.Pickels.Remove(own);
				}
				return null;
			};
			routes_["material/listAll"] = (r, s, p) =>
			{
				JsonData answer = Obj("material", p.MaterialBlock(master_));
				p.NewMaterials.Clear();
				return answer;
			};
			routes_["material/sell"] = (r, s, p) =>
			{
				foreach (JsonData m in r.List("material"))
				{
					int id = Json.Int(m, "material_id"), num = Json.Int(m, "material_num");
					if (num <= 0 || Count(p.Materials, id) < num) throw Bad("not enough of material " + id);
					p.AddMaterial(id, -num);
					p.Gold += Json.Int(master_.Row("item_material", id), "sell") * num;
				}
				return Obj("material", p.MaterialBlock(master_));
			};
			routes_["furniture/create"] = (r, s, p) =>
			{
				foreach (JsonData f in r.List("furniture"))
				{
					int id = Json.Int(f, "furniture_id");
					JsonData row = master_.Row("furniture", id);
					if (row == null) throw Bad("no furniture " + id);
					if (p.Furniture.Values.Sum() >= p.FurnitureMax) throw Bad("furniture is full");
					if (p.Gold < Json.Int(row, "moneycost")) throw new ApiError(ENetworkCode.eErrorId_FurnitureCreate_Gold_not_Enough, "not enough gold");
					for (int i = 1; i <= 6; i++)
						if (Count(p.Materials, Json.Int(row, "material_" + i)) < Json.Int(row, "material_value_" + i)) throw Bad("not enough of material " + Json.Int(row, "material_" + i));
					for (int i = 1; i <= 6; i++)
						if (Json.Int(row, "material_" + i) > 0) p.AddMaterial(Json.Int(row, "material_" + i), -Json.Int(row, "material_value_" + i));
					p.Gold -= Json.Int(row, "moneycost");
					p.Furniture[id] = Count(p.Furniture, id) + 1;
				}
				return Obj("furniture", p.FurnitureBlock(), "material", p.MaterialBlock(master_));
			};
			routes_["furniture/extend"] = (r, s, p) => { Extend(p, r.Int("user", "purchase_type"), ref p.FurnitureMax, UserInfo.FurnitureExtendMax); return null; };
			routes_["furniture/getPos"] = (r, s, p) =>
			{
				int other = r.Int("user", "other_player_id");
				Player owner = other == 0 ? p : Players.ContainsKey(other) ? Players[other] : null;
				if (owner == null) throw new ApiError(ENetworkCode.eErrorId_FriendSearch_Player_not_Found, "no player " + other);
				JsonData user = p.User();
				user["other_player_id"] = owner.Id;
				return Obj("user", user, "furniturePos", owner.FurniturePosBlock(), "room", owner.RoomBlock());
			};
			routes_["furniture/sell"] = (r, s, p) =>
			{
				foreach (JsonData f in r.List("furniture"))
				{
					int id = Json.Int(f, "furniture_id"), num = Json.Int(f, "furniture_num");
					if (num <= 0 || Count(p.Furniture, id) - p.Arranged(id) < num) throw Bad("not enough unplaced furniture " + id);
					p.Furniture[id] -= num;
					if (p.Furniture[id] == 0) p.Furniture.Remove(id);
					p.Gold += Json.Int(master_.Row("furniture", id), "sell") * num;
				}
				return Obj("furniture", p.FurnitureBlock());
			};
			routes_["furniture/update"] = (r, s, p) =>
			{
				// The client sends the changed pieces only: they replace the stored ones of the same set_furniture_id.
				List<JsonData> list = Json.Items(Json.Get(r["furniturePos"], "list")).ToList();
				JsonData room = Json.Arr(Json.Items(p.FurniturePos).Where(f => !list.Any(x => Json.Int(x, "set_furniture_id") == Json.Int(f, "set_furniture_id"))).Concat(list), x => x);
				foreach (IGrouping<int, JsonData> set in Json.Items(room).Where(f => Json.Int(f, "is_set") != 0).GroupBy(f => Json.Int(f, "furniture_id")))
					if (set.Count() > Count(p.Furniture, set.Key)) throw Bad("furniture " + set.Key + " is not owned so many times");
				p.FurniturePos = room;
				p.DoorId = Math.Max(1, r.Int("furniturePos", "door_id"));
				return null;
			};
		}
		#endregion

		#region gacha / shop / trade
		private JsonData Gacha(int id)
		{
			JsonData g = Json.Items(Json.Get(conf_, "gacha")).FirstOrDefault(x => Json.Int(x, "gacha_id") == id);
			if (g == null) throw new ApiError(ENetworkCode.eErrorId_GachaID_not_Found, "no gacha " + id);
			return g;
		}

		// Whether now is within a data row's start_date and end_date.
		private static bool InTime(JsonData row)
		{
			DateTime now = DateTime.Now;
			return Common.ConvertToDateTime(Json.Str(row, "start_date"), DateTime.MinValue) <= now && now < Common.ConvertToDateTime(Json.Str(row, "end_date"), DateTime.MaxValue);
		}

		private int[] GachaCount(Player p, int id)
		{
			if (!p.GachaCount.ContainsKey(id)) p.GachaCount[id] = new int[4];
			return p.GachaCount[id];
		}

		private JsonData GachaBadge(Player p)
		{
			return Obj("gacha_cost", Conf("gacha_badge_cost"), "sale_flg", 0, "jem_once_a_day_is_execute", p.GemGachaDay == DateTime.Today ? 1 : 0);
		}

		// The gacha as apiData_Gacha with this player's counts.
		private JsonData GachaJson(Player p, JsonData g)
		{
			JsonData d = Obj();
			foreach (string key in g.Keys) if (key != "prize" && key != "rarity" && key != "box") d[key] = g[key];
			int[] count = GachaCount(p, Json.Int(g, "gacha_id"));
			d["gacha_first"] = count[0];
			d["now_try_count_one"] = count[1];
			d["now_try_count_five"] = count[2];
			d["now_try_count_ten"] = count[3];
			d["gacha_count"] = count[1] + count[2] + count[3];
			d["jem_once_a_day_is_execute"] = p.GemGachaDay == DateTime.Today ? 1 : 0;
			d["ticket_own_count"] = Count(p.Tickets, Json.Int(g, "ticket_id"));
			return d;
		}

		// A box gacha's draws so far by prize (null for other gachas), and what is left of a prize.
		private static Dictionary<int, int> Box(Player p, JsonData g)
		{
			if (Json.Int(g, "box_id") == 0) return null;
			if (!p.BoxDraw.ContainsKey(Json.Int(g, "gacha_id"))) p.BoxDraw[Json.Int(g, "gacha_id")] = new Dictionary<int, int>();
			return p.BoxDraw[Json.Int(g, "gacha_id")];
		}

		private static int Left(Dictionary<int, int> box, JsonData prize)
		{
			return box == null ? Math.Max(1, Json.Int(prize, "weight")) : Json.Int(prize, "get_possible_count") - Count(box, Json.Int(prize, "prize_id"));
		}

		// Draws num pickels paid with the gacha's ticket, or the stone type (ObjectGacha.eStoneType) as
		// the screen prices it; stone -1: paid by pay (exchange draw, giving up freed pickels), once
		// every check has passed. A box gacha draws from what is left in its box.
		private JsonData Draw(Request r, Player p, int stone, Func<JsonData, bool> prizeFilter, Action pay = null, int freed = 0)
		{
			JsonData g = Gacha(r.Int("gacha", "gacha_id"));
			// A gacha with sale schedules ("gacha_sale") is drawn only within one of them.
			IEnumerable<JsonData> sale = Json.Items(Json.Get(conf_, "gacha_sale")).Where(x => Json.Int(x, "gacha_id") == Json.Int(g, "gacha_id"));
			if (!InTime(g) || (sale.Any() && !sale.Any(InTime))) throw new ApiError(ENetworkCode.eErrorId_GachaTime_Ended, "gacha " + Json.Int(g, "gacha_id") + " is not on sale");
			int num = r.Int("gacha", "num");
			int kind = Array.IndexOf(new[] { 0, 1, 5, 10 }, num);
			if (kind < 1) throw Bad("draw count " + num);
			int[] count = GachaCount(p, Json.Int(g, "gacha_id"));
			int limit = Json.Int(g, new[] { "", "try_count_one", "try_count_five", "try_count_ten" }[kind]);
			if (limit > 0 && count[kind] >= limit) throw new ApiError(ENetworkCode.eErrorId_Gacha_Try_Count_Fill, "draw limit");
			if (p.Pickels.Count - freed + num > p.PickelMax) throw new ApiError(ENetworkCode.eErrorId_Gacha_Not_Try, "pickels are full");
			Dictionary<int, int> box = Box(p, g);
			string prizeId = box != null ? "prize_id" : "pickel_id";
			List<JsonData> prizes = Json.Items(Json.Get(g, box != null ? "box" : "prize")).Where(x => Left(box, x) > 0 && prizeFilter(master_.Row("pickel", Json.Int(x, prizeId)))).ToList();
			if (prizes.Count == 0) throw new ApiError(ENetworkCode.eErrorId_Pickel_Gacha_Master_Not_Exist, "no prize");
			if (box != null && prizes.Sum(x => Left(box, x)) < num) throw new ApiError(ENetworkCode.eErrorId_Gacha_Not_Try, "the box holds less than " + num);
			if (r.Int("gacha", "ticket_use_flg") != 0)
			{
				int ticket = Json.Int(g, "ticket_id"), cost = Json.Int(g, new[] { "", "ticket_cost_one", "ticket_cost_five", "ticket_cost_ten" }[kind]);
				if (ticket == 0 || Count(p.Tickets, ticket) < cost) throw new ApiError(ENetworkCode.eErrorId_Gacha_Ticket_Gacha_Not_Try, "no ticket");
				p.Tickets[ticket] -= cost;
			}
			else if (stone >= 0)
			{
				// cost_type lists the stones a draw takes: 0 gacha points, 1 gems, 2 free gems.
				string types = Json.Str(g, new[] { "", "cost_type", "cost_type_five", "cost_type_ten" }[kind]);
				if (stone >= StoneCost.Length || !(types != "" ? types : Json.Str(g, "cost_type")).Split(',').Contains(stone.ToString()))
					throw new ApiError(ENetworkCode.eErrorId_Gacha_Cost_Type_Wrong, "cost type " + stone);
				bool first = kind == 1 && stone == (int)ObjectGacha.eStoneType.Jem && Json.Int(g, "first_cost") > 0
					&& (Json.Int(g, "jem_first_cost_type") == 1 ? count[0] == 0 : Json.Int(g, "jem_first_cost_type") == 2 && p.GemGachaDay != DateTime.Today);
				int cost = first ? Json.Int(g, "first_cost") : Json.Int(g, "cost") * StoneCost[stone] * num;
				if (stone == (int)ObjectGacha.eStoneType.GachaPoint)
				{
					if (p.GachaPt < cost) throw new ApiError(ENetworkCode.eErrorId_FurnitureCreate_Gold_not_Enough, "not enough gacha points");
					p.GachaPt -= cost;
				}
				else p.Spend(stone, cost, cost);
				if (stone == (int)ObjectGacha.eStoneType.Jem) { count[0]++; p.GemGachaDay = DateTime.Today; }
			}
			else pay();
			count[kind]++;
			List<OwnPickel> drawn = new List<OwnPickel>();
			for (int i = 0; i < num; i++)
			{
				int at = random_.Next(prizes.Sum(x => Left(box, x)));
				JsonData prize = prizes.First(x => Left(box, x) > 0 && (at -= Left(box, x)) < 0);
				drawn.Add(p.AddPickel(Json.Int(prize, prizeId), Json.Int(prize, box != null ? "first_level" : "level", 1)));
				if (box != null) box[Json.Int(prize, prizeId)] = Count(box, Json.Int(prize, prizeId)) + 1;
			}
			return Obj("pickel", p.PickelBlock(drawn));
		}

		private void AddGacha()
		{
			routes_["gacha/listAll"] = (r, s, p) =>
			{
				IEnumerable<JsonData> gachas = Json.Items(Json.Get(conf_, "gacha"));
				List<JsonData> rarity = gachas.SelectMany(g => Json.Items(Json.Get(g, "rarity")).Select(x => Obj("gacha_id", Json.Int(g, "gacha_id"),
					"rarity", Json.Int(x, "rarity"), "jem_cost", Json.Int(x, "jem_cost"), "niji_cost", Json.Int(x, "niji_cost"), "pickel_cost", Json.Int(x, "pickel_cost"),
					"start_date", "2000-01-01 00:00:00", "end_date", "2099-12-31 23:59:59", "campaign_flg", 0))).ToList();
				return Obj("gacha", Json.List(gachas, g => GachaJson(p, g)),
					"gachaMst", Json.List(gachas.SelectMany(g => Json.Items(Json.Get(g, "prize")).Select(x => Obj("gacha_id", Json.Int(g, "gacha_id"), "prize_id", Json.Int(x, "pickel_id")))), x => x),
					"boxMst", Json.List(gachas.SelectMany(g => Json.Items(Json.Get(g, "box")).Select(x => Obj("box_id", Json.Int(g, "box_id"), "prize_id", Json.Int(x, "prize_id"),
						"get_possible_count", Json.Int(x, "get_possible_count"), "special_pickel_flg", Json.Int(x, "special_pickel_flg"), "first_level", Json.Int(x, "first_level")))), x => x),
					"boxDraw", Json.List(gachas.Where(g => Box(p, g) != null).SelectMany(g => Box(p, g).Select(x => Obj("gacha_id", Json.Int(g, "gacha_id"), "box_id", Json.Int(g, "box_id"),
						"prize_id", x.Key, "get_now_count", x.Value))), x => x),
					"gachaSchedule", Json.List(Json.Items(Json.Get(conf_, "gacha_sale")), x => x), "gachaRearitySchedule", Json.List(rarity, x => x));
			};
			routes_["banner/gachaList"] = (r, s, p) => Obj("banner", Json.List(Json.Items(Json.Get(conf_, "gacha_banner")), x => x, "url", server_.BaseUrl + "banner/"));
			routes_["gacha/draw"] = (r, s, p) => Draw(r, p, r.Int("user", "purchase_type"), x => true);
			routes_["gacha/draw_stone"] = (r, s, p) => Draw(r, p, (int)ObjectGacha.eStoneType.GachaPoint, x => true);
			routes_["gacha/draw_pickel_exchange"] = (r, s, p) =>
			{
				// Pickels given up for one pickel of the chosen rarity; the gacha's rarity entry prices it.
				int rarity = r.Int("pickel", "rarity");
				JsonData price = Json.Items(Json.Get(Gacha(r.Int("gacha", "gacha_id")), "rarity")).FirstOrDefault(x => Json.Int(x, "rarity") == rarity);
				if (price == null) throw new ApiError(ENetworkCode.eErrorId_Pickel_Gacha_Schedule_Master_Not_Exist, "no rarity " + rarity);
				List<OwnPickel> given = r.List("pickel").Select(x => Own(p, Json.Int(x, "own_pickel_id"))).Distinct().ToList();
				if (given.Count < Json.Int(price, "pickel_cost")) throw new ApiError(ENetworkCode.eErrorId_Pickel_Gacha_Consume_Pickel_Shortage, "not enough pickels given");
				int stone = r.Int("user", "purchase_type");
				return Draw(r, p, -1, x => Json.Int(x, "rare") == rarity, () =>
				{
					if (stone == (int)ObjectGacha.eStoneType.Jem || stone == (int)ObjectGacha.eStoneType.FreeJem) p.Spend(stone, Json.Int(price, "jem_cost"), Json.Int(price, "niji_cost"));
					foreach (OwnPickel own in given) p.Pickels.Remove(own);
				}, given.Count);
			};
			routes_["gacha/reset"] = (r, s, p) =>
			{
				// A box gacha that allows it (reset_flg 1) and was drawn from gets its full box back.
				JsonData g = Gacha(r.Int("gacha", "gacha_id"));
				if (Box(p, g) == null) throw new ApiError(ENetworkCode.eErrorId_Gacha_Reset_Impossibility_Not_BoxGacha, "not a box gacha");
				if (Json.Int(g, "reset_flg") != 1) throw new ApiError(ENetworkCode.eErrorId_Gacha_Reset_Impossibility_ResetFlg_Off, "no reset");
				if (Box(p, g).Count == 0) throw new ApiError(ENetworkCode.eErrorId_Gacha_Reset_Impossibility_Not_BoxGacha_Try, "nothing drawn");
				Box(p, g).Clear();
				return null;
			};
			routes_["shop/listAll"] = (r, s, p) => Obj("shop", Obj("list", Json.Get(conf_, "shop")));
			routes_["shop/buy"] = (r, s, p) =>
			{
				// A billing stand-in answers unpaid: no store's signature can be checked here, so every
				// purchase is refused as unpaid; the refusal ends the call (status 0) so the shop closes
				// the transaction.
				throw new ApiError(ENetworkCode.eErrorId_Goods_Consume_Item_Not_Enough, "no purchase is paid: " + r.Str("shop", "product_id"), 0);
			};
			routes_["shop/paymentLimit"] = (r, s, p) => Obj("shop", Obj("payment", Obj("limit_id", 0, "limit_value", 0, "cur_month_value", 0)));
			routes_["trade/list"] = (r, s, p) =>
			{
				IEnumerable<JsonData> trades = Json.Items(Json.Get(conf_, "trade"));
				return Obj("trade", Json.List(trades, x => x), "item", Json.List(trades.Select(x => Json.Int(x, "consume_item_id")).Distinct(),
					x => Obj("consume_item_id", x, "own_point", p.Point(x))), "trade_count", Json.List(p.Traded, x => Obj("goods_id", x.Key, "reduction_point", x.Value)));
			};
			routes_["trade/buy"] = (r, s, p) =>
			{
				// The goods of the trade while they run and are left, for what they cost.
				IEnumerable<JsonData> trade = Json.Items(Json.Get(conf_, "trade")).Where(x => Json.Int(x, "trade_id") == r.Int("trade", "trade_id"));
				if (!trade.Any()) throw new ApiError(ENetworkCode.eErrorId_Trade_Info_Not_Exist, "no trade " + r.Int("trade", "trade_id"));
				JsonData goods = trade.FirstOrDefault(x => Json.Int(x, "goods_id") == r.Int("trade", "goods_id"));
				if (goods == null) throw new ApiError(ENetworkCode.eErrorId_Goods_Not_Exist, "no goods " + r.Int("trade", "goods_id"));
				if (!InTime(goods)) throw new ApiError(ENetworkCode.eErrorId_Goods_Time_Ended, "goods out of time");
				int id = Json.Int(goods, "goods_id");
				if (Count(p.Traded, id) >= Json.Int(goods, "exchange_count")) throw new ApiError(ENetworkCode.eErrorId_Goods_Exchange_Limit_Over, "goods " + id + " traded up");
				if (p.Point(Json.Int(goods, "consume_item_id")) < Json.Int(goods, "consume_item_count")) throw new ApiError(ENetworkCode.eErrorId_Goods_Consume_Item_Not_Enough, "not enough to trade");
				p.Point(Json.Int(goods, "consume_item_id")) -= Json.Int(goods, "consume_item_count");
				p.Traded[id] = Count(p.Traded, id) + 1;
				Give(p, Json.Int(goods, "goods_item_type"), Json.Int(goods, "goods_item_id"), Json.Int(goods, "get_item_count"));
				JsonData answer = Obj();
				foreach (string key in new[] { "trade_id", "goods_id", "goods_item_type", "goods_item_id", "get_item_count", "get_message" }) answer[key] = goods[key];
				return Obj("trade", answer);
			};
		}
		#endregion

		#region home / info / missions / questions
		private void AddHome()
		{
			routes_["home/integrate"] = (r, s, p) =>
			{
				// The running questionnaires of the data, how far this player answered them, and their rewards.
				IEnumerable<JsonData> questions = Json.Items(Json.Get(conf_, "question")).Where(InTime);
				return Obj("banner", Json.List(Json.Items(Json.Get(conf_, "banner")), x => x, "url", server_.BaseUrl + "banner/"), "badge", Badges(p), "ticket", TicketBlock(p),
					"question", Json.List(questions, q => Obj("question_id", Json.Int(q, "question_id"), "title", Json.Str(q, "title"), "start_date", Json.Str(q, "start_date"),
						"end_date", Json.Str(q, "end_date"), "banner_image", Json.Str(q, "banner_image"), "note_main", Json.Get(q, "note_main"), "note_detail", Json.Get(q, "note_detail")),
						"url", server_.BaseUrl + "question/"),
					"question_answer", Json.List(questions, q => Obj("question_id", Json.Int(q, "question_id"), "already_answer_count", Answered(p, Json.Int(q, "question_id")).Count,
						"question_all_count", Json.Get(q, "detail").Count)),
					"question_reward", Json.List(questions.SelectMany(q => Json.Items(Json.Get(q, "reward")).Select(x => Obj("question_id", Json.Int(q, "question_id"),
						"reward_seq_id", Json.Int(x, "reward_seq_id"), "present_id", Json.Int(x, "present_id"), "param_id", Json.Int(x, "param_id"), "present_num", Json.Int(x, "present_num")))), x => x),
					"info", Json.List(InfoRows(p, 0).Where(x => (int)x["isNew"] != 0), x => x));
			};
			routes_["home/statusAll"] = (r, s, p) =>
			{
				JsonData answer = Obj("home", Obj("news", Json.List(Json.Items(Json.Get(conf_, "news")), x => Obj("url", server_.BaseUrl + Json.Str(x, "url")))),
					"material", p.MaterialBlock(master_), "gacha", GachaBadge(p),
					"receive", Obj("applause_latest", p.ApplauseCount.ToString(), "giftpoint_latest", "0"), "ticket", TicketBlock(p));
				answer["pickel"] = Obj("extend_count", Conf("extend_num"), "extend_cost_jem", Conf("extend_gem"), "extend_cost_rainbow", Conf("extend_gem"), "extend_max", UserInfo.PICKEL_LIMIT);
				answer["furniture"] = Obj("extend_count", Conf("extend_num"), "extend_cost_jem", Conf("extend_gem"), "extend_cost_rainbow", Conf("extend_gem"), "extend_max", UserInfo.FurnitureExtendMax);
				return answer;
			};
			routes_["info/newCount"] = routes_["info/checkBadge"] = (r, s, p) =>
			{
				foreach (JsonData b in r.List("badge")) p.CheckedBadges.Add(Json.Int(b, "attention_id"));
				return Obj("info", Json.List(InfoRows(p, 0).Where(x => (int)x["isNew"] != 0), x => x), "badge", Badges(p));
			};
			routes_["info/page"] = (r, s, p) =>
			{
				// A page of INFO_PAGE_NUM rows (current from 1); the notices shown are read from then on.
				JsonData page = Json.Get(r["info"], "page");
				List<JsonData> rows = InfoRows(p, Json.Int(page, "tab"));
				int current = Math.Max(1, Json.Int(page, "current"));
				List<JsonData> shown = rows.Skip((current - 1) * INFO_PAGE_NUM).Take(INFO_PAGE_NUM).ToList();
				foreach (JsonData x in shown) if ((int)x["tab"] == (int)InformationData.eTabType.INFO) p.ReadNotices.Add((int)x["id"]);
				return Obj("info", Json.List(shown, x => x, "page", Obj("tab", Json.Int(page, "tab"), "sort_flag", Json.Int(page, "sort_flag"), "current", current,
					"item", rows.Count, "total", (rows.Count + INFO_PAGE_NUM - 1) / INFO_PAGE_NUM)));
			};
			routes_["info/getPresent"] = (r, s, p) =>
			{
				List<JsonData> taken = r.List("present").Select(x => Presents(p).FirstOrDefault(g => Json.Int(g, "give_present_id") == Json.Int(x, "give_present_id"))).Distinct().ToList();
				if (taken.Contains(null)) throw Bad("no such present");
				foreach (JsonData g in taken)
				{
					Give(p, Json.Int(g, "type"), Json.Int(g, "item_id"), Json.Int(g, "num"));
					p.Presents.Remove(g);
				}
				return Obj("present", Json.List(taken, g => Obj("give_present_id", Json.Int(g, "give_present_id"))), "pickel", p.PickelBlock(p.Pickels), "furniture", p.FurnitureBlock());
			};
			routes_["dmission/listAll"] = (r, s, p) => Obj("dmission", DMission(p));
			routes_["dmission/setAchieve"] = (r, s, p) =>
			{
				// A mission reached today and not yet claimed gives its present.
				foreach (JsonData m in r.List("dmission"))
				{
					JsonData row = master_.Row("dailymission", Json.Int(m, "dmission_tbl_id"));
					JsonData mission = Json.Items(Json.Get(conf_, "dmission")).FirstOrDefault(x => Json.Int(x, "id") == Json.Int(row, "id"));
					if (mission == null || MissionCount(p, mission) < Json.Int(row, "dailymission_value") || !p.MissionsClaimed.Add(Json.Int(row, "id")))
						throw Bad("mission " + Json.Int(m, "dmission_tbl_id") + " not reached");
					Give(p, Json.Int(mission, "type"), Json.Int(mission, "item_id"), Json.Int(mission, "num"));
				}
				return Obj("dmission", DMission(p));
			};
			routes_["reward/listAll"] = (r, s, p) => Obj("reward", Json.List(Achievements(p).Where(x => !p.Claimed.Contains(Json.Int(x, "id"))), x => Achievement(p, x)));
			routes_["reward/checkAchieve"] = (r, s, p) => Obj("reward", Json.List(r.List("reward").Select(x => master_.Row("reward", Json.Int(x, "achievement_id")) ?? master_.Row("reward_ext", Json.Int(x, "achievement_id")))
				.Where(x => x != null), x => Achievement(p, x)));
			routes_["reward/setAchieve"] = routes_["reward/countUpAchieve"] = (r, s, p) =>
			{
				// A reached achievement gives its reward; the answer holds the next ones of the same kinds.
				List<JsonData> next = new List<JsonData>();
				foreach (int id in r.List("reward").Select(x => Json.Int(x, "achievement_id")))
				{
					JsonData row = Achievements(p).FirstOrDefault(x => Json.Int(x, "id") == id);
					if (row == null || p.Claimed.Contains(id) || Progress(p, row) < Json.Int(row, "rewardconditions_value")) throw Bad("achievement " + id + " is not reached");
					p.Claimed.Add(id);
					Give(p, Json.Int(row, "rewardcategory"), Json.Int(row, "rewardcategory_param"), Json.Int(row, "rewardcategory_value"));
					next.AddRange(Achievements(p).Where(x => !p.Claimed.Contains(Json.Int(x, "id")) && Json.Int(x, "rewardconditions") == Json.Int(row, "rewardconditions")
						&& Json.Int(x, "rewardconditions_value") > Json.Int(row, "rewardconditions_value")).Take(1));
				}
				return Obj("reward", Json.List(next, x => Achievement(p, x)));
			};
			routes_["question/info"] = (r, s, p) =>
			{
				JsonData q = Question(r, p);
				IEnumerable<JsonData> left = Json.Items(Json.Get(q, "detail")).Where(d => !Answered(p, Json.Int(q, "question_id")).Contains(Json.Int(d, "seq_id")));
				return Obj("question_detail", Json.List(left, d => Obj("question_id", Json.Int(q, "question_id"), "seq_id", Json.Int(d, "seq_id"), "answer_type", Json.Int(d, "answer_type"),
						"note", Json.Str(d, "note"), "is_answer_complete", 0, "already_answer_count", Answered(p, Json.Int(q, "question_id")).Count)),
					"question_choice", Json.List(left.SelectMany(d => Json.Items(Json.Get(d, "choice")).Select(c => Obj("question_id", Json.Int(q, "question_id"), "seq_id", Json.Int(d, "seq_id"),
						"choice_id", Json.Int(c, "choice_id"), "choices_type", Json.Int(c, "choices_type"), "note", Json.Str(c, "note"), "free_word_length", Json.Int(c, "free_word_length")))), x => x));
			};
			routes_["question/answer"] = (r, s, p) =>
			{
				// One question (seq_id) answered with its listed choices: one for a single-choice
				// question (answer_type 1), a free word where the choice takes one; the last answer
				// gives the rewards.
				JsonData q = Question(r, p);
				HashSet<int> answered = Answered(p, Json.Int(q, "question_id"));
				JsonData d = Json.Items(Json.Get(q, "detail")).FirstOrDefault(x => Json.Int(x, "seq_id") == r.Int("question", "seq_id"));
				if (d == null) throw new ApiError(ENetworkCode.eErrorId_Question_detail_Not_Exist, "no seq_id " + r.Int("question", "seq_id"));
				if (answered.Contains(Json.Int(d, "seq_id"))) throw new ApiError(ENetworkCode.eErrorId_Question_Already_Answer_Seqid, "seq_id answered");
				List<JsonData> answers = r.List("answer").ToList();
				if (answers.Count == 0) throw new ApiError(ENetworkCode.eErrorId_Question_Answer_Empty, "no answer");
				if (Json.Int(d, "answer_type") == (int)QuestionnaireUI.eOptionType.RadioButton && answers.Count > 1) throw new ApiError(ENetworkCode.eErrorId_Question_Choice_Count_Over, "one choice only");
				foreach (JsonData a in answers)
				{
					JsonData c = Json.Items(Json.Get(d, "choice")).FirstOrDefault(x => Json.Int(x, "choice_id") == Json.Int(a, "choice_id"));
					if (c == null || Json.Int(c, "choices_type") != Json.Int(a, "choices_type")) throw new ApiError(ENetworkCode.eErrorId_Question_Choice_Type_Mismatch, "no choice " + Json.Int(a, "choice_id"));
					if (Json.Int(c, "choices_type") == (int)QuestionnaireUI.eAnswerType.FreeWord && Json.Str(a, "note").Trim() == "") throw new ApiError(ENetworkCode.eErrorId_Question_Note_Empty, "no free word");
				}
				answered.Add(Json.Int(d, "seq_id"));
				bool complete = answered.Count == Json.Get(q, "detail").Count;
				if (complete) foreach (JsonData x in Json.Items(Json.Get(q, "reward"))) Give(p, Json.Int(x, "present_id"), Json.Int(x, "param_id"), Json.Int(x, "present_num"));
				return Obj("question", Obj("question_id", Json.Int(q, "question_id"), "seq_id", Json.Int(d, "seq_id"), "is_answer_complete", complete ? 1 : 0,
					"already_answer_count", answered.Count));
			};
		}

		private const int INFO_PAGE_NUM = 10;

		// The player's present box: server.json's "presents" numbered from 1, each until taken.
		private List<JsonData> Presents(Player p)
		{
			if (p.Presents == null)
			{
				p.Presents = Json.Items(Json.Get(conf_, "presents")).Select(x => JsonMapper.ToObject(x.ToJson())).ToList();
				for (int i = 0; i < p.Presents.Count; i++) p.Presents[i]["give_present_id"] = i + 1;
			}
			return p.Presents;
		}

		// apiData_Info rows of a tab (InformationData.eTabType, 0 all), newest first: server.json's
		// "notices", new until a page showed them, and the player's presents (prm1 their
		// GameCommon.eGoodType, prm2 the item, prm3 the number).
		private List<JsonData> InfoRows(Player p, int tab)
		{
			List<JsonData> rows = new List<JsonData>();
			if (tab == 0 || tab == (int)InformationData.eTabType.INFO)
				foreach (JsonData n in Json.Items(Json.Get(conf_, "notices")))
					rows.Add(Obj("id", Json.Int(n, "id"), "tab", (int)InformationData.eTabType.INFO, "time", Json.Str(n, "time"), "isNew", p.ReadNotices.Contains(Json.Int(n, "id")) ? 0 : 1,
						"sprite", Json.Str(n, "sprite"), "atlas", Json.Str(n, "atlas"), "msg", Json.Str(n, "msg"), "type", Json.Int(n, "type"), "url", Json.Str(n, "url")));
			if (tab == 0 || tab == (int)InformationData.eTabType.PRESENT)
				foreach (JsonData g in Presents(p))
					rows.Add(Obj("id", Json.Int(g, "give_present_id"), "tab", (int)InformationData.eTabType.PRESENT, "time", Json.Str(g, "time"), "isNew", 1,
						"msg", Json.Str(g, "msg"), "prm1", Json.Int(g, "type"), "prm2", Json.Int(g, "item_id"), "prm3", Json.Int(g, "num")));
			return rows.OrderByDescending(x => (string)x["time"]).ToList();
		}

		// The home's icon badges (apiData_Badge): server.json's "badge", each checked once the
		// player's info/checkBadge sent its attention id (a movie's is the movie id).
		private JsonData Badges(Player p)
		{
			return Json.List(Json.Items(Json.Get(conf_, "badge")), b => Obj("attention_id", Json.Int(b, "attention_id"), "icon_id", Json.Int(b, "icon_id"), "param", Json.Str(b, "param"),
				"url", Json.Str(b, "url"), "title", Json.Str(b, "title"), "is_check", p.CheckedBadges.Contains(Json.Int(b, "attention_id")) ? 1 : 0));
		}

		// Today's missions of the "dailymission" master that the data counts ("dmission": the route
		// whose calls today count), with this player's count.
		private JsonData DMission(Player p)
		{
			return Json.List(master_.Rows("dailymission").Where(m => Json.Items(Json.Get(conf_, "dmission")).Any(x => Json.Int(x, "id") == Json.Int(m, "id"))), m =>
			{
				int count = MissionCount(p, Json.Items(Json.Get(conf_, "dmission")).First(x => Json.Int(x, "id") == Json.Int(m, "id")));
				return Obj("dmission_tbl_id", Json.Int(m, "id"), "dmission_id", (long)Json.Int(m, "id"), "count", count, "achievement_count_ui", Math.Min(count, Json.Int(m, "dailymission_value")),
					"achievement_max_ui", Json.Int(m, "dailymission_value"), "is_achieve", p.MissionsClaimed.Contains(Json.Int(m, "id")) ? 1 : 0, "show_type", 0);
			}, "date", DateTime.Today.ToString("yyyy-MM-dd"));
		}

		private static int MissionCount(Player p, JsonData mission)
		{
			return Count(p.TodayCalls(), Json.Str(mission, "route"));
		}

		// The running questionnaire asked for, not yet fully answered by the player.
		private JsonData Question(Request r, Player p)
		{
			JsonData q = Json.Items(Json.Get(conf_, "question")).FirstOrDefault(x => Json.Int(x, "question_id") == r.Int("question", "question_id") && InTime(x));
			if (q == null) throw new ApiError(ENetworkCode.eErrorId_Question_Not_Exist, "no question " + r.Int("question", "question_id"));
			if (Answered(p, Json.Int(q, "question_id")).Count >= Json.Get(q, "detail").Count) throw new ApiError(ENetworkCode.eErrorId_Question_Already_All_Answer, "all answered");
			return q;
		}

		private static HashSet<int> Answered(Player p, int questionId)
		{
			if (!p.Answered.ContainsKey(questionId)) p.Answered[questionId] = new HashSet<int>();
			return p.Answered[questionId];
		}

		// The player's gacha tickets as the data describes them (APIData_Ticket).
		private JsonData TicketBlock(Player p)
		{
			return Json.List(Json.Items(Json.Get(conf_, "ticket")).Where(t => Count(p.Tickets, Json.Int(t, "ticket_id")) > 0), t => Obj("ticket_id", Json.Int(t, "ticket_id"),
				"ticket_type", Json.Int(t, "ticket_type"), "name", Json.Int(t, "name"), "start_date", Json.Str(t, "start_date"), "end_date", Json.Str(t, "end_date"),
				"own_count", Count(p.Tickets, Json.Int(t, "ticket_id")), "note", Json.Str(t, "note"), "gacha_id", Json.Int(t, "gacha_id"), "is_enabled", InTime(t) ? 1 : 0,
				"ticket_num", Count(p.Tickets, Json.Int(t, "ticket_id"))));
		}

		private IEnumerable<JsonData> Achievements(Player p)
		{
			return master_.Rows("reward").Concat(master_.Rows("reward_ext"));
		}

		// Progress of an achievement's condition (eQUESTCONDITION); other conditions are not counted.
		private int Progress(Player p, JsonData row)
		{
			switch ((eQUESTCONDITION)Json.Int(row, "rewardconditions"))
			{
			case eQUESTCONDITION.RANK_UP: return p.Rank;
			case eQUESTCONDITION.FRIEND_NUM: return FriendCount(p);
			}
			return 0;
		}

		private JsonData Achievement(Player p, JsonData row)
		{
			int max = Json.Int(row, "rewardconditions_value");
			return Obj("achievement_id", Json.Int(row, "id"), "achievement_count", Progress(p, row), "achievement_count_ui", Math.Min(max, Progress(p, row)),
				"achievement_max_ui", max, "is_achieve", p.Claimed.Contains(Json.Int(row, "id")) ? 1 : 0, "show_type", Json.Int(row, "show_type"));
		}
		#endregion

		#region friend
		private int Link(Player a, Player b)
		{
			int status;
			friends_.TryGetValue(a.Id + "/" + b.Id, out status);
			return status;
		}

		private void SetLink(Player a, Player b, int ab, int ba)
		{
			friends_[a.Id + "/" + b.Id] = ab;
			friends_[b.Id + "/" + a.Id] = ba;
		}

		private Player Other(Request r)
		{
			Player other;
			if (!Players.TryGetValue(r.Int("friend", "friend_id"), out other)) throw new ApiError(ENetworkCode.eErrorId_FriendSearch_Player_not_Found, "no player " + r.Int("friend", "friend_id"));
			return other;
		}

		// The rows as p sees them: p's applause and gifts (in a running event) to each today, and
		// each one's last applause to p.
		private JsonData FriendList(Player p, IEnumerable<Player> list, int status = 0)
		{
			return Json.List(list, x => x.FriendJson(Link(p, x), Applauded(p, x), Json.Items(events_).Any(e => Running(e) && State(p, e, "gift_day/" + x.Id) == Today()),
				p.ApplauseTime.ContainsKey(x.Id) ? p.ApplauseTime[x.Id].ToString(Common.DateFormat_Server_) : ""), "status", status);
		}

		private static bool Applauded(Player by, Player x)
		{
			return x.Applauded.Contains(by.Id) && x.ApplauseDay == DateTime.Today;
		}

		private int FriendCount(Player p)
		{
			return Players.Values.Count(x => Link(p, x) == (int)FriendData.eFriendStatus.FRIEND);
		}

		private JsonData FriendAnswer(Player other)
		{
			return Obj("friend", Obj("friend_id", other.Id, "room_id", other.HomeRoomId));
		}

		private void AddFriend()
		{
			const int NONE = (int)FriendData.eFriendStatus.NONE, APPLY = (int)FriendData.eFriendStatus.APPLY, FRIEND = (int)FriendData.eFriendStatus.FRIEND, RECEIVE = (int)FriendData.eFriendStatus.RECEIVE;
			routes_["friend/listAll"] = (r, s, p) =>
			{
				int status = r.Int("friend", "status");
				return Obj("friend", FriendList(p, Players.Values.Where(x => x != p && (status == (int)FriendData.eFriendStatus.APPLAUSE
					? p.Applauded.Contains(x.Id) && p.ApplauseDay == DateTime.Today : Link(p, x) == status)), status));
			};
			routes_["friend/search"] = (r, s, p) =>
			{
				// Not found ends the call (status 0) with the code that FriendAdmin reads after it.
				Player other;
				if (!Players.TryGetValue(r.Int("friend", "friend_id"), out other) || other == p)
					throw new ApiError(ENetworkCode.eErrorId_FriendSearch_Player_not_Found, "no player " + r.Int("friend", "friend_id"), 0);
				return Obj("friend", FriendList(p, new[] { other }));
			};
			routes_["friend/searchRandom"] = (r, s, p) =>
				Obj("friend", FriendList(p, Players.Values.Where(x => x != p && Link(p, x) == NONE).OrderBy(x => random_.Next()).Take(10)));
			routes_["friend/searchRandomByRank"] = (r, s, p) => Obj("friend", FriendList(p, Players.Values.Where(x => x != p && Link(p, x) == NONE
				&& Math.Abs(x.Rank - p.Rank) <= Conf("friend_rank_range")).OrderBy(x => random_.Next()).Take(10)));
			routes_["friend/searchExtcoop"] = (r, s, p) =>
			{
				JsonData coop = Json.Get(r["user"], "extcoop");
				return Obj("friend", FriendList(p, Players.Values.Where(x => x != p && x.Extcoop.Values.Any(c => Json.Int(c, "extcoop_id") == Json.Int(coop, "extcoop_id")
					&& Json.Str(c, "sns_id") == Json.Str(coop, "sns_id")))));
			};
			routes_["friend/request"] = (r, s, p) =>
			{
				Player other = Other(r);
				if (other == p || Link(p, other) == FRIEND || Link(p, other) == APPLY) throw Bad("cannot request " + other.Id);
				if (Link(p, other) == RECEIVE) throw new ApiError(ENetworkCode.eErrorId_EachOther_FriendRequest, "already requested by " + other.Id);
				if (FriendCount(p) >= p.FriendMax) throw new ApiError(ENetworkCode.eErrorId_Player_Friend_Max, "friends full");
				SetLink(p, other, APPLY, RECEIVE);
				return FriendAnswer(other);
			};
			routes_["friend/allow"] = (r, s, p) =>
			{
				Player other = Other(r);
				if (Link(p, other) != RECEIVE) throw Bad("no request from " + other.Id);
				if (FriendCount(p) >= p.FriendMax) throw new ApiError(ENetworkCode.eErrorId_Player_Friend_Max, "friends full");
				if (FriendCount(other) >= other.FriendMax) throw new ApiError(ENetworkCode.eErrorId_Target_Friend_Max, "their friends full");
				SetLink(p, other, FRIEND, FRIEND);
				return FriendAnswer(other);
			};
			routes_["friend/reject"] = routes_["friend/delete"] = (r, s, p) =>
			{
				Player other = Other(r);
				if (Link(p, other) == NONE) throw Bad("no link to " + other.Id);
				SetLink(p, other, NONE, NONE);
				return FriendAnswer(other);
			};
			routes_["friend/ranking"] = (r, s, p) =>
			{
				string key = Player.Key(r.Int("stage", "world_type"), r.Int("stage", "world_id"), r.Int("stage", "event_id"), r.Int("stage", "stage_id"));
				IEnumerable<Player> list = Players.Values.Where(x => x == p || Link(p, x) == FRIEND).Where(x => x.Stages.ContainsKey(key) && x.Stages[key].Cleared);
				return Obj("friend", Json.List(list.OrderByDescending(x => x.Stages[key].Score), x => Obj("friend_id", x.Id, "name", x.Name,
					"score", x.Stages[key].Score, "facebook_id", "", "facebook_name", "")));
			};
			routes_["friend/getSNStemplate"] = (r, s, p) => Obj("snstemplate", Obj("list", Json.Get(conf_, "sns_template")));
			routes_["applause/send"] = (r, s, p) =>
			{
				Player other;
				Players.TryGetValue(r.Int("user", "other_player_id"), out other);
				if (other == null || other == p) throw new ApiError(ENetworkCode.eErrorId_FriendSearch_Player_not_Found, "no player " + r.Int("user", "other_player_id"));
				if (other.ApplauseDay != DateTime.Today) other.Applauded.Clear();
				other.ApplauseDay = DateTime.Today;
				bool accepted = other.Applauded.Add(p.Id);
				if (accepted) other.ApplauseCount++;
				if (accepted) other.ApplauseTime[p.Id] = DateTime.Now;
				// The applause gives the sender the stones FriendRoom shows: 20 from a friend's room, else 5.
				if (accepted) p.GachaPt += Link(p, other) == (int)FriendData.eFriendStatus.FRIEND ? 20 : 5;
				JsonData user = p.User();
				user["other_player_id"] = accepted ? other.Id : 0;
				return Obj("user", user);
			};
		}
		#endregion

		#region event
		// The events of the data ("events"): apiData_Event objects whose *_date given as a number is
		// that many days from the server's start (also in point_trade_item and ranking_seq's rounds).
		// The version names this list, so a client that holds it gets no list.
		private JsonData events_;
		private string eventVer_;

		private void AddEvent()
		{
			DateTime start = DateTime.Now;
			eventVer_ = start.ToString("yyyyMMddHHmmss");
			events_ = JsonMapper.ToObject(Json.Get(conf_, "events").ToJson());
			foreach (JsonData o in Json.Items(events_).SelectMany(e => Json.Items(Json.Get(e, "point_trade_item")).Concat(new[] { e })
				.Concat(Json.Items(Json.Get(e, "ranking_seq")).SelectMany(q => Json.Items(Json.Get(q, "list"))))))
				foreach (string key in o.Keys.Where(k => k.EndsWith("_date") && o[k].IsInt).ToList())
					o[key] = start.AddDays((int)o[key]).ToString(Common.DateFormat_Server_);
			routes_["event/listAll"] = (r, s, p) =>
			{
				JsonData info = Obj("ver", eventVer_, "url", server_.BaseUrl + "event/");
				if (r.Str("event_info", "ver") != eventVer_) info["list"] = Json.Arr(Json.Items(events_), e => EventJson(e, p, 0));
				return Obj("event_info", info);
			};
			// An event that is not running is left out of the list (the screens then see no event).
			routes_["event/info"] = (r, s, p) => Obj("event_info", Json.List(Json.Items(events_).Where(e => Json.Int(e, "event_id") == r.Int("event_info", "event_id") && Running(e)),
				e => EventJson(e, p, 0)));
			routes_["event/myRanking"] = routes_["event/ranking"] = (r, s, p) => Obj("event_info", Json.List(new[] { RunningEvent(r) },
				e => EventJson(e, p, r.Int("event_info", "ranking_type"), r.Int("event_info", "view_type"))));
			routes_["event/isReward"] = (r, s, p) => Obj("event_info", Obj("event_id", Json.Int(RunningEvent(r), "event_id")));
			routes_["event/eventLoginBonusList"] = (r, s, p) =>
			{
				// The event's login_bonus: a new day's first call counts one more day and gives that day's bonus.
				JsonData e = RunningEvent(r);
				if (Json.Get(e, "login_bonus") == null) throw Bad("event " + Json.Int(e, "event_id") + " has no login bonus");
				bool stamp = State(p, e, "login_date") != Today();
				if (stamp)
				{
					SetState(p, e, "login_date", Today());
					AddState(p, e, "login_days", 1);
					foreach (JsonData b in Json.Items(Json.Get(e, "login_bonus")).Where(b => Json.Int(b, "day") == State(p, e, "login_days")))
						Give(p, Json.Int(b, "type"), Json.Int(b, "item_id"), Json.Int(b, "num"));
				}
				int days = State(p, e, "login_days");
				return Obj("leventLoginBonus", Obj("days", days, "stamp", stamp ? days : 0, "list", Json.Arr(Json.Items(Json.Get(e, "login_bonus")), b => Obj("day", Json.Int(b, "day"),
					"type", Json.Int(b, "type"), "item_id", Json.Int(b, "item_id"), "num", Json.Int(b, "num"), "no", Json.Int(b, "day"), "event_id", Json.Int(e, "event_id"),
					"level", 1, "is_get", Json.Int(b, "day") <= days))));
			};
			routes_["event/point_item_exchange"] = (r, s, p) =>
			{
				// A goods of point_trade_item for the event's trade points, while it is open and up to exchange_max times.
				JsonData e = RunningEvent(r);
				int goods = r.Int("event_info", "goods_id");
				JsonData g = Json.Items(Json.Get(e, "point_trade_item")).FirstOrDefault(x => Json.Int(x, "goods_id") == goods);
				if (g == null) throw new ApiError(ENetworkCode.eErrorId_Goods_Not_Exist, "no goods " + goods);
				if (!InTime(g)) throw new ApiError(ENetworkCode.eErrorId_Goods_Time_Ended, "goods " + goods + " is not open");
				if (State(p, e, "goods/" + goods) >= Json.Int(g, "exchange_max")) throw new ApiError(ENetworkCode.eErrorId_Goods_Exchange_Limit_Over, "goods " + goods + " exchanged up to its limit");
				if (TradePoint(p, e) < Json.Int(g, "consume_event_point")) throw new ApiError(ENetworkCode.eErrorId_Goods_Consume_Item_Not_Enough, "not enough points for goods " + goods);
				AddState(p, e, "trade_used", Json.Int(g, "consume_event_point"));
				AddState(p, e, "goods/" + goods, 1);
				Give(p, Json.Int(g, "goods_item_type"), Json.Int(g, "goods_item_id"), Json.Int(g, "get_item_count"));
				JsonData item = JsonMapper.ToObject(g.ToJson());
				item["now_exchange_count"] = State(p, e, "goods/" + goods);
				return Obj("event_info", Obj("total_event_trade_point", TradePoint(p, e)), "exchange_item", item);
			};
			routes_["event/sendPoint"] = routes_["event/sendPointRanking"] = (r, s, p) =>
			{
				// Gifts held go to another player once a day, up to send_gift_max; to a friend with the
				// bonus of gift_point_friend_bonus (1/10000, rounded up). Sent gifts and bonus reach the rewards.
				JsonData e = RunningEvent(r);
				Player other;
				Players.TryGetValue(r.Int("user", "other_player_id"), out other);
				if (other == null || other == p) throw new ApiError(ENetworkCode.eErrorId_FriendSearch_Player_not_Found, "no player " + r.Int("user", "other_player_id"));
				int point = r.Int("event_info", "event_point");
				if (point <= 0 || point > Math.Min(OwnGift(p, e), Json.Int(e, "send_gift_max")) || State(p, e, "gift_day/" + other.Id) == Today())
					throw new ApiError(ENetworkCode.eErrorId_Gift_Point_Max, "cannot send " + point + " gifts to " + other.Id);
				int bonus = Link(p, other) == (int)FriendData.eFriendStatus.FRIEND ? (int)Math.Ceiling(point * Json.Int(e, "gift_point_friend_bonus") / 10000.0) : 0;
				SetState(p, e, "gift_day/" + other.Id, Today());
				AddState(p, e, "gift_used", point);
				AddState(p, e, "gift_sent", point + bonus);
				AddState(other, e, "gift_from/" + p.Id, point);
				SetState(other, e, "gift_time/" + p.Id, (int)DateTimeOffset.Now.ToUnixTimeSeconds());
				JsonData info = EventJson(e, p, 0);
				info["send_event_point"] = point;
				info["get_event_point_boost"] = bonus;
				return Obj("reward", Json.List(Reach(p, e), x => x), "event_info", info);
			};
			routes_["event/giftReceiveList"] = (r, s, p) =>
			{
				// The players who sent gifts in this event, latest first.
				JsonData e = RunningEvent(r);
				List<Player> senders = Players.Values.Where(x => State(p, e, "gift_from/" + x.Id) > 0).OrderByDescending(x => State(p, e, "gift_time/" + x.Id)).ToList();
				return Obj("gift", Json.List(senders, x => Obj("player_id", x.Id, "name", x.Name, "message", x.Comment, "room_id", x.HomeRoomId, "door_id", x.DoorId,
					"rank", x.Rank, "facebook_id", "", "facebook_name", "", "is_today_gift", State(p, e, "gift_day/" + x.Id) == Today() ? 1 : 0,
					"gift_point", State(p, e, "gift_from/" + x.Id), "status", Link(p, x),
					"gift_time", DateTimeOffset.FromUnixTimeSeconds(State(p, e, "gift_time/" + x.Id)).LocalDateTime.ToString("yyyy-MM-dd HH:mm:ss")),
					"receive_total_point", senders.Sum(x => State(p, e, "gift_from/" + x.Id))));
			};
			routes_["event/sendContestScore"] = (r, s, p) =>
			{
				// The room's contest score (the best sent counts) reaches the contest's rewards.
				JsonData e = RunningEvent(r);
				if (Json.Get(e, "furniture_contest") == null) throw Bad("event " + Json.Int(e, "event_id") + " has no contest");
				SetState(p, e, "contest", Math.Max(State(p, e, "contest"), r.Int("event_info", "event_point")));
				return Obj("reward", Json.List(Reach(p, e), x => x), "event_info", EventJson(e, p, 0));
			};
		}

		// A player's value of an event in Player.EventState.
		private static int State(Player p, JsonData e, string what)
		{
			int n;
			p.EventState.TryGetValue(Json.Int(e, "event_id") + "/" + what, out n);
			return n;
		}

		private static void SetState(Player p, JsonData e, string what, int n)
		{
			p.EventState[Json.Int(e, "event_id") + "/" + what] = n;
		}

		private static void AddState(Player p, JsonData e, string what, int n)
		{
			SetState(p, e, what, State(p, e, what) + n);
		}

		private static int Today() { return int.Parse(DateTime.Today.ToString("yyyyMMdd")); }

		// Gifts held: those earned in the event's stages less those sent; trade points: earned less used.
		private static int OwnGift(Player p, JsonData e) { return Count(p.EventPoints, Json.Int(e, "event_id")) - State(p, e, "gift_used"); }
		private static int TradePoint(Player p, JsonData e) { return Count(p.EventPoints, Json.Int(e, "event_id")) - State(p, e, "trade_used"); }

		// The rewards that points reach (apiData_EventReward rows with point_num): reward_list and the
		// point rewards (reward_type 1) of multi_reward_list.
		private static IEnumerable<JsonData> Rewards(JsonData e)
		{
			return Json.Items(Json.Get(e, "reward_list")).Concat(Json.Items(Json.Get(e, "multi_reward_list")).Where(m => Json.Int(m, "reward_type") == 1)
				.SelectMany(m => Json.Items(Json.Get(m, "list"))));
		}

		// Gives the rewards the player's value reaches (gifts sent, contest score, a weekly
		// challenge's best score in its stages, else points) and has not got yet; those given.
		private List<JsonData> Reach(Player p, JsonData e)
		{
			int kind = Json.Int(e, "event_kind");
			int value = kind == (int)eEventKind.GiftExchange || kind == (int)eEventKind.GiftExchangeRanking ? State(p, e, "gift_sent")
				: kind == (int)eEventKind.FurnitureContest ? State(p, e, "contest") : kind == (int)eEventKind.WeeklyChallenge
				? p.Stages.Where(st => Counts(e, st.Key)).Select(st => st.Value.Score).DefaultIfEmpty(0).Max() : Count(p.EventPoints, Json.Int(e, "event_id"));
			List<JsonData> got = new List<JsonData>();
			int i = 0;
			foreach (JsonData row in Rewards(e))
			{
				string what = "got/" + i++;
				if (Json.Int(row, "point_num") > value || State(p, e, what) != 0) continue;
				AddState(p, e, what, 1);
				Give(p, Json.Int(row, "present_id"), Json.Int(row, "param_id"), Json.Int(row, "present_num"));
				JsonData d = JsonMapper.ToObject(row.ToJson());
				d["is_get"] = 1;
				got.Add(d);
			}
			return got;
		}

		// The asked event while it runs: from its start to its last end (end_date, end_date_second,
		// item_exchange_end_date); else time over.
		private JsonData RunningEvent(Request r)
		{
			int id = r.Int("event_info", "event_id");
			JsonData e = Json.Items(events_).FirstOrDefault(x => Json.Int(x, "event_id") == id && Running(x));
			if (e == null) throw new ApiError(ENetworkCode.eErrorId_EventTimeOver, "no event " + id + " running");
			return e;
		}

		private static bool Running(JsonData e)
		{
			DateTime now = DateTime.Now;
			Func<string, DateTime> date = key => Common.ConvertToDateTime(Json.Str(e, key), DateTime.MinValue);
			return date("start_date") <= now && new[] { "end_date", "end_date_second", "item_exchange_end_date" }.Any(k => now < date(k));
		}

		// Whether a stage ("world_type/world_id/event_id/stage_id") counts for the event: its
		// ranking's target world (target stage 0: every stage of it), else the event's own world.
		private static bool Counts(JsonData e, string stageKey)
		{
			JsonData t = Json.Get(e, "ranking");
			if (t == null) return stageKey.Split('/')[2] == Json.Str(e, "event_id");
			string key = Player.Key(Json.Int(t, "world_type"), Json.Int(t, "world_id"), Json.Int(t, "event_id"), Json.Int(t, "stage_id"));
			return Json.Int(t, "stage_id") == 0 ? stageKey.StartsWith(key.Substring(0, key.Length - 1)) : stageKey == key;
		}

		// A cleared stage's points go to the running events it counts for (a point-exchange event's:
		// the score at the stage's rp_ratio, and the skills' boost); the answer's event_info is the
		// stage's own event with what it got, its reward the rewards the points reached (a weekly
		// challenge's: weekly_reward).
		private void GoalEvent(Request r, Player p, string stageKey, JsonData answer)
		{
			JsonData st = Json.Items(Json.Get(PlayWorld(r), "stage")).FirstOrDefault(x => Json.Int(x, "id") == r.Int("puzzle", "stage_id"));
			List<JsonData> reward = new List<JsonData>(), weekly = new List<JsonData>();
			answer["event_info"] = Obj();
			foreach (JsonData e in Json.Items(events_).Where(x => Running(x) && Counts(x, stageKey)))
			{
				int id = Json.Int(e, "event_id"), point = Math.Max(0, r.Int("puzzle", "event_point")), boost = 0;
				if (Json.Int(e, "event_kind") == (int)eEventKind.PointExchange)
				{
					point = Math.Max(0, r.Int("puzzle", "score")) * Json.Int(st, "rp_ratio") / 100;
					boost = point * Math.Max(0, r.Int("puzzle", "boost_value")) / 100;
				}
				p.EventPoints[id] = Count(p.EventPoints, id) + point + boost;
				(Json.Int(e, "event_kind") == (int)eEventKind.WeeklyChallenge ? weekly : reward).AddRange(Reach(p, e));
				if (id != r.Int("puzzle", "event_id")) continue;
				JsonData info = answer["event_info"] = EventJson(e, p, 0);
				info["get_event_point"] = info["get_event_trade_point"] = point;
				info["get_event_trade_point_boost"] = boost;
			}
			answer["reward"] = Json.List(reward, x => x);
			answer["weekly_reward"] = Json.List(weekly, x => x);
		}

		// The event as the data holds it with the player's part: rewards got (is_get), trade points
		// and goods exchanged, gifts held and sent; its ranking block with the player's points, best
		// score in the counted stages and their ranks among all players (0: not ranked), the best
		// scores of the player and friends summed (friend_sum_num of them), a gift ranking's gifts sent
		// and received with their ranks, and for a ranking type (EventInfo.eRankingType; a gift
		// ranking's 6 gifts sent, 7 received) the rows of that ranking in the view (1 top, 2 around
		// the player, 3 the player and friends; a gift ranking's 5, 6, 7 the same; a group or company
		// ranking's 2 its group, here all players), each with the player's friend status and whether
		// the player applauded it today.
		private JsonData EventJson(JsonData e, Player p, int rankingType, int viewType = 1)
		{
			JsonData d = JsonMapper.ToObject(e.ToJson());
			if (p == null) return d;
			int n = 0;
			foreach (JsonData row in Rewards(d)) row["is_get"] = State(p, e, "got/" + n++);
			foreach (JsonData g in Json.Items(Json.Get(d, "point_trade_item"))) g["now_exchange_count"] = State(p, e, "goods/" + Json.Int(g, "goods_id"));
			d["total_event_trade_point"] = TradePoint(p, e);
			d["own_event_point"] = OwnGift(p, e);
			d["use_total_event_point"] = State(p, e, "gift_sent");
			JsonData t = Json.Get(d, "ranking");
			if (t == null) return d;
			int id = Json.Int(e, "event_id");
			Func<Player, int> point = x => Count(x.EventPoints, id);
			Func<Player, int> score = x => x.Stages.Where(st => Counts(e, st.Key)).Select(st => st.Value.Score).DefaultIfEmpty(0).Max();
			Func<Func<Player, int>, Player, int> rank = (value, x) => value(x) > 0 ? 1 + Players.Values.Count(o => value(o) > value(x)) : 0;
			List<Player> friends = Players.Values.Where(x => x == p || Link(p, x) == (int)FriendData.eFriendStatus.FRIEND).ToList();
			t["my_point_list"] = Json.Arr(new[] { p }, x => Obj("my_point", point(x), "my_point_rank", rank(point, x)));
			t["my_score_list"] = Json.Arr(new[] { p }, x => Obj("my_score", score(x), "my_score_rank", rank(score, x)));
			t["friend_score_list"] = Json.Arr(new[] { p }, x => Obj("friend_score", friends.Select(score).OrderByDescending(v => v).Take(Json.Int(t, "friend_sum_num")).Sum()));
			int kind = Json.Int(e, "event_kind"), view = viewType > 4 ? viewType - 4 : viewType;
			Func<Player, int> sent = x => State(x, e, "gift_sent"), got = x => Players.Values.Sum(o => State(x, e, "gift_from/" + o.Id));
			if (kind == (int)eEventKind.GiftExchangeRanking)
			{
				t["give_point_list"] = Json.Arr(new[] { p }, x => Obj("my_gift_give_point", sent(x), "my_gift_give_point_rank", rank(sent, x)));
				t["receive_point_list"] = Json.Arr(new[] { p }, x => Obj("my_gift_receive_point", got(x), "my_gift_receive_point_rank", rank(got, x)));
			}
			if (rankingType == 0) return d;
			Func<Player, int> by = rankingType == 7 ? got : rankingType == 6 ? sent : rankingType == (int)EventInfo.eRankingType.HighScore ? score : point;
			List<Player> rows = (view == 3 ? friends : Players.Values.ToList()).Where(x => by(x) > 0).OrderByDescending(by).ToList();
			if (view == 2 && kind != (int)eEventKind.GroupRanking && kind != (int)eEventKind.CompanyRanking) rows = rows.Skip(Math.Max(0, rows.IndexOf(p) - 5)).Take(11).ToList();
			t["ranking_list"] = Json.Arr(rows, x => Obj("player_id", x.Id, "user_rank", x.Rank,
				"name", x.Name, "facebook_id", "", "facebook_name", "", "message", x.Comment, "score", by(x), "rank", rank(by, x), "room_id", x.HomeRoomId,
				"status", Link(p, x), "is_today_applause", Applauded(p, x) ? 1 : 0, "used_pickel", x.FriendJson(0, false, false, "")["used_pickel"]));
			return d;
		}
		#endregion
	}
}

// One short test a job, each through the game's own classes as the program joins them,
// against the game-server stand-in.
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using PuzzleGame;
using UnityEngine;
using Xunit;

[Collection("game")]
public class JobTests
{
	static Network_Ctrl Ctrl { get { return SystemRoot.Network_Ctrl_; } }

	// Plays world 1 stage 1 as the stage screens set it, then reports a clear as the result
	// screen does (PuzzleResultSave), with these materials won.
	static void ClearStage(int score, int gold, int exp, params string[] materials)
	{
		UserInfo.PlayWorldType = WorldInfo.eWorldType.Normal;
		UserInfo.PlayWorld = 1;
		UserInfo.PlayStage = 1;
		UserInfo.PlayEvent = 0;
		Assert.Equal(ENetworkCode.OK, Play.Call(c => c.PuzzleStart()));
		PuzzleResultSave.Clear();
		PuzzleResultSave.Score = score;
		PuzzleResultSave.Gold = gold;
		PuzzleResultSave.Exp = exp;
		PuzzleResultSave.Star = 2;
		foreach (string image in materials)
			PuzzleResultSave.ItemList.Add(new GetItem(null, 1, image, null, GameCommon.eMatItemRare.RARE, null));
		Assert.Equal(ENetworkCode.OK, Play.Call(c => c.PuzzleGoal(false, false, 100, 100)));
	}

	// Ends the stage set in UserInfo as ScenePuzzle's goal does from its END phase (after the
	// wipe): the tally with this score, one pickel and these items (sprite names) collected as
	// the puzzle collects them, the points of the play's event, then puzzle/goal; the answer's code.
	public static ENetworkCode GoalThroughPuzzle(int score, params string[] found)
	{
		Assert.Equal(ENetworkCode.OK, Play.Call(c => c.PickelListAll()));
		Assert.Equal(ENetworkCode.OK, Play.Call(c => c.PuzzleStart()));
		ScenePuzzle scene = new ScenePuzzle();
		System.Action<object, string, object> set = (o, name, value) => o.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).SetValue(o, value);
		FieldInfo phase = typeof(ScenePuzzle).GetField("GoalPhase_", BindingFlags.NonPublic | BindingFlags.Instance);
		Database.WorldStage stage = UserInfo.PlayWorldType == WorldInfo.eWorldType.Event ? MasterData.World.GetEvent(UserInfo.PlayEvent).FindStage(UserInfo.PlayStage)
			: MasterData.World.GetNormal(UserInfo.PlayWorld).FindStage(UserInfo.PlayStage);
		phase.SetValue(scene, System.Enum.Parse(phase.FieldType, "END"));
		set(scene, "CurrentScene_", define.eScenes.Puzzle);
		set(scene, "PosstionPickelList_", new[] { UserInfo.getPickel()[0] });
		set(scene, "PickelDataBase_", JsonLoad.Load<CpickelList>("pickel"));
		set(scene, "ScoreMagDataBase_", JsonLoad.Load<CscoreMAGList>("scoreMAG"));
		set(scene, "GetItemList_", new List<GetItem>());
		set(scene, "ScoreCurrent_", score);
		set(scene, "m_AddScoreType", new AddScoreType());
		set(scene, "StageDatabase_", stage);
		set(scene, "GetStarSetting_", new GetStarSetting(new GameObject(), new GameObject(), new GameObject(), stage));
		set(scene, "AddDigList2_", new Dictionary<int, DigBlock>());
		set(scene, "DigList_", new List<DigBlock>());
		set(scene, "ChainResultList_", new List<ChainResult>());
		foreach (string item in found) typeof(ScenePuzzle).GetMethod("GetItemUpdate", BindingFlags.NonPublic | BindingFlags.Instance, new[] { typeof(string) }).Invoke(scene, new object[] { item });
		MethodInfo goal = typeof(ScenePuzzle).GetMethod("StageGoalProc", BindingFlags.NonPublic | BindingFlags.Instance);
		for (int i = 0; i < 300 && phase.GetValue(scene).ToString() != "NW_PUZZLEGOAL_WAIT"; i++) goal.Invoke(scene, null);
		Assert.True(Play.Until(() => Ctrl.Status != ENetworkStatus.CONNECT), "no answer");
		return Ctrl.Code;
	}

	// Start: the host's first scene wakes SystemRoot, whose SceneManager asks for the startup
	// scene, fades and runs it; the cockpit is hidden there. A new device that refuses the terms
	// is told why and the game quits, with no exception on the way.
	[Fact]
	public void Start_FirstSceneRunsStartup()
	{
		Play.Start(startup: true);
		Assert.True(Play.Until(() => define.eScenes.Startup.Equals(Play.Current)));
		Assert.True(Play.Until(() => !Play.Scenes.isFade()));
		Assert.False(Play.Scenes.CockpitManager.IsActive);
		Assert.Same(SystemRoot.Network_Ctrl_, GameObject.Find("Network").GetComponent<Network_Ctrl>());

		PlayerPrefs.SetString("uuid", System.Guid.NewGuid().ToString());
		UserInfo.Id = 0;
		Assert.Equal(0, Play.Host("--tap", "option_btn_consent_no", "--tap", "cmn_dlg_close_btn"));
		Assert.True(EngineLoop.Quitting && EngineLoop.FrameCount < 3000);
	}

	// Startup: system/init, login, system/start, then the master list and db.zip (checked by
	// MD5) and the asset bundles (the sound ones kept); the start goes on to the logo.
	[Fact]
	public void Startup_DownloadsMasterDataAndGoesOn()
	{
		Play.NewPlayer();
		File.Delete(GameCommon.APPDATA_PATH + "db.zip");
		Assert.Equal(0, Play.Host("--until", "Logo", "--frames", "3000"));
		Assert.Equal("http://" + Play.Server.ApiPath, Network_Mng.Instance.ServerURL);
		Assert.Equal(Play.Server.BaseUrl + "web/kiyaku", UserInfo.Option.KiyakuURL);
		string[] zip = File.ReadAllLines(GameCommon.APPDATA_PATH + "_MasterList.csv")[1].Split(',');
		using (System.Security.Cryptography.MD5 md5 = System.Security.Cryptography.MD5.Create())
			Assert.Equal(zip[1], System.Convert.ToHexString(md5.ComputeHash(File.ReadAllBytes(GameCommon.APPDATA_PATH + zip[0]))).ToLowerInvariant());
		Assert.Null(MasterData.Error);
		Assert.True(SystemRoot.AssetManagerScript.IsAssetsLoaded(new[] { "sound/se", "sound/jingle", "sound/voice" }));
	}

	// Title and account: a player is created and logged in again; its data transfer password
	// moves it to another device, one that had its own player.
	[Fact]
	public void Account_CreateLoginAndTransfer()
	{
		Play.NewPlayer();
		string device = Play.Uuid;
		int id = Play.NewPlayer();
		Assert.Equal(ENetworkCode.OK, Play.Call(c => c.InheritGetPassword()));
		string password = UserInfo.InheritPassword;
		Assert.False(string.IsNullOrEmpty(password));

		Play.Login(device);
		Assert.Equal(ENetworkCode.OK, Play.Call(c => c.InheritSetPassword(password)));
		Assert.Equal(ENetworkCode.OK, Play.Call(c => c.UserStartLogin()));
		Assert.Equal(id, UserInfo.Id);
	}

	// Home room: a new player's room holds the data's furniture, as a visit lays it out;
	// furniture made from the materials a stage gave, placed in the room (sent with the placed
	// door's id; the pieces not sent stay), and the room read back as a visit reads it;
	// user/statusAll gives the pieces owned and placed, the room's cap and the score bonus of a
	// furniture kind, and a sale the pieces left; another player's search gets the door a visit shows,
	// and that player's visit stacks the door, three high, down to the owner's own bottom piece.
	[Fact]
	public void HomeRoom_CreatePlaceAndViewFurniture()
	{
		Play.Master();
		Play.NewPlayer();
		Assert.Equal(ENetworkCode.OK, Play.Call(c => c.FurnitureGetPos(0, UserInfo.HomeRoomId)));
		Assert.Equal(2, FriendData.MoveRoomData.ConvertRoomFurniture().Length);
		ClearStage(1000, 0, 0, "it_r0a", "it_r0a", "it_r0a", "it_r0a");
		PuzzleResultSave.Clear();
		int gold = UserInfo.Gold;
		Assert.Equal(ENetworkCode.OK, Play.Call(c => c.FurnitureCreate(1)));
		Assert.Equal(ENetworkCode.OK, Play.Call(c => c.FurnitureCreate(1)));
		Assert.Equal(0, UserInfo.SearchUserMaterialData(1).Num);
		Assert.Equal(gold - 200, UserInfo.Gold);

		// The room as the title leaves it, with a door placed (piece 3 taken as one: the data has none).
		UserInfo.InitFurniture();
		DecorationData door = DecorationDataList.Instance.getDecorationData(3);
		int category = door.category;
		door.category = (int)DecorationData.eCategory.Door;
		try
		{
			UserInfo.AddFurniture(2, 3, 0, 0, 3, 0, true);
			apiData_FurniturePos pos = new apiData_FurniturePos { room_id = UserInfo.HomeRoomId, set_furniture_id = 1, furniture_id = 1, pos_idx = 7, is_set = 1 };
			Assert.Equal(ENetworkCode.OK, Play.Call(c => c.FurnitureUpdate(new List<apiData_FurniturePos> { pos })));
			Assert.Equal(ENetworkCode.OK, Play.Call(c => c.FurnitureGetPos(0, UserInfo.HomeRoomId)));
			Assert.Equal(7, FriendData.MoveRoomData.getFurniture(1).ArrayID);
			Assert.Equal(20, FriendData.MoveRoomData.getFurniture(2).ArrayID);

			// Three high: piece 2 (left over) on the chair, the door on piece 2.
			apiData_FurniturePos middle = new apiData_FurniturePos { room_id = UserInfo.HomeRoomId, set_furniture_id = 3, furniture_id = 2, parent_furniture_id = 1, is_set = 1 };
			apiData_FurniturePos top = new apiData_FurniturePos { room_id = UserInfo.HomeRoomId, set_furniture_id = 2, furniture_id = 3, parent_furniture_id = 3, is_set = 1 };
			Assert.Equal(ENetworkCode.OK, Play.Call(c => c.FurnitureUpdate(new List<apiData_FurniturePos> { middle, top })));
		}
		finally
		{
			door.category = category;
		}

		DecorationData chair = DecorationDataList.Instance.getDecorationData(1);
		Assert.Equal(ENetworkCode.OK, Play.Call(c => c.UserStatusAll()));
		Assert.Equal(2, chair.count);
		Assert.Equal(1, chair.set_count);
		Assert.False(UserInfo.IsRoomFurnitureMax());
		Assert.Equal(0.02f, UserInfo.SbFurnitureMf);
		Assert.Equal(ENetworkCode.OK, Play.Call(c => c.FurnitureSell(1, 1, chair.sell)));
		Assert.Equal(1, chair.count);

		int owner = UserInfo.Id;
		Play.NewPlayer();
		Assert.Equal(ENetworkCode.OK, Play.Call(c => c.FriendSearch(owner)));
		Assert.Equal(3, Ctrl.paramReceiveFriendSearch.friend.list.Single().door_id);

		// Its room visited, the visitor's own pieces loaded as the title loads them: the door's
		// chain goes down to the owner's chair.
		UserInfo.InitFurniture();
		Assert.Equal(ENetworkCode.OK, Play.Call(c => c.UserStatusAll()));
		Assert.Equal(ENetworkCode.OK, Play.Call(c => c.FurnitureGetPos(owner, UserInfo.HomeRoomId)));
		RoomFurnitureData stacked = FriendData.MoveRoomData.ConvertRoomFurniture().Single(f => f.UniqueID == 2);
		Assert.Equal(1, stacked.ParentFurniture.ParentFurniture.FurnitureID);
	}

	// Home services: the login bonus list shows the first day stamped, and its gold was given;
	// the next day's login stamps the second day.
	[Fact]
	public void HomeServices_LoginBonus()
	{
		Play.Master();
		Play.NewPlayer();
		Assert.Equal(ENetworkCode.OK, Play.Call(c => c.UserLoginBonusList()));
		LoginBonusInfo bonus = UserInfo.LoginBonus;
		Assert.Equal(1, bonus.dayNum);
		Assert.Equal(1, bonus.newStamp);
		Assert.Equal(7, bonus.data.Count);
		Assert.Equal(1000 + 500, UserInfo.Gold);

		Play.Server.Routes.Players[UserInfo.Id].LoginDay = System.DateTime.Today.AddDays(-1);
		Play.Login(Play.Uuid);
		Assert.Equal(ENetworkCode.OK, Play.Call(c => c.UserLoginBonusList()));
		Assert.Equal(2, UserInfo.LoginBonus.newStamp);
	}

	// Options screen: a serial code sent with its present button shows the server's message
	// and gives its present once; sent again, the screen's own refusal.
	[Fact]
	public void Options_SerialCodeOnce()
	{
		Play.Master();
		Play.NewPlayer();
		BindingFlags flags = BindingFlags.NonPublic | BindingFlags.Instance;
		GameObject root = new GameObject("option");
		foreach (string name in new[] { "option_dialog_close", "dialog_close_box_txt" }) new GameObject(name).transform.parent = root.transform;
		UILabel dialog = root.transform.FindChild("dialog_close_box_txt").gameObject.AddComponent<UILabel>();
		OptionSelect option = new OptionSelect();
		typeof(ManageObject).GetField("gameObject_", flags).SetValue(option, root);
		option.setChildObjectList((string[])typeof(OptionSelect).GetField("objectNameList", flags).GetValue(option));
		typeof(OptionSelect).GetMethod("SetupDialog", flags).Invoke(option, null);
		UIInput input = new GameObject("serial").AddComponent<UIInput>();
		typeof(OptionSelect).GetField("serial_", flags).SetValue(option, input);
		int gems = UserInfo.FreeJemNum;
		foreach (string shown in new[] { "100 free gems were given.", Message.Instance.getMessage("decoration", 96) })
		{
			input.value = "WELCOME2026";
			option.receiveButtonMessage(0, (int)OptionSelect.eButtonId.PRESENT_SERIAL, -1);
			option.update();
			Assert.True(Play.Until(() => Ctrl.NetworkConnect_END()));
			option.update();
			Assert.Equal(shown, dialog.text);
		}
		Assert.Equal(gems + 100, UserInfo.FreeJemNum);
	}

	// Gacha: the list, then one draw paid with free gems at the price the screen shows; one
	// without the stones it costs is refused with the code the screen reads for that.
	[Fact]
	public void Gacha_DrawSpendsGemsAtShownPrice()
	{
		Play.Master();
		Play.NewPlayer();
		Assert.Equal(ENetworkCode.OK, Play.Call(c => c.GachaListAll()));
		apiData_Gacha gacha = Ctrl.paramReceiveGacha.gacha.list[0];
		gacha.InitCostType();
		int cost = new GachaInfo(gacha, new JapaneseTimeSpan()).GetCost_NumType(ObjectGacha.eStoneType.FreeJem, ObjectGacha.eGachaNumType.eOne);
		int gems = UserInfo.FreeJemNum;
		Assert.Equal(ENetworkCode.OK, Play.Call(c => c.GachaDraw(1, gacha.gacha_id, (int)ObjectGacha.eStoneType.FreeJem, false)));
		Assert.Equal(gems - cost, UserInfo.FreeJemNum);
		Assert.Single(Ctrl.gacha_pickel.pickel.list);
		Assert.Equal(ENetworkCode.eErrorId_FurnitureCreate_Gold_not_Enough, Play.Call(c => c.GachaDrawStone(1, 2, false)));

		// A box gacha: a draw takes from the box, a reset fills it again.
		apiData_Gacha box = Ctrl.paramReceiveGacha.gacha.list.Find(x => x.reset_flg == 1);
		Assert.Equal(ENetworkCode.OK, Play.Call(c => c.GachaDraw(1, box.gacha_id, (int)ObjectGacha.eStoneType.FreeJem, false)));
		Assert.Equal(ENetworkCode.OK, Play.Call(c => c.GachaListAll()));
		Assert.Equal(1, Ctrl.paramReceiveGacha.boxDraw.list.Single().get_now_count);
		Assert.Equal(ENetworkCode.OK, Play.Call(c => c.GachaReset(box.gacha_id)));
		Assert.Equal(ENetworkCode.OK, Play.Call(c => c.GachaListAll()));
		Assert.Empty(Ctrl.paramReceiveGacha.boxDraw.list);

		// The pickel exchange takes gems and pickels only for a draw it makes.
		apiData_Gacha exchange = Ctrl.paramReceiveGacha.gacha.list.Find(x => x.type == (int)ObjectGacha.eIronpotRank.Platinum);
		Assert.Equal(ENetworkCode.OK, Play.Call(c => c.TutorialGiveStone()));
		Assert.Equal(ENetworkCode.OK, Play.Call(c => c.PickelListAll()));
		List<ObjectGacha.SacrificePickel> given = UserInfo.getPickel().Take(2).Select(x => new ObjectGacha.SacrificePickel(x.PickelId, x.UniqueId)).ToList();
		gems = UserInfo.FreeJemNum;
		Assert.Equal(ENetworkCode.eErrorId_Gacha_Ticket_Gacha_Not_Try, Play.Call(c => c.GachaDrawPickelExchange(exchange.gacha_id, (int)ObjectGacha.eStoneType.FreeJem, UserPickel.eRare.eRare, given, true)));
		Assert.Equal(ENetworkCode.OK, Play.Call(c => c.PickelListAll()));
		Assert.Equal(gems, UserInfo.FreeJemNum);
		Assert.Equal(3, UserInfo.getPickel().Count);
	}

	// Pickels: the list, an extension paid with free gems as the home's box extension values
	// price and show it ("old → new"), and a sale at the price the screen shows, whose gold the
	// screen (ObjectPickelSell.sellProc) adds, and the status call brings.
	[Fact]
	public void Pickels_ListExtendAndSell()
	{
		Play.Master();
		Play.NewPlayer();
		Assert.Equal(ENetworkCode.OK, Play.Call(c => c.PickelListAll()));
		List<UserPickel> pickels = UserInfo.getPickel();
		Assert.Single(pickels);
		Assert.Equal(ENetworkCode.OK, Play.Call(c => c.HomeStatusAll()));
		int max = UserInfo.PickelMaxNum, gems = UserInfo.FreeJemNum;
		Assert.Equal(ENetworkCode.OK, Play.Call(c => c.PickelExtend((int)ObjectGacha.eStoneType.FreeJem)));
		Assert.Equal(max + 5, UserInfo.PickelMaxNum);
		Assert.Equal(max, UserInfo.PickelMaxNum - GameCommon.ExtendPickelNumCount);
		Assert.Equal(gems - UserInfo.ExpandPickelUseFreeJem, UserInfo.FreeJemNum);

		int gold = UserInfo.Gold, price = pickels[0].SellValue;
		Assert.Equal(ENetworkCode.OK, Play.Call(c => c.PickelSell(new List<UserPickel>(pickels))));
		Assert.Equal(gold, UserInfo.Gold);
		Assert.Empty(UserInfo.getPickel());
		Assert.Equal(ENetworkCode.OK, Play.Call(c => c.UserStatusAll()));
		Assert.Equal(gold + price, UserInfo.Gold);
	}

	// Pickel combine: two pickels combined into a third give it the exp UserPickel shows (the
	// 10 of two level-1 pickels reach its NextExp: one level up), and are gone; the combine takes
	// the third's GoldCost.
	[Fact]
	public void Pickels_Combine()
	{
		Play.Master();
		Play.NewPlayer();
		Assert.Equal(ENetworkCode.OK, Play.Call(c => c.GachaListAll()));
		int gacha = Ctrl.paramReceiveGacha.gacha.list[0].gacha_id;
		for (int i = 0; i < 2; i++)
			Assert.Equal(ENetworkCode.OK, Play.Call(c => c.GachaDraw(1, gacha, (int)ObjectGacha.eStoneType.FreeJem, false)));
		Assert.Equal(ENetworkCode.OK, Play.Call(c => c.PickelListAll()));
		UserPickel grown = UserInfo.getPickel()[0];
		List<UserPickel> materials = UserInfo.getPickel().GetRange(1, 2);
		int exp = grown.Exp + materials.Sum(m => m.GainExp), next = grown.NextExp, gold = UserInfo.Gold - grown.GoldCost;
		Assert.Equal(ENetworkCode.OK, Play.Call(c => c.PickelGrow(grown, materials)));
		Assert.Equal(new[] { grown }, UserInfo.Pickel);
		Assert.Equal(2, grown.Lv);
		Assert.Equal(exp - next, grown.Exp);
		Assert.Equal(gold, UserInfo.Gold);
	}

	// Stage select: the worlds (first open, next locked) and the stages of the first world, kept
	// by index as StageMass reads them (stage 1 at 0); the kids world open from the data, the
	// normal worlds kept beside it; the worlds of every type for world type 0, as the event book
	// asks.
	[Fact]
	public void StageSelect_WorldsAndStages()
	{
		Play.Master();
		Play.NewPlayer();
		Assert.Equal(ENetworkCode.OK, Play.Call(c => c.MapWorldInfo(WorldInfo.eWorldType.Normal)));
		List<WorldInfo> worlds = UserInfo.NormalWorldList;
		Assert.True(worlds.Find(w => w.WorldID == 1).IsUnlock);
		Assert.Equal("World 1", worlds.Find(w => w.WorldID == 1).WorldName);
		Assert.False(worlds.Find(w => w.WorldID == 2).IsUnlock);
		Assert.Equal(ENetworkCode.OK, Play.Call(c => c.MapStageInfo(1, WorldInfo.eWorldType.Normal, 0)));
		Assert.True(UserInfo.isStageOpen(1, WorldInfo.eWorldType.Normal, 0, 0));
		Assert.False(UserInfo.isStageOpen(1, WorldInfo.eWorldType.Normal, 1, 0));
		Assert.Equal(ENetworkCode.OK, Play.Call(c => c.MapWorldInfo(WorldInfo.eWorldType.Kids)));
		Assert.True(UserInfo.KidsWorldList.Single().IsUnlock);
		Assert.Equal(worlds.Select(w => w.WorldID), UserInfo.NormalWorldList.Select(w => w.WorldID));
		Assert.Equal(ENetworkCode.OK, Play.Call(c => c.MapWorldInfo(WorldInfo.eWorldType.None)));
		Assert.Equal(new[] { WorldInfo.eWorldType.Normal, WorldInfo.eWorldType.Kids, WorldInfo.eWorldType.Event, WorldInfo.eWorldType.WeeklyChallange },
			UserInfo.WorldList.Select(w => w.Type).Distinct());
	}

	// Puzzle: the start takes stamina; the stage's board is built from the master data as
	// ScenePuzzle builds it, and only a block next to the open start cell can be dug.
	[Fact]
	public void Puzzle_StageBoardAndDigRule()
	{
		Play.Master();
		Play.NewPlayer();
		UserInfo.PlayWorldType = WorldInfo.eWorldType.Normal;
		UserInfo.PlayWorld = 1;
		UserInfo.PlayStage = 1;
		UserInfo.PlayEvent = 0;
		int stamina = UserInfo.Stamina;
		Assert.Equal(ENetworkCode.OK, Play.Call(c => c.PuzzleStart()));
		Assert.Equal(stamina - 1, UserInfo.Stamina);

		StageParam stage = new StageParam(define.eScenes.Puzzle);
		Assert.True(Play.Until(() => stage.IsCreateEnd));
		// CreateBlockPattern: blank, start, goal and treasure cells are open; the others hold a block.
		List<GameObject> board = stage.BlockList.Select(b =>
		{
			GameObject go = new GameObject("pz_block");
			go.SetActive(b.type != StageParam.BlockType.BlockTypeBlank && b.type != StageParam.BlockType.BlockTypeStart
				&& b.type != StageParam.BlockType.BlockTypeGoal && b.type != StageParam.BlockType.BlockTypeTreasure);
			return go;
		}).ToList();
		int start = stage.BlockList.FindIndex(b => b.type == StageParam.BlockType.BlockTypeStart);
		int column = GameCommon.TOM_BLOCK_COLUMN_MAX;
		int below = start + column, twoBelow = start + 2 * column;
		Assert.True(board[below].activeSelf && board[twoBelow].activeSelf);
		RootSearch search = new RootSearch(board, stage.BlockAllNum, define.eScenes.Puzzle);
		Assert.Equal(new List<int> { below, start }, search.SearchStart(below, start));
		Assert.True(search.SearchStart(twoBelow, start).Count < 2);
		board[below].SetActive(false);
		Assert.Equal(3, search.SearchStart(twoBelow, start).Count);

		// The board holds a motif, a gimmick and a treasure; a treasure's box and item come from the
		// stage's tables as the puzzle draws them (one of the world's materials), and the motif's item,
		// collected as the puzzle collects it, reaches the server's stock through the goal.
		Assert.Contains(stage.BlockList, b => b.type == StageParam.BlockType.BlockTypeGimmick);
		Assert.Contains(stage.BlockList, b => b.type == StageParam.BlockType.BlockTypeTreasure);
		ScenePuzzle scene = new ScenePuzzle();
		typeof(ScenePuzzle).GetField("m_WorldMaterialList", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(scene, M_MaterialWorldManager.GetMaterialWorldList(1, WorldInfo.eWorldType.Normal, 0, 1));
		System.Func<string, object, object> call = (name, arg) => typeof(ScenePuzzle).GetMethod(name, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(scene, new[] { arg });
		Database.WorldStage tables = MasterData.World.GetNormal(1).FindStage(1);
		int box = (int)call("RandomTableIndex", JsonLoad.Load<Ctreasure_box_ratioList>("treasure_box_ratio").list[0].table);
		int rare = (int)call("RandomTableIndex", JsonLoad.Load<Cns_bronzList>(new[] { tables.gold_box, tables.silver_box, tables.bronz_box }[box]).list[0].table);
		Assert.Equal("it_r0a", call("GetTreasureItemName", rare));
		BlockParam motif = stage.BlockList.First(b => b.type == StageParam.BlockType.BlockTypeMotif);
		Assert.Contains("it_r0" + motif.Motif, stage.MotifItemList);
		Assert.Equal(ENetworkCode.OK, GoalThroughPuzzle(1000, "it_r0" + motif.Motif));
		int material = Common.ItemMaterialDatabase.Single(m => m.image == "it_r0" + motif.Motif).id;
		Assert.Equal(1, Ctrl.paramReceivePuzzleGoal.material.list.Single(m => m.material_id == material).material_num);
	}

	// Weekly challenge: its board, built as ScenePuzzle builds it, holds no motif, so its goal
	// brings no item that the weekly play takes for a pickel, and the pickel list stays readable.
	[Fact]
	public void Puzzle_WeeklyChallengeWithoutMotif()
	{
		Play.Master();
		Play.NewPlayer();
		UserInfo.PlayWorldType = WorldInfo.eWorldType.WeeklyChallange;
		UserInfo.PlayWorld = 1;
		UserInfo.PlayEvent = 106;
		UserInfo.PlayStage = 1;
		StageParam stage = new StageParam(define.eScenes.Puzzle);
		Assert.True(Play.Until(() => stage.IsCreateEnd));
		Assert.Empty(stage.MotifItemList);
		Assert.Equal(ENetworkCode.OK, GoalThroughPuzzle(3000, stage.MotifItemList.ToArray()));
		Assert.Equal(ENetworkCode.OK, Play.Call(c => c.PickelListAll()));
		Assert.Single(UserInfo.getPickel());
	}

	// Result: the tally reported with puzzle/goal gives gold, rank and materials, and opens
	// the next stage. SceneResult counts the winnings up itself: gold, rank and material stock
	// stay as before the goal (through the tutorial flags it sends too) until it clears
	// PuzzleResultSave, or until the home's status call when it leaves for the home without that.
	[Fact]
	public void Result_GoalReportsTallyAndOpensNextStage()
	{
		Play.Master();
		Play.NewPlayer();
		int gold = UserInfo.Gold;
		ClearStage(3000, 200, 40, "it_r0a");
		TutorialManager.SendFlag_Server();
		Assert.True(Play.Until(() => Ctrl.NetworkConnect_END()));
		Assert.Equal(gold, UserInfo.Gold);
		Assert.Equal(1, UserInfo.Rank);
		Assert.Equal(0, UserInfo.SearchUserMaterialData(1).Num);
		PuzzleResultSave.Clear();
		Assert.Equal(ENetworkCode.OK, Play.Call(c => c.MaterialListAll()));
		Assert.Equal(gold + 200, UserInfo.Gold);
		Assert.Equal(2, UserInfo.Rank);
		Assert.Equal(1, UserInfo.SearchUserMaterialData(1).Num);
		Assert.Equal(ENetworkCode.OK, Play.Call(c => c.MapStageInfo(1, WorldInfo.eWorldType.Normal, 0)));
		Assert.True(UserInfo.isStageOpen(1, WorldInfo.eWorldType.Normal, 1, 0));
		Assert.Equal(3000, UserInfo.Hiscore(1, WorldInfo.eWorldType.Normal, 0, 0));
		ClearStage(3000, 200, 0);
		Assert.Equal(ENetworkCode.OK, Play.Call(c => c.UserStatusAll()));
		Assert.Equal(gold + 400, UserInfo.Gold);
	}

	// Friends: one player asks, the other sees the request, allows it, and both are friends.
	// The asker's applause since the other last looked shows new in the other's applause list
	// (the window as the home opens it), and not new the next time it is opened.
	[Fact]
	public void Friends_RequestAllowAndList()
	{
		Play.Master();
		int a = Play.NewPlayer();
		string uuidA = Play.Uuid;
		int b = Play.NewPlayer();
		Assert.Equal(ENetworkCode.OK, Play.Call(c => c.FriendRequest(a)));
		Assert.Equal(ENetworkCode.OK, Play.Call(c => c.ApplauseSend(a, 0)));
		Play.Login(uuidA);
		Assert.Equal(ENetworkCode.OK, Play.Call(c => c.FriendListAll((int)FriendData.eFriendStatus.RECEIVE)));
		Assert.Equal(b, Ctrl.paramReceiveFriendListAll.friend.list.Single().friend_id);
		Assert.Equal(ENetworkCode.OK, Play.Call(c => c.FriendAllow(b)));
		Assert.Equal(ENetworkCode.OK, Play.Call(c => c.FriendListAll((int)FriendData.eFriendStatus.FRIEND)));
		Assert.Equal(b, Ctrl.paramReceiveFriendListAll.friend.list.Single().friend_id);
		Assert.Equal(ENetworkCode.eErrorId_FriendSearch_Player_not_Found, Play.Call(c => c.FriendSearch(b + 100)));
		Assert.True(Ctrl.NetworkConnect_END());

		GameObject window = new GameObject("admin_friend_list_test");
		window.SetActive(false);
		GameObject win = RuleTests.Part(window, "admin_friend_list_win");
		GameObject inline = RuleTests.Part(win, "admin_friend_list_win_inline_00");
		GameObject panel = RuleTests.Part(inline, "admin_friend_list_win_panel_all");
		panel.AddComponent<UIScrollView>();
		UIGrid grid = RuleTests.Part(panel, "admin_friend_list_win_panel_grid").AddComponent<UIGrid>();
		GameObject row = RuleTests.Part(panel, "admin_friend_list_win_panel_base");
		FriendListItem item = row.AddComponent<FriendListItem>();
		item.rank = item.lastLogin = item.userName = item.nameFb = item.comment = row.GetComponent<UILabel>();
		item.id = RuleTests.Part(row, "id").GetComponent<UILabel>();
		item.fbMark = RuleTests.Part(row, "fb").GetComponent<UISprite>();
		item.iconFb = row.GetComponent<UITexture>();
		item.newObj = RuleTests.Part(row, "new");
		RuleTests.Part(RuleTests.Part(inline, "admin_friend_list_win_inline_00_tex"), "fb_res_text");
		GameObject cursor = RuleTests.Part(win, "admin_friend_list_win_cursor_all");
		foreach (string name in new[] { "up", "dw" }) RuleTests.Part(cursor, "admin_friend_list_win_cursor_" + name);
		GameObject num = RuleTests.Part(win, "admin_friend_list_win_num");
		foreach (string name in new[] { "num_txt", "slash", "max_txt" }) RuleTests.Part(num, "admin_friend_list_win_" + name);
		foreach (string name in new[] { "admin_friend_list_btn_cls", "admin_friend_list_win_title", "admin_friend_list_win_title_s" }) RuleTests.Part(win, name);
		FriendWindow friends = window.AddComponent<FriendWindow>();
		friends.initialize();
		FriendListItem shown = null;
		foreach (bool isNew in new[] { true, false })
		{
			FriendListItem last = shown;
			friends.SetPhase(FriendWindow.eViewType.ClapList);
			window.SetActive(true);
			Assert.True(Play.Until(() => !last && (shown = grid.GetComponentInChildren<FriendListItem>()) != null));
			window.SetActive(false);
			Assert.Equal((b.ToString(), isNew), (shown.id.text, shown.newObj.activeSelf));
		}
		UnityEngine.Object.Destroy(window);
	}

	// Gift window: after today's gift to a player, that player's room as the gift list finds
	// it holds today's gift, so the friend room offers no second one.
	[Fact]
	public void Friends_TodayGiftInRoom()
	{
		Play.Master();
		int other = Play.NewPlayer();
		Play.NewPlayer();
		EventListMng.Init();
		Assert.Equal(ENetworkCode.OK, Play.Call(c => c.EventListAll()));
		UserInfo.PlayWorldType = WorldInfo.eWorldType.Event;
		UserInfo.PlayWorld = EventListMng.GetEventInfo_FromAll(103).WorldID;
		UserInfo.PlayEvent = 103;
		UserInfo.PlayStage = 1;
		Assert.Equal(ENetworkCode.OK, GoalThroughPuzzle(1000, "it_r0d"));
		Assert.Equal(ENetworkCode.OK, Play.Call(c => c.EventSendPoint(103, 1, other)));
		Assert.Equal(ENetworkCode.OK, Play.Call(c => c.FriendSearch(other)));
		GameObject go = new GameObject("gift_list");
		go.SetActive(false);
		EventMainUI_GiftList giftList = go.AddComponent<EventMainUI_GiftList>();
		MethodInfo makeFriendData = typeof(EventMainUI_GiftList).GetMethod("MakeFriendData", BindingFlags.NonPublic | BindingFlags.Instance);
		makeFriendData.Invoke(giftList, null);
		Assert.Equal(other, FriendData.MoveRoomData.user_id);
		Assert.True(FriendData.MoveRoomData.isTodayGift);

		// A search answered with no rows sends the window back to its list, the room target kept.
		Ctrl.paramReceiveFriendSearch.friend.list = new List<apiData_Friend>();
		makeFriendData.Invoke(giftList, null);
		Assert.True((bool)typeof(EventMainUI_GiftList).GetField("m_bNullFriendSearch", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(giftList));
		Assert.Equal(other, FriendData.MoveRoomData.user_id);
	}

	// Events: the server's list fills EventInfo as EventListMng reads it (the running ranking
	// event with its kind, period and event world; the ended one kept but not open); a stage of the
	// event world, open from the world list, earns points through the puzzle's goal, ranks the
	// player and reaches the first reward; an ended event's info ends the call as the event screen
	// waits for it, and the screen then finds no event.
	[Fact]
	public void Events_ListAndTimeOver()
	{
		Play.Master();
		Play.NewPlayer();
		EventListMng.Init();
		Assert.Equal(ENetworkCode.OK, Play.Call(c => c.EventListAll()));
		EventInfo running = EventListMng.GetRankingEvent_OnlyOne();
		Assert.Equal(eEventKind.Ranking, running.EventKind);
		Assert.True(running.StartDay <= Common.nowServerTime && Common.nowServerTime < running.EndDay);
		Assert.True(EventListMng.IsRankingWorld(1, WorldInfo.eWorldType.Event, running.EventID));
		Assert.False(EventListMng.IsExistOpenEvent(102, false));
		Assert.Equal(eEventKind.Campaign, EventListMng.GetEventInfo_FromAll(102).EventKind);

		Assert.Equal(ENetworkCode.OK, Play.Call(c => c.MapWorldInfo(WorldInfo.eWorldType.Event)));
		Assert.True(UserInfo.EventWorldList.Single(w => w.EventID == running.EventID).IsUnlock);
		UserInfo.PlayWorldType = WorldInfo.eWorldType.Event;
		UserInfo.PlayWorld = running.WorldID;
		UserInfo.PlayEvent = running.EventID;
		UserInfo.PlayStage = 1;
		Assert.Equal(ENetworkCode.OK, GoalThroughPuzzle(5000));
		Assert.Equal(5000, UserInfo_Event.EventPoint);
		Assert.Equal(300, UserInfo_Event.EventRewardGetList.Single().scrItemList.Single().iNum);
		Assert.Equal(ENetworkCode.OK, Play.Call(c => c.EventMyRanking(running.EventID)));
		Assert.Equal(5000, UserInfo_Event.EventTotalPoint);
		Assert.Equal(5000, UserInfo_Event.EventHighScore);
		Assert.Equal(1, UserInfo_Event.EventRank_Point);
		Assert.Equal(ENetworkCode.OK, Play.Call(c => c.MapStageInfo(running.WorldID, WorldInfo.eWorldType.Event, running.EventID)));
		Assert.True(UserInfo.isStageOpen(running.WorldID, WorldInfo.eWorldType.Event, 1, running.EventID));

		Assert.Equal(ENetworkCode.OK, Play.Call(c => c.GetEventInfo(102)));
		Assert.True(Ctrl.NetworkConnect_END() && !Ctrl.NetworkConnect_ERR());
		Assert.Null(EventListMng.GetEventInfo(102, true));
	}

	// Movie: the movie list comes with the master data; system/start names the movies'
	// address, which the title clears and the status call hands back; a listed movie is fetched
	// from it, kept, and its viewing logged.
	[Fact]
	public void Movie_DownloadAndLog()
	{
		Play.NewPlayer();
		Play.Master();
		Assert.Equal(new[] { "color_01.usm", "color_02.usm" }, GameCommon.MovieFileInfo.Select(m => m.fileName));
		Assert.Equal(ENetworkCode.OK, Play.Call(c => c.SystemStart()));
		GameCommon.MovieClear();
		Assert.Equal(ENetworkCode.OK, Play.Call(c => c.UserStatusAll()));
		Assert.Equal(Ctrl.paramReceiveSystemStart.system.url_movie, GameCommon.MovieURLBase);
		Assert.Equal(2, GameCommon.MovieFileInfo.Length);
		GameCommon.MovieID = GameCommon.MovieFileInfo[1].id;
		MovieDownloadManager.Instance.MovieDirectoryDelete();
		Assert.Equal(MovieDownloadManager.eResult.OK, MovieDownloadManager.Instance.Start());
		Assert.True(Play.Until(() => MovieDownloadManager.Instance.Result != MovieDownloadManager.eResult.NONE));
		Assert.Equal(MovieDownloadManager.eResult.OK, MovieDownloadManager.Instance.Result);
		Assert.True(File.Exists(GameCommon.MovieFullPath()));
		Assert.Equal(ENetworkCode.OK, Play.Call(c => c.UserLogMovie(GameCommon.MovieFileName())));
	}

	// Post box: the home's unread count (home/integrate) holds the player's notices and presents;
	// with the cockpit started as the title starts it, the post box scene (SceneInformation) lists its
	// page and its presents are taken one after the other with their buttons: their gold and gems
	// arrive, the cockpit shows the new gold, and nothing is left unread.
	[Fact]
	public void PostBox_TakePresents()
	{
		Play.Master();
		Play.NewPlayer();
		Assert.Equal(ENetworkCode.OK, Play.Call(c => c.HomeIntegrate()));
		Assert.Equal(4, Ctrl.paramReceiveInfoGetNewBadge.info.list.Count(x => 0 < x.isNew));
		GameObject root = new GameObject("InformationRoot");
		System.Func<GameObject, string, System.Type, GameObject> make = (parent, name, component) =>
		{
			GameObject go = new GameObject(name);
			go.transform.parent = parent.transform;
			if (component != null) go.AddComponent(component);
			return go;
		};
		GameObject list = make(root, "info_item_list", null);
		GameObject item = make(root, "info_item_base", null);
		make(item, "info_item_msg", typeof(UILabel));
		make(item, "info_item_time", typeof(UILabel));
		make(item, "info_item_new", null);
		make(item, "info_item_get_btn", typeof(UIButton));
		foreach (string name in new[] { "info_back_btn", "info_arrow_l_button", "info_arrow_r_button" }) make(root, name, typeof(UIButton));
		foreach (string name in new[] { "info_page_num", "info_page_max" }) make(root, name, typeof(UILabel));
		Play.Scenes.CockpitManager.start();
		Play.Scenes.sendMessage(SceneManager.eSendMessage.ForceChangeScene, define.eScenes.Information);
		Assert.True(Play.Until(() => define.eScenes.Information.Equals(Play.Current)));
		ManageObject scene = ((Dictionary<int, ManageObject>)typeof(BaseManager).GetField("rootObjectList_", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(Play.Scenes))[(int)define.eScenes.Information];
		FieldInfo phase = typeof(SceneInformation).GetField("phase_", BindingFlags.NonPublic | BindingFlags.Instance);
		int gold = UserInfo.Gold, gems = UserInfo.FreeJemNum;
		for (int i = 0; i < 2; i++)
		{
			Assert.True(Play.Until(() => phase.GetValue(scene).ToString() == "Loop"));
			GameObject get = list.GetComponentsInChildren<Transform>(true).Select(t => t.gameObject).First(x => x.name == "info_item_get_btn" && x.activeSelf);
			get.SendMessage("OnClick", SendMessageOptions.DontRequireReceiver);
			Assert.True(Play.Until(() => phase.GetValue(scene).ToString() == "NetInit"));
		}
		Assert.True(Play.Until(() => phase.GetValue(scene).ToString() == "Loop"));
		Assert.Equal(gold + 500, UserInfo.Gold);
		Assert.Equal(gems + 100, UserInfo.FreeJemNum);
		Assert.Equal(string.Format("{0:#,0}", gold + 500), GameObject.Find("cockpit_coin_num").GetComponent<UILabel>().text);
		Assert.DoesNotContain(Ctrl.paramReceiveInfoPage.info.list, x => x.tab == (int)InformationData.eTabType.PRESENT);
		Assert.Equal(ENetworkCode.OK, Play.Call(c => c.InfoNewCount()));
		Assert.Empty(Ctrl.paramReceiveInfoGetNewBadge.info.list);
	}

	// Shop and purchase: the cockpit's gem shop opened with its gem button and closed with its
	// back button, the shop list, a purchase that the store answers unpaid (no gems, no
	// open transaction) and the server refuses, even with a receipt that reads paid, and the trade
	// shop: a trade spends the rings and gives the goods, one it cannot pay is refused with the
	// code the shop shows.
	[Fact]
	public void Shop_PurchaseAnsweredUnpaid()
	{
		Play.NewPlayer();
		Play.Scenes.CockpitManager.start();
		Play.Until(() => false, 2);
		Play.Scenes.CockpitManager.setActive(true);
		Common.enableShopOpen = true;
		GameObject.Find("cockpit_jem_plus_btn").SendMessage("OnClick", SendMessageOptions.DontRequireReceiver);
		object shopObj = typeof(CockpitManager).GetField("shopObj_", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(Play.Scenes.CockpitManager);
		FieldInfo shopPhase = typeof(ObjectShop).GetField("phase_", BindingFlags.NonPublic | BindingFlags.Instance);
		Assert.True(Play.Until(() => shopPhase.GetValue(shopObj).ToString() == "Select"));
		Assert.True(Common.isShopOpen);
		GameObject shop = GameObject.Find("gem_shop");
		Assert.True(shop.activeSelf);
		GameObject.Find("shop_back_btn").SendMessage("OnClick", SendMessageOptions.DontRequireReceiver);
		Assert.True(Play.Until(() => !Common.isShopOpen));
		Assert.False(shop.activeSelf);
		Assert.Equal(ENetworkCode.OK, Play.Call(c => c.ShopListAll()));
		Assert.Equal(new[] { "gem_100", "gem_500" }, Ctrl.paramReceiveShop.shop.list.Select(x => x.product_id));
		EPurchaseResult? result = null;
		PurchaseManager.BuyStart("gem_100", (r, info) => result = r);
		Assert.True(Play.Until(() => result != null));
		Assert.Equal(EPurchaseResult.eFAILED, result);
		Assert.False(PurchaseManager.IsExistIncompleteItem);
		Assert.Equal(0, UserInfo.JemNum);
		Ctrl.paramSendShop.shop = new CAPIData_Shop { purchase_item_id = 1, product_id = "gem_100", receipt = "{\"productId\":\"gem_100\",\"purchaseState\":0}", signature = "forged" };
		Assert.Equal(ENetworkCode.eErrorId_Goods_Consume_Item_Not_Enough, Play.Call(c => c.ShopBuy()));
		Assert.True(Ctrl.NetworkConnect_END());
		Assert.Equal(0, UserInfo.JemNum);

		Assert.Equal(ENetworkCode.OK, Play.Call(c => c.ChangeShopList()));
		Assert.Equal(20, Ctrl.paramChangeShop.item.list.Single(x => x.consume_item_id == 5).own_point);
		int gems = UserInfo.FreeJemNum;
		Assert.Equal(ENetworkCode.OK, Play.Call(c => c.ChangeShopBuy(1, 1)));
		Assert.Equal(gems + 50, UserInfo.FreeJemNum);
		Assert.Equal(ENetworkCode.eErrorId_Goods_Consume_Item_Not_Enough, Play.Call(c => c.ChangeShopBuy(1, 2)));
		Assert.Equal(ENetworkCode.OK, Play.Call(c => c.ChangeShopList()));
		Assert.Equal(10, Ctrl.paramChangeShop.item.list.Single().own_point);
		Assert.Equal(1, Ctrl.paramChangeShop.trade_count.list.Single(x => x.goods_id == 1).reduction_point);
	}

	// Tutorial: a seen entry of the second flag word goes to the server and comes back.
	[Fact]
	public void Tutorial_FlagsKeptByServer()
	{
		Play.NewPlayer();
		TutorialManager.SetAllFlag(false);
		TutorialManager.SetFlag(70, true, true);
		TutorialManager.SendFlag_Server();
		Assert.True(Play.Until(() => Ctrl.NetworkConnect_END()));
		TutorialManager.SetAllFlag(false);
		Assert.Equal(ENetworkCode.OK, Play.Call(c => c.TutorialListAll()));
		Assert.True(TutorialManager.IsSee((eTutorialLabel)70));
		Assert.False(TutorialManager.IsSee((eTutorialLabel)6));
	}

	// Outside services: once the title's user/create is answered, the first launch is counted on
	// the server under that event's analytics token, and the home ranking's and offer wall shop's
	// events take their own tokens; sign-in answers "not signed in", the offer wall takes the
	// player's id and is not there, and a push token reaches the server.
	[Fact]
	public void OutsideServices_ThroughStandIns()
	{
		Play.NewPlayer();
		SceneTitle title = new SceneTitle();
		FieldInfo phase = typeof(SceneTitle).GetField("phase_", BindingFlags.NonPublic | BindingFlags.Instance);
		phase.SetValue(title, System.Enum.Parse(phase.FieldType, "NetWork_UserCreateWait"));
		Assert.True(Play.Until(() => { title.update(); return phase.GetValue(title).ToString().StartsWith("NetWork_TutorialTips"); }));
		Assert.Equal(new[] { "d5ptk0" }, Play.Server.Routes.Players[UserInfo.Id].Tokens.Keys);
		Assert.Equal(new[] { "w35v5q", "brlwkd", "mk45jl" }, new[] { AnalyticsTokenList.AdjustEventTokenID.eHomeRankingUU,
			AnalyticsTokenList.AdjustEventTokenID.eHomeRanking, AnalyticsTokenList.AdjustEventTokenID.eTapjoyShop }.Select(AnalyticsTokenList.GetAdjustToken));

		FacebookAppManager facebook = FacebookAppManager.getInstance();
		facebook.LoginPost();
		Assert.True(Play.Until(() => facebook.GetStatus() != FacebookAppManager.eStatus.eConnect));
		Assert.Equal(FacebookAppManager.eStatus.eFailed, facebook.GetStatus());
		Assert.False(facebook.IsLogin());
		TapjoyObserver.SetPlayerID(UserInfo.Id);
		Assert.False(TapjoyObserver.Disp(ETapjoyKind.eNONE + 1));

		PushNotificationManager.Instance.OnRegistered("token-1");
		Assert.Equal(ENetworkCode.OK, Play.Call(c => c.UserSetDeviceToken(PushNotificationManager.Instance.deviceToken_)));
		Assert.Equal("token-1", Play.Server.Routes.Players[UserInfo.Id].DeviceToken);
	}

	// Save and master data: the master tables come from db.zip through JsonLoad (a db.zip
	// downloaded later read by the next LoadAll, as startup does), and the pickels chosen for a
	// stage are saved and read back.
	[Fact]
	public void SaveAndMasterData()
	{
		Play.Master();
		Assert.Equal(2, MasterData.World.GetNormal(1).FindStage(2).id);
		string zip = GameCommon.APPDATA_PATH + "db.zip", world = GameCommon.APPDATA_PATH + "world.json";
		byte[] served = File.ReadAllBytes(zip);
		try
		{
			string text = System.Text.Encoding.UTF8.GetString(Network_Cmn.RandXor(File.ReadAllBytes(world), 1));
			using (Ionic.Zip.ZipFile db = Ionic.Zip.ZipFile.Read(zip))
			{
				db.UpdateEntry("world.json", Network_Cmn.RandXor(System.Text.Encoding.UTF8.GetBytes(text.Replace("\"scoreBorder\":4000", "\"scoreBorder\":4500")), 1));
				db.Save();
			}
			File.Delete(world);
			MasterData.LoadAll();
			Assert.Equal(4500, MasterData.World.GetNormal(1).FindStage(2).scoreBorder);
		}
		finally
		{
			File.WriteAllBytes(zip, served);
			File.Delete(world);
			MasterData.LoadAll();
		}
		Play.NewPlayer();
		Assert.Equal(ENetworkCode.OK, Play.Call(c => c.PickelListAll()));
		UserPickel pickel = UserInfo.getPickel()[0];
		PuzzlePickelSaveData.Save(new Dictionary<int, List<UserPickel>> { { 1, new List<UserPickel> { null, pickel } } });
		List<UserPickel> saved = PuzzlePickelSaveData.Load()[1];
		Assert.Null(saved[0]);
		Assert.Same(pickel, saved[1]);
		Assert.Contains("H5n2zkCngmJiR4KF", File.ReadAllText(Path.Combine(Application.persistentDataPath, "playerprefs.json")));
	}

	// Texts: the master data's text tables (message_world.json) give the texts that the screens
	// ask Message for, by key and by category and index.
	[Fact]
	public void Texts_ReadThroughMessage()
	{
		Play.Master();
		System.Enum key = (System.Enum)System.Enum.Parse(typeof(Message).Assembly.GetType("message.e_world"), "WORLD_NAME_0001");
		Assert.Equal("World 1", Message.GetMessage(key));
		Assert.Equal("World 3", Message.Instance.getMessage("world", 3));
	}
}

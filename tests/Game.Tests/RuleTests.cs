// The rules, branches and error paths the jobs rest on.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

[Collection("game")]
public class RuleTests
{
	static Network_Ctrl Ctrl { get { return SystemRoot.Network_Ctrl_; } }

	static string DialogTitle()
	{
		CommonDialogResize dialog = SystemRoot.Network_Dialog_.GetComponentInChildren<CommonDialogResize>();
		return dialog == null ? null : dialog.sTitleText.text;
	}

	// INetwork_Base and Network_Ctrl: an answer that is not JSON is JSON_PARSE_ERROR with the
	// "unknown error" dialog; status -1 carries its code to the screens with the "restart"
	// dialog; no answer at all keeps code OK and offers a retry that sends the call again.
	[Fact]
	public void Network_BadJsonStatusMinusOneAndRetry()
	{
		Play.Start();
		string server = Network_Mng.Instance.ServerURL;
		Network_Mng.Instance.ServerURL = Play.Serve("<html>busy</html>");
		Assert.Equal(ENetworkCode.JSON_PARSE_ERROR, Play.Call(c => c.SystemInit(5)));
		Assert.True(Ctrl.NetworkConnect_ERR());
		Assert.Equal(GameCommon.NETWORK_UNKNOWN_ERROR_TITLE_MSG, DialogTitle());

		Network_Mng.Instance.ServerURL = server;
		PlayerPrefs.DeleteKey("uuid");
		Assert.Equal(ENetworkCode.OK, Play.Call(c => c.UserStartLogin()));
		Assert.Equal(ENetworkCode.eErrorId_Session_has_Expired, Play.Call(c => c.UserStatusAll()));
		Assert.Equal(GameCommon.NETWORK_SES_ERROR_TITLE_MSG, DialogTitle());

		Play.Start();
		Network_Mng.Instance.ServerURL = "http://127.0.0.1:" + Play.FreePort() + "/taj/";
		Assert.Equal(ENetworkCode.OK, Play.Call(c => c.SystemInit(5)));
		Assert.True(Ctrl.NetworkConnect_ERR());
		Assert.Equal(GameCommon.NETWORK_ERROR_TITLE_MSG, DialogTitle());
		Network_Mng.Instance.ServerURL = server;
		CommonDialogResize dialog = SystemRoot.Network_Dialog_.GetComponentInChildren<CommonDialogResize>();
		Assert.True(Play.Until(() => { dialog.btnClose.sClose.sButton.gameObject.SendMessage("OnClick"); return dialog.Result != CommonDialogResize.eResult.NON; }));
		Assert.True(Play.Until(() => Ctrl.NetworkConnect_OK()));
		Assert.Equal(Play.Server.ApiPath, Ctrl.paramReceiveSystemInit.recvSystemInit.api_path);
	}

	// SceneStartup: a local db.zip whose MD5 matches the master list is kept, a damaged one is
	// fetched again; a master list that fails to download stops the start at the download error
	// (no going on with the list kept from before); the old zip is deleted only inside the data
	// folder.
	[Fact]
	public void Startup_Md5CheckAndPathCheck()
	{
		Play.NewPlayer();
		ConcurrentQueue<string> log = new ConcurrentQueue<string>();
		Play.Server.Log = line => log.Enqueue(line);
		Dictionary<string, byte[]> files = (Dictionary<string, byte[]>)typeof(GameServer.Server).GetField("files_", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(Play.Server);
		byte[] list = files["master/_MasterList.csv"];
		try
		{
			Assert.Equal(0, Play.Host("--until", "Logo", "--frames", "3000"));
			log.Clear();
			Assert.Equal(0, Play.Host("--until", "Logo", "--frames", "3000"));
			Assert.DoesNotContain(log, l => l.StartsWith("GET /master/db.zip"));
			File.AppendAllText(GameCommon.APPDATA_PATH + "db.zip", "x");
			Assert.Equal(0, Play.Host("--until", "Logo", "--frames", "3000"));
			Assert.Contains(log, l => l.StartsWith("GET /master/db.zip 200"));

			files.Remove("master/_MasterList.csv");
			log.Clear();
			Assert.Equal(1, Play.Host("--until", "Logo", "--frames", "1000"));
			Assert.Contains(log, l => l.StartsWith("GET /master/_MasterList.csv 404"));
		}
		finally
		{
			files["master/_MasterList.csv"] = list;
			Play.Server.Log = null;
		}

		MethodInfo inside = typeof(SceneStartup).GetMethod("IsPathInsideFolder", BindingFlags.NonPublic | BindingFlags.Static);
		Func<string, string, bool> isInside = (dir, path) => (bool)inside.Invoke(null, new object[] { dir, path });
		Assert.True(isInside("/data/app", "/data/app/db.zip"));
		Assert.False(isInside("/data/app", "/data/application/db.zip"));
		Assert.False(isInside("/data/app/", "/data/app/../db.zip"));
	}

	// The service-end check stays in force: once the server has announced an end date that has
	// passed, the start skips login and goes on to the logo (the service-end screen); the date is
	// kept for the next start (the player prefs are written when the program ends).
	[Fact]
	public void Startup_ServiceEndSkipsLogin()
	{
		Play.NewPlayer();
		ConcurrentQueue<string> log = new ConcurrentQueue<string>();
		Play.Server.Log = line => log.Enqueue(line);
		GameCommon.ServerRemovalDate = new DateTime(2017, 8, 1);
		try
		{
			Assert.Equal(GameCommon.eServiceType.ServerRemoval, GameCommon.ServiceType);
			Assert.Equal(0, Play.Host("--until", "Logo", "--frames", "3000"));
			Assert.DoesNotContain(log, l => l.Contains("user/startLogin"));
			Assert.Contains("KEY_SERVER_REMOVAL_DATE", File.ReadAllText(Path.Combine(Play.DataPath, "playerprefs.json")));
		}
		finally
		{
			Play.Server.Log = null;
			PlayerPrefs.DeleteKey("KEY_SERVER_REMOVAL_DATE");
		}
	}

	// SceneTitle: a stored scene link, once the home tutorial is seen, is followed and deleted, so
	// a later title visit does not follow it again.
	[Fact]
	public void Title_SceneLinkFollowedOnce()
	{
		Play.Start();
		int seen = (int)eTutorialLabel.HOME_AllRelease_01;
		bool wasSeen = TutorialManager.IsSee(eTutorialLabel.HOME_AllRelease_01);
		TutorialManager.SetFlag(seen, true, false);
		try
		{
			PlayerPrefs.SetString(GameCommon.URL_SCHEME, "x://?act=scene_change&scene=" + GameCommon.URL_SCHEME_SCENE_STR[0] + "&param1=1");
			typeof(SceneTitle).GetMethod("UpdateUrlScheme", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(new SceneTitle(), null);
			Assert.Equal(GameCommon.URL_SCHEME_SCENE_STR[0], SystemRoot.UrlSceneChangeStr_);
			Assert.Equal("notfound", PlayerPrefs.GetString(GameCommon.URL_SCHEME, "notfound"));
		}
		finally
		{
			TutorialManager.SetFlag(seen, wasSeen, false);
			PlayerPrefs.DeleteKey(GameCommon.URL_SCHEME);
			SystemRoot.UrlSceneChangeStr_ = string.Empty;
		}
	}

	// SoundManager: the home's BGM played over the title's, as the game goes from the title to the
	// home, is the one PlayBGM names.
	[Fact]
	public void Sound_NextBgmRecorded()
	{
		Play.Start();
		SoundManager sound = SystemRoot.SoundManagerScript;
		sound.BgmPlay(SoundManager.eBgm.TITLE);
		sound.BgmPlay(SoundManager.eBgm.HOME_MORNING);
		Assert.Equal(SoundManager.eBgm.HOME_MORNING, sound.PlayBGM);
	}

	// JsonLoad: a table is read once (scrambled with RandXor) and kept; removing another tag keeps
	// it, removing its tag reads the file again; a missing table is null and not kept.
	[Fact]
	public void JsonLoad_CacheAndTagRemoval()
	{
		Play.Master();
		string path = GameCommon.APPDATA_PATH + "test_material.json";
		Action<int> write = id => File.WriteAllBytes(path, Network_Cmn.RandXor(System.Text.Encoding.UTF8.GetBytes("{\"list\":[{\"id\":" + id + "}]}"), 1));
		write(1);
		Citem_materialList first = JsonLoad.Load<Citem_materialList>("test_material", "TEST");
		Assert.Equal(1, first.list[0].id);
		write(2);
		Assert.Same(first, JsonLoad.Load<Citem_materialList>("test_material"));
		JsonLoad.RemoveAll("OTHER");
		Assert.Same(first, JsonLoad.Load<Citem_materialList>("test_material"));
		Citem_materialList master = JsonLoad.Load<Citem_materialList>("item_material", JsonLoad.NO_SAVE_TAG);
		JsonLoad.RemoveAll("TEST");
		Assert.Equal(2, JsonLoad.Load<Citem_materialList>("test_material").list[0].id);
		Assert.Same(master, JsonLoad.Load<Citem_materialList>("item_material"));

		Assert.Null(JsonLoad.Load<Citem_materialList>("no_such_table"));
		File.WriteAllBytes(GameCommon.APPDATA_PATH + "no_such_table.json", File.ReadAllBytes(path));
		Assert.Equal(2, JsonLoad.Load<Citem_materialList>("no_such_table").list[0].id);
		File.Delete(path);
	}

	// The cockpit's stamina timer: one point every StaminaRecoveryTime seconds of play, up to
	// the maximum and no further.
	[Fact]
	public void Stamina_RecoversOnTimerUpToMax()
	{
		Play.Start();
		UserInfo.StaminaRecoveryTime = 10;
		UserInfo.StaminaMax = 5;
		UserInfo.Stamina = 3;
		float start = Time.realtimeSinceStartup;
		Assert.True(Play.Until(() => UserInfo.Stamina == 4, 400, 0));
		Assert.InRange(Time.realtimeSinceStartup - start, 9f, 10.1f);
		Assert.True(Play.Until(() => UserInfo.Stamina == 5, 400, 0));
		EngineLoop.Run(400);
		Assert.Equal(5, UserInfo.Stamina);
	}

	// JapaneseTimeSpan: whole days pick week/month/year, shorter spans hours to seconds; a cap
	// and a floor on the unit; negative spans show 0.
	[Fact]
	public void JapaneseTimeSpan_Units()
	{
		Assert.Equal(eTimeUnit.Day, JapaneseTimeSpan.GetFitTimeUnit(new TimeSpan(6, 23, 0, 0)));
		Assert.Equal(eTimeUnit.Week, JapaneseTimeSpan.GetFitTimeUnit(TimeSpan.FromDays(7)));
		Assert.Equal(eTimeUnit.Month, JapaneseTimeSpan.GetFitTimeUnit(TimeSpan.FromDays(31)));
		Assert.Equal(eTimeUnit.Year, JapaneseTimeSpan.GetFitTimeUnit(TimeSpan.FromDays(366)));
		Assert.Equal(eTimeUnit.Minute, JapaneseTimeSpan.GetFitTimeUnit(new TimeSpan(0, 59, 59)));
		Assert.Equal(eTimeUnit.Second, JapaneseTimeSpan.GetFitTimeUnit(TimeSpan.FromSeconds(59)));
		Assert.Equal(eTimeUnit.Day, JapaneseTimeSpan.GetFitTimeUnit(TimeSpan.FromDays(10), eTimeUnit.Day));

		JapaneseTimeSpan span = new JapaneseTimeSpan();
		span.SetFitTime(TimeSpan.FromDays(800));
		Assert.Equal((eTimeUnit.Year, 2), (span.eUnit, span.iTime));
		span.SetTime_MaxMin(TimeSpan.FromDays(10), eTimeUnit.Day);
		Assert.Equal((eTimeUnit.Day, 10), (span.eUnit, span.iTime));
		span.SetTime_MaxMin(TimeSpan.FromHours(3), eTimeUnit.EnumMax, eTimeUnit.Day);
		Assert.Equal((eTimeUnit.Day, 0), (span.eUnit, span.iTime));
		span.SetTime(TimeSpan.FromMinutes(-5), eTimeUnit.Minute);
		Assert.Equal(0, span.iTime);
	}

	// The server's times are read in its fixed format whatever the device's culture: on a device in
	// Thai (Buddhist calendar) the server's clock keeps the server's year, and a sale ending in
	// that year has not ended.
	[Fact]
	public void ServerTime_ReadWhateverDeviceCulture()
	{
		System.Globalization.CultureInfo culture = System.Globalization.CultureInfo.CurrentCulture;
		System.Globalization.CultureInfo.CurrentCulture = new System.Globalization.CultureInfo("th-TH");
		try
		{
			Common.SetServerTime("2030-01-02 03:04:05");
			Assert.Equal(2030, Common.nowServerTime.Year);
			Assert.False(Common.IsEndPeriod("2030-06-01 00:00:00"));
		}
		finally
		{
			System.Globalization.CultureInfo.CurrentCulture = culture;
			Common.SetServerTime(DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
		}
	}

	// Save data: the "already got" pickels are kept scrambled and read back; accepting the terms
	// clears the save data but keeps the device id.
	[Fact]
	public void SaveData_ScrambledAndTermsKeepDeviceId()
	{
		Play.Start();
		UserInfo.saveAlreadyGetPickelList(new List<int> { 3, 5 });
		Assert.Equal(new List<int> { 3, 5 }, UserInfo.loadAlreadyGetPickelList());
		string file = File.ReadAllText(Path.Combine(Application.persistentDataPath, "playerprefs.json"));
		Assert.DoesNotContain("ALREADYGETPICKEL", file);
		Assert.DoesNotContain("3,5", file);

		string uuid = Network_Cmn.GetGUID();
		Common.PlayerPrefsDelete();
		Assert.Equal(uuid, Network_Cmn.GetGUID());
		Assert.Empty(UserInfo.loadAlreadyGetPickelList());
	}

	// PickelSort: value sorts both ways with ties by id, "new" first in both orders, and the
	// material sorts mapped onto the tool sorts.
	[Fact]
	public void PickelSort_Orders()
	{
		Play.Master();
		UserPickel a = new UserPickel(1, 1, 5), b = new UserPickel(2, 2, 3), c = new UserPickel(3, 1, 5);
		c.IsNew = true;
		List<UserPickel> list = new List<UserPickel> { a, b, c };
		Func<uint[]> ids = () => list.Select(p => p.UniqueId).ToArray();
		PickelSort.Sort(list, PickelSort.eType.Lv, false);
		Assert.Equal(new uint[] { 3, 1, 2 }, ids());
		PickelSort.Sort(list, PickelSort.eType.Lv, true);
		Assert.Equal(new uint[] { 2, 1, 3 }, ids());
		PickelSort.Sort(list, PickelSort.eType.New, true);
		Assert.Equal(new uint[] { 3, 1, 2 }, ids());
		PickelSort.Sort(list, PickelSort.eType.New, false);
		Assert.Equal(new uint[] { 3, 2, 1 }, ids());
		PickelSort.Sort(list, PickelSort.eType.MaterialFirst + 1, false);
		Assert.Equal(new uint[] { 2, 3, 1 }, ids());
	}

	// FlagSet: bits across words, clearing one keeps the others, indexes past the size are
	// ignored; Common.Flag's run-level bits set by an answer.
	[Fact]
	public void FlagSet_Bits()
	{
		ulong[] words = new ulong[2];
		FlagSet flags = new FlagSet(words);
		flags.Set(70);
		flags.Set(3);
		Assert.Equal(1UL << 6, words[1]);
		Assert.True(flags.Get(70) && flags.Get(3) && !flags.Get(6));
		flags.Remove(3);
		Assert.Equal(0UL, words[0]);
		Assert.True(flags.Get(70));

		FlagSet small = new FlagSet();
		small.Set(64);
		Assert.False(small.Get(64));
		small.Set(Flag.eFlg.RunLevel_2);
		Assert.True(small.Get(14));
	}

	// Stacking: a 2x2 piece on a 3x3 top is refused where any of its cells, in either row, is
	// taken, and taken where all four are free (pieces 1 and 2 taken as such: the data has none).
	[Fact]
	public void Furniture_StackedPieceChecksEveryRow()
	{
		Play.Master();
		DecorationData table = DecorationDataList.Instance.getDecorationData(1);
		DecorationData box = DecorationDataList.Instance.getDecorationData(2);
		int[] sizes = { table.on_size_x, table.on_size_z, box.size_x, box.size_y };
		table.on_size_x = 3;
		table.on_size_z = 3;
		box.size_x = 2;
		box.size_y = 2;
		try
		{
			FurnitureObjectData top = new GameObject("table").AddComponent<FurnitureObjectData>();
			top.setParam(0, DecorationObjectData.DecoBase.BaseType.Floor, 0, 1);
			top.setOnObjectCollision(Enumerable.Range(0, 9).Select(i => new GameObject("furniture_on_pos_col")).ToArray());
			top.OnObjectDataList[0].isSet = true;
			Assert.False(top.IsPuttableOn(4, 2, 0));
			Assert.True(top.IsPuttableOn(8, 2, 0));
		}
		finally
		{
			table.on_size_x = sizes[0];
			table.on_size_z = sizes[1];
			box.size_x = sizes[2];
			box.size_y = sizes[3];
		}
	}

	static void PlayEventWorld(int eventId)
	{
		UserInfo.PlayWorldType = WorldInfo.eWorldType.Event;
		UserInfo.PlayWorld = EventListMng.GetEventInfo_FromAll(eventId).WorldID;
		UserInfo.PlayEvent = eventId;
		UserInfo.PlayStage = 1;
	}

	// A screen object of type T, asleep, set as its class's instance (static field) for the calls.
	static T Window<T>(System.Type owner, string instance)
	{
		GameObject go = new GameObject(typeof(T).Name);
		go.SetActive(false);
		object window = go.AddComponent(typeof(T));
		owner.GetField(instance, BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, window);
		return (T)window;
	}

	// The event services answer from the events' data and refuse what their screens check: the
	// login bonus stamps one day a day; a point exchange with too few points (the button's own
	// check) is refused, then goes through on the points a stage of the event world gave; gifts
	// found in a stage go to another player up to those held and once a day, reach the sent-gift
	// reward, and show in the other's gift list; the contest score reaches its reward once.
	[Fact]
	public void EventServices_FromDataAndMistakes()
	{
		Play.Master();
		int other = Play.NewPlayer();
		string uuidOther = Play.Uuid;
		int me = Play.NewPlayer();
		EventListMng.Init();
		Assert.Equal(ENetworkCode.OK, Play.Call(c => c.EventListAll()));
		UserInfo_Event.ReleaseLBInfo_Event();
		Assert.Equal(ENetworkCode.OK, Play.Call(c => c.EventLoginBonusList(104)));
		EventInfo exchange = EventListMng.GetEventInfo(104);
		Assert.Equal(new[] { true, false, false }, exchange.LoginBonusList.Select(d => d.isStanp));
		Assert.Equal(1, UserInfo_Event.GetLBInfo_Event(104).newStamp);
		UserInfo_Event.ReleaseLBInfo_Event();
		Assert.Equal(ENetworkCode.OK, Play.Call(c => c.EventLoginBonusList(104)));
		Assert.Equal(0, UserInfo_Event.GetLBInfo_Event(104).newStamp);
		Play.Server.Routes.Players[me].EventState["104/login_date"] = int.Parse(System.DateTime.Today.AddDays(-1).ToString("yyyyMMdd"));
		UserInfo_Event.ReleaseLBInfo_Event();
		Assert.Equal(ENetworkCode.OK, Play.Call(c => c.EventLoginBonusList(104)));
		Assert.Equal(2, UserInfo_Event.GetLBInfo_Event(104).newStamp);

		apiData_PointTradeItem goods = exchange.PointTradeItems[0];
		Assert.True(exchange.TotalEventTradePoint < goods.consume_event_point);
		Assert.Equal(ENetworkCode.eErrorId_Goods_Consume_Item_Not_Enough, Play.Call(c => c.EventPointItemExchange(104, goods.goods_id)));
		PlayEventWorld(104);
		Assert.Equal(ENetworkCode.OK, JobTests.GoalThroughPuzzle(1000));
		Assert.Equal(1500, Ctrl.paramReceivePuzzleGoal.event_info.get_event_trade_point);
		Assert.Equal(ENetworkCode.OK, Play.Call(c => c.GetEventInfo(104)));
		Assert.Equal(1500, exchange.TotalEventTradePoint);
		goods = exchange.PointTradeItems[0];
		Assert.Equal(ENetworkCode.OK, Play.Call(c => c.EventPointItemExchange(104, goods.goods_id)));
		Assert.Equal((500, 1), (exchange.TotalEventTradePoint, goods.RestExchangeCount));

		PlayEventWorld(103);
		Assert.Equal(ENetworkCode.OK, JobTests.GoalThroughPuzzle(1000, "it_r0d"));
		Assert.Equal(ENetworkCode.OK, JobTests.GoalThroughPuzzle(1000, "it_r0d"));
		Assert.Equal(2, UserInfo_Event.HaveGiftNum);
		Assert.Equal(ENetworkCode.eErrorId_Gift_Point_Max, Play.Call(c => c.EventSendPoint(103, 3, other)));
		Assert.Equal(ENetworkCode.OK, Play.Call(c => c.EventSendPoint(103, 1, other)));
		Assert.Equal((1, 1, 1), (UserInfo_Event.HaveGiftNum, UserInfo_Event.SendGiftNum, UserInfo_Event.SendGiftSum));
		Assert.Equal(200, UserInfo_Event.EventRewardGetList.Single().scrItemList.Single().iNum);
		Assert.Equal(ENetworkCode.eErrorId_Gift_Point_Max, Play.Call(c => c.EventSendPoint(103, 1, other)));

		Assert.Equal(ENetworkCode.OK, Play.Call(c => c.EventSendContestScore(105, 50)));
		Assert.Equal(100, UserInfo_Event.EventRewardGetList.Single().scrItemList.Single().iNum);
		Assert.Equal(ENetworkCode.OK, Play.Call(c => c.EventSendContestScore(105, 50)));
		Assert.Empty(UserInfo_Event.EventRewardGetList);

		Play.Login(uuidOther);
		EventMainUI_GiftList list = Window<EventMainUI_GiftList>(typeof(EventMainUI_GiftList), "g_Instance");
		Assert.Equal(ENetworkCode.OK, Play.Call(c => c.EventGiftReceiveList()));
		Assert.Equal(1, UserInfo_Event.ReceiveGiftSum);
		EventMainUI_GiftList.SenderData sender = ((List<EventMainUI_GiftList.SenderData>)typeof(EventMainUI_GiftList)
			.GetField("m_clsDataList", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(list)).Single();
		Assert.Equal((me, 1, true), (sender.iUserId, sender.iGiftNum, sender.bNew));
	}

	// The home banner: a list set again (a refresh) shows one page dot a banner, laid out from the
	// first cell, and a list of several after one of one turns the banners again.
	[Fact]
	public void HomeBanner_ListSetAgain()
	{
		Play.Start();
		GameObject go = new GameObject("banner");
		GameObject board = Part(go, "deco_home_banner_acc");
		Part(board, "deco_home_etc_img_banner");
		UIGrid grid = Part(board, "Grid").AddComponent<UIGrid>();
		Part(board, "page_obj_00");
		Part(board, "deco_home_ranking_event_end_mark");
		Part(go, "deco_home_banner_anm").AddComponent<Animator>();
		GameObject button = new GameObject("btn");
		button.AddComponent<UIButton>();
		Func<int, BannerInfo[]> list = n => Enumerable.Range(0, n).Select(i => new BannerInfo { TextureURL = "http://127.0.0.1:1/" + i, BannerType = BannerInfo.eBannerType.DoNothing }).ToArray();
		try
		{
			ObjectBanner banner = new ObjectBanner(go, button);
			banner.BannerInfoList = list(1);
			Assert.False(banner.rotateAnime_.enabled);
			banner.BannerInfoList = list(2);
			Assert.True(banner.rotateAnime_.enabled);
			banner.BannerInfoList = list(2);
			Assert.Equal(new[] { 0f, grid.cellWidth }, grid.transform.Cast<Transform>().Where(t => t.gameObject.activeSelf).Select(t => t.localPosition.x));
		}
		finally
		{
			UnityEngine.Object.DestroyImmediate(go);
			UnityEngine.Object.DestroyImmediate(button);
		}
	}

	// The puzzle counts each pickup of an item the board shows no count for, as it counts the
	// first: two gifts found in a gift event's stage send 2 gifts with the goal.
	[Fact]
	public void Puzzle_ItemWithoutCountCountedEachPickup()
	{
		Play.Master();
		Play.NewPlayer();
		EventListMng.Init();
		Assert.Equal(ENetworkCode.OK, Play.Call(c => c.EventListAll()));
		PlayEventWorld(103);
		Assert.Equal(ENetworkCode.OK, JobTests.GoalThroughPuzzle(1000, "it_r0d", "it_r0d"));
		Assert.Equal(2, Ctrl.paramSendPuzzleGoal.puzzle.event_point);
	}

	// An extra star that allows at most 2 breaks of one colour counts that colour only: 1 break of
	// it and 5 of another clear the star, with 1 shown as its progress.
	[Fact]
	public void Puzzle_ExStarColourLimitCountsThatColour()
	{
		AnotherStarManager.Init();
		Cworld1 stage = new Cworld1 { stype_1 = (int)AnotherStarManager.eType.eTypeSpecificBlockBrokenUnder, val_1 = 2, t_val_1 = 1 };
		List<AnotherStarManager.BrokenBlock> broken = new List<AnotherStarManager.BrokenBlock> { new AnotherStarManager.BrokenBlock(1, -1), new AnotherStarManager.BrokenBlock(2, -1) };
		broken[1].AddBrokenNum(4);
		bool star1, star2;
		AnotherStarManager.IsExStar(stage, new List<PuzzleGame.GetItem>(), broken, 0, new AnotherStarManager.AnotherStarCheck(), new AnotherStarManager.GimmickCnt(), true, out star1, out star2);
		Assert.True(star1);
		Assert.Equal("1", AnotherStarManager.ProgressStr1);
	}

	// Moving blocks (BlockMoveProc): a block on a rail moves into the dug cell beside it while the
	// row above it is on the board; in the first row, or under a row already removed from the top
	// of the board, it stays.
	[Fact]
	public void Puzzle_MovingBlockUnderRowAbove()
	{
		Play.Start();
		PuzzleGame.ScenePuzzle scene = new PuzzleGame.ScenePuzzle();
		Action<string, object> set = (name, value) => typeof(PuzzleGame.ScenePuzzle).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).SetValue(scene, value);
		GameObject chara = new GameObject("chara");
		chara.transform.localPosition = new Vector3(600, -2000, 0);
		typeof(ManageObject).GetField("regObjectList_", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(scene, new GameObject[] { null, null, null, null, null, null, chara });
		set("CurrentScene_", define.eScenes.Puzzle);
		set("BlockColumn_", 7);
		set("BlockSize_", 100f);
		set("BomList_", new List<PuzzleGame.BomEffect>());
		List<GameObject> board = Enumerable.Range(0, 21).Select(i => new GameObject("pz_block")).ToList();
		board[2].SetActive(false);
		board[9].SetActive(false);
		set("BlockList_", board);
		set("RailList_", new Dictionary<int, int> { { 1, 2 }, { 2, 2 }, { 8, 2 }, { 9, 2 } });
		// The board's root is scaled down as the UI root scales it, so rows sit near the centre.
		GameObject root = new GameObject("root");
		root.transform.localScale = Vector3.one * 0.001f;
		Func<int, PuzzleGame.RailGimmick> rail = idx =>
		{
			GameObject block = new GameObject("pz_block_move");
			block.transform.parent = root.transform;
			block.transform.localPosition = new Vector3(idx % 7 * 100, -(idx / 7 * 100), 0);
			GameObject baseSprite = new GameObject("base");
			baseSprite.transform.parent = block.transform;
			baseSprite.AddComponent<UISprite>();
			PuzzleGame.RailGimmick moving = new PuzzleGame.RailGimmick(idx, block, new PuzzleGame.BlockParam(idx, "0001", null, 1, 0, (int)PuzzleGame.RailGimmick.eDirection.R, 0, "BLOCK", 0, 0, 0, null, false));
			moving.Initialized = true;
			return moving;
		};
		PuzzleGame.RailGimmick top = rail(1);
		PuzzleGame.RailGimmick second = rail(8);
		set("MoveBlockList_", new List<PuzzleGame.RailGimmick> { top, second });
		MethodInfo move = typeof(PuzzleGame.ScenePuzzle).GetMethod("BlockMoveProc", BindingFlags.NonPublic | BindingFlags.Instance);
		move.Invoke(scene, null);
		Assert.Equal(100f, top.blockObj.transform.localPosition.x);
		float x = second.blockObj.transform.localPosition.x;
		Assert.True(x > 100f);
		board[1] = null;
		move.Invoke(scene, null);
		Assert.Equal(x, second.blockObj.transform.localPosition.x);
	}

	// Event ranking: the friends view lists only the player and friends, each row with its friend
	// status, and the friend sum adds their best scores in the event's stages; a gift ranking's
	// friends view of gifts received lists friends by gifts, and the sender's gifts sent (with the
	// friend bonus) and rank come with it.
	[Fact]
	public void EventRanking_FriendsViewAndSum()
	{
		Play.Master();
		EventListMng.Init();
		int[] scores = { 3000, 2000, 1000 };
		List<int> ids = new List<int>();
		string uuid = null;
		foreach (int score in scores)
		{
			ids.Add(Play.NewPlayer());
			if (uuid == null) uuid = Play.Uuid;
			Assert.Equal(ENetworkCode.OK, Play.Call(c => c.EventListAll()));
			PlayEventWorld(101);
			Assert.Equal(ENetworkCode.OK, JobTests.GoalThroughPuzzle(score));
		}
		Assert.Equal(ENetworkCode.OK, Play.Call(c => c.FriendRequest(ids[0])));
		Play.Login(uuid);
		Assert.Equal(ENetworkCode.OK, Play.Call(c => c.FriendAllow(ids[2])));
		EventMainUI_SubWindow_Ranking window = Window<EventMainUI_SubWindow_Ranking>(typeof(EventMainUI_SubWindow_Ranking_Base), "g_Instance");
		System.Type basis = typeof(EventMainUI_SubWindow_Ranking_Base);
		object tabs = System.Activator.CreateInstance(basis.GetField("m_scrRankingTabDataList", BindingFlags.NonPublic | BindingFlags.Instance).FieldType);
		basis.GetField("m_scrRankingTabDataList", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(window, tabs);
		basis.GetField("m_iNowTab", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(window, (int)EventMainUI_SubWindow_Ranking.eTabKind.OnlyFriend);
		Assert.Equal(ENetworkCode.OK, Play.Call(c => c.EventRanking(101, (int)EventInfo.eRankingType.HighScore, 3, 1)));
		object tab = ((System.Collections.IList)tabs)[0];
		List<EventMainUI_SubWindow_Ranking_Base.RankingData> rows = (List<EventMainUI_SubWindow_Ranking_Base.RankingData>)tab.GetType().GetField("scrDataList").GetValue(tab);
		Assert.Equal(new[] { (ids[0], FriendData.eFriendStatus.NONE), (ids[2], FriendData.eFriendStatus.FRIEND) }, rows.Select(x => (x.iUserId, x.eFriendStatus)));
		Assert.Equal(4000, UserInfo_Event.EventHighScoreSum_MineFriend);

		PlayEventWorld(103);
		foreach (int to in new[] { ids[1], ids[2] })
		{
			Assert.Equal(ENetworkCode.OK, JobTests.GoalThroughPuzzle(1000, "it_r0d"));
			Assert.Equal(ENetworkCode.OK, Play.Call(c => c.EventSendPointRanking(108, 1, to)));
		}
		Assert.Equal(ENetworkCode.OK, Play.Call(c => c.EventRanking(108, (int)EventInfo.eRankingType.HighScore + 5, 7, 1)));
		rows = (List<EventMainUI_SubWindow_Ranking_Base.RankingData>)tab.GetType().GetField("scrDataList").GetValue(tab);
		Assert.Equal((ids[2], 1), rows.Select(x => (x.iUserId, x.iPoint)).Single());
		Assert.Equal((3, 1), (UserInfo_Event.GiftRankingGivePoint.my_gift_give_point, UserInfo_Event.GiftRankingGivePoint.my_gift_give_point_rank));
	}

	// A child of that name holding the widgets the screens read from their parts.
	internal static GameObject Part(GameObject parent, string name)
	{
		GameObject go = new GameObject(name);
		go.transform.parent = parent.transform;
		foreach (Type type in new[] { typeof(UILabel), typeof(UISprite), typeof(UITexture), typeof(UIButton), typeof(BoxCollider) }) go.AddComponent(type);
		return go;
	}

	// ScenePickelManage's combine window (combine_all) with the children ObjectPickelCombine, its
	// dialog and its pickel buttons look up.
	static GameObject CombineWindow()
	{
		GameObject root = new GameObject("combine_all");
		foreach (string name in new[] { "cmb_combine_window", "cmb_combine_win_bg", "psw_pickel_button_list", "cmb_combine_btn_00", "cmb_combine_arrow_r_button", "cmb_combine_arrow_l_button",
			"cmb_combine_btn_00_tonedown", "cmb_combine_select_cnt_num", "cmb_combine_select_cnt_max", "cmb_combine_page_num", "cmb_combine_page_max", "cmb_combine_exp_num", "cmb_combine_price_num" })
			Part(root, name);
		GameObject dialog = Part(root, "cmb_combine_dialog_panel");
		foreach (string name in new[] { "exp_num", "nobutton", "yesbutton" }) Part(dialog, "cmb_combine_dialog_" + name);
		GameObject button = Part(root, "psw_pickel_button_base");
		foreach (string name in new[] { "pickel_0000", "psw_pb_img", "psw_pb_attri", "psw_pb_name", "psw_pb_rarity", "psw_pb_dig_num", "psw_pb_lv_num", "psw_pb_coin_num_label",
			"psw_pickel_select_frame", "psw_pb_coin", "psw_pb_waku_base", "psw_pb_waku_rarity", "psw_pickel_lucrative", "psw_pickel_cosplay_icon", "psw_tone_down" })
			Part(button, name);
		for (int i = 1; i <= 4; i++)
		{
			Part(button, "psw_pb_skill_Label" + i);
			Part(button, "psw_pb_skill_event" + i);
		}
		return root;
	}

	// The combine screen: a base at its top level takes no material; during a combine-up campaign
	// (a server whose data runs one at 150%) the exp shown is the exp the base is given, and the
	// grown base's button shows its new level; with less gold than the base's cost, combining is
	// refused with the game's gold shortage dialog and nothing is sent.
	[Fact]
	public void PickelCombine_MaxLevelCampaignAndGoldShort()
	{
		Play.Master();
		Play.NewPlayer();
		string dir = Path.Combine(Play.DataPath, "combine-up");
		Directory.CreateDirectory(dir);
		foreach (string file in Directory.GetFiles(Path.Combine(AppContext.BaseDirectory, "data")))
			File.Copy(file, Path.Combine(dir, Path.GetFileName(file)), true);
		LitJson.JsonData conf = LitJson.JsonMapper.ToObject(File.ReadAllText(Path.Combine(dir, "server.json")));
		conf["events"].Add(LitJson.JsonMapper.ToObject("{\"event_id\":199,\"event_kind\":5,\"campaign_kind\":3,\"start_date\":-1,\"end_date\":7,\"exp_rate\":150}"));
		File.WriteAllText(Path.Combine(dir, "server.json"), conf.ToJson());
		GameServer.Server server = new GameServer.Server(Play.FreePort(), dir);
		server.Start();
		string url = Network_Mng.Instance.ServerURL;
		Network_Mng.Instance.ServerURL = server.BaseUrl + GameServer.Server.API_PATH;
		GameObject window = CombineWindow();
		ObjectPickelCombine screen = new ObjectPickelCombine(null);
		try
		{
			PlayerPrefs.DeleteKey("uuid");
			Ctrl.rsv_player_id = 0;
			Assert.Equal(ENetworkCode.OK, Play.Call(c => c.UserStartLogin()));
			Assert.Equal(ENetworkCode.OK, Play.Call(c => c.UserCreate()));
			GameServer.Player player = server.Routes.Players[UserInfo.Id];
			for (int i = 0; i < 6; i++)
				player.AddPickel(1, 1);
			player.Pickels[0].Level = 10;
			Assert.Equal(ENetworkCode.OK, Play.Call(c => c.PickelListAll()));
			EventListMng.Init();
			Assert.Equal(ENetworkCode.OK, Play.Call(c => c.EventListAll()));
			screen.setupObject(define.eManages.PICKEL_COMBINE, window);
			Func<string, string> label = name => Common.GetChildObject(window, name).GetComponent<UILabel>().text;
			Action<ObjectPickelCombine.eButtonId, int> tap = (id, slot) =>
			{
				screen.receiveButtonMessage(0, (int)id, slot);
				EngineLoop.Run(3);
				Assert.True(Play.Until(() => Ctrl.Status != ENetworkStatus.CONNECT));
				EngineLoop.Run(3);
			};
			EngineLoop.Run(3);

			tap(ObjectPickelCombine.eButtonId.PickelInfo, 0);
			tap(ObjectPickelCombine.eButtonId.PickelInfo, 1);
			Assert.Equal("0", label("cmb_combine_select_cnt_num"));
			Assert.False(Common.GetChildObject(window, "cmb_combine_btn_00").GetComponent<UIButton>().enabled);
			tap(ObjectPickelCombine.eButtonId.PickelInfo, 0);

			UserPickel grown = UserInfo.Pickel[1];
			int gold = UserInfo.Gold;
			foreach (int slot in new[] { 1, 2, 3 })
				tap(ObjectPickelCombine.eButtonId.PickelInfo, slot);
			Assert.Equal(("15", "100"), (label("cmb_combine_exp_num"), label("cmb_combine_price_num")));
			tap(ObjectPickelCombine.eButtonId.Combine, -1);
			tap(ObjectPickelCombine.eButtonId.DialogYes, -1);
			Assert.Equal((2, 15 - 10, gold - 100), (grown.Lv, grown.Exp, UserInfo.Gold));
			Assert.Equal("2", Common.GetChildObject(Common.GetChildObject(window, "psw_pickel_button_1"), "psw_pb_lv_num").GetComponent<UILabel>().text);

			player.Gold = 50;
			Assert.Equal(ENetworkCode.OK, Play.Call(c => c.UserStatusAll()));
			int count = UserInfo.Pickel.Count;
			foreach (int slot in new[] { 1, 2 })
				tap(ObjectPickelCombine.eButtonId.PickelInfo, slot);
			tap(ObjectPickelCombine.eButtonId.Combine, -1);
			Assert.Equal(Message.GetMessage(message.e_common.GOLD_SHORTAGE), window.GetComponentInChildren<CommonDialog>().MainLabel.text);
			Assert.False(Common.GetChildObject(window, "cmb_combine_dialog_panel").activeSelf);
			Assert.Equal(count, UserInfo.Pickel.Count);
		}
		finally
		{
			screen.RemoveManage();
			UnityEngine.Object.DestroyImmediate(window);
			Network_Mng.Instance.ServerURL = url;
			server.Stop();
			EventListMng.Init();
		}
	}
}

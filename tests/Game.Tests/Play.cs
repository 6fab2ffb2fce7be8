// Shared setup of the tests: the first scene as the start (host) builds it, the game-server
// stand-in on a free loopback port, and the frame loop run until the game is done waiting.
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using GameServer;
using UnityEngine;
using Xunit;

// The game keeps its state in statics and the engine loop is global: the tests run one by one.
[CollectionDefinition("game", DisableParallelization = true)]
public class GameCollection { }

static class Play
{
	public static readonly string DataPath = Path.Combine(Path.GetTempPath(), "game-tests-" + Environment.ProcessId);
	static Server server_;

	// Before any game class reads it (GameCommon.APPDATA_PATH is fixed at its first use).
	[System.Runtime.CompilerServices.ModuleInitializer]
	internal static void Init()
	{
		if (Directory.Exists(DataPath)) Directory.Delete(DataPath, true);
		Environment.SetEnvironmentVariable("GAME_DATA_PATH", DataPath);
		AppDomain.CurrentDomain.ProcessExit += (sender, e) => { try { Directory.Delete(DataPath, true); } catch (IOException) { } };
	}

	public static Server Server
	{
		get
		{
			if (server_ == null)
			{
				server_ = new Server(FreePort());
				server_.Start();
			}
			return server_;
		}
	}

	public static int FreePort()
	{
		TcpListener l = new TcpListener(IPAddress.Loopback, 0);
		l.Start();
		int port = ((IPEndPoint)l.LocalEndpoint).Port;
		l.Stop();
		return port;
	}

	// A fresh engine with the first scene of the start (Host.Program run for one frame), pointed
	// at the server. Without startup the startup scene's root is taken away, so no scene runs.
	public static void Start(bool startup = false)
	{
		Host("--frames", "1");
		if (!startup) UnityEngine.Object.DestroyImmediate(GameObject.Find("StartupRoot"));
	}

	// Steps frames until done, giving each frame real time as the host does (answers over HTTP
	// must come within the game's own time-out of 900 frames); whether it got there.
	public static bool Until(Func<bool> done, int frames = 900, int sleepMs = 5)
	{
		for (int i = 0; i < frames && !done(); i++)
		{
			EngineLoop.Step();
			if (sleepMs > 0) Thread.Sleep(sleepMs);
		}
		return done();
	}

	// The start as the host program runs it (fresh engine), with its own arguments; its exit code.
	public static int Host(params string[] args)
	{
		EngineLoop.Reset();
		Environment.SetEnvironmentVariable("GAME_SERVER_URL", Server.BaseUrl + Server.API_PATH);
		return global::Host.Program.Main(args);
	}

	// The master data as startup leaves it (the server's db.zip in the app data folder), loaded
	// as the title loads it.
	public static void Master()
	{
		if (!File.Exists(GameCommon.APPDATA_PATH + "db.zip"))
		{
			System.Collections.Generic.Dictionary<string, byte[]> files = new System.Collections.Generic.Dictionary<string, byte[]>();
			Server.Master.Build(files);
			Directory.CreateDirectory(GameCommon.APPDATA_PATH);
			File.WriteAllBytes(GameCommon.APPDATA_PATH + "db.zip", files["db.zip"]);
		}
		MasterData.LoadAll();
		Assert.Null(MasterData.Error);
		UserInfo.InitLoginBonus();
		UserInfo.InitItemMaterialList();
	}

	// An HTTP server on a free loopback port answering every request with body; its address.
	public static string Serve(string body)
	{
		HttpListener listener = new HttpListener();
		string url = "http://127.0.0.1:" + FreePort() + "/";
		listener.Prefixes.Add(url);
		listener.Start();
		new Thread(() =>
		{
			while (listener.IsListening)
			{
				HttpListenerContext ctx = listener.GetContext();
				byte[] bytes = System.Text.Encoding.UTF8.GetBytes(body);
				ctx.Response.OutputStream.Write(bytes, 0, bytes.Length);
				ctx.Response.Close();
			}
		}) { IsBackground = true }.Start();
		return url;
	}

	public static SceneManager Scenes { get { return SystemRoot.SceneManagerScript; } }
	public static object Current { get { return Scenes.sendMessage(SceneManager.eSendMessage.GetCurrent); } }

	// One Network_Ctrl call run to its end; the answer's code.
	public static ENetworkCode Call(Action<Network_Ctrl> call)
	{
		Network_Ctrl ctrl = SystemRoot.Network_Ctrl_;
		call(ctrl);
		Assert.True(Until(() => ctrl.Status != ENetworkStatus.CONNECT), "no answer");
		return ctrl.Code;
	}

	// A new player on a new device id: logged in (no player yet), then created; its id.
	public static int NewPlayer()
	{
		if (!SystemRoot.Network_Ctrl_ || GameObject.Find("StartupRoot")) Start();
		PlayerPrefs.DeleteKey("uuid");
		PuzzleGame.PuzzleResultSave.Clear();
		SystemRoot.Network_Ctrl_.rsv_player_id = 0;
		Assert.Equal(ENetworkCode.OK, Call(c => c.UserStartLogin()));
		Assert.Equal(ENetworkCode.OK, Call(c => c.UserCreate()));
		Assert.Equal(Server.Routes.Players.Count, UserInfo.Id);
		return UserInfo.Id;
	}

	// Logs the player of that device id in again.
	public static void Login(string uuid)
	{
		PlayerPrefs.SetString("uuid", uuid);
		Assert.Equal(ENetworkCode.OK, Call(c => c.UserStartLogin()));
	}

	public static string Uuid { get { return PlayerPrefs.GetString("uuid"); } }
}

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
		EngineLoop.Reset();
		Environment.SetEnvironmentVariable("GAME_SERVER_URL", Server.BaseUrl + Server.API_PATH);
		Host.Program.Main(new[] { "--frames", "1" });
		if (!startup) UnityEngine.Object.DestroyImmediate(GameObject.Find("StartupRoot"));
	}

	// Steps frames (giving answers over HTTP real time) until done; whether it got there.
	public static bool Until(Func<bool> done, int frames = 900)
	{
		for (int i = 0; i < frames && !done(); i++)
		{
			EngineLoop.Step();
			Thread.Sleep(1);
		}
		return done();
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
		SystemRoot.Network_Ctrl_.rsv_player_id = 0;
		Assert.Equal(ENetworkCode.OK, Call(c => c.UserStartLogin()));
		Assert.Equal(ENetworkCode.OK, Call(c => c.UserCreate()));
		Assert.Equal(Server.Routes.Players.Count, UserInfo.Id);
		return UserInfo.Id;
	}
}

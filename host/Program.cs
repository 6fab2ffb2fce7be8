// The start: plays Unity's part for the game and no more. It points the game at the game-server
// stand-in, builds the first scene's objects that the start looks up by name (with the components
// the code gets from them), wakes them as Unity would and runs the engine stand-in's frame loop,
// printing each scene change, each API call with its answer and what the game and engine log
// (the game's own Debug.Log calls are compiled out unless ENABLE_DEBUG_LOG is defined).
// usage: Host [--frames N] [--until SceneName] [--tap ButtonName]...
//   --until: stop once that define.eScenes scene is current or requested (later scenes are not built)
//   --tap:   touch the button of that name each time it shows, once it has shown a moment (the player's finger)
// settings: GAME_SERVER_URL (default http://127.0.0.1:GAME_SERVER_PORT/taj/, port 8181), GAME_DATA_PATH
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Threading;
using UnityEngine;

namespace Host
{
	public static class Program
	{
		const BindingFlags PRIVATE = BindingFlags.Instance | BindingFlags.NonPublic;
		// Real time given to each frame, so that answers over HTTP arrive within the game's own time-outs.
		const int FRAME_SLEEP_MS = 5;
		// A button is touched once it has shown this many frames (windows slide in before they take a touch).
		const int TAP_AFTER_FRAMES = 45;

		static bool s_exception;

		// Console.Error that notes the exceptions the engine reports from the game's behaviours.
		class ErrorWatch : TextWriter
		{
			readonly TextWriter inner_;
			public ErrorWatch(TextWriter inner) { inner_ = inner; }
			public override System.Text.Encoding Encoding { get { return inner_.Encoding; } }
			public override void Write(char value) { inner_.Write(value); }
			public override void WriteLine(string value)
			{
				if (value != null && value.StartsWith("Exception:")) s_exception = true;
				inner_.WriteLine(value);
			}
		}

		public static int Main(string[] args)
		{
			int frames = 3000;
			string until = null;
			define.eScenes untilScene = define.eScenes.None;
			List<string> taps = new List<string>();
			for (int i = 0; i < args.Length; i += 2)
			{
				string value = i + 1 < args.Length ? args[i + 1] : null;
				if (args[i] == "--frames" && int.TryParse(value, out frames)) continue;
				if (args[i] == "--until" && Enum.TryParse(value, out untilScene)) { until = value; continue; }
				if (args[i] == "--tap" && value != null) { taps.Add(value); continue; }
				Console.Error.WriteLine("usage: Host [--frames N] [--until SceneName] [--tap ButtonName]...");
				return 2;
			}

			s_exception = false;
			string url = Environment.GetEnvironmentVariable("GAME_SERVER_URL");
			string port = Environment.GetEnvironmentVariable("GAME_SERVER_PORT");
			if (string.IsNullOrEmpty(url)) url = "http://127.0.0.1:" + (string.IsNullOrEmpty(port) ? "8181" : port) + "/taj/";
			if (string.IsNullOrEmpty(Environment.GetEnvironmentVariable("GAME_DATA_PATH")))
				Environment.SetEnvironmentVariable("GAME_DATA_PATH", Path.Combine(Path.GetTempPath(), "puzzlegame-data"));
			Console.SetError(new ErrorWatch(Console.Error));
			Console.WriteLine("host: server " + url + ", data " + Application.persistentDataPath);

			// The first scene. SystemRoot's Awake uses the push manager and makes the SceneManager,
			// which looks the cockpit up, so those wake first.
			BuildPrefabs();
			GameObject[] firstScene = { Make(null, "PushNotificationManager", typeof(PushNotificationManager)), BuildCockpit(), BuildStartup(), BuildSystemRoot() };
			foreach (GameObject root in firstScene) root.SetActive(true);
			Network_Mng.Instance.ServerURL = url;

			FieldInfo nextField = typeof(SceneManager).GetField("next_", PRIVATE);
			FieldInfo rootsField = typeof(BaseManager).GetField("rootObjectList_", PRIVATE);
			FieldInfo routeField = typeof(INetwork_Base).GetField("m_apiController", PRIVATE);
			object shownCurrent = define.eScenes.None, shownNext = define.eScenes.None, shownPhase = null;
			ENetworkStatus shownStatus = ENetworkStatus.OK;
			string shownRoute = string.Empty;
			CommonDialogResize shownDialog = null;
			CommonDialog shownCommon = null;
			Dictionary<string, GameObject> tapButtons = new Dictionary<string, GameObject>();
			Dictionary<string, int> tapShownAt = new Dictionary<string, int>();
			bool reached = false;
			int frame = 0;
			try
			{
				while (frame < frames && !reached && !EngineLoop.Quitting)
				{
					EngineLoop.Step();
					++frame;
					Thread.Sleep(FRAME_SLEEP_MS);

					SceneManager scenes = SystemRoot.SceneManagerScript;
					object current = scenes.sendMessage(SceneManager.eSendMessage.GetCurrent, null);
					object next = nextField.GetValue(scenes);
					if (!Equals(next, shownNext)) Print(frame, "scene requested: " + (shownNext = next));
					if (current != null && !Equals(current, shownCurrent)) Print(frame, "scene: " + (shownCurrent = current));

					Dictionary<int, ManageObject> roots = (Dictionary<int, ManageObject>)rootsField.GetValue(scenes);
					ManageObject scene = null;
					if (current != null && roots != null) roots.TryGetValue((int)current, out scene);
					object phase = scene == null ? null : scene.GetType().GetField("phase_", PRIVATE)?.GetValue(scene);
					if (phase != null && !Equals(phase, shownPhase)) Print(frame, current + " phase " + (shownPhase = phase));

					Network_Ctrl ctrl = SystemRoot.Network_Ctrl_;
					string route = (string)routeField.GetValue(ctrl.Network);
					if (ctrl.Status != shownStatus || route != shownRoute)
					{
						if (ctrl.Status == ENetworkStatus.CONNECT) Print(frame, "API " + route + " sent");
						else Print(frame, "API " + route + " answered " + ctrl.Status + " (code " + ctrl.Code + ")"
							+ (ctrl.Status == ENetworkStatus.ERR ? ": " + ctrl.Network.ErrorMessage : ""));
						shownStatus = ctrl.Status;
						shownRoute = route;
					}

					CommonDialogResize dialog = SystemRoot.Network_Dialog_.GetComponentInChildren<CommonDialogResize>();
					if (dialog != shownDialog && (shownDialog = dialog) != null)
						Print(frame, "network dialog: " + dialog.sTitleText.text + " / " + dialog.sContentText.text);
					CommonDialog common = UnityEngine.Object.FindObjectOfType<CommonDialog>();
					if (common != shownCommon && (shownCommon = common) != null) Print(frame, "dialog: " + common.MainLabel.text);

					foreach (string name in taps)
					{
						GameObject button = GameObject.Find(name), before;
						if (!tapButtons.TryGetValue(name, out before) || before != button)
						{
							tapButtons[name] = button;
							tapShownAt[name] = frame;
						}
						else if (button != null && frame - tapShownAt[name] == TAP_AFTER_FRAMES)
						{
							Print(frame, "tap " + name);
							button.SendMessage("OnClick", SendMessageOptions.DontRequireReceiver);
						}
					}

					reached = until != null && (untilScene.Equals(current) || untilScene.Equals(next));
				}
			}
			catch (Exception e)
			{
				Console.Error.WriteLine("Exception: " + e);
			}
			// Unity writes the player prefs when the program ends.
			PlayerPrefs.Save();
			if (EngineLoop.Quitting) Console.WriteLine("host: the game quit");

			if (until != null)
			{
				Console.WriteLine("host: " + frame + " frames, " + until + (reached ? " reached" : " not reached"));
				return reached ? 0 : 1;
			}
			Console.WriteLine("host: " + frame + " frames" + (s_exception ? ", with exceptions" : ""));
			return s_exception ? 1 : 0;
		}

		static void Print(int frame, string text) { Console.WriteLine("[" + frame + "] " + text); }

		// A child object of that name under parent (an inactive root when parent is null), with those components.
		static GameObject Make(GameObject parent, string name, params Type[] components)
		{
			GameObject go = new GameObject(name);
			if (parent == null) go.SetActive(false);
			else go.transform.parent = parent.transform;
			foreach (Type type in components) go.AddComponent(type);
			return go;
		}

		static T Add<T>(GameObject parent, string name) where T : Component { return Make(parent, name, typeof(T)).GetComponent<T>(); }

		static GameObject Hidden(GameObject go)
		{
			go.SetActive(false);
			return go;
		}

		// SystemRoot and the children its Awake (and theirs) find; SmartBeat's behaviour and the Tapjoy observer ride on it.
		static GameObject BuildSystemRoot()
		{
			GameObject root = Make(null, "SystemRoot", typeof(UIRoot), typeof(SystemRoot), typeof(SmartBeat.SmartBeatBehaviour), typeof(TapjoyObserver));
			GameObject camera = Make(root, "Camera", typeof(Camera));
			Hidden(Make(Make(camera, "TouchEffectRoot"), "push_effect_anime"));
			GameObject fade = Make(camera, "fade_screen", typeof(FadeScreen));
			foreach (string side in new[] { "left_side", "right_side" }) Make(fade, side);
			GameObject sound = Make(camera, "Sound", typeof(SoundManager));
			foreach (string channel in new[] { "BGM", "SE", "JINGLE", "VOICE" })
			{
				Make(sound, channel + "TOP");
				Make(sound, channel, typeof(AudioSource));
			}

			GameObject tipsRoot = Make(camera, "DLTipsRoot", typeof(TipsManager));
			TipsManager tips = tipsRoot.GetComponent<TipsManager>();
			GameObject tipsSet = Make(tipsRoot, "DL_tips_panel_set");
			Make(tipsSet, "tips", typeof(TweenScale));
			Make(tipsRoot, "black_box", typeof(UISprite));
			tips.tipsTitle_ = Add<UILabel>(tipsSet, "tips_title");
			tips.tipsMessage_ = Add<UILabel>(tipsSet, "tips_message");
			tips.percent_ = Add<UILabel>(tipsSet, "percent");
			tips.bar_ = Add<UISprite>(tipsSet, "bar");

			GameObject network = Make(camera, "Network", typeof(Network_Mng), typeof(Network_Ctrl), typeof(Network_Dialog), typeof(NormalLoadingManager));
			Hidden(Make(network, "loading_Panel_small"));
			BuildDialog(Hidden(Make(network, "common_dialog_resize", typeof(UIPanel), typeof(CommonDialogResize))));
			Make(camera, "AssetManager", typeof(AssetManager));
			Make(camera, "Help", typeof(HelpManager));
			return root;
		}

		// The dialog that Network_Dialog copies, with what its inspector fields point at.
		static void BuildDialog(GameObject root)
		{
			CommonDialogResize dialog = root.GetComponent<CommonDialogResize>();
			GameObject window = Make(root, "window", typeof(UISprite), typeof(TweenPosition));
			dialog.goWindow = window;
			dialog.m_sWindowSprite = window.GetComponent<UISprite>();
			dialog.inoutAnim = window.GetComponent<TweenPosition>();
			dialog.sTitleText = Add<UILabel>(window, "title");
			dialog.sContentText = Add<UILabel>(window, "message");
			dialog.btnNormalSet = new CommonDialogResize.NormalButton { goRoot = Make(window, "btn_normal") };
			dialog.btnNormalSet.sOK = Button(dialog.btnNormalSet.goRoot, "btn_ok");
			dialog.btnNormalSet.sNO = Button(dialog.btnNormalSet.goRoot, "btn_no");
			dialog.btnSelectSet = new CommonDialogResize.SelectButton { goRoot = Make(window, "btn_select") };
			dialog.btnSelectSet.sSelect = Array.ConvertAll(new[] { "btn_00", "btn_01", "btn_02" }, name => Button(dialog.btnSelectSet.goRoot, name));
			dialog.btnClose = new CommonDialogResize.CloseButton { goRoot = Make(window, "btn_close_set") };
			dialog.btnClose.sClose = Button(dialog.btnClose.goRoot, "btn_close");
			EventDelegate.Add(dialog.btnNormalSet.sOK.sButton.onClick, dialog.OnOK);
			EventDelegate.Add(dialog.btnNormalSet.sNO.sButton.onClick, dialog.OnNO);
			EventDelegate.Add(dialog.btnClose.sClose.sButton.onClick, dialog.OnClose);
		}

		static CommonDialogResize.ButtonInfo Button(GameObject parent, string name)
		{
			GameObject button = Make(parent, name, typeof(UIButton));
			return new CommonDialogResize.ButtonInfo { sButton = button.GetComponent<UIButton>(), sText = Add<UILabel>(button, "label") };
		}

		// The cockpit and the children CockpitManager, its stamina window and its gem shop look up.
		static GameObject BuildCockpit()
		{
			GameObject root = Make(null, "cockpit");
			Make(root, "cockpit_panel", typeof(UIPanel));
			Make(root, "cockpit_hart_plus_btn", typeof(UIButton));
			Make(root, "cockpit_jem_plus_btn", typeof(UIButton));
			GameObject shop = Make(root, "gem_shop");
			Make(shop, "shop_item_grid");
			Make(shop, "shop_back_btn", typeof(UIButton));
			foreach (string name in new[] { "cockpit_rank_level", "cockpit_hart_max", "cockpit_coin_num" })
				Make(root, name, typeof(UILabel));
			Make(root, "cockpit_rank_gage", typeof(UISprite));
			GameObject stamina = Make(root, "stamina_dlog_01", typeof(UIPanel));
			Make(stamina, "stamina_dlog_01_win");
			foreach (string name in new[] { "title", "msg", "btn_02_txt_01", "btn_00_txt_01" })
				Make(stamina, "stamina_dlog_01_" + name, typeof(UILabel));
			foreach (string name in new[] { "btn_02", "btn_00", "btn_01" })
				Make(stamina, "stamina_dlog_01_" + name, typeof(UIButton));
			return root;
		}

		// The prefabs the first scene loads while it starts (FadeScreen's mask, the cockpit's stamina
		// window, SceneStartup's dialog), with the children the code looks up in them.
		static void BuildPrefabs()
		{
			Make(Make((GameObject)Resources.Load("Prefabs/mask"), "mask_base"), "masu_kiri", typeof(UITexture));

			GameObject stamina = (GameObject)Resources.Load("Prefabs/stamina/stamina_dlog_close");
			Make(stamina, "stamina_dlog_close_box_txt", typeof(UILabel));
			Add<UILabel>(Make(stamina, "stamina_dlog_btn_cls", typeof(UIButton)), "stamina_dlog_btn_cls_txt");

			GameObject dialog = (GameObject)Resources.Load("Prefabs/common_dialog/common_dialog");
			dialog.AddComponent<UIPanel>();
			dialog.AddComponent<CommonDialog>();
			GameObject window = Make(dialog, "cmn_dlg_win", typeof(TweenPosition));
			foreach (string name in new[] { "cmn_dlg_title", "cmn_dlg_main_msg" }) Make(window, name, typeof(UILabel));
			Make(window, "cmn_dlg_sizukufree_ad_btn", typeof(UIButton));
			GameObject set0 = Make(window, "cmn_dlg_set_0");
			foreach (string name in new[] { "ok", "no", "close" })
				Add<UILabel>(Make(set0, "cmn_dlg_" + name + "_btn", typeof(UIButton)), "cmn_dlg_" + name + "_label");
			GameObject set1 = Make(window, "cmn_dlg_set_1");
			foreach (string name in new[] { "btn_00", "btn_01", "btn_02", "close" })
				Add<UILabel>(Make(set1, "cmn_dlg_s1_" + (name == "close" ? "close_btn" : name), typeof(UIButton)), "cmn_dlg_s1_" + name + "_label");
			GameObject mini = Make(dialog, "cmn_dlg_win_mini", typeof(TweenPosition));
			foreach (string name in new[] { "cmn_dlg_mini_title", "cmn_dlg_mini_main_msg" }) Make(mini, name, typeof(UILabel));
			Add<UILabel>(Make(mini, "cmn_dlg_mini_close_btn", typeof(UIButton)), "cmn_dlg_mini_close_label");
			Make(mini, "cmn_dlg_mini_sizukufree_ad_btn", typeof(UIButton));
		}

		// The startup scene's root with SceneStartup's objects and the terms web view's buttons.
		static GameObject BuildStartup()
		{
			GameObject root = Make(null, "StartupRoot", typeof(UIRoot));
			Hidden(Make(root, "bg_b"));
			Hidden(Make(root, "attention"));
			Make(root, "Camera", typeof(Camera));
			GameObject webView = Hidden(Make(root, "option_a"));
			Make(Make(webView, "option_a_win"), "webview");
			foreach (string name in new[] { "option_btn_consent_yes", "option_btn_consent_no", "option_btn_cls" })
				Add<UILabel>(Make(webView, name, typeof(UIButton)), name + "_txt");
			return root;
		}
	}
}

/*
 * Boots the game from one persistent root object. Awake runs once: it builds the scene-surviving
 * helpers under the child camera and publishes the sound, fade, tips, scene, network and asset
 * components through static fields. It then seeds the player's starting values and starts the
 * push, loading, Facebook and event-count managers. Other code reads these statics, so they are
 * usable only after this Awake has run. Update shows a short-lived effect where each touch ends,
 * and the static helpers run coroutines on the persistent SceneManager.
 */
using UnityEngine;

public class SystemRoot : MonoBehaviour
{
	private GameObject SideBerObject;
	private GameObject DataBaseObject;
	private GameObject SoundObject;
	private GameObject SceneManagerObject;
	private GameObject GameTopObject;
	public static TipsManager TipsScript = null;
	private GameObject TouchRoot_;
	private GameObject TouchEffect_;
	/// <summary>
	/// Parallel to TouchAnmCounter_: entry i of each list belongs to the same spawned effect, so
	/// both lists must be added to and removed from together.
	/// </summary>
	private System.Collections.Generic.List<GameObject> TouchObject_;
	private System.Collections.Generic.List<float> TouchAnmCounter_;
	private Camera Camera_;
	private System.Collections.Generic.List<Animator> TouchEffectAnm_;
	public eTutorialDebug tutorialDebug;
	public static eTutorialDebug tutorialDebug_;

	public static SceneManager SceneManagerScript;
	public static SoundManager SoundManagerScript;
	public static FadeScreen FadeScript;
	public static AssetManager AssetManagerScript;
	public static Network_Ctrl Network_Ctrl_;
	public static Network_Dialog Network_Dialog_;

	public static string UrlSceneChangeStr_ = string.Empty;
	public static string UrlSceneChangeStrParam1_ = string.Empty;
	public static string UrlSceneChangeStrParam2_ = "0";

	public static bool IsInfoCheckUrl = false;

	public bool debugMode = true;

	public int test = 0;

	void Awake()
	{
		GameObject obj = null;

		// ここでオブジェクトの生成をする
		// ここで作ったオブジェクトには、
		// SceneManager=引き継ぎしたくないもの
		// SystemRoot=引き継ぎしたいもの
		DontDestroyOnLoad (this);
		// Caps rendering at 10 frames per second only until SceneManager sets up the first scene,
		// which sets each scene's own rate.
		Application.targetFrameRate = 10;
		Screen.fullScreen = false;

		// Objects created below are parented to this Camera child, and the touch, network and
		// asset lookups search under it, so it must exist.
		obj = Common.GetChildObject (this.gameObject, "Camera");
		Camera_ = obj.GetComponent<Camera>();

		// 疑似データベース
		this.DataBaseObject = new GameObject("DataBase");
		DataBaseObject.transform.parent = obj.transform;
		DontDestroyOnLoad (this.DataBaseObject);

		// スクリプトのセット
		SoundManagerScript = Common.GetChildObject (this.gameObject, "Sound").GetComponent<SoundManager>();
		FadeScript = Common.GetChildObject (this.gameObject, "fade_screen").GetComponent<FadeScreen>();
		TipsScript = Common.GetChildObject (gameObject, "DLTipsRoot").gameObject.transform.GetComponent<TipsManager>();

		debugMode = false;
		tutorialDebug = eTutorialDebug.Default;

		SceneManagerObject = new GameObject("SceneManager");
		SceneManagerObject.transform.parent = obj.transform;

		// SceneManager is added at runtime, so SceneManagerScript and every coroutine helper below
		// depend on this step.
		SceneManagerObject.AddComponent<SceneManager>();
		DontDestroyOnLoad(this.SceneManagerObject);

		SceneManagerScript = SceneManagerObject.GetComponent<SceneManager>();
		SceneManagerScript.SetDebugMode (debugMode);

		// ForceFalse or ForceTrue overwrite every tutorial flag; Default leaves the stored flags
		// as they are.
		switch (tutorialDebug)
		{
		case eTutorialDebug.ForceFalse: TutorialManager.SetAllFlag (false); break;
		case eTutorialDebug.ForceTrue: TutorialManager.SetAllFlag (true); break;
		}

		// テスト用に最初からパラメータを与える
		UserInfo.Gold = 0;
		UserInfo.GachaP = 0;
		UserInfo.Rank = 1;
		UserInfo.Exp = 0;
		UserInfo.FreeJemNum = 0;
		UserInfo.Stamina = 5;
		UserInfo.StaminaMax = 5;
		UserInfo.StaminaRecoveryTime = GameCommon.STAMINA_RECOVERYTIME;

		UserInfo.InitOption();

		// タッチエフェクト
		TouchRoot_ = Common.GetChildObject(obj, "TouchEffectRoot").gameObject;
		TouchEffect_ = Common.GetChildObject (TouchRoot_, "push_effect_anime").gameObject;
		TouchObject_ = new System.Collections.Generic.List<GameObject>();
		TouchAnmCounter_ = new System.Collections.Generic.List<float>();

		GameObject net = Common.GetChildObject(obj, "Network");
		Network_Ctrl_ = net.GetComponent<Network_Ctrl>();
		Network_Dialog_ = net.GetComponent<Network_Dialog>();

		tutorialDebug_ = tutorialDebug;

		// プッシュ通知マネージャ生成
		PushNotificationManager.Instance.Init();

		// 購入管理
		GameObject listener = new GameObject("PurchaseListener");
		listener.AddComponent<PurchaseManager>();
		listener.transform.parent = this.transform;

		// iPhone4S以下だと存在せず、Androidでは設定していないので存在しない
		GameObject AssetManagerObject = Common.GetChildObject(obj, "AssetManager");
		// The AssetManager child is optional, so AssetManagerScript stays null when it is absent
		// and callers must check before use.
		if (AssetManagerObject != null) {
			SystemRoot.AssetManagerScript = AssetManagerObject.GetComponent<AssetManager>();
		}

		// ローディング管理
		NormalLoadingManager.getInstance().Init();

		// facebookマネージャ
		FacebookAppManager.getInstance().Init();

		// EVENT回数制限管理
		EventCountManager.getInstance().Init();
	}

	// Update is called once per frame
	void Update ()
	{
		// タッチエフェクト
		if (InputManager.isTouch())
		{
			if (InputManager.Phase() == InputManager.ePhase.Ended)
			{
				// The touch point goes from screen to world space through Camera_, then into
				// TouchRoot_'s local space so the clone lands there once parented.
				Vector3 touchPos = Camera_.ScreenToWorldPoint(InputManager.Position());
				Vector3 parentPosition = TouchRoot_.transform.InverseTransformPoint(touchPos);
				GameObject obj = (GameObject)Instantiate(TouchEffect_);
				obj.transform.parent = TouchRoot_.transform;
				obj.transform.localPosition = parentPosition;
				obj.transform.localScale = Vector3.one;
				obj.SetActive(true);
				TouchObject_.Add(obj);
				// Each effect lives 0.5 seconds: at 10 frames per second deltaTime is about 0.1,
				// so it is destroyed on roughly the fifth Update.
				TouchAnmCounter_.Add(0.5f);
			}
		}

		// Walks backwards so removing entry i does not shift the entries still to be visited.
		for (int i = TouchAnmCounter_.Count - 1; i >= 0; --i)
		{
			if (TouchAnmCounter_[i] > 0.0f)
			{
				TouchAnmCounter_[i] -= Time.deltaTime;
			}
			
			if (TouchAnmCounter_[i] <= 0.0f)
			{
				TouchAnmCounter_[i] = 0.0f;
				if (TouchObject_[i] != null)
				{
					GameObject.DestroyImmediate (TouchObject_[i]);
					TouchObject_.Remove(TouchObject_[i]);
					TouchAnmCounter_.Remove (TouchAnmCounter_[i]);
				}
			}
		}
	}

	public static void SetLoadingObjectActive(bool flag)
	{
		if (flag)	NormalLoadingManager.getInstance().SetActive();
		else		NormalLoadingManager.getInstance().Close();
	}

	public static bool IsLoadingObjectActive()
	{
		return NormalLoadingManager.getInstance().IsActive;
	}

	/// <summary>
	/// Runs the routine on the SceneManager object, which survives scene loads, so the coroutine
	/// keeps going across scene changes; stop it through the helpers below, because Unity stops a
	/// coroutine only on the behaviour that started it.
	/// </summary>
	public static Coroutine StartCoroutineBySceneManager(System.Collections.IEnumerator routine)
	{
		return SceneManagerScript.StartCoroutine(routine);
	}

	public static void StopCoroutineBySceneManager(Coroutine routine)
	{
		// A null handle is ignored, so callers may pass a coroutine that was never started.
		if (routine == null) return ;
		SceneManagerScript.StopCoroutine(routine);
	}
	public static void StopCoroutineBySceneManager(System.Collections.IEnumerator routine)
	{
		SceneManagerScript.StopCoroutine(routine);
	}
}

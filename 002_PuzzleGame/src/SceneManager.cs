/*
 * Runs scene transitions as a per-frame phase machine and routes messages and button presses to
 * the scene root managers it holds. A change request records the next scene and fades out. Once
 * the fade ends, loadNextScene either reuses a root still held in rootObjectList_ or starts an
 * asynchronous level load. AddScript then waits for the new root object, builds its manager, sets
 * frame rate, side frame, circle mask and cockpit, and fades in. Requests are accepted only in
 * LOOP or FADE_IN_WAIT. After the phase step, each frame updates root managers and then child
 * managers unless paused.
 */
using UnityEngine;

using System.Collections;
using System.Collections.Generic;
using PuzzleResult;

public class SceneManager : BaseManager
{
	//フェーズ
	private enum ePhase
	{
		INIT = 0,		//初期化
		/// <summary>
		/// Passed through for one frame between INIT and LOOP.
		/// </summary>
		WAIT
				,
		LOOP,			//ループ処理
		ADD_SCRIPT,		//スクリプトの担当オブジェクトを追加
		FADE_OUT_LOOP,	//フェードアウト中
		LOAD_NEXT,		//画面切り替え
		FADE_IN_LOOP,	//フェードイン中
		FADE_IN_WAIT,	//フェードイン直後(一フレ待つ)
		/// <summary>
		/// While in END, updateManageObject skips every manager.
		/// </summary>
		END				//終了
	}

	private ePhase		phase;		//フェーズ

	private define.eScenes	current;	//現在のID
	private define.eScenes	previous;	//前回のID

	/// <summary>
	/// Target of the pending change; equals current again once a switch completes.
	/// </summary>
	private define.eScenes			next_;		//次のID
	/// <summary>
	/// True for a real switch, which removes the current scene's manager. False for AddScene, which
	/// keeps the current root alive through the level load.
	/// </summary>
	private bool		sceneChange_ = false;

	/// <summary>
	/// Set by SetDebugMode and consumed in LOOP to return to Startup.
	/// </summary>
	private bool		gotoLogo_ = false;

	private CockpitManager cockpit_;

	//デバッグ用オブジェクト
	private GameObject DebugObject_;

	//シーンのロード中？
	public bool isLoading_;

	/////////////////
	//シーン上のデバッグ用オブジェクト取得
	public DebugMenu DebugObject { get { return DebugObject_.GetComponent<DebugMenu>(); } }
	/// <summary>
	/// Falls back to the manager registered under the Cockpit key while cockpit_ is still null.
	/// </summary>
	public CockpitManager CockpitManager
	{
		get
		{
			if (cockpit_ == null && rootObjectList_.ContainsKey((int)define.eScenes.Cockpit))
				cockpit_ = (CockpitManager)rootObjectList_[(int)define.eScenes.Cockpit];
			return cockpit_;
		}
	}

	//-----------------------------
	//初期化
	protected override void initialize()
	{
		//基底の初期化
		base.initialize();

		phase = ePhase.INIT;

		//デバッグ用オブジェクト作成
		DebugObject_ = new GameObject( "DebugMenu" );
		DebugObject_.AddComponent<DebugMenu>();
		UnityEngine.GameObject.DontDestroyOnLoad (DebugObject_);

		current = define.eScenes.None;
		previous = define.eScenes.None;
		next_ = define.eScenes.None;

		gotoLogo_ = false;

		// The cockpit is created through the message path, which looks up a scene object named
		// cockpit.
		sendMessage(eSendMessage.CreateCockpit);

		isLoading_ = false;
	}

	//--------------------------------------------------
	//更新処理
	protected override void update ()
	{
		//----------------
		//フェーズによる分岐
		switch( phase )
		{
		// INIT and WAIT each last one frame before the machine settles in LOOP.
		case ePhase.INIT:
			phase = ePhase.WAIT;
			break;

		case ePhase.WAIT:
			//
			phase = ePhase.LOOP;
			break;

		//ループ処理
		case ePhase.LOOP:
			//ロゴから戻ってくる処理
			if (gotoLogo_)
			{
				gotoLogo_ = false;
				LoadScene(define.eScenes.Startup, FadeScreen.eType.BLACK );
			}
			break;

		//処理担当オブジェクトを追加
		case ePhase.ADD_SCRIPT:
			// Runs AddScript each frame in this phase, except while a non-switching move to Movie
			// is still loading. AddScript keeps the phase here until the new root object can be
			// found.
			if (sceneChange_ || next_ != define.eScenes.Movie || !isLoading_)
			{
				AddScript();
				//不要な待機音を消す
				SystemRoot.SoundManagerScript.SoundRemove(false);
				//不要なdrawCallを消す
				UIDrawCall.ReleaseInactive();
			}
			break;

		//フェードアウトループ
		case ePhase.FADE_OUT_LOOP:
			// Waits until the fade screen reports that the fade out has finished before swapping
			// scenes.
			if( getFadeScreenObject().isFade == false )
			{
				phase = ePhase.LOAD_NEXT;
			}
			break;

		//次のシーンをロード
		case ePhase.LOAD_NEXT:
			// Either swaps straight to a root still held in rootObjectList_ (kept by an earlier
			// AddScene), destroying the current root, or starts the asynchronous level load. In
			// both cases AddScript finishes the switch.
			loadNextScene();
			phase = ePhase.ADD_SCRIPT;
			break;

		//フェードイン
		case ePhase.FADE_IN_LOOP:
			// After the fade in ends, the machine returns to LOOP, where change requests are
			// accepted again.
			if( getFadeScreenObject().isFade == false )
			{
				phase = ePhase.LOOP;
			}
			break;

		// Idle state reached when a scene gets no fade in. Like LOOP it accepts change requests,
		// but gotoLogo_ is handled only in LOOP.
		case ePhase.FADE_IN_WAIT:
			break;

		case ePhase.END:
			break;
		}

		//オブジェクトの更新処理
		updateManageObject();

		//基底の更新処理
		base.update();
	}

	//-------------------------------------------------
	// シーンをロードして切り替える。
	// fadeType・・切り替え用のフェード画像、切り替えない場合はAddSceneを使用してください。
	private void LoadScene(define.eScenes id, FadeScreen.eType fadeType )
	{
		//クエスト選択画面から情報に移動する場合はフェードを白に変更する
		if (current == define.eScenes.Information && id == define.eScenes.StageSelect)
		{
			// Moving from Information to StageSelect always uses the white fade, overriding the
			// caller's type.
			fadeType = FadeScreen.eType.WHITE;
		}

		// ループに移行出来る状態なら移行する
		if (phase == ePhase.LOOP || phase == ePhase.FADE_IN_WAIT)
		{
			//読み込み先が現在のシーンと違うなら行う
			if (current != id)
			{
				// Requests made outside LOOP or FADE_IN_WAIT, or for the scene already current,
				// are dropped, not queued.
				next_ = id;
				sceneChange_ = true;
				FadeOut( fadeType );
            }
        }
	}

	/// <summary>
	/// ゲーム中から別シーンを参照する場合に使う。シーンは切り替わらない。
	/// 別シーンへ遷移するときは必ずシーンを消すこと！
	/// </summary>
	/// <param name="id"></param>
	/// <param name="fadeType"></param>
	private void AddScene(define.eScenes id, FadeScreen.eType fadeType)
	{
		// ループに移行出来る状態なら移行する
		if (phase == ePhase.LOOP || phase == ePhase.FADE_IN_WAIT)
		{
			//読み込み先が現在のシーンと違うなら行う
			if (current != id)
			{
				// Same gate as LoadScene. With sceneChange_ false, loadNextScene keeps the current
				// root across the level load instead of removing it.
				next_ = id;
				sceneChange_ = false;
				FadeOut(fadeType);
			}
		}
	}

	/// <summary>
	/// シーンをロードして切り替える。
	/// LoadScene以外使わないでくださいケアレスミスを誘発しかねない><;
	/// </summary>
	/// <param name="id"></param>
	/// <param name="fadeType"></param>
	private void ForceLoadScene(define.eScenes id, FadeScreen.eType fadeType)
	{
		//遷移先が現在のシーンと違うなら行う
		if (current != id)
		{
			// Unlike LoadScene this skips the phase check, so it can cut into a fade or load
			// already running. It passes false as the fade's last argument, where FadeOut passes
			// true.
			next_ = id;
			sceneChange_ = true;
			getFadeScreenObject().FadeOut(0.5f, fadeType, false);
			phase = ePhase.FADE_OUT_LOOP;
		}
	}

	///-------------------------------------------------
	///	画面に表示する際、担当オブジェクトを追加する。
	private void AddScript()
	{
		//変更元のシーンかチェック
		if( current == next_ )
		{
			// current equals next_ here after loadNextScene reused a kept root, so the scene only
			// needs its fade in; Decoration instead goes straight to FADE_IN_WAIT.
			if (current != define.eScenes.Decoration)
			{
				FadeIn(FadeScreen.eType.BLACK);
			}
			else
			{
				// 家具選択からキャンセルした場合は、フェードアウトしない。
				phase = ePhase.FADE_IN_WAIT;
			}
			return;
		}

		//	次回シーンの名称でオブジェクト検索
		GameObject rootObj = GameObject.Find( define.scSceneRootNames[(int)next_] );

		//	オブジェクト無しならなんかおかしい
		if( rootObj == null ) return;

		//ボーナス画面の時
		bool isPuzzle = false;
		//フェードインするか
		bool fadeIn = true;
		//サイドフレームを表示するか
		bool sideFrame = true;
		//コックピットを表示するか
		bool cockpitDisp = true;
		//フェードタイプ
		FadeScreen.eType fadeType = FadeScreen.eType.BLACK;

		//現在シーンを移動
		previous = current;
		// Returning early above while the root is not yet in the hierarchy leaves the phase at
		// ADD_SCRIPT, so the lookup repeats each frame until the loaded level is active. Only then
		// do previous and current advance.
		current = next_;

		// Default frame rate; Puzzle and BonusStage raise it to 30. It is applied to
		// Application.targetFrameRate after the switch.
		int fps = 20;

		ManageObject mngObj = null;

		switch( current )
		{
		case define.eScenes.Logo:
			//ロゴオブジェクト
			mngObj = new SceneLogo();
			cockpitDisp = false;
			break;

		case define.eScenes.Title:
			//タイトルオブジェクト
			mngObj = new SceneTitle();
			cockpitDisp = false;
			break;

		case define.eScenes.Decoration:
			//自室画面オブジェクト
			mngObj = new SceneDecoration();
			if (previous == define.eScenes.StageSelect) fadeType = FadeScreen.eType.WHITE;
			fadeIn = false;
			break;

		case define.eScenes.Gacha:
			//ガチャオブジェクト
			mngObj = new ObjectGacha();
			fadeIn = false;
			break;

		case define.eScenes.PickelManage:
			//入手した精霊画面
			mngObj = new ScenePickelManage();
			fadeIn = false;
			break;

		case define.eScenes.Information:
			//クエスト情報
			mngObj = new SceneInformation();
			fadeIn = false;
			break;

		case define.eScenes.StageSelect:
			//クエスト選択
			mngObj = new StageSelect.SceneStageSelect();
			fadeType = FadeScreen.eType.WHITE;
			sideFrame = false;
			fadeIn = false;
			break;

		case define.eScenes.Puzzle:
			//ゲーム画面
			mngObj = new PuzzleGame.ScenePuzzle();
			sideFrame = false;
			fadeIn = false;
			// isPuzzle keeps the circle mask for both puzzle scenes; every other scene turns it
			// off below.
			isPuzzle = true;
			cockpitDisp = false;
			fps = 30;
			break;

		case define.eScenes.BonusStage:
			//ボーナスステージ
			mngObj = new PuzzleGame.ScenePuzzle();
			sideFrame = false;
			fadeIn = false;
			isPuzzle = true;
			cockpitDisp = false;
			fps = 30;
			break;

		case define.eScenes.GameResult:
			//結果画面
			mngObj = new SceneResult();
			sideFrame = false;
			cockpitDisp = false;
			break;

		case define.eScenes.Movie:
			//ムービー画面
			mngObj = new SceneMovie();
			sideFrame = false;
			fadeIn = false;
			cockpitDisp = false;
			break;

		case define.eScenes.Friend:
			//マルチプレイ画面
			mngObj = new SceneFriend();
			break;

		case define.eScenes.FriendRoom:
			//マルチプレイ画面
			mngObj = new SceneFriendRoom();
			break;

		case define.eScenes.Startup:
			//スタートアップ
			mngObj = new SceneStartup();
			cockpitDisp = false;
			break;

		case define.eScenes.Empty:
			//中身を消す
			mngObj = new SceneEmpty();
			cockpitDisp = false;
			break;

		}

		//FPSを指定して明示的に読み込む
		Application.targetFrameRate = fps;

		//処理担当オブジェクトのセットアップを行う
		mngObj.setupRootObject( current, rootObj );

		//フェードをかける
		if( fadeIn )
		{
			// Scenes with fadeIn false skip the fade here and land in FADE_IN_WAIT, which already
			// accepts change requests.
			FadeIn(fadeType);
		}
		else
		{
			//フェードイン中なら一フレ待たないとボタンステートがおかしくなる(2回チェックされる)
			phase = ePhase.FADE_IN_WAIT;
		}

		//サイドフレームの表示設定
		getFadeScreenObject().sideFrameEnable( sideFrame );

		//ボーナス画面だった場合の丸抜け
		if (isPuzzle == false) getFadeScreenObject().CircleMaskOff();

		//コックピット表示
		if (cockpit_ != null && cockpit_.IsActive != cockpitDisp)
		{
			// The cockpit is toggled only when its state differs, and user info is refreshed each
			// time it is shown.
			cockpit_.setActive(cockpitDisp);
			if (cockpitDisp) cockpit_.updateUserInfo();
		}
	}
		
	/// <summary>
	/// フェードイン
	/// </summary>
	/// <param name="type"></param>
	public void FadeIn(FadeScreen.eType type = FadeScreen.eType.BLACK)
	{
		// Each fade lasts 0.5 seconds; the phase change makes update poll the fade screen until it
		// finishes.
		getFadeScreenObject().FadeIn(0.5f, type, true);
		phase = ePhase.FADE_IN_LOOP;
	}

	/// <summary>
	/// フェードアウト
	/// </summary>
	/// <param name="type"></param>
	public void FadeOut(FadeScreen.eType type = FadeScreen.eType.BLACK)
	{
		getFadeScreenObject().FadeOut(0.5f, type, true);
		phase = ePhase.FADE_OUT_LOOP;
	}

	/// <summary>
	/// フェードの最中かどうか
	/// </summary>
	/// <returns></returns>
	public bool isFade()
	{
		bool ret = true;
		// Reports a fade in every phase other than LOOP and FADE_IN_WAIT, including INIT, WAIT and
		// ADD_SCRIPT.
		if (phase == ePhase.LOOP || phase == ePhase.FADE_IN_WAIT) ret = false;
		return ret;
	}

	/// <summary>
	/// 丸抜けを開く
	/// </summary>
	/// <returns></returns>
	public bool CircleMaskOut()
	{
		return getFadeScreenObject().CircleMaskOut();
	}
	/// <summary>
	/// 丸抜けを閉じる
	/// </summary>
	/// <returns></returns>
	public bool CircleMaskIn()
	{
		return getFadeScreenObject().CircleMaskIn();
	}
	/// <summary>
	/// 丸抜けの値取得
	/// </summary>
	/// <returns></returns>
	public float CircleMaskValue()
	{
		return getFadeScreenObject().GetCircleMaskValue();
	}
	public void CircleMaskDisable()
	{
		getFadeScreenObject().CircleMaskOff();
	}
	public bool isFade_CircleMaskIn()
	{
		return getFadeScreenObject().isFade_CircleMaskIn();
	}

	//オブジェクトの管理処理
	private void updateManageObject()
	{
		if (phase != ePhase.END)
		{
		}
		else
		{
			return;
		}
		// While Common.isPause is set, no manager is updated.
		if( Common.isPause ) return;

		//アップデート中はアップデートダイアログを更新する。
		if (current != define.eScenes.Empty && CockpitManager != null && CockpitManager.IsUpdateOpen())
		{
			// While the cockpit's update dialog is open, only that dialog is updated. When
			// UpdateDialog returns true, the game fades to the Empty scene and queues removal of
			// both the previous and current roots.
			if (CockpitManager.UpdateDialog())
			{
				//Titleに戻るのでとりあえず空っぽに
				next_ = define.eScenes.Empty;
				sceneChange_ = true;
				FadeOut(FadeScreen.eType.BLACK);
				sendMessage( eSendMessage.RequestRemoveScene, previous );
				sendMessage(eSendMessage.RequestRemoveScene, current);
			}
			return;
		}

		//スクリプトアップデート用
		List<ManageObject> updateObj = new List<ManageObject>();

		//ルートのアップデート
		if( rootObjectList_ != null )
		{
			// Values are copied to a list first, so managers that add or remove entries during
			// update do not break the enumeration; roots run before children.
			foreach( ManageObject m in rootObjectList_.Values )
			{
				updateObj.Add(m);
			}
			for (int i = 0; i < updateObj.Count; ++i)
			{
				updateObj[i].update();
			}
		}
		updateObj.Clear();

		//子供のアップデート
		if( objectList_ != null )
		{
			foreach( ManageObject m in objectList_.Values )
			{
				updateObj.Add(m);
			}
			for (int i = 0; i < updateObj.Count;++i )
			{
				updateObj[i].update();
			}
		}
	}

	//次のシーンをロード
	private void loadNextScene()
	{
		//ルートのオブジェクトリストにあるかチェック
		if( rootObjectList_ != null && rootObjectList_.ContainsKey( (int)next_ ) )
		{
			//現在実行中のシーンは削除
			GameObject.DestroyImmediate( rootObjectList_[(int)current].getGameObject() );

			//スクリプトの削除
			removeManageObject( (int)current, true );

			//シーンを移行する
			current = next_;

			//名前を元に戻して見つかる様にする
			rootObjectList_[ (int)current ].getGameObject().name = define.scSceneRootNames[(int)current];
			// 画面表示
			GoogleAnalyticsManager.Instance.LogScreen(GoogleAnalyticsManager.ScreenName[(int)current]);

			//マルチタッチEnable変更
			InputManager.SetEnableMultiTouch(define.scMultiTouchEnable[(int)next_]);

			//ガチャチケボタン表示切替
			if (TicketUIManager.GetInst())
			{
				// The ticket button is shown only if the target scene allows it and the
				// HOME_AllRelease_01 tutorial has been seen.
				TicketUIManager.GetInst().SetActive_CockpitButton(define.scGachaTicketButtonActive[(int)next_] && TutorialManager.IsSee(eTutorialLabel.HOME_AllRelease_01));
			}
		}
		else
		{

			//ゴミ捨て場に持っていかない場合は削除
			if (!sceneChange_)
			{
				//シーン移動しない場合は削除しないで非表示で移動する
				GameObject.DontDestroyOnLoad(rootObjectList_[(int)current].getGameObject());
				//現在のシーンと次のシーンが同じなら名前を変えておく
				if (define.scSceneRootNames[(int)current].Equals(define.scSceneRootNames[(int)next_]))
				{
					// When both scenes share a root name, the kept root gets a _Tom suffix so that
					// AddScript's GameObject.Find picks up the newly loaded root. The reuse branch
					// above restores the name.
					rootObjectList_[(int)current].getGameObject().name = define.scSceneRootNames[(int)current] + "_Tom";
				}
			}
			else
			{
				//スクリプトの削除
				removeManageObject((int)current,true);
			}

			//シーンのロード
			StartCoroutine(LoadSceneAsync());

			// 画面表示
			GoogleAnalyticsManager.Instance.LogScreen(GoogleAnalyticsManager.ScreenName[(int)next_]);

			//マルチタッチEnable変更
			InputManager.SetEnableMultiTouch( define.scMultiTouchEnable[(int)next_] );

			//ガチャチケボタン表示切替
			if (TicketUIManager.GetInst())
			{
				TicketUIManager.GetInst().SetActive_CockpitButton(define.scGachaTicketButtonActive[(int)next_] && TutorialManager.IsSee(eTutorialLabel.HOME_AllRelease_01));
			}
		}
	}



	/// <summary>
	/// シーンを非同期で読み込んで切り替える
	/// </summary>
	/// <returns></returns>
	private System.Collections.IEnumerator LoadSceneAsync()
	{
		// isLoading_ stays true from here until activation is allowed; ADD_SCRIPT checks it for
		// Movie.
		isLoading_ = true;

		//非同期でロード
		AsyncOperation async = UnityEngine.Application.LoadLevelAsync(define.scSceneNames[(int)next_]);
		//すぐに場面を切り替えさせない
		async.allowSceneActivation = false;

		//読み込みが完了するまで待機
		for (; async.progress < 0.9f; )
		{
			// With allowSceneActivation false, the load stops at 0.9 progress. This loop therefore
			// polls until the level is ready but not yet active.
			yield return new WaitForEndOfFrame();
		}

		//後始末
		System.GC.Collect();
		// Collects, waits for pending finalizers and collects again before the new level
		// activates.
		System.GC.WaitForPendingFinalizers();
		System.GC.Collect();

		//シーンを切り替える
		async.allowSceneActivation = true;

		isLoading_ = false;
	}


	//オブジェクトの追加
	public override void addManageObject(int mngKey, ManageObject mObj, bool root)
	{
		base.addManageObject(mngKey, mObj, root);
	}
	//オブジェクトの削除
	public override void removeManageObject( int mngKey, bool root )
	{
		base.removeManageObject( mngKey, root );
	}

	/// <summary>
	/// 管理オブジェクトにメッセージを送る
	/// </summary>
	/// <param name="message">送るメッセージ</param>
	/// <param name="value">メッセージの値リスト</param>
	public override object sendMessage(object message, object[] value = null)
	{
		// While paused, every message is ignored and null is returned, including the Get queries.
		if (Common.isPause) return null;

		// Messages of any other type are passed to BaseManager.
		if (!(message is eSendMessage)) return base.sendMessage(message, value);

		switch ((eSendMessage)(int)message)
		{
		case eSendMessage.ChangeScene:
			// value[0] must be a define.eScenes. An optional value[1] of FadeScreen.eType replaces
			// the default black fade, e.g. {StageSelect, WHITE}.
			if (value[0] is define.eScenes)
			{
				FadeScreen.eType type = FadeScreen.eType.BLACK;
				if (value.Length > 1 && value[1] is FadeScreen.eType)
					type = (FadeScreen.eType)(int)value[1];
				LoadScene((define.eScenes)(int)value[0], type);
			}
			break;

		case eSendMessage.AddScene:
			if (value[0] is define.eScenes)
			{
				FadeScreen.eType type = FadeScreen.eType.BLACK;
				if (value.Length > 1 && value[1] is FadeScreen.eType)
					type = (FadeScreen.eType)(int)value[1];
				AddScene((define.eScenes)(int)value[0], type);
			}
			break;

		case eSendMessage.ForceChangeScene:
			if (value[0] is define.eScenes)
			{
				FadeScreen.eType type = FadeScreen.eType.BLACK;
				if (value.Length > 1 && value[1] is FadeScreen.eType)
					type = (FadeScreen.eType)(int)value[1];
				//アップデート・メンテナンス用
				ForceLoadScene((define.eScenes)(int)value[0], type);
			}
			break;

		case eSendMessage.ActiveCheck:
			//ボタンコンポーネントの有効チェックをしてもらう
			if( rootObjectList_.ContainsKey( (int)current ) )
			{
				ManageObject root = rootObjectList_ [(int)current];
				root.receiveMessage (value[0]);
			}
			break;

		case eSendMessage.GetCurrent:
			// Returns the boxed current scene id; most other cases fall through to return null.
			return current;

		case eSendMessage.SetFurnitureId:
			if( rootObjectList_.ContainsKey( (int)current ) && !(rootObjectList_[(int)current] is SceneDecoration) == false )
			{
				((SceneDecoration)rootObjectList_[(int)current]).receiveFurnitureId((int)value[0]);
			}
			break;

		case eSendMessage.GetPrevious:
			return previous;

		case eSendMessage.UpdateUserInfo:
			// Reading the CockpitManager property may first fill cockpit_ from the root list
			// before cockpit_ is used.
			if (CockpitManager != null)
			{
				cockpit_.updateUserInfo();
			}
			break;

		case eSendMessage.GetPickelTop:
			if (current == define.eScenes.PickelManage)
			{
				// Null is returned unless PickelManage is the current scene.
				return ((ScenePickelManage)rootObjectList_[(int)define.eScenes.PickelManage]).getTopObject();
			}
			break;

		case eSendMessage.ShopOpen:
			if (CockpitManager != null)
			{
				return cockpit_.ShopOpen();
			}
			break;

		case eSendMessage.StaminaOpen:
			if (CockpitManager != null)
			{
				return cockpit_.StaminaOpen();
			}
			break;

		case eSendMessage.UpdateCockpitButton:
			if (CockpitManager != null)
			{
				cockpit_.updateButtonEnable();
			}
			break;

		case eSendMessage.ChangeFriendRoom:
			if (current == define.eScenes.FriendRoom)
			{
				// Simulates the CHANGE_ROOM home button on the current FriendRoom root.
				rootObjectList_[(int)current].receiveButtonMessage(-1, (int)SceneFriendRoom.eButtonIdHome.CHANGE_ROOM, -1);
			}
			break;
		case eSendMessage.ChangeRoomGrade:
			// Reaches the Decoration root even when it is not the current scene, as long as it is
			// still registered.
			if (rootObjectList_.ContainsKey((int)define.eScenes.Decoration) && rootObjectList_[(int)define.eScenes.Decoration] is SceneDecoration == true)
			{
				((SceneDecoration)rootObjectList_[(int)define.eScenes.Decoration]).onChangeRoomGrade((int)value[0]);
			}
			break;

		case eSendMessage.CreateCockpit:
			// Created only once; later CreateCockpit messages do nothing.
			if (cockpit_ == null)
			{
				cockpit_ = new CockpitManager();
				cockpit_.setupRootObject(define.eScenes.Cockpit, UnityEngine.GameObject.Find("cockpit").gameObject);
			}
			break;

		case eSendMessage.RequestRemoveScene:
			if (rootObjectList_.ContainsKey((int)value[0]))
			{
				// Queues removal through addRemoveList instead of removing at once; ids not in the
				// root list are ignored.
				addRemoveList((int)value[0], true);
			}
			break;

		default:
			return base.sendMessage(message, value);
		}

		return null;
	}

	/// <summary>
	/// 管理オブジェクトにボタンのアクションを送る
	/// </summary>
	/// <param name="sceneId">送り先のシーン番号</param>
	/// <param name="buttonId">ボタン番号</param>
	/// <param name="subId">サブ番号</param>
	public override void sendButtonMessage(int sceneId, int buttonId, int subId)
	{
		if (Common.isPause) return;

		ManageObject obj;
		//ルートから指定されたのかチェック
		if( rootObjectList_.TryGetValue(sceneId, out obj) )
		{
			// A sceneId matching a registered root goes to that root; any other id goes to the
			// current scene's root.
			obj.receiveButtonMessage(sceneId, buttonId, subId);
		}
		else
		//現在のシーンのルートに割り振る
		if( rootObjectList_.ContainsKey( (int)current ) )
		{
			rootObjectList_ [(int)current].receiveButtonMessage(sceneId, buttonId, subId);
		}
	}

	//現在のシーンにあるオブジェクトの取得
	public GameObject GetCurrentManageObject()
	{
		//現在のシーンにあるルートが無い
		if (rootObjectList_.ContainsKey((int)current) == false)
		{
			return null;
		}
		return rootObjectList_[(int)current].getGameObject();
	}

	//!!!!!!!!!!!!!!!!!!!!!!!!!!!
	//解放処理
	protected override void release()
	{
		//基底の解放処理
		base.release();
	}

	/// <summary>
	/// デバッグモードかどうか
	/// </summary>
	/// <param name="flag"></param>
	public void SetDebugMode(bool flag)
	{
		flag = false;
		// The LOOP phase consumes gotoLogo_ on its next frame and loads Startup with a black fade.
		gotoLogo_ = !flag;

		if (!flag)
		{
			DebugObject.disp_sw_ = false;
		}
	}

	public void SetActive_Cocpit(bool bActive)
	{
		cockpit_.getGameObject().SetActive(bActive);
	}

	public bool IsChangeSceneOK()
	{
		// Returns the opposite of isFade.
		switch( phase )
		{
		case ePhase.LOOP:
		case ePhase.FADE_IN_WAIT:
			return true;
		}
		return false;
	}

	/// <summary>
	/// 送られてきたジェムを登録する
	/// </summary>
	public void UpdateJem()
	{
		//スクリプトアップデート用
		List<ManageObject> updateObj = new List<ManageObject>();

		//ルートのアップデート
		if (rootObjectList_ != null)
		{
			// Same snapshot-then-call pattern as updateManageObject, calling updateJem, but with
			// no pause or phase check.
			foreach (ManageObject m in rootObjectList_.Values)
			{
				updateObj.Add(m);
			}
			for (int i = 0; i < updateObj.Count; ++i)
			{
				updateObj[i].updateJem();
			}
		}
		updateObj.Clear();

		//子供のアップデート
		if (objectList_ != null)
		{
			foreach (ManageObject m in objectList_.Values)
			{
				updateObj.Add(m);
			}
			for (int i = 0; i < updateObj.Count; ++i)
			{
				updateObj[i].updateJem();
			}
		}
	}


	//リクエストメッセージ
	public enum eSendMessage
	{
		/// <summary>
		/// ChangeScene, AddScene and ForceChangeScene each take a value array of {scene id,
		/// optional fade type}.
		/// </summary>
		ChangeScene = 0,
		AddScene,
		ForceChangeScene,

		ActiveCheck,
		GetCurrent,
		SetFurnitureId,
		GetPrevious,
		UpdateUserInfo,
		GetPickelTop,
		ShopOpen,
		StaminaOpen,
		UpdateCockpitButton,

		ChangeFriendRoom,

		ChangeRoomGrade,

		CreateCockpit,

		RequestRemoveScene,
	}

}

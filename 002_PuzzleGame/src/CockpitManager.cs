/*
 * Runs a cockpit bar that shows rank, stamina, gems and gold from UserInfo, counts stamina
 * recovery in real time, and opens a stamina window or gem shop from its buttons. initialize binds
 * the child objects and builds both windows, start moves it to Init, and each update drives a
 * phase machine. In that machine, Wait turns a stored button ID into an open window, and the
 * window's end returns it to Wait. Common.isShopOpen is shared with receiveButtonMessage so taps
 * reach the open shop first. A second state machine shows app-update and maintenance dialogs from
 * two flags.
 */
using UnityEngine;

// ゲームシーン全体で使用するコックピットのマネージャー
public class CockpitManager : ManageObject
{
	// ボタンID
	public enum eButtonId
	{
		None = 0,
		/// <summary>
		/// These values are registered on the two buttons in initialize. receiveButtonMessage also
		/// forwards any ID above 100 to the stamina window.
		/// </summary>
		Stamina = 100,		// スタミナ
		Gem = 200,			// ジェム
	};

	// フェイズ
	private enum ePhase
	{
		InitWait,		// 初期化待ち
		Init,			// 初期化
		Wait,			// ボタン待ち
		Stamina,		// スタミナウィンドウ
		Gem,			// ジェムショップ
		End,			// 終了
	};

	/// <summary>
	/// Starts in InitWait, so update does nothing except run the timer until start() is called.
	/// </summary>
	private ePhase phase_ = ePhase.InitWait;

	/// <summary>
	/// Set by receiveButtonMessage, then consumed and cleared by the next update in the Wait phase.
	/// </summary>
	private eButtonId buttonId_ = eButtonId.None;

	private StaminaWindow staminaWindow_ = null;

    // ショップウィンドウ
    private ObjectShop shopObj_ = null;


	/// <summary>
	/// Each name is looked up by the eObject value at the same position, so both lists must keep
	/// the same order and length, 17 entries each.
	/// </summary>
	private string[] objectNameList ={"cockpit_panel","cockpit_rank","cockpit_rank_level","cockpit_rank_gage","cockpit_hart","cockpit_hart_num","cockpit_hart_max"
		                                  		,"cockpit_time_text","cockpit_hart_plus_btn","stamina_dlog_01","cockpit_jem","cockpit_jem_num",
		"cockpit_sizuku_num","cockpit_jem_plus_btn","gem_shop","cockpit_coin","cockpit_coin_num"};

	private enum eObject
	{
		PANEL,			// パネル
		RANK_PARENT,		// 仮コックピット　ランク親
		TEXT_RANK_NUM,		// 仮コックピット　ランク数
		IMG_RANK_GAUGE,		// 仮コックピット　ランクゲージ

		STAMINA_PARENT,		// 仮コックピット　スタミナ親
		TEXT_STAMINA_NUM,	// 仮コックピット　スタミナ数
		TEXT_STAMINA_MAX,	// 仮コックピット　スタミナ数
		TEXT_STAMINA_TIME,	// 仮コックピット　スタミナ時間
		BTN_STAMINA,		// 仮コックピット　スタミナ

		STAMINA_DIALOG,		// 仮コックピット　スタミナ確認ダイアログ

		GEM_PARENT,			// 仮コックピット　ジェム親
		TEXT_GEM_NUM,		// 仮コックピット　ジェム数
		TEXT_FREEGEM_NUM,	// 仮コックピット　無料ジェム数
		BTN_GEM,			// 仮コックピット　ジェム

		GEM_DIALOG,			// 仮コックピット　ジェム確認ダイアログ

		GOLD_PARENT,		// 仮コックピット　ゴールド　親
		TEXT_GOLD_NUM,		// 仮コックピット　ゴールド　数値
	};


    /// <summary>
    /// Depth of the cockpit panel as read in initialize. The stamina window is placed one above it
    /// and the shop five above.
    /// </summary>
    private int panelDepth_ = 0;


    /// <summary>
    /// IsActive returns this cached flag, which only setActive changes; initialize and
    /// CockpitInitialize hide the object without updating it.
    /// </summary>
    private bool isActive_ = false;
	//------------------------------------------------
	// アクティブ状態を設定する
	public void setActive(bool value)
	{
		getGameObject().SetActive(value);
		isActive_ = value;
	}

	// アクティブ状態を取得する
	public bool IsActive
	{
		get
		{
			return isActive_;
		}
	}
	
    //-----------------------------------------------------
    // ショップ表示
    public bool ShopOpen()
	{
        if (!Common.enableShopOpen)
        {
            return false;
        }
        // The shop's phase is reset on every opening so that a shop which has ended can run again.
        shopObj_.ResetPhase();
		phase_ = ePhase.Gem;

        // While this is set and the shop has not ended, receiveButtonMessage hands every tap to
        // the shop.
        Common.isShopOpen = true;

		return true;
	}

	// スタミナウィンドウ表示
	public bool StaminaOpen()
	{
        if (!Common.enableShopOpen)
        {
            return false;
        }
		// Refuses to reopen while the stamina window is still running.
		if(!staminaWindow_.isEnd())
		{
			return false;
		}
        staminaWindow_.Open();
		phase_ = ePhase.Stamina;	// 名前が違うが、スタミナウィンドウへ遷移させる

        Common.isShopOpen = true;

		return true;
	}


    public void updateButtonEnable()
    {
        // The gem button is also disabled while purchases are stopped, while the stamina button
        // depends only on the shop-open switch.
        getChildObject((int)eObject.BTN_GEM).GetComponent<UIButton>().isEnabled =    !GameCommon.IsPurchaseStop && Common.enableShopOpen;
        getChildObject((int)eObject.BTN_STAMINA).GetComponent<UIButton>().isEnabled =Common.enableShopOpen;
    }


    //-----------------------------------------------------
    public void SetPanelDepth(int depth)
    {
        // Only the cockpit panel takes the given depth. The child windows stay relative to
        // panelDepth_, so a stored depth of 10 gives the stamina window 11 and the shop 15.
        getChildObject((int)eObject.PANEL).GetComponent<UIPanel>().depth = depth;

        if (staminaWindow_ != null)
        {
            staminaWindow_.setPanelDepth(panelDepth_ + 1);
        }

        if (shopObj_ != null)
        {
            // コックピットからでも、ほかのショップと統一性を持たせるために
            // 5を足した値にする
            shopObj_.OffsetPanelDepth = panelDepth_ + 5; 
        }
    }

    //-----------------------------------------------------
    public void ResetPanel()
    {
        // Restores the depth read in initialize.
        SetPanelDepth(panelDepth_);
    }

	//-----------------------------------------------------
	// 初期化関連
	//-----------------------------------------------------
	public override void initialize()
	{
		phase_ = ePhase.InitWait;
		buttonId_ = eButtonId.None;

		// Must run before any getChildObject call, which indexes this list by eObject.
		setChildObjectList(objectNameList);

		panelDepth_ = getChildObject((int)eObject.PANEL).GetComponent<UIPanel>().depth;

		ResetTimer();

		// Both buttons report to the cockpit scene with their eButtonId value, which arrives as
		// buttonId in receiveButtonMessage.
		ButtonMessage.Attach(getChildObject((int)eObject.BTN_STAMINA), (int)eButtonId.Stamina, -1, (int)define.eScenes.Cockpit);
		ButtonMessage.Attach(getChildObject((int)eObject.BTN_GEM), (int)eButtonId.Gem, -1, (int)define.eScenes.Cockpit);


		staminaWindow_ = new StaminaWindow();
		staminaWindow_.setOffsetButtonId((int)eButtonId.Stamina);
		staminaWindow_.setupObject(define.eManages.STAMINA_WINDOW, getChildObject((int)eObject.STAMINA_DIALOG));

        staminaWindow_.setPanelDepth(panelDepth_ +1);

		// ダイアログは消しておく
		getChildObject((int)eObject.STAMINA_DIALOG).SetActive(false);

        shopObj_ = new ObjectShop();
        shopObj_.OffsetPanelDepth = panelDepth_ + 5;
        shopObj_.IsCockpit = true;

        getChildObject((int)eObject.GEM_DIALOG).SetActive(false);

		getGameObject().SetActive(false);
	}



	// 始めて使用する時に実行
	public void start()
	{
		// Only the first call has an effect; later calls leave the phase unchanged.
		if(phase_ == ePhase.InitWait)
		{
			phase_ = ePhase.Init;
		}
	}

	//-----------------------------------------------------
	// 更新
	//-----------------------------------------------------
	public override void update()
	{
		switch(phase_)
		{
		// 初期化待ち
		case ePhase.InitWait:
			break;
		case ePhase.Init:
			// Runs once, on the first update after start().
			CockpitInitialize();
			phase_ = ePhase.Wait;
			break;
		// ボタン待ち
		case ePhase.Wait:
			// isClose_ is inherited state; once it is set, the machine stays in End and isEnd
			// reports true.
			if(isClose_)
			{
				phase_ = ePhase.End;
			}
			else
			{
				// スタミナボタンタップ
				if(buttonId_ == eButtonId.None)
				{

				}
				else if(buttonId_ != eButtonId.None)
				{
					// The ID is cleared after one attempt whether or not the window opened, so a
					// refused tap is dropped rather than retried.
					switch(buttonId_)
					{
					case eButtonId.Stamina:
						if(StaminaOpen())
						{
							phase_ = ePhase.Stamina;
						}
						break;
					case eButtonId.Gem:
						if(ShopOpen())
						{
							phase_ = ePhase.Gem;
						}
						break;
					}
					buttonId_ = eButtonId.None;
				}
			}
			break;
		// スタミナウィンドウ
		case ePhase.Stamina:
			// Returns to Wait only when the window has ended, and clears the shop-open flag so
			// taps reach the cockpit again.
			if(staminaWindow_.isEnd())
			{
				phase_ = ePhase.Wait;
				Common.isShopOpen = false;
			}
			break;
		case ePhase.Gem:
			if (shopObj_.isEnd())
			{
                shopObj_.getGameObject().SetActive(false);
				phase_ = ePhase.Wait;
                Common.isShopOpen = false;
			}
			break;

		// 終了
		case ePhase.End:
			break;
		}

		// The recovery timer runs every frame in every phase, including before start() and while a
		// window is open.
		UpdateTimer();
	}

	//-----------------------------------------------------
	// 初期設定
	private void CockpitInitialize()
    {
        // The shop object is set up here, on the first update after start, rather than in
        // initialize.
        shopObj_.setupObject(define.eManages.COCKPIT_SHOP, getChildObject((int)eObject.GEM_DIALOG));

		updateUserInfo();
		getChildObject((int)eObject.TEXT_STAMINA_MAX).GetComponent<UILabel>().text = "" + UserInfo.StaminaMax;

		//仮処理
		getGameObject().SetActive(false);
	}

	//-----------------------------------------------------
	// タッチイベント関連
	//-----------------------------------------------------
	public override void receiveButtonMessage(int sceneId, int buttonId, int subId)
	{
        // While the shop is open, taps go to it and never reach the cockpit's own buttons.
        if (!shopObj_.isEnd() && Common.isShopOpen)
        {
            shopObj_.receiveButtonMessage(sceneId, buttonId, subId);
            return;
        }

		buttonId_ = (eButtonId)buttonId;
		switch((eButtonId)buttonId)
		{
		case eButtonId.Stamina:
			break;

		case eButtonId.Gem:
			break;
		}

		// こっちに飛ばす
		if (buttonId > (int)eButtonId.Stamina)
		{
			staminaWindow_.receiveButtonMessage(sceneId, buttonId, subId);
		}
	}

	//-----------------------------------------------------
	// 終了している
	public override bool isEnd()
	{
		return phase_ == ePhase.End;
	}

	//-----------------------------------------------------
	// 解放
	public override void release()
	{
        // Both child windows are removed before the base release.
        shopObj_.RemoveManage();
		staminaWindow_.RemoveManage();

		base.release();
	}

	//-----------------------------------------------------
	// 各種更新
	//-----------------------------------------------------
	//-----------------------------------------------------
	// ユーザー情報の更新
	public void updateUserInfo()
	{
		// ゴールドの更新をしなければお話しにならない

		updateGold();

		updateRank();
		updateStamina();
		updateGem();
	}

	//-----------------------------------------------------
	// 所有ゴールド更新
	public void updateGold()
	{
		UILabel label = null;
		if(getChildObject((int)eObject.TEXT_GOLD_NUM) != null)
		{
			label = getChildObject((int)eObject.TEXT_GOLD_NUM).GetComponent<UILabel>();
		}

		if(label != null)
			label.text = "" + string.Format("{0:#,0}",UserInfo.Gold_Disp);

		label = null;
	}

	//-----------------------------------------------------
	// ランク情報の更新
	public void updateRank()
	{
		CrankList rankList = JsonLoad.Load<CrankList>("rank");
		if(rankList != null)
		{

			// The rank table is indexed from zero, so rank 1 reads entry 0. That entry's rankexp
			// is the experience that fills the gauge.
			int level = rankList.list[UserInfo.Rank-1].rankexp;
			// For example, Exp 30 with rankexp 120 gives a fill of 0.25.
			float gauge = (float)UserInfo.Exp / (float)level;

			getChildObject((int)eObject.TEXT_RANK_NUM).GetComponent<UILabel>().text = "" + UserInfo.Rank;
			getChildObject((int)eObject.IMG_RANK_GAUGE).GetComponent<UISprite>().fillAmount = gauge;
		}
		else
		{
		}
	}

	//-----------------------------------------------------
	// スタミナ情報の更新
	public void updateStamina()
	{
		UILabel label = null;
		if(getChildObject((int)eObject.TEXT_STAMINA_NUM) != null)
		{
			label = getChildObject((int)eObject.TEXT_STAMINA_NUM).GetComponent<UILabel>();
			if(label != null)
			{
				label.text = "" + UserInfo.Stamina;
			}
		}
		if(getChildObject((int)eObject.TEXT_STAMINA_MAX) != null)
		{
			label = getChildObject((int)eObject.TEXT_STAMINA_MAX).GetComponent<UILabel>();
			if(label != null)
			{
				label.text = "" + UserInfo.StaminaMax;
			}
		}
	}

	//-----------------------------------------------------
	// ジェム情報の更新
	public void updateGem()
	{
		UILabel label = null;
		if(getChildObject((int)eObject.TEXT_GEM_NUM) != null)
		{
			label = getChildObject((int)eObject.TEXT_GEM_NUM).GetComponent<UILabel>();
		}
		if(label != null)
			label.text = "" + string.Format("{0:#,0}",UserInfo.JemNum_Disp);

		if(getChildObject((int)eObject.TEXT_FREEGEM_NUM) != null)
		{
			label = getChildObject((int)eObject.TEXT_FREEGEM_NUM).GetComponent<UILabel>();
		}
		if(label != null)
			label.text = "" + string.Format("{0:#,0}",UserInfo.FreeJemNum_Disp);

		label = null;
	}

	//-----------------------------------------------------
	private void onTime(float val)
	{
		UnityEngine.GameObject obj = getChildObject((int)eObject.TEXT_STAMINA_TIME);
		if (obj != null)
		{
			UILabel label = getChildObject((int)eObject.TEXT_STAMINA_TIME).GetComponent<UILabel>();
			if (label)
			{
				// Seconds become mm:ss with at least two digits in each part: 125.7 shows as
				// 02:05, and 6000 shows as 100:00.
				label.text = ((int)(val / 60)).ToString("D2") + ":" + ((int)(val % 60)).ToString("D2");
			}

		    // The stamina count is refreshed on every tick too.
		    label = getChildObject((int)eObject.TEXT_STAMINA_NUM).GetComponent<UILabel>();

			if (label)
			{
				label.text = "" + UserInfo.Stamina;
			}
		}
	}

	//-----------------------------------------------------
	// 画面復帰時に呼ばれる
	private void AppPause(bool pauseStatus)
	{
		if (pauseStatus)
		{
			// アプリ停止時
		}
		else
		{
			// アプリ復帰時
			// スタミナ数を確認する
			// スタミナ回復にかかった時間
			float passTime = UnityEngine.Time.realtimeSinceStartup - startTime_;
			// Catches up recovery missed during the pause. Each full period past baseTime_ adds
			// one stamina and moves the threshold on by one recovery time. With a recovery time of
			// 300 and 700 seconds passed, two points are added and baseTime_ goes from 300 to 900.
			while (passTime >= baseTime_)
			{
				// Stops at the maximum and clears the timer, so UpdateTimer starts afresh once
				// stamina drops again.
				if (UserInfo.Stamina >= UserInfo.StaminaMax)
				{
					start_ = false;
					ResetTimer();
					break;
				}
				UserInfo.Stamina++;
				baseTime_ += UserInfo.StaminaRecoveryTime;
				addStamina_++;
			}

			updateStamina();
			UpdateTimer();
		}
	}

    // START
    private bool start_ = false;
    // スタミナ回復が始まった時間
    private float startTime_;
    // 基準回復時間
    private float baseTime_ = 0.0f;

    // 追加したスタミナ数
    private int addStamina_ = 0;

    // タイマーのリセット
	public void ResetTimer()
	{
		// Stops the timer and shows 00:00; the next UpdateTimer with stamina below the maximum
		// starts it again.
		start_ = false;

		onTime(0);
	}

	//-----------------------------------------------------
	// スタミナ回復待機中の表示部分を更新
	private void UpdateTimer()
	{
		if (UserInfo.Stamina < UserInfo.StaminaMax)
		{
			if (!start_)
			{
				startTime_ = UnityEngine.Time.realtimeSinceStartup;
				// A stored remainder shifts the start back by the part of the period already
				// spent. A recovery time of 300 with 120 left gives a start 180 seconds ago.
				if (UserInfo.StaminaNextRecoveryTime > 0)
				{
					//途中から再開
					startTime_ = UnityEngine.Time.realtimeSinceStartup - (UserInfo.StaminaRecoveryTime - UserInfo.StaminaNextRecoveryTime);
				}
				start_ = true;
				baseTime_ = UserInfo.StaminaRecoveryTime;
				addStamina_ = 0;
				// Cleared so that the carried-over remainder is applied only once.
				UserInfo.StaminaNextRecoveryTime = 0;
			}
		}
		else
		{
			// すでに最大まで回復している
			if (start_)
			{
				ResetTimer();
			}
		}
		if (start_)
		{
			// スタミナ回復にかかった時間
			float passTime = UnityEngine.Time.realtimeSinceStartup - startTime_;
			// Time left in the current period. With baseTime_ 600, one point already added and 420
			// seconds passed, the time into the period is 420 minus 300, which is 120, leaving
			// 180.
			float remainSec = UserInfo.StaminaRecoveryTime - (passTime % baseTime_ - UserInfo.StaminaRecoveryTime * addStamina_);
            //ローカルプッシュ通知時間をセット
            LocalNotificationManager.resStaminaSec_ = remainSec;
            onTime(remainSec);

			// A point is added once the remaining time truncates to zero, that is, in the last
			// second of a period. baseTime_ then moves to the end of the next period.
			if (((int)passTime > 0)
				&& ((int)(remainSec % baseTime_)) == 0)
			{
				UserInfo.Stamina++;
				baseTime_ += UserInfo.StaminaRecoveryTime;
				addStamina_++;

				if (UserInfo.Stamina >= UserInfo.StaminaMax)
				{
					ResetTimer();
				}
			}
		}
	}

	public override void onApplicationPause(bool pause)
	{
		// A pause or resume while waiting in AppUpdateWait sends the update dialog back to its
		// first step, so it shows again.
		if (updateDialogPhase_ == eUpdateDialogPhase.AppUpdateWait)
		{
			updateDialogPhase_ = eUpdateDialogPhase.AppUpdateDialogInit;
		}
		AppPause(pause);
	}
	//-----------------------------------------------------
	// エラーアップデートフェイズ
	private enum eUpdateDialogPhase
	{
		Invalid = 0,
		FadeIn,
		FadeInWait,

		AppUpdateDialogInit,
		AppUpdateDialogWait,
		AppUpdateWait,

		MaintenanceDialogInit,
		MaintenanceDialogWait,

		End,
	}

	private eUpdateDialogPhase updateDialogPhase_ = eUpdateDialogPhase.Invalid;

	// アップデートダイアログの更新(シーンをまたいで使用するのでコックピットに追加)
	public bool UpdateDialog()
	{
		// True only on the single call where the maintenance dialog has just been closed.
		bool ret = false;

		switch (updateDialogPhase_)
		{
		case eUpdateDialogPhase.Invalid:
			// Flag 13 is checked before flag 14, so if both are set the app-update path wins.
			if (Common.Flag.Get(13))
			{
				updateDialogPhase_ = eUpdateDialogPhase.AppUpdateDialogInit;
			}
			else if (Common.Flag.Get(14))
			{
				updateDialogPhase_ = eUpdateDialogPhase.MaintenanceDialogInit;
			}
			break;

		case eUpdateDialogPhase.AppUpdateDialogInit:
			CreateComoonDialog("", updateDialogMsg_, GameCommon.APPUPDATE_BUT_MSG, 20, 10002);
			NormalLoadingManager.getInstance().Close();
			SystemRoot.Network_Dialog_.Close();
			updateDialogPhase_ = eUpdateDialogPhase.AppUpdateDialogWait;
			break;
		case eUpdateDialogPhase.AppUpdateDialogWait:

			// Waits for the dialog to close, then opens storeUrl_. The app-update path never
			// reaches End.
			if (Dialog_.isOpen())
			{
				break;
			}
			UnityEngine.Application.OpenURL(storeUrl_);
			updateDialogPhase_ = eUpdateDialogPhase.AppUpdateWait;
			break;

		// Stays here until onApplicationPause moves it back to AppUpdateDialogInit.
		case eUpdateDialogPhase.AppUpdateWait:
			break;

		case eUpdateDialogPhase.MaintenanceDialogInit:
			CreateExDialog("", updateDialogMsg_, GameCommon.MAINTENANCE_BUT_MSG, 20, 10002);
			NormalLoadingManager.getInstance().Close();
			SystemRoot.Network_Dialog_.Close();
			updateDialogPhase_ = eUpdateDialogPhase.MaintenanceDialogWait;
			break;
		case eUpdateDialogPhase.MaintenanceDialogWait:

			if (DialogEx_.isOpen)
			{
				break;
			}
			DialogExClose();
			ret = true;
			updateDialogPhase_ = eUpdateDialogPhase.End;
			break;

		case eUpdateDialogPhase.End:
			break;
		}
		return ret;
	}

	public void UpdateDialogPhaseReset()
	{
		// The next UpdateDialog call checks flags 13 and 14 again.
		updateDialogPhase_ = eUpdateDialogPhase.Invalid;
	}

	public void UpdateDialogOpen()
	{

	}

	public bool IsUpdateOpen()
	{
		return Common.Flag.Get(13) || Common.Flag.Get(14);
	}

	/// <summary>
	/// Both start empty and must be set before the dialog states that read them run.
	/// </summary>
	private string storeUrl_ = string.Empty;
	private string updateDialogMsg_ = string.Empty;
	public void SetStoreUrl(string url)
	{
		storeUrl_ = url;
	}
	public void SetDialogMsg(string msg)
	{
		updateDialogMsg_ = msg;
	}

	//-------------------------エラーダイアログ
	private CommonDialogResize DialogEx_ = null;

	private void CreateExDialog(string title, string msg, string buttonMsg, int layer, int depth)
	{
		// Any earlier dialog is destroyed first, so at most one exists at a time.
		if (DialogEx_ != null)
		{
			DialogEx_.Destroy();
			DialogEx_ = null;
		}

		// The dialog is added under the cockpit's parent, not under the cockpit itself.
		GameObject prefab = getGameObject().transform.parent.gameObject;
		GameObject obj = UnityEngine.Resources.Load("Prefabs/common_dialog/common_dialog_resize") as UnityEngine.GameObject;
		UnityEngine.GameObject dlogObject = NGUITools.AddChild(prefab, obj);

		// Inactive children are included, so every descendant gets the layer.
		foreach (var b in dlogObject.GetComponentsInChildren<Transform>(true))
		{
			b.gameObject.layer = layer;
		}

		DialogEx_ = dlogObject.GetComponent<CommonDialogResize>();
		DialogEx_.gameObject.GetComponent<UIPanel>().depth = depth;

		DialogEx_.Init(title, msg, buttonMsg, true, true);
	}

	private void DialogExClose()
	{
		// Expects DialogEx_ to exist; it is called only from the maintenance wait state, after
		// CreateExDialog.
		DialogEx_.Destroy();
		DialogEx_ = null;
	}
	//--------------------------------------アップデートダイアログ
	private CommonDialog Dialog_ = null;

	private void CreateComoonDialog(string title, string msg, string buttonMsg, int layer, int depth)
	{
		// As with the maintenance dialog, any earlier dialog is destroyed first so at most one
		// exists.
		if (Dialog_ != null)
		{
			Dialog_.Destroy();
			Dialog_ = null;
		}

		GameObject prefab = getGameObject().transform.parent.gameObject;
		GameObject obj = UnityEngine.Resources.Load("Prefabs/common_dialog/common_dialog") as UnityEngine.GameObject;
		UnityEngine.GameObject dlogObjct = NGUITools.AddChild(prefab, obj);

		foreach (var b in dlogObjct.GetComponentsInChildren<Transform>(true))
		{
			b.gameObject.layer = layer;
		}

		Dialog_ = dlogObjct.GetComponent<CommonDialog>();
		Dialog_.gameObject.GetComponent<UIPanel>().depth = depth;

		Dialog_.Init(title, msg, "", "", buttonMsg, true);
	}

	private void DialogClose()
	{
		Dialog_.Destroy();
		Dialog_ = null;
	}
}

/*
 * Runs the pickel management screen, which hosts one of three sub-screens (combine, sell or list)
 * under the camera child and switches between them. update moves phase_ through several steps: it
 * fetches the world list and the full pickel list over the network when they are not already held,
 * loads the pickel BGM, builds the sub-screen for mode_, and fades in. In Loop, a recorded button
 * either returns to Decoration or ends the current sub-screen, waits for it, and builds the one
 * for the new mode. Pickel master data is mounted in initialize and removed in release.
 */
using System.Collections.Generic;
using UnityEngine;


public class ScenePickelManage : ManageObject
{
	/// <summary>
	/// Ids of 5000 and up are this scene's own buttons, and receiveButtonMessage drops lower ids
	/// after forwarding them to the sub-screen. Combine, Sell and List follow Back as 5001, 5002
	/// and 5003.
	/// </summary>
	public enum eButtonId
	{
		None = 0,
		Back = 5000,
		Combine,
		Sell,
		List,
	}
	
	public enum		eMode
	{
		Combine = 0,
		Sell,
		List,
	}

	private enum eObject
	{
		CAMERA = 0,
		UI_TOP,
		BTN_COMBINE,
		BTN_SELL,
		BTN_LIST,
		BTN_HOME,
	}

	private enum ePhase
	{
		NetInit = 0,
		NetWait,
		NetPickelInit,
		NetPickelWait,
		AssetInit,
		AssetWait,
		Init,
		FadeInInit,
		FadeInWait,
		Loop,
		ObjectEndWait,
		ChangeMode,
		
		End,
	}
	
	/// <summary>
	/// This mode picks the first sub-screen built when the scene initializes; its default 0 is
	/// Combine.
	/// </summary>
	public static eMode InitMode = 0;
	
	private ePhase			phase_;
	private eButtonId		buttonId_;
	private ManageObject	mngObj_;
	private eMode			mode_;
	
	/// <summary>
	/// Selection highlights are indexed like eMode (0 combine, 1 sell, 2 list), which updateLamp
	/// relies on.
	/// </summary>
	private GameObject[]	buttonLamp_;
	
	private string[]		objectNameList	= { "Camera",
												"combine_common_ui_top",
												"pickel_menu_combine_btn",
												"pickel_menu_sell_btn",
												"pickel_menu_list_btn",
												"pickel_menu_home_but"
	};
	
	public GameObject getTopObject() { return getChildObject((int)eObject.UI_TOP); }
	
	//! 初期化
	public override void initialize()
	{
		// ユーザーの所持ピッケルをテーブルデータに紐付けする
		UserPickel.mountPickelMasterDataList();
		// ピッケルにユーザー所持のスキルをマウントする
		UserPickel.mountAll();
		
		phase_		= ePhase.NetInit;
		buttonId_	= eButtonId.None;
		mode_		= InitMode;
		
		setChildObjectList(objectNameList);
		getChildObject((int)eObject.UI_TOP).SetActive(true);
		
		ButtonMessage.Attach(getChildObject((int)eObject.BTN_HOME),		(int)eButtonId.Back);
		ButtonMessage.Attach(getChildObject((int)eObject.BTN_COMBINE),	(int)eButtonId.Combine);		
		ButtonMessage.Attach(getChildObject((int)eObject.BTN_SELL),		(int)eButtonId.Sell);
		ButtonMessage.Attach(getChildObject((int)eObject.BTN_LIST),		(int)eButtonId.List);
		
		buttonLamp_ = new GameObject[3];
		buttonLamp_[0] = Common.GetChildObject(getChildObject((int)eObject.BTN_COMBINE),	"select_sprite");
		buttonLamp_[1] = Common.GetChildObject(getChildObject((int)eObject.BTN_SELL),	"select_sprite");
		buttonLamp_[2] = Common.GetChildObject(getChildObject((int)eObject.BTN_LIST),	"select_sprite");
	}


    /// <summary>
    /// Returns false when the world list is null or the normal-world list is empty, which makes
    /// NetInit request the world info.
    /// </summary>
    private bool CheckWorldList()
    {
        if (UserInfo.WorldList == null)
        {
            return false;
        }
        if (UserInfo.NormalWorldList.Count == 0)
        {
            return false;
        }
        return true;
    }


	//! 更新
	public override void update()
	{
		switch (phase_) {
			case ePhase.NetInit:
                if (!CheckWorldList())
                {
                    SystemRoot.Network_Ctrl_.MapWorldInfo(WorldInfo.eWorldType.Normal);
                    phase_ = ePhase.NetWait;
                }
                else
                {
				    phase_ = ePhase.NetPickelInit;
                }
				break;

			case ePhase.NetWait:
				if (SystemRoot.Network_Ctrl_.NetworkConnect_END())
				{
                    // If the pickel list was already loaded on an earlier visit, the pickel list
                    // request is skipped.
                    if (Common.bPickelLoad)
                    {
                        phase_ = ePhase.AssetInit;
                    }
                    else
                    {
                        phase_ = ePhase.NetPickelInit;
                    }
				}
				break;

			case ePhase.NetPickelInit:
				SystemRoot.Network_Ctrl_.PickelListAll();
				phase_ = ePhase.NetPickelWait;
				break;

			case ePhase.NetPickelWait:
				if (SystemRoot.Network_Ctrl_.NetworkConnect_END())
				{
                    phase_ = ePhase.AssetInit;
					// Set once the pickel list has arrived, so a later entry that passes through
					// NetWait can skip NetPickelInit.
					Common.bPickelLoad = true;
				}
				break;

			// アセットのロード
			case ePhase.AssetInit:

				// Decoration and World assets are released before the PICKEL BGM bundle is
				// requested. AssetWait then waits for every asset request to finish before playing
				// it.
				SystemRoot.AssetManagerScript.ClearAsset(AssetManager.eAssetType.Decoration);
				SystemRoot.AssetManagerScript.ClearAsset(AssetManager.eAssetType.World);
				SystemRoot.SoundManagerScript.BgmAssetbundleLoad(SoundManager.eBgm.PICKEL);
				phase_ = ePhase.AssetWait;
				break;

			case ePhase.AssetWait:
				if (SystemRoot.AssetManagerScript.IsRequestEndAll() == false)
				{
					break;
				}
				SystemRoot.SoundManagerScript.BgmPlay(SoundManager.eBgm.PICKEL);
				phase_		= ePhase.Init;
				break;

			case ePhase.Init:
				changeObject();
				
				phase_ = ePhase.FadeInInit;
				break;
			
		// フェードの設定とシーンの開始
		case ePhase.FadeInInit:
			SystemRoot.SceneManagerScript.FadeIn(FadeScreen.eType.BLACK);
			phase_ = ePhase.FadeInWait;
			break;
		
		// フェード待ち
		case ePhase.FadeInWait:
			if (SystemRoot.SceneManagerScript.isFade())
			{
				break;
			}
			phase_ = ePhase.Loop;
			break;	
				
			case ePhase.Loop:
				// The inherited isClose_ flag ends the scene without any scene change request from
				// this branch.
				if (isClose_)
				{
					phase_ = ePhase.End;
					break;
				}
				
				if (buttonId_ == eButtonId.None)
				{
					break;
				}
				switch (buttonId_)
				{
				case eButtonId.Back:
					sendMessage(SceneManager.eSendMessage.ChangeScene, define.eScenes.Decoration);

					SystemRoot.AssetManagerScript.resetRequestLoad(false);		// ピッケルアセットのロードをリセットする
					SystemRoot.AssetManagerScript.ClearAsset(AssetManager.eAssetType.Pickel);

					phase_ = ePhase.End;
					break;
				// mode_ was already switched in receiveButtonMessage. Here the current sub-screen
				// is only asked to end, and ObjectEndWait waits for it before ChangeMode builds
				// the new one.
				case eButtonId.Combine:
				case eButtonId.Sell:
				case eButtonId.List:
					mngObj_.requestEnd();
					phase_ = ePhase.ObjectEndWait;
					break;
				}
				// Cleared after every handled press, including ids stored by the default case, so
				// each press acts once.
				buttonId_ = eButtonId.None;
				break;
		
			case ePhase.ChangeMode:
				changeObject();
				
				// This runs after changeObject has destroyed the old sub-screen, so assets used
				// only by that sub-screen can be unloaded.
				UnityEngine.Resources.UnloadUnusedAssets();
				phase_ = ePhase.Loop;
				break;

			case ePhase.ObjectEndWait:
				if (mngObj_.isEnd() == false)
				{
					break;
				}
				phase_ = ePhase.ChangeMode;
			break;
		}
	}
	
	private void changeObject()
	{
		// The old sub-screen's GameObject is destroyed at once, not at the end of the frame, so it
		// is gone before the new prefab is instantiated under the same camera.
		if (mngObj_ != null)
		{
			GameObject.DestroyImmediate(mngObj_.getGameObject());
			mngObj_.RemoveManage();
		}
		mngObj_ = null;
		
		GameObject resourceObject = null;
		switch (mode_) {
		case eMode.Combine:
			resourceObject = Resources.Load("Prefabs/pickel_manage/combine_all") as GameObject;
			// If the prefab fails to load, mngObj_ stays null and no sub-screen is created for
			// this mode.
			if (resourceObject == null)
			{
				break;
			}
			mngObj_ = new ObjectPickelCombine(getChildObject((int)eObject.CAMERA).GetComponent<UnityEngine.Camera>());
			mngObj_.setupObject(define.eManages.PICKEL_COMBINE, NGUITools.AddChild(getChildObject((int)eObject.CAMERA), resourceObject));
			mngObj_.getGameObject().name = "combine_all";
			break;

		case eMode.Sell:
			resourceObject = Resources.Load("Prefabs/pickel_manage/cmb_sell_all") as GameObject;
			if (resourceObject == null) {
				break;
			}
			mngObj_ = new ObjectPickelSell(getChildObject((int)eObject.CAMERA).GetComponent<UnityEngine.Camera>());
			mngObj_.setupObject(define.eManages.PICKEL_SELL, NGUITools.AddChild(getChildObject((int)eObject.CAMERA), resourceObject));
			mngObj_.getGameObject().name = "cmb_sell_all";
			break;

		case eMode.List:
			resourceObject = Resources.Load("Prefabs/pickel_manage/cmb_list_all") as GameObject;
			if (resourceObject == null)
			{
				break;
			}
			mngObj_ = new ObjectPickelListView(getChildObject((int)eObject.CAMERA).GetComponent<UnityEngine.Camera>());
			mngObj_.setupObject(define.eManages.PICKEL_LISTVIEW, NGUITools.AddChild(getChildObject((int)eObject.CAMERA), resourceObject));
			mngObj_.getGameObject().name = "cmb_list_all";
			break;
		}
		
		updateLamp();
	}
	
	private void updateLamp()
	{
		for (int i = 0; i < buttonLamp_.Length; ++i)
		{
			// Lights only the lamp whose index equals mode_. For example, mode Sell (1) turns lamp
			// 1 on and lamps 0 and 2 off.
			buttonLamp_[i].SetActive((int)mode_ == i);
		}
	}
	
	//! ボタンメッセージ
	public override void receiveButtonMessage(int sceneId, int buttonId, int subId)
	{
		// Every message reaches the sub-screen first, in any phase and for any id; the scene's own
		// handling below is limited to Loop.
		if (mngObj_ != null)
		{
			mngObj_.receiveButtonMessage(sceneId, buttonId, subId);
		}
		
		if (phase_ != ePhase.Loop)
		{
			return;
		}
		if (buttonId < 5000)
		{
			return;
		}
		switch ((eButtonId)buttonId) {
		case eButtonId.Back:
			buttonId_ = (eButtonId)buttonId;
			SystemRoot.SoundManagerScript.SePlay(SoundManager.eSe.BUTTON_CANCEL, 1f);
			break;
		case eButtonId.Combine:
			// Pressing the button of the mode already shown does nothing: no sound and no rebuild.
			if (mode_ == eMode.Combine)
			{
				break;
			}
			SystemRoot.SoundManagerScript.SePlay(SoundManager.eSe.BUTTON_INPUT, 1f);
			buttonId_ = (eButtonId)buttonId;
			mode_ = eMode.Combine;
			break;
		case eButtonId.Sell:
			if (mode_ == eMode.Sell)
			{
				break;
			}
			SystemRoot.SoundManagerScript.SePlay(SoundManager.eSe.BUTTON_INPUT, 1f);
			buttonId_ = (eButtonId)buttonId;
			mode_ = eMode.Sell;
			break;
		case eButtonId.List:
			if (mode_ == eMode.List)
			{
				break;
			}
			SystemRoot.SoundManagerScript.SePlay(SoundManager.eSe.BUTTON_INPUT, 1f);
			buttonId_ = (eButtonId)buttonId;
			mode_ = eMode.List;
			break;
		default:
			// Other ids of 5000 or more are stored but match no case in update, which simply
			// clears them.
			buttonId_ = (eButtonId)buttonId;
			break;
		}
	}
	
	//! シーンの終了判定
	public override bool isEnd()
	{
		return (phase_ == ePhase.End);
	}
	
	//! 解放
	public override void release()
	{
		// ピッケルマスターデータを開放
		UserPickel.removeMountAll();
		// Together with removeMountAll above, this undoes initialize's two mounts in reverse
		// order.
		UserPickel.removePickelMasterDataList();
		if (mngObj_ != null)
		{
			mngObj_.RemoveManage();
		}
		
		
		base.release();
	}
}

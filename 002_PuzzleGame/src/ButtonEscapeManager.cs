/*
 * Routes the device's escape/back key to a single on-screen button and owns an app-quit
 * confirmation dialog. Buttons register through AddButton, and each registration gets a higher
 * priority than all earlier ones. When escape is pressed, CallButton picks the active, near-centre
 * button with the highest priority and calls its PressButton. Update runs every frame and skips
 * input while a fade is running, while ignore frames remain, or while the quit dialog has an
 * answer to handle; an OK answer quits the app. ButtonEscapeQuit only raises CreateDialogReq, and
 * CreateDialog clears that flag once it builds the dialog.
 */
using UnityEngine;
using System.Collections.Generic;

using static define;

public class ButtonEscapeQuit : ButtonEscapeBase
{
    public bool isTutorialOnly;
    public override void PressButton()
    {
        // Once seven or more stages are cleared, a tutorial-only quit button does nothing.
        if(isTutorialOnly == true && UserInfo.ClearStageNum >= 7)
            return;

        ButtonEscapeManager.GetInst().CreateDialogReq = true;
    }
}

public class ButtonEscapeTouch : ButtonEscapeBase
{
	/// <summary>
	/// This flag is static and shared by every ButtonEscapeTouch. It stays true until InitButton
	/// resets it, so callers poll IsPressed and then reset it.
	/// </summary>
	static bool pressed = false;

	public static void InitButton()
	{
		pressed = false;
	}

	public static bool IsPressed()
	{
		return pressed;
	}

	public override void PressButton( )
	{
		pressed = true;
	}
}


/**
	@brief 投げやりマネージャ
	@class ButtonEscapeManager
 */
public class ButtonEscapeManager : MonoBehaviour 
{
	//====================================================================================================
	static readonly int dialogLayer = 20;
	//! 子供がダイアログの時Z深度
	static readonly int dialogDepth = 200000;


	//====================================================================================================
	/// 内部パラメータ
	//----------------------

	// シングルトンオブジェクト
	public static ButtonEscapeManager g_Inst = null;

	//!< 登録されたオブジェクトリスト
	static List<ButtonEscapeBase> list = new List<ButtonEscapeBase>();
	// プライオリティの処理
	static int basePrio = 0;


	//====================================================================================================
	/// ダイアログ
	//----------------------
	static CommonDialog	dialogYN_Quit = null;


//====================================================================================================
/*
	外から見れるパブリックなメソッドの実装。
	基本的にこれのみ見ていれば良い。
 */

	public bool CreateDialogReq { get; set; }

	// Singletonを取得する
	public static ButtonEscapeManager GetInst()
	{
		// On first use, the getter looks for an existing instance in the scene and creates a new
		// GameObject only if none is found. Either way, that object is kept across scene loads.
		if (g_Inst == null)
		{
			g_Inst = FindObjectOfType(typeof(ButtonEscapeManager)) as ButtonEscapeManager;
			if (g_Inst == null)
			{
				GameObject test = new GameObject("ButtonEscapeManager");
				g_Inst = test.AddComponent<ButtonEscapeManager>();
			}

			DontDestroyOnLoad(g_Inst.gameObject);
		}

		return g_Inst;
	}
	
	void Awake()
	{
		// Only the first instance to wake claims the singleton; later instances do not replace it.
		if (g_Inst == null)
		{
			g_Inst = this;
		}

		CreateDialogReq = false;
	}

	void Update () 
	{
		if(SystemRoot.FadeScript == null)
			return;

		// This returns only when a fade is running, the network connection has not ended and no
		// network dialog is showing. If the network has ended or its dialog is up, escape is still
		// handled during a fade.
		if (SystemRoot.FadeScript.isFade == true && SystemRoot.Network_Ctrl_.NetworkConnect_END() == false && SystemRoot.Network_Dialog_.IsDialog() == false)
			return;

		// SetIgnoreFrame sets this to 2, so the next two Updates that get past the fade check are
		// skipped. Frames skipped by the fade check do not count down.
		if (ignoreFrame_Now > 0)
		{
			ignoreFrame_Now--;
			return;
		}

		//ダイアログがあったらそっち優先
		if (IsEnableDialog() == true)
		{
			// While the dialog is unanswered (NON), execution falls through so escape still
			// reaches CallButton. An OK or any other answer ends this frame's handling.
			bool returnSkip = true;

			switch (dialogYN_Quit.Result) 
			{
				case CommonDialog.eResult.NON:
					returnSkip = false;
				break;
				case CommonDialog.eResult.OK:
            		Application.Quit();
				break;
				default:
					// Other answers only drop the reference, which makes IsEnableDialog false
					// again; the dialog object is not destroyed here.
					dialogYN_Quit = null;
				break;
			}

			if (returnSkip == true)
			{
				return;
			}
		}

		if (InputManager.isEscape() == true)
		{
			CallButton();
		}
	}

	//------------------------------------------------------------
	/** 
		追加
	 */
	public void AddButton( ButtonEscapeBase scr )
	{
		if (scr == null)
			return;

		// List.Remove takes out at most one entry equal to null per call.
		list.Remove(null);
		bool addFlag = true;
		foreach (ButtonEscapeBase item in list)
		{
			if (scr == item)
			{
				addFlag = false;
				break;
			}
		}

		if (addFlag == true)
		{
			list.Add( scr );
		}

		// The priority is reassigned even when the button was already listed. Registering A, then
		// B, then A again gives A=2 and B=1, so A wins.
		scr.ButtonPrio = basePrio++;
	}

	//------------------------------------------------------------
	/** 
		ボタンが押されたことを吸い上げます
	 */
	public void CallButton()
	{
		//多分こっちでNullを除去するほうが吉
		list.Remove(null);

		if (SystemRoot.IsLoadingObjectActive() == true) 
		{
			return;
		}

		if (SystemRoot.TipsScript != null && SystemRoot.TipsScript.IsActive() == true)
		{
			return;
		}

		ButtonEscapeBase use = null;
		// Starting at -1 lets any priority of 0 or above win. With the strict < test, a tie keeps
		// the earlier list entry.
		int maxPrio = -1;
		foreach( ButtonEscapeBase item in list )
		{
			if (item == null)
				continue;
			
			if(item.gameObject.activeInHierarchy == false)
				continue;
			
			Vector3 pos = item.transform.position;
			// Only buttons within |x| ≤ 0.6 and |y| ≤ 1.1 in world space are candidates. A button
			// at x = 0.8 is skipped even if it has the top priority.
			if (Mathf.Abs(pos.x) > 0.6f)
				continue;
			if (Mathf.Abs(pos.y) > 1.1f)
				continue;
			
			if (maxPrio < item.ButtonPrio) {
				maxPrio = item.ButtonPrio;
				use = item;
			}
		}
		
		if (use != null) {
			string wk = "[Physical Return Button]\n\t"+use.transform.name;
			Transform ptr = use.transform.parent;
			if (ptr) {
				wk += "\n\t"+ptr.name;
			}

			use.PressButton();
		}
	}


	//====================================================================================================
	/// ダイアログ
	//----------------------
	//------------------------------------------------------------
	/** 
		ダイアログ生存チェック

	 */
	public bool IsEnableDialog() 
	{
		return (null != dialogYN_Quit);
	}

    //------------------------------------------------------------
    /** 
	ダイアログ生成処理
        @brief ダイアログ生成処理

    */
    public void CreateDialog(GameObject parent) 
    {
		//生きてたら勘忍です
		if (IsEnableDialog() == true)
		{
			return;
		}

		GameObject dialogYN = (GameObject)NGUITools.AddChild( parent, Resources.Load("Prefabs/common_dialog/common_dialog") as GameObject );
		dialogYN.layer = dialogLayer;
		// The layer is applied to every descendant, including inactive ones, so the whole dialog
		// renders on layer 20.
		foreach (Transform n in dialogYN.GetComponentsInChildren<Transform>(true)) 
		{
			n.gameObject.layer = dialogLayer;
		}

		//zのサイズ調整
		UIPanel panel = dialogYN.GetComponent<UIPanel>();
		// Depth 200000 puts this NGUI panel above panels with lower depth.
		panel.depth = dialogDepth;

		//コンポーネント呼出
		CommonDialog commonDialog = dialogYN.GetComponent<CommonDialog>();
		commonDialog.Init("", "アプリを終了します。\nよろしいですか？", "はい","いいえ","", true);
		commonDialog.Type = CommonDialog.eType.TWO_SELECT;

		// Storing the reference is what makes Update start watching for the dialog's answer.
		dialogYN_Quit = commonDialog;

		CreateDialogReq = false;
    }

    //------------------------------------------------------------
    /** 
		ダイアログ削除処理
	*/
    public void RemoveDialog()
    {
		if (dialogYN_Quit)
		{
			dialogYN_Quit.Destroy();
		}
    }

	//------------------------------------------------------------
	/**
		外部用　ボタンを１フレームほど無効にする
	 */
	int ignoreFrame_Now = 0;
	static readonly int ignoreFrame_Max = 2;
	public void SetIgnoreFrame()
	{
		ignoreFrame_Now = ignoreFrame_Max;
	}
}

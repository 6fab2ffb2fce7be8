/*
 * Runs the notice scene as a phase machine driven by update. It requests a page of notices, waits
 * for the answer, rebuilds the rows and fades in on the first load. Presses are accepted only in
 * Loop; receiveButtonMessage stores them and the next update handles them. Back changes the scene
 * to Decoration, the arrows change the page and refetch it, and a present button claims that row's
 * present, then refreshes the user info and refetches the page. isEnd reports the End phase.
 */
using UnityEngine;
using System.Collections.Generic;

//*************************************************************
// おしらせシーン (自室から追加で開かれる)
//*************************************************************

//*************************************************************
// コントロールクラス
//*************************************************************
public class SceneInformation : ManageObject
{
	/// <summary>
	/// This value is negative so that each row sits below the one before it: row 2 is placed at y
	/// -240.
	/// </summary>
	private const float ITEM_INTERVAL = -120.0f;	// 行の間隔

	private enum ePhase
	{
		NetInit = 0,
		NetWait,
		FadeInWait,
		Loop,
		PresentWait,
		End,
	}

	private enum eButtonId
	{
		None = 0,
		Back,
		Present,	// subId : 行番号
		ArrowLeft,
		ArrowRight,
	}

	private enum eObject
	{
		ITEM_LIST = 0,
		ITEM_BASE,
		BTN_BACK,
		BTN_ARROW_LEFT,
		BTN_ARROW_RIGHT,
		TEXT_PAGE_NUM,
		TEXT_PAGE_MAX,
	}

	private string[] objectNameList = {
		"info_item_list",
		"info_item_base",	// 行 : info_item_msg, info_item_time, info_item_new, info_item_get_btn
		"info_back_btn",
		"info_arrow_l_button",
		"info_arrow_r_button",
		"info_page_num",
		"info_page_max",
	};

	private ePhase phase_;
	private eButtonId buttonId_;
	private int selectIndex_;
	private int pageNum_;
	/// <summary>
	/// Set only in initialize and cleared after the first fade, so later page loads skip the fade.
	/// </summary>
	private bool fadeIn_;
	private List<GameObject> itemList_ = new List<GameObject>();

	public SceneInformation(){}

	//------------------------------
	// 初期化
	//------------------------------
	public override void initialize()
	{
		setChildObjectList(objectNameList);
		getChildObject((int)eObject.ITEM_BASE).SetActive(false);
		ButtonMessage.Attach(getChildObject((int)eObject.BTN_BACK), (int)eButtonId.Back);
		ButtonMessage.Attach(getChildObject((int)eObject.BTN_ARROW_LEFT), (int)eButtonId.ArrowLeft);
		ButtonMessage.Attach(getChildObject((int)eObject.BTN_ARROW_RIGHT), (int)eButtonId.ArrowRight);
		phase_ = ePhase.NetInit;
		buttonId_ = eButtonId.None;
		pageNum_ = 1;
		fadeIn_ = true;
	}

	//------------------------------
	// 更新 : おしらせとプレゼントのページ, プレゼント受け取り, 戻るで自室へ
	//------------------------------
	public override void update()
	{
		switch (phase_)
		{
		case ePhase.NetInit:
			SystemRoot.Network_Ctrl_.InfoPage((int)InformationData.eTabType.NONE, pageNum_);
			phase_ = ePhase.NetWait;
			break;

		case ePhase.NetWait:
			if (!SystemRoot.Network_Ctrl_.NetworkConnect_END())
			{
				break;
			}
			// 最後のページを受け取りきったら前のページへ
			if (pageNum_ > 1 && pageNum_ > SystemRoot.Network_Ctrl_.paramReceiveInfoPage.info.page.total)
			{
				--pageNum_;
				phase_ = ePhase.NetInit;
				break;
			}
			updateList();
			phase_ = ePhase.Loop;
			if (fadeIn_)
			{
				SystemRoot.SceneManagerScript.FadeIn(FadeScreen.eType.BLACK);
				fadeIn_ = false;
				phase_ = ePhase.FadeInWait;
			}
			break;

		case ePhase.FadeInWait:
			if (SystemRoot.SceneManagerScript.isFade())
			{
				break;
			}
			phase_ = ePhase.Loop;
			break;

		case ePhase.Loop:
			switch (buttonId_)
			{
			case eButtonId.Back:
				SystemRoot.SceneManagerScript.sendMessage(SceneManager.eSendMessage.ChangeScene, define.eScenes.Decoration);
				phase_ = ePhase.End;
				break;
			case eButtonId.Present:
				// selectIndex_ is the row number the button was given as subId, and it indexes the
				// current page's list.
				List<int> id = new List<int>{ SystemRoot.Network_Ctrl_.paramReceiveInfoPage.info.list[selectIndex_].id };
				SystemRoot.Network_Ctrl_.InfoGetPresent(id);
				phase_ = ePhase.PresentWait;
				break;
			case eButtonId.ArrowLeft:
			case eButtonId.ArrowRight:
				pageNum_ += (buttonId_ == eButtonId.ArrowRight) ? 1 : -1;
				phase_ = ePhase.NetInit;
				break;
			}
			// Cleared after each Loop update so that a press is handled only once.
			buttonId_ = eButtonId.None;
			break;

		case ePhase.PresentWait:
			if (!SystemRoot.Network_Ctrl_.NetworkConnect_END())
			{
				break;
			}
			// 受け取った分をコックピットへ, ページを読み直す
			sendMessage(SceneManager.eSendMessage.UpdateUserInfo, null);
			// Refetches the same page; the NetWait check steps back from it if the claim left it
			// past the total.
			phase_ = ePhase.NetInit;
			break;
		}
	}

	// ページの行を作り直す. プレゼントの行だけ受け取りボタンを出す
	private void updateList()
	{
		for (int i = 0; i < itemList_.Count; ++i)
		{
			// DestroyImmediate removes the old rows at once rather than at the end of the frame.
			GameObject.DestroyImmediate(itemList_[i]);
		}
		itemList_.Clear();

		CAPIData_Info info = SystemRoot.Network_Ctrl_.paramReceiveInfoPage.info;
		// A null list gives no rows, but the page numbers and arrows are still updated.
		for (int i = 0; info.list != null && i < info.list.Count; ++i)
		{
			GameObject item = NGUITools.AddChild(getChildObject((int)eObject.ITEM_LIST), getChildObject((int)eObject.ITEM_BASE));
			item.SetActive(true);
			item.transform.localPosition = new Vector3(0.0f, ITEM_INTERVAL * i);
			Common.GetChildObject(item, "info_item_msg").GetComponent<UILabel>().text = info.list[i].msg;
			Common.GetChildObject(item, "info_item_time").GetComponent<UILabel>().text = info.list[i].time;
			Common.GetChildObject(item, "info_item_new").SetActive(0 < info.list[i].isNew);
			GameObject getBtn = Common.GetChildObject(item, "info_item_get_btn");
			getBtn.SetActive(info.list[i].tab == (int)InformationData.eTabType.PRESENT);
			// Tags the button with row index i as its subId, which receiveButtonMessage stores in
			// selectIndex_.
			ButtonMessage.Attach(getBtn, (int)eButtonId.Present, i);
			itemList_.Add(item);
		}

		getChildObject((int)eObject.TEXT_PAGE_NUM).GetComponent<UILabel>().text = "" + pageNum_;
		getChildObject((int)eObject.TEXT_PAGE_MAX).GetComponent<UILabel>().text = "" + info.page.total;
		// Each arrow shows only when a page exists in its direction: on page 1 of 3 the left arrow
		// is hidden and the right one is shown.
		getChildObject((int)eObject.BTN_ARROW_LEFT).SetActive(pageNum_ > 1);
		getChildObject((int)eObject.BTN_ARROW_RIGHT).SetActive(pageNum_ < info.page.total);
	}

	public override void receiveButtonMessage(int sceneId, int buttonId, int subId)
	{
		// Presses made while loading, fading or waiting are dropped.
		if (phase_ != ePhase.Loop)
		{
			return;
		}
		buttonId_ = (eButtonId)buttonId;
		selectIndex_ = subId;
		SystemRoot.SoundManagerScript.SePlay((buttonId_ == eButtonId.Back) ? SoundManager.eSe.BUTTON_CANCEL : SoundManager.eSe.BUTTON_INPUT, 1f);
	}

	public override bool isEnd()
	{
		return (phase_ == ePhase.End);
	}
}

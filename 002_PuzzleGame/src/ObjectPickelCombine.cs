/*
 * Runs the pickel combine screen as a phase machine driven by update(). The Init phase builds ten
 * reusable buttons and reads the stored pickels, and an opening tween plays before the Wait phase.
 * In Wait, update handles one button press or swipe per frame. receiveButtonMessage only records
 * the pressed id and slot, so every decision is made inside update. The first normal pickel tapped
 * becomes the base and later taps toggle materials, with updateView redrawing the page, counts,
 * exp and gold after each change. Combine checks gold, asks through the confirm dialog and sends
 * PickelGrow. Once the network finishes, combineProc reloads the list and clears the selection.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// ピクル合成画面. ScenePickelManage makes it for its Combine mode under the scene's camera; its
/// life (setupObject, button messages, requestEnd and isEnd) is ManageObject's.
/// The first pickel tapped is the base, the next ones the materials it takes the exp of.
/// </summary>
public class ObjectPickelCombine : ManageObject
{
	// 選択可能最大数
	private const int SELECT_MAX_NUM = 10;
	
	/// <summary>
	/// Buttons per page, laid out as two columns of five. The page math in updatePickelObject,
	/// updateView, pageEvent and combineProc divides by this.
	/// </summary>
	private readonly int PICKEL_OBJECT_VIEW_NUM = 10;
	
	/// <summary>
	/// Template button name. setupPickelObjectList strips its _base suffix to name the clones
	/// psw_pickel_button_0 to psw_pickel_button_9.
	/// </summary>
	const string PICKEL_BTN_OBJ_NAME = "psw_pickel_button_base";
	
	/// <summary>
	/// Handed to the swipe input together with the frame's BoxCollider.
	/// </summary>
	UnityEngine.Camera camera_ = null;	// swipe用
	ePhase phase_ = ePhase.Init;
	/// <summary>
	/// Last id from receiveButtonMessage or swipeCheck. Only the Wait and DialogWait phases read it
	/// and reset it to None; other phases leave it as it is.
	/// </summary>
	eButtonId buttonId_ = eButtonId.None;
	
	PickelSelect.PickelObject [] pickelObjectList_ = null;	// psw_pickel_button_list内
	List<UserPickel> pickelDataList_;	// 保管ピックル全て
	UserPickel basePickel_ = null;	// 合成ベース
	List<UserPickel> selectPickelInfoList_;	// 素材
	int pageNum_;	// (1 ~  (pickelDataList_.Count / 10))
	
	// ダイアログ
	CombineDialog dialog_ = null;
	/// <summary>
	/// Slot 0 to 9 on the current page from the last pickel tap, not an index into pickelDataList_.
	/// </summary>
	int selectIndex_ = 0;
	
	// 共通ダイアログ
	CommonDialog commonDialog_ = null;
	
	/// <summary>
	/// getChildObject is called with eObject values as indexes, so this order must match eObject.
	/// </summary>
	private string[] objectNameList = new string[] {
		"cmb_combine_window",
		"cmb_combine_win_bg",
		"cmb_combine_dialog_panel",
		"psw_pickel_button_list",
		PICKEL_BTN_OBJ_NAME,
		"cmb_combine_btn_00",	// eObject.BTN_COMBINE
		"cmb_combine_arrow_r_button",	// eObject.BTN_ARROW_RIGHT
		"cmb_combine_arrow_l_button",	// eObject.BTN_ARROW_LEFT
		"cmb_combine_btn_00_tonedown",
		"cmb_combine_select_cnt_num",	// eObject.TEXT_SELECT_NUM
		"cmb_combine_select_cnt_max",	// eObject.TEXT_SELECT_MAX
		"cmb_combine_page_num",	// eObject.TEXT_PAGE_NUM
		"cmb_combine_page_max",	// eObject.TEXT_PAGE_MAX
		"cmb_combine_exp_num",	// eObject.TEXT_EXP_NUM
		"cmb_combine_price_num",	// eObject.TEXT_GOLD_NUM
	};
	
	enum eObject
	{
		WINDOW = 0,
		FRAME,
		DIALOG,
		PICKEL_INFO_LIST,
		PICKEL_INFO_BASE,
		BTN_COMBINE,
		BTN_ARROW_RIGHT,
		BTN_ARROW_LEFT,
		TONEDOWN_BTN_COMBINE,
		TEXT_SELECT_NUM,
		TEXT_SELECT_MAX,
		TEXT_PAGE_NUM,
		TEXT_PAGE_MAX,
		TEXT_EXP_NUM,
		TEXT_GOLD_NUM,
	}
	
	/// <summary>
	/// These values travel through ButtonMessage and are cast back in receiveButtonMessage.
	/// CombineDialog is given DialogYes and DialogNo for its own buttons.
	/// </summary>
	public enum eButtonId
	{
		None = 0,
		Combine,
		PickelInfo,
		
		ArrowRight,	// eObject.BTN_ARROW_RIGHT
		ArrowLeft,	// eObject.BTN_ARROW_LEFT
		
		DialogYes,
		DialogNo,
	}
	
	private enum ePhase
	{
		Init = 0,
		Wait,
		
		InAnimInit,
		InAnimWait,
		
		DialogInit,
		DialogWait,
		DialogEnd,
		
		CombineNetInit,
		CombineNetWait,
		
		EndInit,
		EndWait,
		End,
	}
	
	public ObjectPickelCombine( UnityEngine.Camera cam )
	{
		camera_ = cam;
	}
	
	/// <summary>
	/// Resets state and wires the fixed buttons. The pickel buttons themselves are built later, in
	/// the Init phase of update.
	/// </summary>
	public override void initialize()
	{
		getGameObject().SetActive(true);
		phase_ = ePhase.Init;
		buttonId_ = eButtonId.None;
		
		setChildObjectList(objectNameList);
		
		// ボタンにイベントを登録
		ButtonMessage.Attach(getChildObject((int)eObject.BTN_COMBINE),
							 (int)eButtonId.Combine);

		ButtonMessage.Attach(getChildObject((int)eObject.BTN_ARROW_RIGHT),
							 (int)eButtonId.ArrowRight);

		ButtonMessage.Attach(getChildObject((int)eObject.BTN_ARROW_LEFT),
							 (int)eButtonId.ArrowLeft);
		
		// 選択最大数
		getChildObject((int)eObject.TEXT_SELECT_MAX).GetComponent<UILabel>().text = "" + SELECT_MAX_NUM;
		
		// ダイアログ
		dialog_ = new CombineDialog(getChildObject((int)eObject.DIALOG),
									(int)eButtonId.DialogYes,
									(int)eButtonId.DialogNo);
		dialog_.obj.SetActive(false);
		
		// スワイプ初期化
		InputManager.Swipe.initialize();
		InputManager.Swipe.setDistance(70.0f);
		InputManager.Swipe.setCollider(getChildObject((int)eObject.FRAME).GetComponent<BoxCollider>(), camera_);
		
		// updateView reads both of these on the first update, so they must be set here.
		pageNum_ = 1;
		selectPickelInfoList_ = new List<UserPickel>();
	}
	
	/// <summary>
	/// Forward restarts the window tween from its beginning. Reverse plays back from the current
	/// point and is used for closing. A missing tweener is skipped, and tweenEnd then reports it as
	/// done at once.
	/// </summary>
	private void tweenPlay(UITweener tw, bool forward)
	{
		if (null == tw)
		{
			return;
		}
		
		if (forward)
		{
			tw.ResetToBeginning();
			tw.PlayForward();
		}
		else
		{
			tw.PlayReverse();
		}
	}
	
	/// <summary>
	/// A UITweener disables itself when it finishes, so a disabled or missing one counts as ended.
	/// </summary>
	private bool tweenEnd(UITweener tw)
	{
		return (null == tw) || (false == tw.enabled);
	}
	
	public override void update()
	{
		switch(phase_)
		{
		case ePhase.Init:
			// ピックルリスト生成
			setupPickelObjectList();
			pickelDataList_ = UserInfo.Pickel;
			updateView();
			phase_ = ePhase.InAnimInit;
			break;
		
		case ePhase.Wait:
			// Only Wait checks for a close request, so a close waits until any dialog or network
			// step has returned here.
			if (isClose_)
			{
				phase_ = ePhase.EndInit;
				break;
			}
			
			// A swipe becomes an arrow id before the switch below, so it is handled in the same
			// frame.
			swipeCheck();
			
			switch(buttonId_)
			{
			case eButtonId.Combine:
				// ゴールドが足りなければ合成しない
				if (UserInfo.Gold < basePickel_.GoldCost)
				{
					// The phase stays in Wait; only the gold-shortage dialog appears.
					CreateCommonDialog(Message.GetMessage(message.e_common.GOLD_SHORTAGE), CommonDialog.eType.CLOSE_ONLY_MINI);
					break;
				}
				phase_ = ePhase.DialogInit;
				break;
				
			case eButtonId.PickelInfo:
				selectPickel();
				break;
			
			case eButtonId.ArrowRight:
				pageEvent(true);
				break;
			
			case eButtonId.ArrowLeft:
				pageEvent(false);
				break;
			}
			
			// Cleared on every Wait frame so each tap acts only once.
			buttonId_ = eButtonId.None;
			break;
		
		case ePhase.DialogInit:
			dialog_.obj.SetActive(true);
			// Shows the campaign-scaled total, the same value the screen shows.
			dialog_.setExpNum(gainExp_Total());
			// 開く遅延保険
			playSE(SoundManager.eSe.WINDOW_OPEN);
			phase_ = ePhase.DialogWait;
			break;
		
		case ePhase.DialogWait:
			switch (buttonId_)
			{
			case eButtonId.DialogYes:
				phase_ = ePhase.CombineNetInit;
				break;
			case eButtonId.DialogNo:
				phase_ = ePhase.DialogEnd;
				break;
			}
			
			buttonId_ = eButtonId.None;
			break;
		
		case ePhase.CombineNetInit:
			dialog_.obj.SetActive(false);
			SystemRoot.Network_Ctrl_.PickelGrow(basePickel_, selectPickelInfoList_);
			phase_ = ePhase.CombineNetWait;
			break;
		
		case ePhase.CombineNetWait:
			// Polled each frame until the request finishes; combineProc then rebuilds the screen
			// from UserInfo.
			if (SystemRoot.Network_Ctrl_.NetworkConnect_END())
			{
				combineProc();
				phase_ = ePhase.Wait;
			}
			break;
		
		case ePhase.DialogEnd:
			dialog_.obj.SetActive(false);
			phase_ = ePhase.Wait;
			break;
		
		case ePhase.InAnimInit:
			tweenPlay(getChildObject((int)eObject.WINDOW).GetComponent<UITweener>(), true);
			phase_ = ePhase.InAnimWait;
			break;
			
		case ePhase.InAnimWait:
			if (tweenEnd(getChildObject((int)eObject.WINDOW).GetComponent<UITweener>()))
			{
				phase_ = ePhase.Wait;
			}
			break;
		
		case ePhase.EndInit:
			tweenPlay(getChildObject((int)eObject.WINDOW).GetComponent<UITweener>(), false);
			phase_ = ePhase.EndWait;
			break;
		
		case ePhase.EndWait:
			if (tweenEnd(getChildObject((int)eObject.WINDOW).GetComponent<UITweener>()))
			{
				// The object is hidden before End, so isEnd turns true only once the window is
				// off.
				getGameObject().SetActive(false);
				phase_ = ePhase.End;
			}
			break;
		}
	}
	
	/// <summary>
	/// A right swipe goes to the previous page and a left swipe to the next, by setting the same
	/// ids the arrow buttons send.
	/// </summary>
	private void swipeCheck()
	{
		if (InputManager.Swipe.update())
		{
			switch(InputManager.Swipe.State)
			{
			case InputManager.CSwipe.eState.Right:
				buttonId_ = eButtonId.ArrowLeft;
				break;
			
			case InputManager.CSwipe.eState.Left:
				buttonId_ = eButtonId.ArrowRight;
				break;
			}
		}
	}
	
	// ピックル合成処理 : 素材はNetwork_Ctrlが除き、ベースは返ってきたレベルと経験値になっている
	private void combineProc()
	{
		// Reloads the list the combine changed, and drops the selection because it refers to the
		// old base and materials.
		pickelDataList_ = UserInfo.Pickel;
		basePickel_ = null;
		selectPickelInfoList_.Clear();
		
		// ページ数を詰める
		int pageNum = (pickelDataList_.Count - 1) / PICKEL_OBJECT_VIEW_NUM + 1;
		if (pageNum_ > pageNum)
		{
			pageNum_ = pageNum;
		}
		
		// 送信
		base.sendMessage(SceneManager.eSendMessage.UpdateUserInfo, null);
		
		updateView();
		playSE(SoundManager.eSe.POWERUP);
	}
	
	private void setupPickelObjectList()
	{
		// 5 * 2
		pickelObjectList_ = new PickelSelect.PickelObject[PICKEL_OBJECT_VIEW_NUM];
		
		// The first slot sits at x -157, y 337. Each column adds 314 to x and each row adds -133
		// to y. Slot 5 is column 1, row 2, so it lands at (157, 71).
		Vector3 init_pos = new Vector3(-157.0f, 140.0f + 197.0f);
		Vector3 interval = new Vector3(314.0f, -133.0f);
		string objName = PICKEL_BTN_OBJ_NAME.Remove(PICKEL_BTN_OBJ_NAME.Length - "_base".Length);
		
		GameObject baseGO = getChildObject((int)eObject.PICKEL_INFO_BASE);
		// The template is switched on while cloning so the clones start active, then switched off
		// below so only the clones show.
		baseGO.SetActive(true);
		
		for (int i = 0; i < PICKEL_OBJECT_VIEW_NUM; ++i)
		{
			pickelObjectList_[i] = new PickelSelect.PickelObject(NGUITools.AddChild(getChildObject((int)eObject.PICKEL_INFO_LIST), baseGO));
			pickelObjectList_[i].obj.name = objName + "_" + i;
			pickelObjectList_[i].obj.transform.localPosition = init_pos + new Vector3(interval.x * (i % 2), interval.y * (i / 2));
			// The slot index i comes back as subId and becomes selectIndex_.
			ButtonMessage.Attach(pickelObjectList_[i].obj,
									(int)eButtonId.PickelInfo,
									i);
		}
		
		baseGO.SetActive(false);
	}
	
	private void updatePickelObject()
	{
		bool enable = checkPickelButtonEnable();
		
		for (int i = 0; i < PICKEL_OBJECT_VIEW_NUM; ++i)
		{
			// Example: page 2, slot 3 shows pickel 13. Slots past the end of the list are hidden
			// but keep their old data.
			int pickelIndex = (pageNum_ - 1) * PICKEL_OBJECT_VIEW_NUM + i;
			bool active = (pickelIndex < pickelDataList_.Count);
			
			// ピックルが存在するならデータをセット
			if (active)
			{
				// 合成したベースはその場で育つので、毎回セットし直す
				pickelObjectList_[i].data = pickelDataList_[pickelIndex];
				// Both the base and the materials show as selected. When no more materials can be
				// added, only unselected buttons are toned down, so selected ones can still be
				// tapped off.
				bool select = (pickelObjectList_[i].data == basePickel_) || selectPickelInfoList_.Contains(pickelObjectList_[i].data);
				pickelObjectList_[i].IsSelect = select;
				pickelObjectList_[i].setToneDown((false == enable) && (false == select));
			}
			
			if (pickelObjectList_[i].obj.activeInHierarchy != active)
			{
				pickelObjectList_[i].obj.SetActive(active);
			}
		}
	}
	
	// ベース -> 素材の順に選ぶ. ベースを外すと素材も外れる
	private void selectPickel()
	{
		// The slot's data is whatever updatePickelObject last set for the current page.
		UserPickel data = pickelObjectList_[selectIndex_].data;
		
		if (null == basePickel_)
		{
			// ベースは通常ピックルのみ
			if (1 != data.MasterData.pickeltype)
			{
				// Tapping a pickel of another type with no base chosen does nothing and skips
				// updateView.
				return;
			}
			basePickel_ = data;
		}
		else if (data == basePickel_)
		{
			basePickel_ = null;
			selectPickelInfoList_.Clear();
		}
		else if (selectPickelInfoList_.Contains(data))
		{
			selectPickelInfoList_.Remove(data);
		}
		else if (checkPickelButtonEnable())
		{
			// Adding a material obeys checkPickelButtonEnable, but removing one above does not.
			selectPickelInfoList_.Add(data);
		}
		
		updateView();
	}
	
	// 素材が選べるか : 最大レベルのベースは取らない、最大数まで、通常ピックルはUserInfo.PICKEL_MINを残す
	private bool checkPickelButtonEnable()
	{
		if (null == basePickel_)
		{
			// With no base yet, the next tap picks the base, so every button stays enabled.
			return true;
		}
		if (basePickel_.IsMaxLv)
		{
			return false;
		}
		if (selectPickelInfoList_.Count >= SELECT_MAX_NUM)
		{
			return false;
		}
		// Example: if getPickel returns 8 and two selected materials have pickeltype 1, then 6 is
		// compared with PICKEL_MIN.
		int normalNum = UserInfo.getPickel().Count;
		for (int i = 0; i < selectPickelInfoList_.Count; ++i)
		{
			if (1 == selectPickelInfoList_[i].MasterData.pickeltype)
			{
				--normalNum;
			}
		}
		return (normalNum > UserInfo.PICKEL_MIN);
	}
	
	// 素材から得られる経験値 : 合成アップキャンペーン中はその倍率
	private int gainExp_Total()
	{
		// Example: materials worth 300 and 200 at a rate of 1.5 give 750. The cast drops any
		// fraction.
		int ret = 0;
		for (int i = 0; i < selectPickelInfoList_.Count; ++i)
		{
			ret += selectPickelInfoList_[i].GainExp;
		}
		float rate = EventListMng.GetCampaignRate(eCampaignKind.CombineUp);
		// NONRATE_ means no campaign rate applies, so the rate becomes 1 and the sum stays as it
		// is.
		if (CampaignInfo.NONRATE_ == rate)
		{
			rate = 1.0f;
		}
		return (int)(ret * rate);
	}
	
	private void updateView()
	{
		updatePickelObject();
		
		// 合成ボタンを有効化・無効化
		bool select = (selectPickelInfoList_.Count > 0);
		// Disabling the button and showing the toned-down cover both follow whether any material
		// is chosen.
		getChildObject((int)eObject.BTN_COMBINE).GetComponent<UIButton>().enabled = select;
		getChildObject((int)eObject.TONEDOWN_BTN_COMBINE).SetActive(false == select);
		
		getChildObject((int)eObject.TEXT_SELECT_NUM).GetComponent<UILabel>().text = "" + selectPickelInfoList_.Count;
		// The {0:#,0} format groups thousands, so 12345 shows as 12,345.
		getChildObject((int)eObject.TEXT_EXP_NUM).GetComponent<UILabel>().text = string.Format("{0:#,0}", gainExp_Total());
		
		// 合成に必要なゴールド
		int gold = 0;
		if (null != basePickel_)
		{
			gold = basePickel_.GoldCost;
		}
		getChildObject((int)eObject.TEXT_GOLD_NUM).GetComponent<UILabel>().text = string.Format("{0:#,0}", gold);
		
		// 最大ページ数
		int maxPage = (pickelDataList_.Count - 1) / PICKEL_OBJECT_VIEW_NUM + 1;
		getChildObject((int)eObject.TEXT_PAGE_NUM).GetComponent<UILabel>().text = "" + pageNum_;
		getChildObject((int)eObject.TEXT_PAGE_MAX).GetComponent<UILabel>().text = "" + maxPage;
		
		// 左右矢印表示
		getChildObject((int)eObject.BTN_ARROW_LEFT).SetActive(pageNum_ > 1);
		getChildObject((int)eObject.BTN_ARROW_RIGHT).SetActive(pageNum_ < maxPage);
	}
	
	// ページ送り
	private void pageEvent(bool right)
	{
		// The same bounds updateView uses for the arrows; a step outside 1 to maxPage is ignored.
		int maxPage = (pickelDataList_.Count - 1) / PICKEL_OBJECT_VIEW_NUM + 1;
		int page = pageNum_ + (right ? 1 : -1);
		if (page < 1 || page > maxPage)
		{
			return;
		}
		
		pageNum_ = page;
		updateView();
	}
	
	/// <summary>
	/// Replaces any existing common dialog with a fresh copy of the prefab, made under this window.
	/// </summary>
	private void CreateCommonDialog(string mes, CommonDialog.eType type)
	{
		// 消す
		if (null != commonDialog_)
		{
			commonDialog_.Destroy();
		}
		
		// 作成
		GameObject dialog = NGUITools.AddChild(
							getGameObject(),
							UnityEngine.Resources.Load("Prefabs/common_dialog/common_dialog") as GameObject) as GameObject;
		
		// 全暗転でも暗転するように（子もレイヤー変更）
		Transform[] transList = dialog.GetComponentsInChildren<Transform>(true);
		for (int i = 0; i < transList.Length; ++i)
		{
			transList[i].gameObject.layer = getGameObject().layer;
		}
		
		commonDialog_ = dialog.GetComponent<CommonDialog>();
		commonDialog_.anmSkip = true;
		commonDialog_.Init();
		commonDialog_.mainText = mes;
		commonDialog_.closeBtnText = Message.Instance.getMessage("common", 4/*閉じる*/);
		commonDialog_.Type = type;
	}
	
	// SEを鳴らす
	private void playSE(SoundManager.eSe seId)
	{
		SystemRoot.SoundManagerScript.SePlay(seId, 1.0f);
	}
	
	public override void receiveButtonMessage(int sceneId, int buttonId, int subId)
	{
		// Only records the press for update; selectIndex_ changes only on pickel buttons.
		buttonId_ = (eButtonId)buttonId;
		switch ((eButtonId)buttonId)
		{
		case eButtonId.PickelInfo:
			selectIndex_ = subId;
			playSE(SoundManager.eSe.TAP_SE);
			break;
		case eButtonId.DialogNo:
			playSE(SoundManager.eSe.BUTTON_CANCEL);
			break;
		case eButtonId.DialogYes:
			playSE(SoundManager.eSe.BUTTON_INPUT);
			break;
		}
	}
	
	public override bool isEnd()
	{
		return (phase_ == ePhase.End);
	}
	
	public override void release()
	{
		if (null != pickelObjectList_)
		{
			for (int i = 0; i < pickelObjectList_.Length; ++i)
			{
				// Destroys the ten clones at once before ManageObject's own release runs.
				UnityEngine.Object.DestroyImmediate(pickelObjectList_[i].obj);
			}
		}
		
		base.release();
	}
	
	/// <summary>
	/// Wraps the confirm panel. It finds its three children by name, makes its buttons send the
	/// owner's yes and no ids, and fills in the exp label.
	/// </summary>
	private class CombineDialog
	{
		GameObject gameObject_ = null;
		GameObject[] objectList_ = null;

		private string[] objectNameList = new string[] {
			"cmb_combine_dialog_exp_num",	// eObject.TEXT_EXP_NUM
			"cmb_combine_dialog_nobutton",	// eObject.BTN_NO
			"cmb_combine_dialog_yesbutton",	// eObject.BTN_YES
		};
	
		private enum eObject
		{
			TEXT_EXP_NUM = 0,
			BTN_NO,
			BTN_YES,
		}
		
		public CombineDialog(GameObject go, int btnId_yes, int btnId_no)
		{
			gameObject_ = go;
			objectList_ = Common.GetChildObjectList(gameObject_, objectNameList);
			
			ButtonMessage.Attach(objectList_[(int)eObject.BTN_YES], btnId_yes);
			ButtonMessage.Attach(objectList_[(int)eObject.BTN_NO], btnId_no);
		}

		public GameObject obj
		{
			get
			{
				return gameObject_;
			}
		}

		public void setExpNum(int num)
		{
			objectList_[(int)eObject.TEXT_EXP_NUM].GetComponent<UILabel>().text = "" + num;
		}
	}
}

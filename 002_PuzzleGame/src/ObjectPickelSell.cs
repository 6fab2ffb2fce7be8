/*
 * A paged sell screen where the player picks up to ten stored pickels or material pickels,
 * confirms in a dialog, sends a network sell request and then removes them locally and adds gold.
 * update() runs a phase state machine once per frame. receiveButtonMessage only records the
 * pressed id (and the tapped slot), and the Wait and DialogWait phases act on it. State shared by
 * the helpers is pickelDataList_ (the current sorted list), selectPickelInfoList_ (the selection,
 * kept across pages), the 1-based pageNum_, and ten reusable slot objects that updatePickelObject
 * refills. initialize must run first, and the Init phase creates sortDialog_, which several
 * helpers read.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Screen object whose life cycle is initialize, then update every frame until isEnd returns true,
/// then release.
/// </summary>
public class ObjectPickelSell : ManageObject
{
	// 選択可能最大数
	private const int SELECT_MAX_NUM = 10;
	
	/// <summary>
	/// Slots per page and page size for all page arithmetic; setupPickelObjectList lays them out as
	/// two columns by five rows.
	/// </summary>
	private readonly int PICKEL_OBJECT_VIEW_NUM = 10;
	
	/// <summary>
	/// Also listed in objectNameList, so getChildObject(PICKEL_INFO_BASE) returns the slot template
	/// cloned for each slot.
	/// </summary>
	const string PICKEL_BTN_OBJ_NAME = "psw_pickel_button_base";
	
	/// <summary>
	/// Passed with the frame collider to the swipe helper for hit testing.
	/// </summary>
	UnityEngine.Camera camera_ = null;	// swipe用
	ePhase phase_ = ePhase.Init;
	/// <summary>
	/// Set by receiveButtonMessage or swipeCheck; update resets it to None after handling so a
	/// press is acted on once.
	/// </summary>
	eButtonId buttonId_ = eButtonId.None;
	

	
	/// <summary>
	/// Slot wrappers reused for every page; only their data changes on page turns.
	/// </summary>
	PickelSelect.PickelObject [] pickelObjectList_ = null;	// psw_pickel_button_list内
	List<UserPickel> pickelDataList_;	// 保管ピックル全て
	/// <summary>
	/// Holds data entries rather than slot indices, so selections survive page turns, re-sorts and
	/// mode switches.
	/// </summary>
	List<UserPickel> selectPickelInfoList_;
	/// <summary>
	/// 1-based; page 1 shows list indices 0 to 9.
	/// </summary>
	int pageNum_;	// (1 ~  (pickelDataList_.Count / 10))
	/// <summary>
	/// Count of regular pickels owned, taken from UserInfo.getPickel whatever the current mode;
	/// used to keep a minimum number unsold.
	/// </summary>
	int pickelNum_ = 0;
	
	// ダイアログ
	SellDialog dialog_ = null;
	/// <summary>
	/// Slot index from the subId of the last PickelInfo or PickelDetail press.
	/// </summary>
	int selectIndex_ = 0;
	
	
	// ピックル詳細ダイアログ
	
	PickelDetail PicDetail_ = null;
	
	// ピックルソートダイアログ
	PickelSortDialog sortDialog_ = null;
	/// <summary>
	/// false means descending; toggled by the right sort button.
	/// </summary>
	bool bAscOrder_ = false;	// ソートの昇順/降順
	
	// 共通ダイアログ
	CommonDialog commonDialog_ = null;
	
	/// <summary>
	/// Order must match eObject, since getChildObject((int)eObject.X) looks up by position in this
	/// array.
	/// </summary>
	private string[] objectNameList = new string[] {
		"cmb_sell_window",
		"cmb_sell_win_bg",
		"cmb_sell_dialog_panel",
		"psw_pickel_button_list",
		PICKEL_BTN_OBJ_NAME,
		"cmb_sell_btn_00",	// eObject.BTN_SELL
		"cmb_sell_win_sort_btn_01",	// eObject.BTN_ITEM_MODE
		"cmb_sell_win_sort_btn_02",	// eObject.BTN_PICKEL_MODE
		"cmb_sell_arrow_r_button",	// eObject.BTN_ARROW_RIGHT
		"cmb_sell_arrow_l_button",	// eObject.BTN_ARROW_LEFT
		"cmb_sell_sort_button1",	// eObject.BTN_SORT_LEFT
		"cmb_sell_sort_button2",	// eObject.BTN_SORT_RIGHT
		"cmb_sell_btn_00_tonedown",
		"cmb_sell_win_sort_btn_01_on",	// eObject.LAMP_MODE_ITEM
		"cmb_sell_win_sort_btn_02_on",	// eObject.LAMP_MODE_PICKEL
		"cmb_sell_btn_00_txt",
		"cmb_sell_btn_00_tex",
		"cmb_sell_sort_button1_txt",
		"cmb_sell_sort_button2_txt",
		"cmb_sell_select_cnt_num",	// eObject.TEXT_SELECT_NUM
		"cmb_sell_select_cnt_max",	// eObject.TEXT_SELECT_MAX
		"cmb_sell_page_num",	// eObject.TEXT_PAGE_NUM
		"cmb_sell_page_max",	// eObject.TEXT_PAGE_MAX
		"cmb_sell_price_num",	// eObject.TEXT_GOLD_NUM
	};
	
	enum eObject
	{
		WINDOW = 0,
		FRAME,
		DIALOG,
		PICKEL_INFO_LIST,
		PICKEL_INFO_BASE,
		BTN_SELL,
		BTN_ITEM_MODE,
		BTN_PICKEL_MODE,
		BTN_ARROW_RIGHT,
		BTN_ARROW_LEFT,
		BTN_SORT_LEFT,
		BTN_SORT_RIGHT,
		TONEDOWN_BTN_SELL,
		LAMP_MODE_ITEM,
		LAMP_MODE_PICKEL,
		TEXT_BTN_SELL,
		IMG_BTN_SELL,
		TEXT_SORT_LEFT,
		TEXT_SORT_RIGHT,
		TEXT_SELECT_NUM,
		TEXT_SELECT_MAX,
		TEXT_PAGE_NUM,
		TEXT_PAGE_MAX,
		TEXT_GOLD_NUM,
	}
	
	/// <summary>
	/// Ids are passed to ButtonMessage.Attach and come back in receiveButtonMessage; PickelSort =
	/// 1000 matches the id base given to the sort dialog.
	/// </summary>
	public enum eButtonId
	{
		None = 0,
		Back,
		Sell,
		PickelInfo,
		PickelDetail,
		
		ModePickel,	// eObject.BTN_PICKEL_MODE
		ModeItem,	// eObject.BTN_ITEM_MODE
		
		ArrowRight,	// eObject.BTN_ARROW_RIGHT
		ArrowLeft,	// eObject.BTN_ARROW_LEFT
		
		SortLeft,	// eObject.BTN_SORT_LEFT
		SortRight,	// eObject.BTN_SORT_RIGHT
		
		DialogYes,
		DialogNo,
		
		PickelSort = 1000,
		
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
		
		PickelSortInit,
		PickelSort,
		PickelSortEnd,
		
		SellNetInit,
		SellNetWait,
		
		EndInit,
		EndWait,
		End,
	}
	
	/// <summary>
	/// Only stores the camera; all other setup happens in initialize and the Init phase.
	/// </summary>
	public ObjectPickelSell(UnityEngine.Camera cam)
	{
		camera_ = cam;
	}
	
	/// <summary>
	/// Replaces pickelDataList_ with a freshly fetched, sorted list, so callers must refresh slots,
	/// page text and arrows afterwards.
	/// </summary>
	private void updatePickelData()
	{
		if (sortDialog_.IsListModePickel)
		{
			// ピックル情報取得
			pickelDataList_ = UserInfo.getPickel();
		}
		else
		{
			// 素材ピックル情報取得
			pickelDataList_ = UserInfo.getPickelMaterial();
		}
		
		// ソート
		PickelSort.Sort(pickelDataList_, sortDialog_.ActiveType, bAscOrder_);
	}
	
	public override void initialize()
	{
		// バトルシーンではGetComponentでとってくるのはNG
		getGameObject().SetActive(true);
		// Resetting phase and pending button lets a reopened screen replay its open sequence.
		phase_ = ePhase.Init;
		buttonId_ = eButtonId.None;
		
		
		// Must come before any getChildObject call below.
		setChildObjectList(objectNameList);
		
		// ボタンにイベントを登録
		ButtonMessage.Attach(getChildObject((int)eObject.BTN_SELL),
							 (int)eButtonId.Sell);

		ButtonMessage.Attach(getChildObject((int)eObject.BTN_SORT_LEFT),
							 (int)eButtonId.SortLeft);

		ButtonMessage.Attach(getChildObject((int)eObject.BTN_ITEM_MODE),
							 (int)eButtonId.ModeItem);

		ButtonMessage.Attach(getChildObject((int)eObject.BTN_PICKEL_MODE),
							 (int)eButtonId.ModePickel);

		ButtonMessage.Attach(getChildObject((int)eObject.BTN_ARROW_RIGHT),
							 (int)eButtonId.ArrowRight);

		ButtonMessage.Attach(getChildObject((int)eObject.BTN_ARROW_LEFT),
							 (int)eButtonId.ArrowLeft);

		ButtonMessage.Attach(getChildObject((int)eObject.BTN_SORT_RIGHT),
							 (int)eButtonId.SortRight);
		
		
		
		
		
		// 選択数に数値セット
		updateSelectNumText();
		
		// 選択最大数
		getChildObject((int)eObject.TEXT_SELECT_MAX).GetComponent<UILabel>().text = "" + SELECT_MAX_NUM;
		
		// ダイアログ
		dialog_ = new SellDialog(getChildObject((int)eObject.DIALOG),
								 (int)eButtonId.DialogYes,
								 (int)eButtonId.DialogNo);
		// The confirm dialog stays hidden until the DialogInit phase.
		dialog_.obj.SetActive(false);
		
		
		// スワイプ初期化
		InputManager.Swipe.initialize();
		InputManager.Swipe.setDistance(70.0f);
		// Swipes are only detected over the frame's collider.
		InputManager.Swipe.setCollider(getChildObject((int)eObject.FRAME).GetComponent<BoxCollider>(), camera_);
		
		pageNum_ = 1;
		selectPickelInfoList_ = new List<UserPickel>();
		
		// ピックル数初期化
		pickelNum_ = UserInfo.getPickel().Count;
	}
	
	/// <summary>
	/// A null tween is ignored. begin=true rewinds first so the open animation always starts from
	/// the beginning. forward=false plays the open tween backwards as the close animation.
	/// </summary>
	private void tweenPlay(UITweener tw, bool forward = true, bool begin = false)
	{
		if (null == tw)
		{
			return;
		}
		
		if (begin)
		{
			tw.ResetToBeginning ();
		}
		
		if (forward)
		{
			tw.PlayForward();
		}
		else
		{
			tw.PlayReverse();
		}
	}
	
	/// <summary>
	/// Relies on UITweener disabling itself when finished; a missing tween counts as finished so
	/// the phases waiting on it do not stall.
	/// </summary>
	private bool tweenEnd(UITweener tw)
	{
		if (null ==  tw)
		{
			return true;
		}
		
		return (false == tw.enabled);
	}
	
	public override void update()
	{
		switch(phase_)
		{
		// Runs once; startInitialize builds the sort dialog and slots before anything reads them.
		case ePhase.Init:
			startInitialize();
			phase_ = ePhase.InAnimInit;
			break;
		
		case ePhase.Wait:
			
			if (isClose_)
			{
				phase_ = ePhase.EndInit;
			}
			else
			{
				// A swipe may overwrite buttonId_ with an arrow id, so it is handled in the switch
				// below like a tap.
				swipeCheck();
				
				if (eButtonId.None == buttonId_)
				{
					break;
				}
				
				switch(buttonId_)
				{
				case eButtonId.Back:
					break;
				
				case eButtonId.Sell:
					phase_ = ePhase.DialogInit;
					break;
					
				case eButtonId.PickelInfo:
					selectMaterialPickel();
					break;
				
				case eButtonId.PickelDetail:
					// Opens details for the data currently in the tapped slot.
					detailOpen(pickelObjectList_[selectIndex_].data);
					break;
					
				case eButtonId.ModePickel:
					changeMode(true);
					break;
				
				case eButtonId.ModeItem:
					changeMode(false);
					break;
				
				case eButtonId.ArrowRight:
					pageEvent(true);
					break;
				
				case eButtonId.ArrowLeft:
					pageEvent(false);
					break;
				
				case eButtonId.SortLeft:
					phase_ = ePhase.PickelSortInit;
					break;
				
				case eButtonId.SortRight:
					// Toggles order and re-sorts the current list in place; the page number is
					// kept.
					bAscOrder_ = !bAscOrder_;
					PickelSort.Sort(pickelDataList_, sortDialog_.ActiveType, bAscOrder_);
					updatePickelObject();
					updateSortText();
					break;
				}
				
				// Without this reset the same press would be handled again on the next frame.
				buttonId_ = eButtonId.None;
			}
			break;
		
		case ePhase.DialogInit:
			dialogInitialize();
			phase_ = ePhase.DialogWait;
			break;
		
		// Only Yes and No change the phase, but any other id is still cleared below.
		case ePhase.DialogWait:
			if (eButtonId.None == buttonId_)
			{
				break;
			}
			
			switch (buttonId_)
			{
			case eButtonId.DialogYes:
				phase_ = ePhase.SellNetInit;
				break;
			case eButtonId.DialogNo:
				phase_ = ePhase.DialogEnd;
				break;
			}
			
			buttonId_ = eButtonId.None;
			break;
		
		case ePhase.SellNetInit:
			// The dialog is hidden before the request so it is not shown during the network wait.
			dialog_.obj.SetActive(false);
			updateArrowVisible();
			SystemRoot.Network_Ctrl_.PickelSell(selectPickelInfoList_);
			phase_ = ePhase.SellNetWait;
			break;
		
		case ePhase.SellNetWait:
			// Polled every frame; sellProc applies the sale locally only after the connection
			// reports end.
			if (SystemRoot.Network_Ctrl_.NetworkConnect_END())
			{
				sellProc();
				phase_ = ePhase.Wait;
			}
			break;
		
		case ePhase.DialogEnd:
			dialog_.obj.SetActive(false);
			updateArrowVisible();
			phase_ = ePhase.Wait;
			break;
		
		case ePhase.PickelSortInit:
			// The phase moves to PickelSort before Open, so receiveButtonMessage forwards the sort
			// dialog's buttons from now on.
			phase_ = ePhase.PickelSort;
			// 開く遅延保険
			playSE(SoundManager.eSe.WINDOW_OPEN);
			sortDialog_.Open();
			break;
		
		case ePhase.PickelSort:
			if (false == sortDialog_.IsEnd)
			{
				break;
			}
			
			phase_ = ePhase.PickelSortEnd;
			break;
		
		// Applies the type chosen in the sort dialog with the current order; the page number is
		// not reset.
		case ePhase.PickelSortEnd:
			// ソート反映
			PickelSort.Sort(pickelDataList_, sortDialog_.ActiveType, bAscOrder_);
			updatePickelObject();
			updateSortText();
			
			sortDialog_.Close();
			phase_ = ePhase.Wait;
			break;
		
		case ePhase.InAnimInit:
			updateModeLamp();
			
			// forward=true, begin=true: the window open animation restarts from its beginning.
			tweenPlay(getChildObject((int)eObject.WINDOW).GetComponent<UITweener>(),
					  true, true);
			
			phase_ = ePhase.InAnimWait;
			break;
			
		case ePhase.InAnimWait:
			if (false == tweenEnd(getChildObject((int)eObject.WINDOW).GetComponent<UITweener>()))
			{
				break;
			}
			
			phase_ = ePhase.Wait;
			break;
		
		case ePhase.EndInit:
			// Plays the open tween in reverse from its current position to close the window.
			tweenPlay(getChildObject((int)eObject.WINDOW).GetComponent<UITweener>(),
					  false, false);
			phase_ = ePhase.EndWait;
			break;
		
		case ePhase.EndWait:
			if (false == tweenEnd(getChildObject((int)eObject.WINDOW).GetComponent<UITweener>()))
			{
				break;
			}
			
			// Deactivating the root and entering End makes isEnd return true.
			getGameObject().SetActive(false);
			phase_ = ePhase.End;
			break;
		}
	}
	
	/// <summary>
	/// A rightward swipe goes to the previous page and a leftward swipe to the next page. It is
	/// only checked in the Wait phase.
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
	
	// 初期化
	private void startInitialize()
	{
		// ソート
		GameObject sort = Common.GetChildObject(getGameObject(),
												PickelSortDialog.SORT_OBJECT_NAME);
		// Reuses a sort dialog object left as a child from an earlier open; otherwise it loads the
		// prefab and names it so the lookup finds it next time.
		if (null == sort)
		{
			sort = NGUITools.AddChild(getGameObject(),
				     UnityEngine.Resources.Load("Prefabs/stageselect/" + PickelSortDialog.SORT_OBJECT_NAME) as GameObject);
			sort.name = PickelSortDialog.SORT_OBJECT_NAME;
		}
		bAscOrder_ = false;	// たぶん変化なし
		// 1000 is the same base as eButtonId.PickelSort, which receiveButtonMessage uses to
		// forward ids above it.
		sortDialog_ = new PickelSortDialog(sort,
										   1000,
										   PickelSort.eType.DigNum, PickelSort.eType.MaterialFirst, true);
		sortDialog_.Close();
		
		
		// ピックルリスト生成
		setupPickelObjectList();
		
		// ピックル情報表示
		updatePickelData();	// sortdialogの情報を反映する
		updatePickelObject();
		
		// 売却ボタンの可視更新
		updateSellButtonEnable();
		
		// ソートのテキスト更新
		updateSortText();
		
		// ページテキスト更新
		updatePageText();

		// 売却価格表示
		updateSellValueText();
		
		// アローの表示更新
		updateArrowVisible();
	}
	
	// ダイアログ初期化
	private void dialogInitialize()
	{
		dialog_.obj.SetActive(true);
		dialog_.setSelectNum(selectPickelInfoList_.Count);
		// Dialog figures come from the live selection, so they match what will be sent.
		dialog_.setGoldNum(sellValue_Total());
		// 開く遅延保険
		playSE(SoundManager.eSe.WINDOW_OPEN);
	}
	
	// ピックル売却処理
	private void sellProc()
	{
		// 売却したピックルを除外
		string s = "Select Material Pickel List\n";
		// Each sold entry is removed from UserInfo, and the list is then reloaded from UserInfo
		// rather than edited.
		for (int i = 0; i < selectPickelInfoList_.Count; i++)
		{
			s += " " + selectPickelInfoList_[i].UniqueId;
			UserInfo.removePickel(selectPickelInfoList_[i]);
			
		}
		updatePickelData();
		// In pickel mode the reloaded list is the regular pickels, so its count is reused; in
		// material mode the regular pickels are queried again.
		if (sortDialog_.IsListModePickel)
		{
			pickelNum_ = pickelDataList_.Count;
		}
		else
		{
			pickelNum_ = UserInfo.getPickel().Count;
		}
		
		// お金を増やす
		UserInfo.Gold += sellValue_Total();
		
		// 送信
		base.sendMessage(SceneManager.eSendMessage.UpdateUserInfo, null);
		
		// ページ数取得
		int pageNum = pickelDataList_.Count / PICKEL_OBJECT_VIEW_NUM;
		if (pickelDataList_.Count % PICKEL_OBJECT_VIEW_NUM > 0)
		{
			++pageNum;
		}
		if (pageNum < 1)
		{
			pageNum = 1;
		}
		if (pageNum_ > pageNum)
		{
			pageNum_ = pageNum;
		}
		
		selectPickelInfoList_.Clear();
		// Slot refresh happens after the page clamp and after the selection list is cleared, so no
		// slot still reads as selected.
		pickelSelectStateClear();
		updateSellButtonEnable();
		updateSelectNumText();
		updateSellValueText();
		updatePageText();
		updateArrowVisible();
		playSE(SoundManager.eSe.SELL);
	}
	
	private void setupPickelObjectList()
	{
		// 5 * 2
		pickelObjectList_ = new PickelSelect.PickelObject[PICKEL_OBJECT_VIEW_NUM];
		
		// The start y is 140 + 197 = 337. Slot i goes to column i % 2 and row i / 2, so slot 3
		// lands at (-157 + 314, 337 - 133) = (157, 204).
		Vector3 init_pos = new Vector3(-157.0f, 140.0f + 197.0f);
		Vector3 interval = new Vector3(314.0f, -133.0f);
		// Strips the trailing "_base" from the template name, so clones are named
		// psw_pickel_button_0 to psw_pickel_button_9.
		string objName = getChildObject((int)eObject.PICKEL_INFO_BASE).name.Remove(
						 	 getChildObject((int)eObject.PICKEL_INFO_BASE).name.Length
							 - "_base".Length);
		
		GameObject baseGO = getChildObject((int)eObject.PICKEL_INFO_BASE);
		// The template is active while being cloned so the clones start active; it is hidden again
		// after the loop.
		baseGO.SetActive(true);
		
		for (int i = 0; i < PICKEL_OBJECT_VIEW_NUM; ++i)
		{
			pickelObjectList_[i] = new PickelSelect.PickelObject(NGUITools.AddChild(getChildObject((int)eObject.PICKEL_INFO_LIST), getChildObject((int)eObject.PICKEL_INFO_BASE)));
			
			
			pickelObjectList_[i].obj.name = objName + "_" + i;
			pickelObjectList_[i].obj.transform.localPosition = init_pos + new Vector3(interval.x * (i % 2), interval.y * (i / 2));
			// The slot body sends PickelInfo and its detail button sends PickelDetail, each with
			// the slot index as subId.
			ButtonMessage.Attach(pickelObjectList_[i].obj,
									(int)eButtonId.PickelInfo,
									i);
			ButtonMessage.Attach(Common.GetChildObject(pickelObjectList_[i].obj, "psw_pb_detail_btn"),
									(int)eButtonId.PickelDetail,
									i);
			
			// コインオブジェクト有効化
			pickelObjectList_[i].CoinEnable = true;
		}
		
		getChildObject((int)eObject.PICKEL_INFO_BASE).SetActive(false);
	}

	// ピックル選択状態を全て選択解除
	private void selectClear_ViewObject()
	{
		// Clears only the slots' visual flags; selectPickelInfoList_ is left unchanged.
		for (int i = 0; i < pickelObjectList_.Length; ++i)
		{
			if (false == pickelObjectList_[i].IsSelect)
			{
				continue;
			}
			
			pickelObjectList_[i].IsSelect = false;
		}
	}
	
	private void updatePickelObject()
	{
		// List index = (page - 1) * 10 + slot, e.g. page 2 slot 3 maps to index 13.
		int pickelIndex = (pageNum_ - 1) * PICKEL_OBJECT_VIEW_NUM;
		bool active = true;
		// Unselected slots are toned down when no more can be selected, while selected ones stay
		// normal so they can still be deselected.
		bool enable = checkPickelButtonEnable();
		
		for (int i = 0; i < PICKEL_OBJECT_VIEW_NUM; ++i)
		{
			pickelIndex = (pageNum_ - 1) * PICKEL_OBJECT_VIEW_NUM + i;
			
			// ピックルが存在するならデータをセット
			if (pickelIndex < pickelDataList_.Count)
			{
				if (false == pickelDataList_[pickelIndex].Equals(pickelObjectList_[i].data))
				{
					pickelObjectList_[i].data = pickelDataList_[pickelIndex];
				}
				bool select = checkSelectPickel(pickelObjectList_[i].data);
				pickelObjectList_[i].setToneDown((false == enable) && (false == select));
				// Re-syncs the slot's selected flag from the selection list, because the slot may
				// now show a different entry.
				setSelectPickel(i, select);
			}
			// ピックルが存在しない場合は非表示
			else
			{
				// Once false it stays false for later slots, which holds because later indices are
				// larger and also past the end.
				active = false;
			}
			
			// SetActive is only called when the state changes.
			if (pickelObjectList_[i].obj.activeInHierarchy != active)
			{
				pickelObjectList_[i].obj.SetActive(active);
			}
		}
	}
	
	/// <summary>
	/// Limits apply only when selecting; deselecting is always allowed. In pickel mode a pick is
	/// refused if the regular pickels left after selling it would fall below UserInfo.PICKEL_MIN.
	/// </summary>
	private void selectMaterialPickel()
	{
		// 選択->規定数確認->最大数でエラー
		// 枠が空いてない場合もエラー
		// 売却後枠減る場合考慮
		if (false == pickelObjectList_[selectIndex_].IsSelect)
		{
			if (selectPickelInfoList_.Count == SELECT_MAX_NUM)
			{
				CreateCommonDialog(Message.Instance.getMessage("pickelmanage", SELECT_MAX_NUM),
								   CommonDialog.eType.CLOSE_ONLY_MINI);
				return;
			}
			if (sortDialog_.IsListModePickel &&
				pickelNum_ - selectPickelNum() - 1 < UserInfo.PICKEL_MIN)
			{
				CreateCommonDialog(Message.Instance.getMessage("pickelmanage", 11/*選択可能な素材ピックルがありません*/),
								   CommonDialog.eType.CLOSE_ONLY_MINI);
				return;
			}
		}
		
		setSelectPickel(selectIndex_,
						(false == pickelObjectList_[selectIndex_].IsSelect));
		updatePickelObject();
		updateSellButtonEnable();
		updateSelectNumText();
		updateSellValueText();
	}
	
	
	/// <summary>
	/// Destroys any previous common dialog so only one exists. The layer is copied to every child,
	/// including inactive ones, so the dialog follows this screen's darkening.
	/// </summary>
	private void CreateCommonDialog(string mes, bool animSkip = true)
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
		commonDialog_.anmSkip = animSkip;
		commonDialog_.Init();
		commonDialog_.mainText = mes;
		commonDialog_.closeBtnText = Message.Instance.getMessage("common", 4/*閉じる*/);
	}
	
	private void CreateCommonDialog(string mes, CommonDialog.eType type, bool animSkip = true)
	{
		CreateCommonDialog(mes, animSkip);
		// Type is set after the base overload has built and initialised the dialog.
		commonDialog_.Type = type;
	}
	
	/// <summary>
	/// The Contains checks keep the selection list free of duplicates and make removing an
	/// unselected entry a no-op.
	/// </summary>
	private void setSelectPickel(int id, bool value)
	{
		pickelObjectList_[id].IsSelect = value;
		
		if (value)
		{
			if (false == selectPickelInfoList_.Contains(
				pickelObjectList_[id].data))
			{
				selectPickelInfoList_.Add(
					pickelObjectList_[id].data);
			}
		}
		else
		{
			if (selectPickelInfoList_.Contains(
				pickelObjectList_[id].data))
			{
				selectPickelInfoList_.Remove(
					pickelObjectList_[id].data);
			}
		}
	}
	
	// 売却ボタンを有効化・無効化
	private void updateSellButtonEnable()
	{
		// Selling needs at least one selected entry; otherwise the tone-down overlay covers the
		// button.
		UIButton btn = getChildObject((int)eObject.BTN_SELL).GetComponent<UIButton>();
		bool select = (selectPickelInfoList_.Count > 0);
		btn.enabled = select;
		getChildObject((int)eObject.TONEDOWN_BTN_SELL).SetActive(
			false == select);
	}
	
	private void updateSellValueText()
	{
		// "#,0" inserts group separators, e.g. 12345 shows as 12,345 under a comma-grouping
		// culture.
		getChildObject((int)eObject.TEXT_GOLD_NUM).GetComponent<UILabel>().text = string.Format("{0:#,0}", sellValue_Total());
	}
	
	// ピックル状態を一期化
	private void pickelSelectStateClear()
	{
		for (int i = 0; i < pickelObjectList_.Length; i++)
		{
			pickelObjectList_[i].IsSelect = false;
		}
		// The slot refresh re-derives flags from selectPickelInfoList_, so that list must already
		// be empty for the clear to hold.
		updatePickelObject();
	}
	
	/// <summary>
	/// True while under the cap and, in pickel mode, while more than 5 regular pickels would
	/// remain; e.g. pickelNum_ 7 with 1 selected gives 6 &gt; 5, true, and with 2 selected gives 5,
	/// false.
	/// </summary>
	private bool checkPickelButtonEnable()
	{
		bool ret = false;
		if (selectPickelInfoList_.Count < SELECT_MAX_NUM)
		{
			ret = true;
			if (sortDialog_.IsListModePickel)
			{
				ret = (pickelNum_ - selectPickelNum() > 5);
			}
		}
		return ret;
	}
	
	/// <summary>
	/// Counts selected entries whose MasterData.pickeltype is 1; the callers subtract this from
	/// pickelNum_.
	/// </summary>
	private int selectPickelNum()
	{
		int ret = 0;
		for (int i = 0; i < selectPickelInfoList_.Count; ++i)
		{
			if (1 == selectPickelInfoList_[i].MasterData.pickeltype)
			{
				++ret;
			}
		}
		return ret;
	}
	
	/// <summary>
	/// Matches by UniqueId, so an equal-id entry from a reloaded list still counts as selected.
	/// </summary>
	private bool checkSelectPickel(UserPickel data)
	{
		if (null != selectPickelInfoList_)
		{
			for (int i = 0; i < selectPickelInfoList_.Count; ++i)
			{
				if (selectPickelInfoList_[i].UniqueId == data.UniqueId)
				{
					return true;
				}
			}
		}
		return false;
	}
	
	
	private void updateModeLamp ()
	{
		getChildObject((int)eObject.LAMP_MODE_PICKEL).SetActive(
			sortDialog_.IsListModePickel);
		getChildObject((int)eObject.LAMP_MODE_ITEM).SetActive(
			false == sortDialog_.IsListModePickel);
	}
	
	
	private void updateSelectNumText()
	{
		int num = 0;
		if (null != selectPickelInfoList_)
		{
			num = selectPickelInfoList_.Count;
		}
		getChildObject((int)eObject.TEXT_SELECT_NUM).GetComponent<UILabel>().text = "" + num;
	}
	
	private void updateSortText()
	{
		getChildObject((int)eObject.TEXT_SORT_LEFT).GetComponent<UILabel>().text = sortDialog_.sortShortName();
		getChildObject((int)eObject.TEXT_SORT_RIGHT).GetComponent<UILabel>().text = (bAscOrder_) ? "昇順" : "降順";
	}
	
	private void updatePageText()
	{
		getChildObject((int)eObject.TEXT_PAGE_NUM).GetComponent<UILabel>().text = "" + pageNum_;
		// Last page = (count - 1) / 10 + 1 with truncating division: 0 items give 1, 10 give 1, 11
		// give 2.
		getChildObject((int)eObject.TEXT_PAGE_MAX).GetComponent<UILabel>().text = "" + (((pickelDataList_.Count - 1) / PICKEL_OBJECT_VIEW_NUM) + 1);
	}
	
	// ページ送り
	private void pageEvent(bool right)
	{
		// Left stops at page 1 and right at the last page; at the limit nothing changes.
		int limitNum = 1;
		int increment = -1;
		if (right)
		{
			// 最大ページ数
			limitNum = (pickelDataList_.Count - 1) / PICKEL_OBJECT_VIEW_NUM + 1;
			increment = 1;
		}
		
		if (pageNum_ == limitNum)
		{
			return;
		}
		
		pageNum_ += increment;
		updatePickelObject();
		updateArrowVisible();
		updatePageText();
		// Frees assets no longer referenced after the slots show new entries.
		Resources.UnloadUnusedAssets ();
	}
	
	
	private int sellValue_Total()
	{
		int ret = 0;
		if (null != selectPickelInfoList_)
		{
			for (int i = 0; i < selectPickelInfoList_.Count; ++i)
			{
				ret += selectPickelInfoList_[i].SellValue;
			}
		}
		return ret;
	}
	
	// 左右矢印表示-非表示
	private void updateArrowVisible()
	{
		// 最大ページ数
		int maxPage = (pickelDataList_.Count - 1) / PICKEL_OBJECT_VIEW_NUM + 1;
		
		// 左右矢印表示
		bool enable = (maxPage > 1 && pageNum_ > 1);
		getChildObject((int)eObject.BTN_ARROW_LEFT).SetActive(enable);
		enable = (maxPage > 1 && pageNum_ < maxPage);
		getChildObject((int)eObject.BTN_ARROW_RIGHT).SetActive(enable);
	}
	
	// モード切替
	private void changeMode(bool pickel)
	{
		sortDialog_.IsListModePickel = pickel;
		
		
		pageNum_ = 1;
		updateModeLamp();
		updatePickelData();
		updatePickelObject();
		updateArrowVisible();
		updateSortText();
		updatePageText();
	}
	
	// ピックル詳細
	private void detailOpen(UserPickel data)
	{
		if (null == PicDetail_)
		{
			GameObject dialogGo = NGUITools.AddChild(getGameObject(),
								  Common.resourceLoad("Prefabs/stageselect/pickel_detail_window"));
			
			PicDetail_ = dialogGo.GetComponent<PickelDetail>();
		}
		
		PicDetail_.Init(data);
		
		// 開く遅延保険
		playSE(SoundManager.eSe.WINDOW_OPEN);
	}
	
	
	// SEを鳴らす
	private void playSE(SoundManager.eSe seId)
	{
		SystemRoot.SoundManagerScript.SePlay(seId, 1.0f);
	}
	
	/// <summary>
	/// Sell, PickelDetail and SortLeft play nothing here because their handlers play WINDOW_OPEN
	/// when they open a window.
	/// </summary>
	private void playButtonSound()
	{
		switch (buttonId_)
		{
		case eButtonId.Back:
		case eButtonId.DialogNo:
			playSE(SoundManager.eSe.BUTTON_CANCEL);
			break;
		
		case eButtonId.Sell:
		case eButtonId.PickelDetail:
		case eButtonId.SortLeft:
			break;
		
		case eButtonId.PickelInfo:
		case eButtonId.ModePickel:
		case eButtonId.ModeItem:
		case eButtonId.ArrowRight:
		case eButtonId.ArrowLeft:
		case eButtonId.SortRight:
			playSE(SoundManager.eSe.TAP_SE);
			break;
		
		case eButtonId.DialogYes:
			playSE(SoundManager.eSe.BUTTON_INPUT);
			break;
		}
	}
	
	/// <summary>
	/// Records every id whatever the phase; update decides later whether the current phase uses it.
	/// </summary>
	public override void receiveButtonMessage(int sceneId, int buttonId, int subId)
	{
		// ダイアログ表示中は受け付けない
		if (null != PicDetail_ &&
			PicDetail_.gameObject.activeInHierarchy) return;
		
		buttonId_ = (eButtonId)buttonId;
		switch ((eButtonId)buttonId)
		{
		case eButtonId.PickelInfo:
			selectIndex_ = subId;
			break;
		case eButtonId.PickelDetail:
			selectIndex_ = subId;
			break;
		}
		
		playButtonSound();

		// Strictly greater, so ids above the 1000 base reach the sort dialog, and only during the
		// PickelSort phase.
		if (buttonId > (int)eButtonId.PickelSort)
		{
			switch (phase_)
			{
			case ePhase.PickelSort:
				sortDialog_.buttonEvent(buttonId, subId);
				break;
			}
		}
	}
	
	public override bool isEnd()
	{
		return (phase_ == ePhase.End);
	}
	
	/// <summary>
	/// Destroys the ten slot clones immediately and only hides the detail window before the base
	/// release.
	/// </summary>
	public override void release()
	{
		if (null != pickelObjectList_)
		{
			for (int i = 0; i < pickelObjectList_.Length; ++i)
			{
				UnityEngine.Object.DestroyImmediate(pickelObjectList_[i].obj);
			}
		}
		
		if (null != PicDetail_)
		{
			PicDetail_.gameObject.SetActive(false);
		}
		
		base.release();
	}
	
	/// <summary>
	/// Wraps the confirm dialog: child objects are found by name and indexed by its own eObject,
	/// whose order must match objectNameList.
	/// </summary>
	private class SellDialog
	{
		GameObject gameObject_ = null;
		GameObject[] objectList_ = null;

		private string[] objectNameList = new string[] {
		"cmb_sell_dialog_select_cnt_num",	// eObject.TEXT_SELECT_NUM
		"cmb_sell_dialog_select_cnt_max",	// eObject.TEXT_SELECT_MAX
		"cmb_sell_dialog_gd_num",	// eObject.TEXT_GOLD_NUM
		"cmb_sell_dialog_nobutton",	// eObject.BTN_NO
		"cmb_sell_dialog_yesbutton",	// eObject.BTN_YES
		"cmb_sell_dialog_txt_00",	// eObject.TEXT_DIALOG
		"cmb_sell_dialog_box_txt_01",	// eObject.TEXT_WORNING
		"cmb_sell_dialog_select_cnt",	// eObject.TEXT_NOW
		"cmb_sell_dialog_select_cnt_txt",	// eObject.TEXT_SELECTING
		"cmb_sell_dialog_nobutton_txt",	// eObject.TEXT_NO
		"cmb_sell_dialog_yesbutton_txt",	// eObject.TEXT_YES
	};
	
		private enum eObject
		{
			TEXT_SELECT_NUM = 0,
			TEXT_SELECT_MAX,
			TEXT_GOLD_NUM,
			BTN_NO,
			BTN_YES,
			TEXT_DIALOG,
			TEXT_WORNING,
			TEXT_NOW,
			TEXT_SELECTING,
			TEXT_NO,
			TEXT_YES,
		}
		
		public SellDialog(GameObject go, int btnId_yes, int btnId_no)
		{
			gameObject_ = go;
			objectList_ = Common.GetChildObjectList(gameObject_, objectNameList);
			
			ButtonMessage.Attach(objectList_[(int)eObject.BTN_YES], btnId_yes);
			ButtonMessage.Attach(objectList_[(int)eObject.BTN_NO], btnId_no);

			// Max count is fixed at construction; only the selected count and gold change on each
			// open.
			objectList_[(int)eObject.TEXT_SELECT_MAX].GetComponent<UILabel>().text = "" + SELECT_MAX_NUM;
		}

		public GameObject obj
		{
			get
			{
				return gameObject_;
			}
		}

		public void setSelectNum(int num)
		{
			objectList_[(int)eObject.TEXT_SELECT_NUM].GetComponent<UILabel>().text = "" + num;
		}

		public void setGoldNum(int num)
		{
			// Plain number without group separators, unlike the main screen's gold label.
			objectList_[(int)eObject.TEXT_GOLD_NUM].GetComponent<UILabel>().text = "" + num;
		}
	}
}

/*
 * Shows a paged list of the user's pickels or pickel materials, ten per page, driven by a phase
 * state machine that advances once per update call. initialize binds the mode, arrow and sort
 * buttons and the swipe area. The first update builds the sort dialog and the ten reusable slot
 * objects, then plays the window tween in. In Wait, a button id stored by receiveButtonMessage or
 * by swipeCheck is acted on once and cleared. Choosing a sort key runs through the PickelSortInit,
 * PickelSort and PickelSortEnd phases, and closing plays the window tween in reverse until isEnd
 * reports true.
 */
using System;
using System.Collections.Generic;

public class ObjectPickelListView : ManageObject {
   	/// <summary>
   	/// Ids carried by ButtonMessage; ids above PickelSort (1000) are forwarded to the sort dialog,
   	/// and only while the phase is PickelSort.
   	/// </summary>
   	public enum eButtonId {
		None = 0,

		Back,
		PickelInfo,
		PickelDetail,
		ModePickel,
		ModeItem,
		ArrowRight,
		ArrowLeft,
		SortLeft,
		SortRight,

		PickelSort = 1000,
	};

	/// <summary>
	/// Indices into objectNameList, in the same order; getChildObject is called with these values
	/// cast to int.
	/// </summary>
	private enum eObject {
		WINDOW = 0,
		FRAME,
		PICKEL_INFO_LIST,
		PICKEL_INFO_BASE,
		BTN_ITEM_MODE,
		BTN_PICKEL_MODE,
		BTN_ARROW_RIGHT,
		BTN_ARROW_LEFT,
		BTN_SORT_LEFT,
		BTN_SORT_RIGHT,
		LAMP_MODE_ITEM,
		LAMP_MODE_PICKEL,
		TEXT_SORT_LEFT,
		TEXT_SORT_RIGHT,
		TEXT_POSSESSION,
		TEXT_POSSESSION_NUM,
		TEXT_POSSESSION_MAX,
		TEXT_PAGE_NUM,
		TEXT_PAGE_MAX,
	};

	private enum ePhase {
		Init = 0,
		Wait,

		InAnimInit,
		InAnimWait,

		PickelSortInit,
		PickelSort,
		PickelSortEnd,

		EndInit,
		EndWait,
		End,
	};

	/// <summary>
	/// Slots per page, laid out as two columns of five rows by setupPickelObjectList.
	/// </summary>
	private readonly int PICKEL_OBJECT_VIEW_NUM = 10;

    /// <summary>
    /// Order must match eObject, since each entry is looked up by that enum's index.
    /// </summary>
    private string[] objectNameList = {
        "cmb_list_window",
        "cmb_list_win_bg",
        "psw_pickel_button_list",
        "psw_pickel_button_base",
        "cmb_list_win_sort_btn_01",
        "cmb_list_win_sort_btn_02",
        "cmb_list_arrow_r_button",
        "cmb_list_arrow_l_button",
        "cmb_list_sort_button1",
        "cmb_list_sort_button2",
        "cmb_list_win_sort_btn_01_on",
        "cmb_list_win_sort_btn_02_on",
        "cmb_list_sort_button1_txt",
        "cmb_list_sort_button2_txt",
        "cmb_list_possession",
        "cmb_list_possession_num",
        "cmb_list_possession_max",
        "cmb_list_page_num",
        "cmb_list_page_max",
    };

	private UnityEngine.Camera camera_;
	private ePhase phase_;
	private eButtonId buttonId_;

	/// <summary>
	/// The ten on-screen slots; each keeps the UserPickel it last showed in data.
	/// </summary>
	private PickelSelect.PickelObject[] pickelObjectList_;
	private List<UserPickel> pickelDataList_;
	private int pageNum_;
	/// <summary>
	/// Slot index from the last PickelInfo or PickelDetail press, taken from the button's subId.
	/// </summary>
	private int selectIndex_;

	private PickelDetail PicDetail_;
	private PickelSortDialog sortDialog_;
	private bool bAscOrder_;

	public ObjectPickelListView(UnityEngine.Camera cam) {
		camera_ = cam;
	}

	/// <summary>
	/// Reloads the list for the current mode, pickels or materials, then orders it by the dialog's
	/// active type and bAscOrder_; the result is not reassigned, so the order is only what Sort
	/// leaves in pickelDataList_.
	/// </summary>
	private void updatePickelData() {
		if(sortDialog_.IsListModePickel ==	true) {
			pickelDataList_ = UserInfo.getPickel();
		}
		else {
			pickelDataList_ = UserInfo.getPickelMaterial();
		}
		PickelSort.Sort(pickelDataList_, sortDialog_.ActiveType, bAscOrder_);

	}

	/// <summary>
	/// Does not touch sortDialog_, which is only created by startInitialize on the first update
	/// after phase_ becomes Init.
	/// </summary>
	public override void initialize() {
		getGameObject().SetActive(true);
		phase_ = ePhase.Init;
		buttonId_ = eButtonId.None;

		setChildObjectList(objectNameList);

		ButtonMessage.Attach(getChildObject((int)eObject.BTN_PICKEL_MODE), (int)eButtonId.ModePickel);
		ButtonMessage.Attach(getChildObject((int)eObject.BTN_ITEM_MODE), (int)eButtonId.ModeItem);
		ButtonMessage.Attach(getChildObject((int)eObject.BTN_ARROW_RIGHT), (int)eButtonId.ArrowRight);
		ButtonMessage.Attach(getChildObject((int)eObject.BTN_ARROW_LEFT), (int)eButtonId.ArrowLeft);
		ButtonMessage.Attach(getChildObject((int)eObject.BTN_SORT_LEFT), (int)eButtonId.SortLeft);
		ButtonMessage.Attach(getChildObject((int)eObject.BTN_SORT_RIGHT), (int)eButtonId.SortRight);


		// スワイプ初期化.
		InputManager.Swipe.initialize();
		InputManager.Swipe.setDistance(70.0f);
		// Swipes are detected over the FRAME box collider, projected through camera_.
		InputManager.Swipe.setCollider(getChildObject((int)eObject.FRAME).GetComponent<UnityEngine.BoxCollider>(), camera_);

		// Pages are 1-based.
		pageNum_ = 1;
	}

	/**
	* fowardがtrueならMin->Maxへ再生、falseならMax->Minに再生.
	*/
	private void tweenPlay(UITweener tw, bool forward = true, bool begin = false) {
		if (tw == null) {
			return;
		}
		if (begin == true) {
			tw.ResetToBeginning();
		}
		if (forward == true) {
			tw.PlayForward();
		}
		else {
			tw.PlayReverse();
		}
	}

	/// <summary>
	/// A null tweener counts as finished; otherwise the tween is finished once its component has
	/// disabled itself.
	/// </summary>
	private bool tweenEnd(UITweener tw) {
		if (tw == null) {
			return true;
		}
		return !tw.enabled;
	}

	public override void update() {
		switch (phase_) {
		case ePhase.Init:
			startInitialize();
			phase_ = ePhase.InAnimInit;
			break;
		case ePhase.Wait:
			if (isClose_ == true) {
				phase_ = ePhase.EndInit;
			} else {
				// Runs before the switch, so a swipe in the same frame replaces any tapped button
				// id.
				swipeCheck();
				switch (buttonId_) {
				case eButtonId.Back:
					break;
				case eButtonId.PickelInfo:
				case eButtonId.PickelDetail:
					// selectIndex_ was set when the press arrived; detailOpen returns early if
					// that slot has no data.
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
					// Reverses order on the list already loaded, keeping the current page, so the
					// slots show different entries at the same page.
					bAscOrder_ = !bAscOrder_;
					PickelSort.Sort(pickelDataList_, sortDialog_.ActiveType, bAscOrder_);
					updatePickelObject();
					updateSortText();
					break;
				}
				// Clearing here makes each press act only once.
				buttonId_ = eButtonId.None;
			}
			break;
		case ePhase.PickelSortInit:
			playSE(SoundManager.eSe.WINDOW_OPEN);
			phase_ = ePhase.PickelSort;
			sortDialog_.Open();
			break;
		case ePhase.PickelSort:
			// Stays in this phase, while receiveButtonMessage forwards dialog buttons, until the
			// dialog reports it is done.
			if (sortDialog_.IsEnd == false) {
				break;
			}
			phase_ = ePhase.PickelSortEnd;
			break;
		case ePhase.PickelSortEnd:
			// Applies the dialog's chosen type without changing the page, then hides the dialog
			// and returns to Wait.
			updateSortText();
			PickelSort.Sort(pickelDataList_, sortDialog_.ActiveType, bAscOrder_);
			updatePickelObject();
			sortDialog_.Close();
			phase_ = ePhase.Wait;
			break;

		case ePhase.InAnimInit:
			updateModeLamp();
			// Restarts the window tween from its beginning so it plays in fully each time.
			tweenPlay(getChildObject((int)eObject.WINDOW).GetComponent<UITweener>(), true, true);
			phase_ = ePhase.InAnimWait;
			break;
		case ePhase.InAnimWait:
			if (tweenEnd(getChildObject((int)eObject.WINDOW).GetComponent<UITweener>()) == false) {
				break;
			}
			phase_ = ePhase.Wait;
			break;

		case ePhase.EndInit:
			// Plays in reverse from the tween's current state, without resetting.
			tweenPlay(getChildObject((int)eObject.WINDOW).GetComponent<UITweener>(), false, false);
			phase_ = ePhase.EndWait;
			break;
		case ePhase.EndWait:
			if (tweenEnd(getChildObject((int)eObject.WINDOW).GetComponent<UITweener>()) == false) {
				break;
			}
			// Deactivates the view before End, so isEnd turns true only after the out tween
			// finishes.
			getGameObject().SetActive(false);
			phase_ = ePhase.End;
			break;
		}
	}

	/// <summary>
	/// スワイプのチェック.
	/// </summary>
	private void swipeCheck() {
		if (InputManager.Swipe.update() == true) {
			switch(InputManager.Swipe.State) {
			// A rightward swipe goes to the previous page and a leftward swipe to the next,
			// reusing the arrow handling in pageEvent.
			case InputManager.CSwipe.eState.Right:
				buttonId_ = eButtonId.ArrowLeft;
				break;
			case InputManager.CSwipe.eState.Left:
				buttonId_ = eButtonId.ArrowRight;
				break;
			}
		}
	}

	/**
	 * 開始時の初期化.
	 */
	private void startInitialize() {
        // Reuses a sort dialog child already under this object; otherwise it instantiates the
        // prefab and renames it, so a later startInitialize finds it by name instead of adding
        // another.
        UnityEngine.GameObject obj = Common.GetChildObject(getGameObject(), PickelSortDialog.SORT_OBJECT_NAME);
        if (obj == null) {			
			obj = NGUITools.AddChild(getGameObject(), UnityEngine.Resources.Load("Prefabs/stageselect/" + PickelSortDialog.SORT_OBJECT_NAME) as UnityEngine.GameObject);
			obj.name = PickelSortDialog.SORT_OBJECT_NAME;
		}
		bAscOrder_ = false;
		// The 1000 passed here equals eButtonId.PickelSort; the dialog is closed at once and
		// opened only from SortLeft.
		sortDialog_ = new PickelSortDialog(obj, 1000, PickelSort.eType.DigNum, PickelSort.eType.MaterialFirst, true);
		sortDialog_.Close();
		
		// Slots must exist before updatePickelObject, and the data must be loaded before the page,
		// arrow and possession text are computed from its count.
		setupPickelObjectList();
		updatePickelData();
		updatePickelObject();
		updatePageText();
		updateSortText();
		updateArrowVisible();
		updatePossessionText();
	}

	// 所持数テキスト更新.
	private void updatePossessionText() {
		// Count and capacity come from UserInfo for the mode shown, not from pickelDataList_.
		if(sortDialog_.IsListModePickel == true) {
			getChildObject((int)eObject.TEXT_POSSESSION).GetComponent<UILabel>().text = "" + Message.Instance.getMessage("pickelmanage", 12);
			getChildObject((int)eObject.TEXT_POSSESSION_NUM).GetComponent<UILabel>().text = "" + UserInfo.PickelNum;
			getChildObject((int)eObject.TEXT_POSSESSION_MAX).GetComponent<UILabel>().text = "" + UserInfo.PickelMaxNum;
		}
		else {
			getChildObject((int)eObject.TEXT_POSSESSION).GetComponent<UILabel>().text = "" + Message.Instance.getMessage("pickelmanage", 13);
			getChildObject((int)eObject.TEXT_POSSESSION_NUM).GetComponent<UILabel>().text = "" + UserInfo.PickelMaterialNum;
			getChildObject((int)eObject.TEXT_POSSESSION_MAX).GetComponent<UILabel>().text = "" + UserInfo.PickelMaterialMaxNum;
		}
	}

	/// <summary>
	/// ピッケルオブジェクトリスト用のデータと変数を用意
	/// </summary>
	private void setupPickelObjectList() {
		pickelObjectList_ = new PickelSelect.PickelObject[PICKEL_OBJECT_VIEW_NUM];
		
		UnityEngine.Vector3 startPos = new UnityEngine.Vector3(-157.0f, 337.0f);     // 左上の座標
		UnityEngine.Vector3 blockSize = new UnityEngine.Vector3(314.0f, -133.0f);    // 一つのピッケル情報の縦横サイズ
		// Strips the "_base" suffix, so with "psw_pickel_button_base" the clones are named
		// psw_pickel_button_0 to psw_pickel_button_9.
		string baseName = getChildObject((int)eObject.PICKEL_INFO_BASE).name.Remove(getChildObject((int)eObject.PICKEL_INFO_BASE).name.Length - "_base".Length);
		
		// The template is active while it is cloned so the clones start active, then hidden so
		// only the clones show.
		getChildObject((int)eObject.PICKEL_INFO_BASE).SetActive(true);
		for (int i = 0; i < PICKEL_OBJECT_VIEW_NUM; ++i) {
			pickelObjectList_[i] = new PickelSelect.PickelObject(
				NGUITools.AddChild(getChildObject((int)eObject.PICKEL_INFO_LIST), getChildObject((int)eObject.PICKEL_INFO_BASE)));
			pickelObjectList_[i].obj.name = baseName + "_" + i;
			
			// 位置の設定
			pickelObjectList_[i].obj.transform.localPosition = startPos + new UnityEngine.Vector3(blockSize.x * (i % 2), blockSize.y * (i / 2));
			// ボタンメッセージのアタッチ
			ButtonMessage.Attach(pickelObjectList_[i].obj, (int)eButtonId.PickelInfo,		i);	// 情報ボタンタップで詳細表示可能
			ButtonMessage.Attach(Common.GetChildObject(pickelObjectList_[i].obj, "psw_pb_detail_btn"),	(int)eButtonId.PickelDetail,	i);	// 詳細ボタンタップで装備ダイアログ開く
		}
		getChildObject((int)eObject.PICKEL_INFO_BASE).SetActive(false);

	}
	
	/// <summary>
	/// ページに合わせてピッケルオブジェクトの表示を更新
	/// </summary>
	private void updatePickelObject() {
		// 表示するデータのインデックス開始番号を割り出す
		int pickelDataStartIndex = (pageNum_ - 1) * PICKEL_OBJECT_VIEW_NUM;
		
		int pickelDataIndex;
		for (int i = 0; i < PICKEL_OBJECT_VIEW_NUM; ++i) {
			pickelDataIndex = pickelDataStartIndex + i;
			if (pickelDataIndex < pickelDataList_.Count) {
				pickelObjectList_[i].data = pickelDataList_[pickelDataIndex];
					pickelObjectList_[i].obj.SetActive(true);
			}
			else {
				// A hidden slot keeps its old data, but it cannot be tapped while hidden.
				pickelObjectList_[i].obj.SetActive(false);
			}
		}
	}

	// モードランプの更新.
	private void updateModeLamp() {
		getChildObject((int)eObject.LAMP_MODE_PICKEL).SetActive(sortDialog_.IsListModePickel);
		getChildObject((int)eObject.LAMP_MODE_ITEM).SetActive(!sortDialog_.IsListModePickel);
	}

	// ソート文章の更新.
	private void updateSortText() {
		getChildObject((int)eObject.TEXT_SORT_LEFT).GetComponent<UILabel>().text = sortDialog_.sortShortName();
		getChildObject((int)eObject.TEXT_SORT_RIGHT).GetComponent<UILabel>().text = (bAscOrder_ == true) ? "昇順" : "降順";
	}
	
	// ページテキストの更新.
	private void updatePageText() {
		getChildObject((int)eObject.TEXT_PAGE_NUM).GetComponent<UILabel>().text = "" + pageNum_;
		// Integer division gives ceil(Count / 10): 25 entries give 24 / 10 + 1 = 3, and an empty
		// list gives -1 / 10 + 1 = 1 because C# truncates toward zero.
		getChildObject((int)eObject.TEXT_PAGE_MAX).GetComponent<UILabel>().text = "" + (((pickelDataList_.Count - 1) / PICKEL_OBJECT_VIEW_NUM) + 1); 	// 1ページあたり最大10件表示
	}
	
	// 矢印の表示を更新.
	private void updateArrowVisible() {
		int maxPageNum = ((pickelDataList_.Count - 1) / PICKEL_OBJECT_VIEW_NUM) + 1;		// 最大ページ数(1ページあたり10件表示)
		// With one page both arrows are hidden; otherwise left shows past page 1 and right shows
		// before the last page.
		bool Flag = (maxPageNum > 1) && (pageNum_ > 1);
		getChildObject((int)eObject.BTN_ARROW_LEFT).SetActive(Flag);		// 左は、1ページじゃない&範囲内だったら表示
		Flag = (maxPageNum > 1) && (pageNum_ < maxPageNum);
		getChildObject((int)eObject.BTN_ARROW_RIGHT).SetActive(Flag);		// 右は、1ページじゃない&最大ページ数未満だったら表示

	}

	// ページのイベント.
	private void pageEvent(bool right) {
		// The bound is page 1 going left or the last page going right; with 25 entries, pressing
		// right on page 3 returns without change.
		int lineNum = 1;				// ライン数(左端を1左端の数をmax)
		int dir = -1;
		if (right == true) {
			lineNum = ((pickelDataList_.Count - 1) / PICKEL_OBJECT_VIEW_NUM) + 1;
			dir = 1;
		}
		if (pageNum_ == lineNum) {
			return;
		}
		pageNum_ += dir;
		updatePickelObject();
		updateArrowVisible();
		updatePageText();
		// Runs after the new page's slots are updated.
		UnityEngine.Resources.UnloadUnusedAssets();
	}

	// モード切り替えイベント.
	private void changeMode(bool pickel) {
		// Switching mode reloads the other list and returns to page 1, keeping the sort type and
		// order.
		sortDialog_.IsListModePickel = pickel;
		pageNum_ = 1;
		updateModeLamp();
		updatePickelData();
		updatePickelObject();
		updateArrowVisible();
		updateSortText();
		updatePageText();
		updatePossessionText();
	}

	// 詳細表示.
	private void detailOpen(UserPickel data) {
		if (data == null) {
			return;
		}
		playSE(SoundManager.eSe.WINDOW_OPEN);

		// The detail window is created once and reused, with Init given the new data each time.
		if(PicDetail_ == null)
		{
			UnityEngine.GameObject obj = NGUITools.AddChild(getGameObject(), Common.resourceLoad("Prefabs/stageselect/pickel_detail_window"));
			PicDetail_ = obj.GetComponent<PickelDetail>();		
		}
		
		PicDetail_.Init(data);
	}

	// sewの再生.
	private void playSE(SoundManager.eSe seId) {
		SystemRoot.SoundManagerScript.SePlay(seId, 1.0f);
	}

	// ボタンメッセージによるsewの再生.
	private void playButtonSound() {
		switch(buttonId_) {
		case eButtonId.Back:
			playSE(SoundManager.eSe.BUTTON_CANCEL);
			break;
		case eButtonId.PickelInfo:
		case eButtonId.PickelDetail:
		case eButtonId.SortLeft:
			break;
		case eButtonId.ModePickel:
		case eButtonId.ModeItem:
		case eButtonId.ArrowRight:
		case eButtonId.ArrowLeft:
		case eButtonId.SortRight:
			playSE(SoundManager.eSe.TAP_SE);
			break;
		}
	}

	// ボタンメッセージによる入力の受け取り.
    public override void receiveButtonMessage(int sceneId, int buttonId, int subId) {
		// While the detail window is active in the hierarchy, every button press is dropped, so
		// the list cannot change under it.
		if(PicDetail_ != null)
		{
			if(PicDetail_.gameObject.activeInHierarchy == true) 
			{
				return;
			}
		}
		
		// Stored here and acted on by the next update in the Wait phase; a second press before
		// then replaces it.
		buttonId_ = (eButtonId)buttonId;
		switch((eButtonId)buttonId) {
		case eButtonId.PickelInfo:
		case eButtonId.PickelDetail:
			selectIndex_ = subId;
			break;
		}
		playButtonSound();
		// Strictly greater, so an id of exactly 1000 is not forwarded.
		if (buttonId > (int)eButtonId.PickelSort) {				// ソートダイアログを使うボタン
			switch(phase_) {
			case ePhase.PickelSort:
				sortDialog_.buttonEvent(buttonId, subId);
				break;
			}
		}
	}

	public override bool isEnd() {
		return (phase_ == ePhase.End);
	}

	/// <summary>
	/// Slot clones are destroyed immediately; the detail window is only hidden, and base.release
	/// runs last.
	/// </summary>
	public override void release() {
		if (pickelObjectList_ != null) {
			for (int i = 0; i < pickelObjectList_.Length; i++) {
				UnityEngine.Object.DestroyImmediate(pickelObjectList_[i].obj);
			}
		}
		if(PicDetail_ != null)
		{
			PicDetail_.gameObject.SetActive(false);
		}
		base.release();
	}
}

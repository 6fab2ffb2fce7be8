/*
 * Builds and shows a scrolling list of daily missions or achievement challenges inside an NGUI
 * window. SetActive(eType, bool) picks the data source and turns UserInfo mission or reward
 * records into ItemData rows. SwitchDailyAchieve then lays out one UI row per entry, reusing row
 * objects parked under a hidden holder before cloning the row template. update drives the scroll
 * cursors while the phase is SELECT, and the close button or a hide parks the rows again.
 * initialize must run first, because it resolves the child objects, close button, labels and row
 * cache that the other methods use.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// ミッション・チャレンジパネル
/// </summary>
public class ObjectMissionPanel : ManageObject
{
	/// <summary>
	/// Display-ready values for one row, built by SetupDairyMissionData or SetupAchieveData and
	/// applied by SetParameter.
	/// </summary>
	private class ItemData
	{
		/// <summary>
		/// Nonzero means achieved: the stamp is shown, and the out-stamp and the now/max numbers
		/// are hidden.
		/// </summary>
		public int		isStamp		=	0;
		/// <summary>
		/// Index into SetParameter's four-entry board sprite array, so it must be 0 to 3.
		/// </summary>
		public int		diffType	=	0;
		public string	text00		=	string.Empty;
		public string	text01		=	string.Empty;
		public string	text02		=	string.Empty;
		/// <summary>
		/// text03 and text04 hold the current and maximum counts as strings; both stay empty when
		/// the display type is None.
		/// </summary>
		public string	text03		=	string.Empty;
		public string	text04		=	string.Empty;
	}

	public enum eType
	{
		DAILY,
		CHALLENGE
	}

	/// <summary>
	/// Cached widget references for one row object, filled by SetItemUIData; any child that isn't
	/// found stays null.
	/// </summary>
	private class ItemUIData
	{
		public GameObject	obj;
		public UISprite		stamp;
		public UILabel		text00;
		public UILabel		text01;
		public UILabel		text02;
		public UILabel		numNow;
		public UILabel		numMax;

		public UILabel		textDiff;
		public UILabel		textCon;
		public UILabel		textReward;

		public UILabel		textDiff_s;
		public UILabel		textCon_s;
		public UILabel		textReward_s;

		public UISprite		diffBg_;
		public UISprite		outStamp_;
	}

	private enum eButtonId
	{
		/// <summary>
		/// Attached to the close button by SetButtonMessage and matched in receiveButtonMessage.
		/// </summary>
		CLOSE		=	25,
	}

	/// <summary>
	/// Order matters: IsVisible and receiveButtonMessage compare with &gt;= and &lt;, so SELECT and
	/// END count as shown.
	/// </summary>
	private enum ePhase
	{
		INVALID	=	0,
		INIT,
		SELECT,
		END
	}

	/*=========================================================================*/
	/* 変数                                                                    */
	/*=========================================================================*/
	private	ePhase				phase_;

	private UISprite			dailyOrAchieveTitle_;
	private UILabel				dailyNum_;

	private UIScrollBar			scrollBar_;
	private ScrollViewArrowMng	arrowMng_;

	/// <summary>
	/// Passed to setChildObjectList, and eObjects values are used as indexes into this list, so
	/// both must keep the same order.
	/// </summary>
	private	string[]			objectNameList	=	new string[]{
		"option_d",							// デイリーorアチーブ全体
		"option_d_panel_all",				// 各アイテムの親
		"option_d_panel",					// 各アイテム
		"option_d_temp",					// 非表示用
		"option_d_win_num_bg",				// 日報の場合のバー
		"option_d_scrollbar",				// スクロールバー
		"option_d_win_cursor_up",			// カーソル上(矢印ではない)
		"option_d_win_cursor_dw",			// カーソル下(矢印ではない)
	};

	private enum eObjects
	{
		DAILY_OR_ACHIEVE,
		DAILY_OR_ACHIEVE_VIEW,
		DAILY_OR_ACHIEVE_ITEM,
		DAILY_OR_ACHIEVE_TEMP,
		DAILY_OR_ACHIEVE_DAY_BG,
		SCROLLBAR,
		CURSOR_UP,
		CURSOR_DW
	}

	/// <summary>
	/// Row objects currently parked under the TEMP holder, available for reuse; it is refreshed
	/// only by SetupDailyAchieve and RemoveItemAll.
	/// </summary>
	private List<GameObject>	objCache_	=	new List<GameObject>();
	/// <summary>
	/// Rows placed by CreateDailyAchieveItem; RemoveItemAll uses it to find the rows to park.
	/// </summary>
	private	List<ItemUIData>	itemList_	=	new List<ItemUIData>();

	/// <summary>
	/// Replaced with a new list by each Setup*Data call before the rows are built.
	/// </summary>
	private List<ItemData>		itemDataList_	=	new List<ItemData>();

	/// <summary>
	/// Set through UnloadEnable; when true, release destroys the panel object and unloads unused
	/// assets.
	/// </summary>
	private bool				isUnload_		=	false;

	/*=========================================================================*/
	/* プロパティ                                                              */
	/*=========================================================================*/
	public bool UnloadEnable
	{
		set{ isUnload_ = value; }
	}

	/*=========================================================================*/
	/* パブリック関数                                                          */
	/*=========================================================================*/
	/// <summary>
	/// 初期化
	/// </summary>
	public override void initialize()
	{
		// オブジェクトのリストを設定
		setChildObjectList(objectNameList);

		// Must follow setChildObjectList, since SetupDailyAchieve and SetupText look up children
		// by eObjects index.
		SetupDailyAchieve();

		SetupText();

		phase_ = ePhase.INIT;
	}

	/// <summary>
	/// 更新
	/// </summary>
	public override void update()
	{
		// INIT and INVALID do nothing here, so the scroll arrows update only after SetActive has
		// moved the phase to SELECT.
		switch(phase_)
		{
			case ePhase.SELECT:

				Scrollbar();

				break;
			case ePhase.END:
				isClose_ = true;
				break;
		}
	}

	public override bool isEnd()
	{
		return base.isEnd();
	}

	public override void release()
	{
		RemoveItemAll();

		// Rows are parked first, then the whole object is destroyed at once. The two collections
		// around WaitForPendingFinalizers also reclaim objects freed by finalizers before
		// UnloadUnusedAssets runs.
		if(isUnload_)
		{
			GameObject.DestroyImmediate(getGameObject());
			System.GC.Collect();
			System.GC.WaitForPendingFinalizers();
			System.GC.Collect();
			Resources.UnloadUnusedAssets ();
		}

		base.release();
	}

	public bool IsVisible()
	{
		return phase_ >= ePhase.SELECT;
	}

	public override void receiveButtonMessage(int sceneId, int buttonId, int subId)
	{
		eButtonId id = (eButtonId)buttonId;
		
		switch( id )
		{
			case eButtonId.CLOSE:
			{
				// Presses that arrive before the panel is shown are ignored.
				if( phase_ < ePhase.SELECT )
				{
					break;
				}

				// Parks the rows before hiding the window so the next open can reuse them.
				RemoveItemAll();

				// 前のタイプを消しておく
				SwitchDailyAchieve(false);

				PlaySECancel();
				isClose_ = true;
			}
			break;
		}
	}

	/*=========================================================================*/
	/* プライベート関数                                                        */
	/*=========================================================================*/
	private void CockPitDepth(bool enable)
	{
		if(enable)
		{
			// Raises the cockpit panel depth while this window is open; ResetPanel restores it on
			// hide.
			SystemRoot.SceneManagerScript.CockpitManager.SetPanelDepth(29);
		}
		else
		{
			SystemRoot.SceneManagerScript.CockpitManager.ResetPanel();
		}
	}

	/// <summary>
	/// デイリー・アチーブメント画面を構築
	/// </summary>
	private void SetupDailyAchieve()
	{
		// Every lookup is guarded, so a missing "option_d_win" or title or number child leaves the
		// matching field null, and later code checks for null before using it.
		Transform trans = getChildObject((int)eObjects.DAILY_OR_ACHIEVE).transform.FindChild("option_d_win");

		if(trans)
		{
			SetButtonMessage(trans, eButtonId.CLOSE);

			Transform transObj = trans.FindChild("option_d_win_title");
			if(transObj)
			{
				dailyOrAchieveTitle_ = transObj.GetComponent<UISprite>();
			}

			transObj = trans.FindChild("option_d_win_num");
			if(transObj)
			{
				dailyNum_ = transObj.GetComponent<UILabel>();
			}
		}

		// 一度使っているやつを使う
		for(int i = 0;i < getChildObject((int)eObjects.DAILY_OR_ACHIEVE_TEMP).transform.childCount;++i)
		{
			// Seeds the reuse cache with whatever row objects already sit under the TEMP holder.
			objCache_.Add(getChildObject((int)eObjects.DAILY_OR_ACHIEVE_TEMP).transform.GetChild(i).gameObject);
		}

		scrollBar_ = getChildObject((int)eObjects.SCROLLBAR).GetComponent<UIScrollBar>();
	}


	/// <summary>
	/// ミッション・チャレンジに必要な文言・項目を設定する
	/// </summary>
	/// <param name="spriteName">Title.</param>
	/// <param name="days">Day bar.</param>
	private void SwitchDailyAchieve(string spriteName,string days,bool enable)
	{
		// Rows are built from itemDataList_, so a Setup*Data call must come first.
		CreateDailyAchieveItem(itemDataList_);

		if(dailyOrAchieveTitle_)
		{
			dailyOrAchieveTitle_.spriteName = spriteName;
		}
		if(dailyNum_)
		{
			dailyNum_.text = string.Empty + days;
		}

		// The day bar is shown only when days is non-empty: DAILY passes the day number, CHALLENGE
		// passes an empty string, which hides it.
		getChildObject((int)eObjects.DAILY_OR_ACHIEVE_DAY_BG).SetActive(string.IsNullOrEmpty(days) == false);

		SwitchDailyAchieve(enable);
	}

	/// <summary>
	/// ミッション・チャレンジ画面の表示切替
	/// </summary>
	/// <param name="enable">If set to <c>true</c> enable.</param>
	private void SwitchDailyAchieve(bool enable)
	{
		getChildObject((int)eObjects.DAILY_OR_ACHIEVE).SetActive(enable);

		UIScrollView scrollView = getChildObject((int)eObjects.DAILY_OR_ACHIEVE_VIEW).GetComponent<UIScrollView>();
		if(scrollView)
		{
			// Scrolls the list back to its start each time the window is shown or hidden.
			scrollView.ResetPosition();
		}

		if(enable)
		{
			PlaySEWindowOpen();
		}
	}

	/// <summary>
	/// ミッション・チャレンジ内のアイテムを生成する
	/// </summary>
	/// <param name="itemData">Item data.</param>
	private void CreateDailyAchieveItem(List<ItemData> itemData)
	{
		if(itemData == null)
		{
			return;
		}

		GameObject itemGrid = getChildObject((int)eObjects.DAILY_OR_ACHIEVE_VIEW);

		GameObject temp = null;
		ItemUIData uiData = null;

		for(int i = 0;i < itemData.Count;++i)
		{
			// Reuses cached rows for the first objCache_.Count entries and clones the template for
			// the rest. For example, with 3 cached rows and 5 entries, entries 3 and 4 are new
			// clones. The cache is refreshed only by RemoveItemAll, so rows must be parked between
			// builds.
			if(i >= objCache_.Count)
			{
				temp = NGUITools.AddChild (itemGrid,getChildObject((int)eObjects.DAILY_OR_ACHIEVE_ITEM));
				temp.name = getChildObject((int)eObjects.DAILY_OR_ACHIEVE_ITEM).name + (i + 1);

				uiData = SetItemUIData(temp);
			}
			else
			{
				// Row names use a 1-based suffix, so index 2 gets the template name plus "3".
				objCache_[i].name = getChildObject((int)eObjects.DAILY_OR_ACHIEVE_ITEM).name + (i + 1);
				uiData = SetItemUIData(objCache_[i]);
			}

			itemList_.Add(uiData);
			SetParameter(uiData,itemData[i]);
			uiData.obj.transform.parent = itemGrid.transform;
			// Rows are stacked 268 units apart going down: index 0 at y 0, index 2 at y -536.
			uiData.obj.transform.localPosition = new Vector3(0f,-268f*i);

			// Turning the object off and on again makes Unity run its components' OnDisable and
			// OnEnable.
			uiData.obj.SetActive(false);
			uiData.obj.SetActive(true);
		}
	}

	/// <summary>
	/// デイリーデータを設定
	/// </summary>
	private void SetupDairyMissionData()
	{
		itemDataList_ = new List<ItemData>();

		ItemData mdata = null;
		Cdailymission data = null;

		// IdList gives the display order; ids missing from dailyMissionList are skipped.
		for(int i = 0;i < UserInfo.dailyMissonList.IdList.Count;++i)
		{
			long id = UserInfo.dailyMissonList.IdList[i];

			if(UserInfo.dailyMissonList.dailyMissionList.ContainsKey(id) == false)
			{
				continue;
			}

			data = UserInfo.dailyMissonList.dailyMissionList[id];

			mdata = new ItemData();

			//***ミッションテーブルのキー
			mdata.text00 = Message.Instance.getMessage("difficultymes",data.difficultymes);
			//*******の任務を達成せよ
			mdata.text01 = Message.Instance.getMessage("conditionsmes",data.conditionsmes);
			//****の報酬を受け取る
			mdata.text02 = Message.Instance.getMessage("rewardmes",data.rewardmes);

			// Fake uses the UI count and maximum stored on the mission data, while Truthful shows
			// the real count against dailymission_value.
			switch(UserInfo.dailyMissonList.MissionData[id].GetShowType())
			{
				case apiData_DMission.eDisplay.None:
					// 非表示
					mdata.text03 = string.Empty;
					mdata.text04 = string.Empty;
					break;
				case apiData_DMission.eDisplay.Active_Truthful:
					// 真実の現在値
					mdata.text03 = string.Empty + UserInfo.dailyMissonList.MissionData[id].count;
					mdata.text04 = string.Empty + data.dailymission_value;
					break;
				case apiData_DMission.eDisplay.Active_Fake:

					// 偽りの現在値
					mdata.text03 = string.Empty + UserInfo.dailyMissonList.MissionData[id].achievement_count_ui;
					mdata.text04 = string.Empty + UserInfo.dailyMissonList.MissionData[id].achievement_max_ui;
					break;
			}

			mdata.diffType	= data.difficultymes;

			mdata.isStamp = 0;
			// A stored achievement flag wins. If it is 0, the count is checked instead, so a count
			// of 5 against a value of 5 still gives 1.
			mdata.isStamp = UserInfo.dailyMissonList.MissionData[id].is_achieve;

			if( mdata.isStamp == 0 )
			{
				mdata.isStamp	=	UserInfo.dailyMissonList.MissionData[id].count >= data.dailymission_value ? 1 : 0;
			}

			itemDataList_.Add(mdata);
		}
	}

	/// <summary>
	/// アチーブデータを設定
	/// </summary>
	private void SetupAchieveData()
	{
		itemDataList_ = new List<ItemData>();

		ItemData mdata = null;
		Creward data = null;

		AchieveReward.RewardData rData = null;
		for(int i = 0;i < UserInfo.AchieveRewardList.IdList.Count;++i)
		{
			int id = UserInfo.AchieveRewardList.IdList[i];

			rData = UserInfo.AchieveRewardList.GetReward(id);
			// An entry is skipped when it has no reward data, when its display type is None (the
			// continue inside the switch moves on to the next id), or when rewardList has no entry
			// for its id.
			if(rData == null)
			{
				continue;
			}

			AchieveReward.RewardData.eDisplay showType = rData.GetShowType();
			switch(showType)
			{
				case AchieveReward.RewardData.eDisplay.None:
				// 非表示
				continue;
			}

			if(UserInfo.AchieveRewardList.rewardList.ContainsKey(id) == false)
			{
				continue;
			}

			data = UserInfo.AchieveRewardList.rewardList[id];

			mdata = new ItemData();

			//***ミッションテーブルのキー
			mdata.text00 = Message.Instance.getMessage("difficultymes",data.difficultymes);
			//*******の任務を達成せよ
			mdata.text01 = Message.Instance.getMessage("conditionsmes",data.conditionsmes);
			//****の報酬を受け取る
			mdata.text02 = Message.Instance.getMessage("rewardmes",data.rewardmes);

			switch(rData.GetShowType())
			{
				case AchieveReward.RewardData.eDisplay.Active_Truthful:
					// 真実の現在値
					mdata.text03 = string.Empty + rData.count;
					mdata.text04 = string.Empty + data.rewardconditions_value;
					break;
				case AchieveReward.RewardData.eDisplay.Active_Fake:
					// 偽りの現在値
					mdata.text03 = string.Empty + rData.uiCount;
					mdata.text04 = string.Empty + rData.uiMax;
					break;
			}

			// Conditions 50, 51 and 52 take their current value from UserInfo.Rank, StarAllNum and
			// FriendNum. They overwrite text03 even when the display type is Fake, and the value
			// is written back into rData.count.
			switch(data.rewardconditions)
			{
				case 50:

					// 真実の現在値
					mdata.text03 = string.Empty + UserInfo.Rank;
					rData.count = UserInfo.Rank;

					break;

				case 51:

					// 真実の現在値
					mdata.text03 = string.Empty + UserInfo.StarAllNum;
					rData.count = UserInfo.StarAllNum;
				
					break;

				case 52:
				
					// 真実の現在値
					mdata.text03 = string.Empty + UserInfo.FriendNum;
					rData.count = UserInfo.FriendNum;
				
					break;
			}

			// Achieved when the count reaches the goal. For example, a rank of 12 against a
			// rewardconditions_value of 10 gives 1.
			mdata.isStamp	=	rData.count >= data.rewardconditions_value ? 1 : 0;
			itemDataList_.Add(mdata);
		}
	}

	/// <summary>
	/// アイテムのUIデータを保持する
	/// </summary>
	/// <param name="obj">Object.</param>
	private ItemUIData SetItemUIData(GameObject obj)
	{
		// Each widget is found by child name, and a missing child leaves its field null.
		ItemUIData uiData = new ItemUIData();
		uiData.obj = obj;

		Transform transObj;

		// スタンプ
		transObj = obj.transform.FindChild("option_d_panel_stamp");
		if(transObj)
		{
			uiData.stamp = transObj.GetComponent<UISprite>();
		}
		// 文言00:ミッションテーブルのキー
		transObj = obj.transform.FindChild("option_d_panel_txt_00");
		if(transObj)
		{
			uiData.text00 = transObj.GetComponent<UILabel>();
		}
		// 文言01:******の任務を達成せよ
		transObj = obj.transform.FindChild("option_d_panel_txt_01");
		if(transObj)
		{
			uiData.text01 = transObj.GetComponent<UILabel>();
		}
		// 文言02:****の報酬を受け取る
		transObj = obj.transform.FindChild("option_d_panel_txt_02");
		if(transObj)
		{
			uiData.text02 = transObj.GetComponent<UILabel>();
		}
		// Now/MAX(UI) : Now
		transObj = obj.transform.FindChild("option_d_panel_num_set");
		if(transObj)
		{
			uiData.numNow = transObj.GetComponent<UILabel>();
		}
		// Now/MAX(UI) : Max
		transObj = obj.transform.FindChild("option_d_panel_num_max");
		if(transObj)
		{
			uiData.numMax = transObj.GetComponent<UILabel>();
		}

		transObj = obj.transform.FindChild("option_d_panel_title1");
		if(transObj)
		{
			uiData.textDiff = transObj.GetComponent<UILabel>();
		}
		transObj = obj.transform.FindChild("option_d_panel_titl2");
		if(transObj)
		{
			uiData.textCon = transObj.GetComponent<UILabel>();
		}
		transObj = obj.transform.FindChild("option_d_panel_title3");
		if(transObj)
		{
			uiData.textReward = transObj.GetComponent<UILabel>();
		}

		transObj = obj.transform.FindChild("option_d_panel_title1_s");
		if(transObj)
		{
			uiData.textDiff_s = transObj.GetComponent<UILabel>();
		}
		transObj = obj.transform.FindChild("option_d_panel_titl2_s");
		if(transObj)
		{
			uiData.textCon_s = transObj.GetComponent<UILabel>();
		}
		transObj = obj.transform.FindChild("option_d_panel_title3_s");
		if(transObj)
		{
			uiData.textReward_s = transObj.GetComponent<UILabel>();
		}

		// 達成ステータスでの難易度の座布団
		transObj = obj.transform.FindChild("option_d_panel_nando_under");
		if(transObj)
		{
			uiData.diffBg_ = transObj.GetComponent<UISprite>();
		}

		transObj = obj.transform.FindChild("option_d_panel_out_stamp");
		if(transObj)
		{
			uiData.outStamp_ = transObj.GetComponent<UISprite>();
		}

		return uiData;
	}

	/// <summary>
	/// アイテムのパラメータを設定する
	/// </summary>
	/// <param name="uidata">Uidata.</param>
	/// <param name="data">Data.</param>
	private void SetParameter(ItemUIData uidata,ItemData data)
	{
		// Returns without changes if either argument is null.
		if(data == null)
		{
			return;
		}

		if(uidata == null)
		{
			return;
		}

		// 座布団の画像を変更
		string[] baseBoard =
		{
			"option_diary_easy",
			"option_diary_kannrtan",
			"option_diary_nomal",
			"option_diary_hard"
		};

		// ステータス
		if(uidata.stamp)
		{
			// The stamp and the out-stamp are opposites: exactly one of them is active, depending
			// on isStamp.
			uidata.stamp.gameObject.SetActive(data.isStamp == 0 ? false : true);
		}
		if(uidata.outStamp_)
		{
			uidata.outStamp_.gameObject.SetActive(data.isStamp == 0);
		}
		// 座布団の変更
		if(uidata.diffBg_)
		{
			uidata.diffBg_.spriteName = baseBoard[data.diffType];
		}

		// 文言
		if(uidata.text00)
		{
			uidata.text00.text = data.text00;
		}
		if(uidata.text01)
		{
			uidata.text01.text = data.text01;
		}
		if(uidata.text02)
		{
			uidata.text02.text = data.text02;
		}

		// 値
		if(uidata.numNow)
		{
			uidata.numNow.text = data.text03;
		}
		if(uidata.numMax)
		{
			uidata.numMax.text = data.text04;
		}

		// Once a row is achieved, its now/max numbers are hidden.
		uidata.numNow.gameObject.SetActive(data.isStamp == 0);
		uidata.numMax.gameObject.SetActive(data.isStamp == 0);

		// 表示
		if(uidata.textDiff)
		{
			// The normal and the _s title labels get the same three decoration messages, 105 to
			// 107.
			uidata.textDiff.text = Message.Instance.getMessage("decoration",105);
		}
		if(uidata.textCon)
		{
			uidata.textCon.text = Message.Instance.getMessage("decoration",106);
		}
		if(uidata.textReward)
		{
			uidata.textReward.text = Message.Instance.getMessage("decoration",107);
		}

		// 達成
		if(uidata.textDiff_s)
		{
			uidata.textDiff_s.text = Message.Instance.getMessage("decoration",105);
		}
		if(uidata.textCon_s)
		{
			uidata.textCon_s.text = Message.Instance.getMessage("decoration",106);
		}
		if(uidata.textReward_s)
		{
			uidata.textReward_s.text = Message.Instance.getMessage("decoration",107);
		}
	}

	/// <summary>
	/// ボタンメッセージ設定
	/// </summary>
	/// <param name="subWindowTf">Sub window tf.</param>
	/// <param name="id">Identifier.</param>
	private void SetButtonMessage(Transform subWindowTf,eButtonId id)
	{
		//ボタンにメッセージを登録
		if(subWindowTf)
		{
			Transform targetTf = subWindowTf.transform.FindChild("option_btn_cls");
			if(targetTf)
			{
				// Registers the close id on the "option_btn_cls" child; if that child is missing,
				// nothing is attached.
				ButtonMessage.Attach(targetTf.gameObject, (int)id);
			}
		}
	}

	/// <summary>
	/// ボタンのテキスト設定
	/// </summary>
	/// <param name="obj">Object.</param>
	/// <param name="msg">Message.</param>
	private void SetupTextButtonClose(GameObject obj,string msg)
	{
		UILabel txt = null;
		// Close
		Transform transObj = obj.transform.FindChild("option_btn_cls/option_btn_cls_txt");
		// The path finds the label under the close button inside the given window object.
		if(transObj)
		{
			txt = transObj.GetComponent<UILabel>();
			if(txt)
			{
				txt.text = msg;
			}
		}
	}

	/// <summary>
	/// 全削除
	/// </summary>
	private void RemoveItemAll()
	{
		// Moves each placed row back under the TEMP holder at the origin, then rebuilds the cache
		// from that holder's children. The holder therefore ends up with every row that was ever
		// placed.
		for(int i = 0;i < itemList_.Count;++i)
		{
			itemList_[i].obj.transform.parent = getChildObject((int)eObjects.DAILY_OR_ACHIEVE_TEMP).transform;
			itemList_[i].obj.transform.localPosition = Vector3.zero;
		}

		// キャッシュのリフレッシュ
		objCache_.Clear();
		for(int i = 0;i < getChildObject((int)eObjects.DAILY_OR_ACHIEVE_TEMP).transform.childCount;++i)
		{
			objCache_.Add(getChildObject((int)eObjects.DAILY_OR_ACHIEVE_TEMP).transform.GetChild(i).gameObject);
		}
	}

	/*=========================================================================*/
	/*  公開用                                                                 */
	/*=========================================================================*/
	/// <summary>
	/// Set the window active enable. アクティブつけたり消したり
	/// </summary>
	/// <param name="enable">If set to <c>true</c> enable.</param>
	public void SetActive(eType type,bool enable)
	{
		if(enable)
		{
			// Opening fills itemDataList_ and builds the rows for the chosen type before showing
			// the window; closing only hides it.
			switch(type)
			{
				case eType.DAILY:
					SetupDairyMissionData();
					SwitchDailyAchieve("option_diary_panel",string.Empty + UserInfo.dailyMissonList.Day,enable);
					break;
				case eType.CHALLENGE:
					SetupAchieveData();
					SwitchDailyAchieve("option_tasei_panel",string.Empty,enable);
					break;
			}
		}
		else
		{
			SwitchDailyAchieve(enable);
		}

		// Always uses the depth change, so opening raises the cockpit depth and closing resets it.
		SetActive(enable,true);
	}

	public void SetActive(bool enable,bool isDepth = true)
	{
		// isDepth false skips the cockpit depth change but still toggles the window, sets the
		// phase and, on hide, parks the rows.
		SwitchDailyAchieve(enable);

		if(isDepth)
		{	
			CockPitDepth (enable);
		}

		if(enable)
		{
			phase_ = ePhase.SELECT;
		}
		else
		{
			// Rows are parked on every hide so the next open reuses them.
			RemoveItemAll();
			phase_ = ePhase.INVALID;
		}
	}

	/// <summary>
	/// スクロールバー処理
	/// </summary>
	private void Scrollbar()
	{
		if(scrollBar_ == null)
		{
			return;
		}

		// The arrow manager is created on the first SELECT update, after initialize has resolved
		// the scroll bar, and is reused afterwards.
		if(arrowMng_ == null)
		{
			arrowMng_ = new ScrollViewArrowMng();
			arrowMng_.SetObject(getChildObject((int)eObjects.CURSOR_UP),getChildObject((int)eObjects.CURSOR_DW),getChildObject((int)eObjects.DAILY_OR_ACHIEVE_VIEW).GetComponent<UIScrollView>(),scrollBar_);
		}
		arrowMng_.UpdateArrow();
	}

	/// <summary>
	/// 文言の設定
	/// </summary>
	private void SetupText()
	{

		// Only one window gets close-button text, labelled with the message "common" 4.
		GameObject[] startObjects =
		{
			getChildObject((int)eObjects.DAILY_OR_ACHIEVE).transform.FindChild("option_d_win").gameObject,
		};

		for(int i = 0;i < startObjects.Length;++i)
		{
			SetupTextButtonClose(startObjects[i],Message.Instance.getMessage("common",4));
		}
	}

	/*=========================================================================*/
	/* SE                                                                      */
	/*=========================================================================*/
	private void PlaySEInput()
	{
		SystemRoot.SoundManagerScript.SePlay( SoundManager.eSe.BUTTON_INPUT ,(float)1.0 );
	}

	private void PlaySECancel()
	{
		SystemRoot.SoundManagerScript.SePlay( SoundManager.eSe.BUTTON_CANCEL ,(float)1.0 );
	}

	private void PlaySEWindowOpen()
	{
		SystemRoot.SoundManagerScript.SePlay( SoundManager.eSe.WINDOW_OPEN ,(float)1.0 );
	}
}

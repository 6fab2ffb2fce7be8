/*
 * Shows a scrollable list of event items that can be bought with event points, and handles the
 * detail and exchange taps from each row. Init must run before the first frame, because Update
 * uses the arrow manager that Init creates. Init fills the labels, builds one row per trade item
 * and wires each row's callbacks back to this view. An exchange sends a network request. On
 * success the view shows a result dialog, or refreshes at once, and then redraws the point total
 * and every row. If the event has ended, it shows a notice that closes the view.
 */
using System;
using System.Collections.Generic;
using message;
using UnityEngine;

public class PointExchangeViewController : UIBase
{
	// =======================================
	//	Public Variables
	// =======================================
	public System.Action OnFinished = null;

	//=============================
	// Editor
	//=============================

	[ObjectSet("have_eventpoint_text")]
	[SerializeField]
	private UILabel labelHaveEventPointText;

	[ObjectSet("item_change_win00_txt")]
	[SerializeField]
	private UILabel labelClose;

	[ObjectSet("have_eventpoint_label")]
	[SerializeField]
	private UILabel labelTotalPoint;

	[ObjectSet("eventpoint_item_change_win00_btn_cls")]
	[SerializeField]
	private UIButton buttonClose;

	[ObjectSet("have_eventpoint_item_icon_UItexture")]
	[SerializeField]
	private UITexture texExchangeItemIcon;

	[ObjectSet("eventpoint_item_list_grid")]
	[SerializeField]
	private UIGrid grid;

	[ObjectSet("eventpoint_item_list_panel_all")]
	[SerializeField]
	private UIScrollView scrollView;

	[ObjectSet("item_list_cursor_up", "item_list_cursor_dw")]
	[SerializeField]
	private GameObject[] goArrows;

	[SerializeField]
	private GameObject listItemPrefab;

	[SerializeField]
	private GameObject exchangeDialog;

	// =======================================
	//	Private Variables
	// =======================================
	private EventInfo eventInfo = null;

	private ScrollViewArrowMng arrowMng = null;

	/// <summary>
	/// Rows built by MakeChild; OnClickExchange looks rows up here by goods_id and ExchangedUpdate
	/// redraws each one.
	/// </summary>
	List<PointExchangeItem> items = new List<PointExchangeItem>();

	// =======================================
	//	Functions
	// =======================================
	public void Init(EventInfo _eventInfo)
	{
		eventInfo = _eventInfo;

		UIBase.SetText(labelHaveEventPointText, Message.GetMessage(e_eventui.POINTEXCHANGE_TOTALPOINT));
		UIBase.SetText(labelClose, Message.GetMessage(e_common.CLOSE));

		UIBase.SetButtonListener(buttonClose, () =>
		{
			SystemRoot.SoundManagerScript.SePlay(SoundManager.eSe.BUTTON_CANCEL);
			Close();
		});

		UIBase.SetText(labelTotalPoint, UserInfo_Event.GetPointText(eventInfo.TotalEventTradePoint));

		eventInfo.SetTexture(EventInfo.eTextureKind.PointExchange, texExchangeItemIcon);

		// Runs after SetTexture because each row is given the icon texture's mainTexture when it
		// is created.
		MakeChild(eventInfo);

		this.arrowMng = new ScrollViewArrowMng();
		this.arrowMng.SetObject(this.goArrows, this.scrollView, null);
	}

	private void Update()
	{
		this.arrowMng.UpdateArrow();
	}

	/// <summary>
	/// 子供（リスト項目）生成
	/// </summary>
	private void MakeChild(EventInfo eventInfo)
	{
		// A missing prefab, trade list or grid leaves the list without rows and raises no error.
		if (null == this.listItemPrefab)
		{
			return;
		}

		if (null == eventInfo.PointTradeItems)
		{
			return;
		}

		if (null == this.grid)
		{
			return;
		}

		foreach (PointExchangeItem c in this.items)
		{
			Destroy(c.gameObject);
		}

		foreach (apiData_PointTradeItem item in eventInfo.PointTradeItems)
		{
			PointExchangeItem inst = Instantiate<PointExchangeItem>(this.listItemPrefab, this.grid.transform);
			// A null instance is skipped, so items holds only rows that were initialised.
			if (null == inst)
			{
				continue;
			}
			inst.Init(item, this.texExchangeItemIcon.mainTexture);
			inst.OnDetail = this.OnClickDetail;
			inst.OnExchange = this.OnClickExchange;

			this.items.Add(inst);
		}
		// Asks the grid to lay out the new children on its next update.
		this.grid.repositionNow = true;
	}

	/// <summary>
	/// 詳細ウィンドウを開く
	/// </summary>
	private void OnClickDetail(int goods_id)
	{
		SystemRoot.SoundManagerScript.SePlay(SoundManager.eSe.WINDOW_OPEN);

		if (null == this.eventInfo.PointTradeItems)
		{
			return;
		}
		// The open sound has already played, so an unknown goods_id makes the sound and nothing
		// else.
		apiData_PointTradeItem item = this.eventInfo.PointTradeItems.Find(p => p.goods_id == goods_id);
		if (null == item)
		{
			return;
		}

		UserPickel pickel = null;
		// Only pickel and pickel-material goods get a detail window. For example, a type of
		// ePickel with goods_item_id 12 builds UserPickel(0, 12, 1), and other types return here.
		switch ((GameCommon.eGoodType)item.goods_item_type)
		{
			case GameCommon.eGoodType.ePickel:
			case GameCommon.eGoodType.ePickelMaterial:
				pickel = new UserPickel(0, item.goods_item_id, 1);
				break;
		}
		if (null == pickel)
		{
			return;
		}

		// The window is attached as a child of this view, so destroying the view also removes the
		// window.
		GameObject inst = NGUITools.AddChild(this.gameObject, Common.resourceLoad("Prefabs/stageselect/pickel_detail_window"));
		PickelDetail scr = inst.GetComponent<PickelDetail>();
		scr.Init(pickel);
	}

	private void OnClickExchange(int goods_id)
	{
		GameCommon.eGoodType type = GameCommon.eGoodType.eNONE;
		int num = 0;
		// Type and count are read before the request so the result dialog can show them; if no row
		// matches, they stay eNONE and 0.
		PointExchangeItem targeItem = this.items.Find(p => p.Item.goods_id == goods_id);
		if(null != targeItem)
		{
			type = (GameCommon.eGoodType)targeItem.Item.goods_item_type;
			num  = targeItem.Item.get_item_count;
		}

		//交換
		SystemRoot.Network_Ctrl_.EventPointItemExchange(this.eventInfo.EventID, goods_id);
		// Error codes other than the two handled below leave the view unchanged.
		SystemRoot.Network_Ctrl_.OnConnectFinished = (errorCode) =>
		{
			switch (errorCode)
			{
				case ENetworkCode.eErrorId_None:
					{
						//ここまできたら交換成功
						PointExchangeDialog dialog = null;
						if (null != this.exchangeDialog)
						{
							dialog = Instantiate<PointExchangeDialog>(this.exchangeDialog, this.transform);
							dialog.Init(goods_id, type, targeItem.Item.goods_item_id, num, targeItem.Item.get_message);
							dialog.OnDetail = this.OnClickDetail;
						}

						// With a dialog, the refresh waits until the dialog finishes; without a
						// dialog prefab, the view refreshes at once.
						if (null != dialog)
						{
							dialog.OnFinished = ExchangedUpdate;
						}
						else
						{
							ExchangedUpdate();
						}
						break;
					}
				case ENetworkCode.eErrorId_EventTimeOver:
					{
						// When the event has ended, the notice is parented to this view and calls
						// Close once it finishes.
						CommonDialog dialog = GameCommon.CreateCommonDialogClose(string.Empty, Message.GetMessage(e_eventui.EVENT_END), this.gameObject, true, this.gameObject.layer);
						dialog.IsAutoDestroy = true;
						dialog.OnFinished = Close;
						break;
					}
			}
		};
	}

	/// <summary>
	/// 交換後の更新
	/// </summary>
	private void ExchangedUpdate()
	{
		// Re-reads TotalEventTradePoint from eventInfo, then lets each row redraw itself against
		// the new state.
		UIBase.SetText(this.labelTotalPoint, UserInfo_Event.GetPointText(this.eventInfo.TotalEventTradePoint));

		foreach (PointExchangeItem i in this.items)
		{
			i.UpdateView();
		}
	}


	private void Close()
	{
		// Clearing the callback after the call keeps a repeated Close from invoking it again.
		if(null != OnFinished)
		{
			OnFinished();
			OnFinished = null;
		}

		Destroy(this.gameObject);
	}
}

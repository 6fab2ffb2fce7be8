/*
 * One row in the point-exchange list for a single apiData_PointTradeItem. It shows the reward, the
 * point cost (red when the player cannot afford it), the time left and the exchanges left, plus an
 * exchange button. Init caches the data, wires the callbacks and starts a coroutine that refreshes
 * the time text and button state every second. The exchange and detail taps only raise OnExchange
 * and OnDetail with a goods ID, so the owner does the actual work. The owner should call
 * UpdateView after points change.
 */
using System;
using System.Collections;
using UnityEngine;

/// <summary> 交換アイテム </summary>
public class PointExchangeItem : UIBase
{
	public Action<int> OnExchange;
	public Action<int> OnDetail;

	[ObjectSet("eventpoint_item_list_time_limit_label")]
	[SerializeField] private UILabel labelTimeLimit;
	[ObjectSet("eventpoint_item_list_numtimes_limit_label")]
	[SerializeField] private UILabel labelExchangeLimit;

	[ObjectSet("eventpoint_item_change_cost_icon_UItexture")]
	[SerializeField] private UITexture texChangeCostIcon;
	[ObjectSet("eventpoint_item_change_cost_label")]
	[SerializeField] private UILabel labelCost;
	
	[ObjectSet("eventpoint_item_change_txt")]
	[SerializeField] private UILabel labelExhange;
	[ObjectSet("eventpoint_item_change_btn")]
	[SerializeField] private UIButton buttonExchange;

	[ObjectSet("")]
	[SerializeField] private ViewItemCommon viewItem;

	private Color defaultCostColor;
	private Coroutine coUpdate;
	
	private EventInfo eventInfo;

	/// <summary> 対象データの度据え(キャッシュ用) </summary>
	public apiData_PointTradeItem Item { get; private set; }

	/// <summary> 初期化 </summary>
	public void Init(apiData_PointTradeItem data, Texture texExchangeItemIcon)
	{
		Item = data;

		// The label's original color is saved so UpdateView can restore it after tinting the cost
		// red.
		defaultCostColor = labelCost != null ? labelCost.color : Color.black;

		UIBase.SetText(labelExchangeLimit, Message.GetMessage(message.e_eventui.POINTEXCHANGE_EXCHANGE));

		// With null data, the view update and button listeners are skipped, but the coroutine
		// still starts; its helpers then return early.
		eventInfo = Item != null ? EventListMng.GetEventInfo(Item.event_id) : null;

		if(Item != null)
		{
			UpdateView();

			// 詳細を見る
			if(buttonExchange != null)
			{
				UIBase.SetButtonListener(buttonExchange, () =>
				{
					SystemRoot.SoundManagerScript.SePlay(SoundManager.eSe.BUTTON_INPUT, 1.0f);
					
					if(OnExchange != null)
					{
						// Only the goods ID is reported; performing the exchange is left to the
						// OnExchange handler.
						OnExchange(Item.goods_id);
					}
				});
			}
			if(viewItem != null)
			{
				viewItem.OnDetail = (goodsId) =>
				{
					if(OnDetail != null)
					{
						OnDetail(goodsId);
					}
				};
			}
		}

		// アイテム画像
		if(texChangeCostIcon != null)
		{
			texChangeCostIcon.mainTexture = texExchangeItemIcon;
		}

		// Stopping the previous coroutine means repeated Init calls keep only one one-second loop
		// running.
		if(coUpdate != null)
		{
			StopCoroutine(coUpdate);
		}
		coUpdate = StartCoroutine(Update1Seconds());
	}

	/// <summary> 表示更新 </summary>
	public void UpdateView()
	{
		if(Item == null)
		{
			return;
		}
		
		eventInfo = EventListMng.GetEventInfo(Item.event_id);
		// The item is affordable when total points are at least the cost; for example, 500 points
		// against a cost of 300 is true. A missing event counts as unaffordable.
		var isEnableTrade = eventInfo != null ? eventInfo.TotalEventTradePoint >= Item.consume_event_point : false;

		// 報酬アイテム
		if (viewItem != null)
		{
			viewItem.Init(Item.goods_id, (GameCommon.eGoodType)Item.goods_item_type, Item.goods_item_id, Item.get_item_count);
		}
		// 消費イベントポイント
		UIBase.SetText(labelCost, Item.consume_event_point > 0 ? UserInfo_Event.GetPointText(Item.consume_event_point) : "-");
		// イベントポイントで交換できる場合はイベントポイントの色自体変えない
		// イベントポイントで交換できない場合のみ強調するために赤色にする
		UIBase.SetTextColor(labelCost, 
			Item.consume_event_point == 0 || isEnableTrade ? defaultCostColor : Color.red);

		UpdateDate();

		// 交換上限
		UIBase.SetText(labelExchangeLimit ,string.Format(Message.GetMessage(message.e_common.REST), Item.RestExchangeCount) + Message.GetMessage(message.e_common.SHOP_ONLYONCE));


		UpdateButton();
	}

	/// <summary> 1秒更新 </summary>
	private IEnumerator Update1Seconds()
	{
		// Loops until stopped by Init or until Unity stops it when the object is disabled or
		// destroyed.
		while(true)
		{
			UpdateDate();

			UpdateButton();
			
			yield return new WaitForSeconds(1.0f);
		}
	}

	private void UpdateDate()
	{
		if(Item == null)
		{
			return;
		}


		// 交換期限
		JapaneseTimeSpan	Rest			= new JapaneseTimeSpan();

		// Time left is the item's end date minus the server time. When the span fits the week unit
		// and its days are not a whole number of weeks (for example, 10 days, since 10 % 7 = 3),
		// the largest unit is capped at days. Otherwise, for example at 14 days, no cap is
		// applied.
		TimeSpan	RestDate	= Item.EndDate - Common.nowServerTime;
		if( JapaneseTimeSpan.GetFitTimeUnit(RestDate, eTimeUnit.EnumMax) == eTimeUnit.Week )
		{
			if( 0 != (RestDate.Days % JapaneseTimeSpan.sc_iDaysPerWeek) )
			{
				Rest.SetTime_MaxMin(RestDate, eTimeUnit.Day, eTimeUnit.Second);
			}
			else
			{
				Rest.SetTime_MaxMin(RestDate, eTimeUnit.EnumMax, eTimeUnit.Second);
			}
		}
		else
		{
			Rest.SetTime_MaxMin(RestDate, eTimeUnit.EnumMax, eTimeUnit.Second);
		}

		UIBase.SetText(labelTimeLimit ,string.Format(Message.GetMessage(message.e_common.REST), Rest.GetTimeAndUnitString()));
	}

	private void UpdateButton()
	{
		if(Item == null)
		{
			return;
		}
		if(eventInfo == null)
		{
			return;
		}
		
		// Uses the eventInfo cached by Init or UpdateView, so a change in points shows here only
		// after the next UpdateView.
		var isEnableTrade = eventInfo != null ? eventInfo.TotalEventTradePoint >= Item.consume_event_point : false;

		if(buttonExchange != null)
		{
			// Enabled only for a cost above zero that is affordable while the item is open, so
			// zero-cost items are never exchangeable; checking every second lets the open state
			// change without a new Init.
			buttonExchange.isEnabled = 0 < Item.consume_event_point && isEnableTrade && Item.IsOpen;
		}
	}
}

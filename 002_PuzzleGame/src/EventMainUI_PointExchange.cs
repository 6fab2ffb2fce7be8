/*
 * Shows the player's total event trade points on the event main screen and opens the
 * point-exchange shop from a button. Init fills the fixed labels and the item icon, wires the shop
 * button and ends with UpdateView, so the button state and point text match the event when the
 * panel opens. GoShop opens the shop only when every check passes: the prefab is set, the event is
 * open and it has trade items. The bShopShowing flag blocks a second shop while one is showing,
 * and the shop's OnFinished callback refreshes this panel and clears the flag.
 */
using UnityEngine;

/// <summary> ポイント交換 </summary>
public class EventMainUI_PointExchange : EventMainUIBase
{
	#region static variable

	[ObjectSet("ranking6_title_label")]					[SerializeField] private UILabel		labelTitleLabel;
	[ObjectSet("event_menu_reward_btn_txt")]			[SerializeField] private UILabel		labelGoEventShop;
	[ObjectSet("ranking6_have_eventpoint_label")]		[SerializeField] private UILabel		labelCurrentTotalPoint;
	[ObjectSet("ranking6_have_eventpoint_item_icon_UItexture")]	[SerializeField] private UITexture		texItem;
	[ObjectSet("ranking6_eventpoint_change_btn")]		[SerializeField] private UIButton		buttonGoToShop;
	[SerializeField] private GameObject itemExchangeViewPrefab;
	#endregion

	// ショップ表示中かどうか
	private bool bShopShowing = false;

	/// <summary> 初期化 </summary>
	public override void Init(EventInfo eventInfo)
	{
		base.Init(eventInfo);
		
		UIBase.SetText(labelTitleLabel, Message.GetMessage(message.e_eventui.POINTEXCHANGE_TOTALPOINT));
		UIBase.SetText(labelGoEventShop, Message.GetMessage(message.e_eventui.POINTEXCHANGE_GOTOSHOP));

		eventInfo.SetTexture(EventInfo.eTextureKind.PointExchange, texItem);
		// ショップ
		UIBase.SetButtonListener(buttonGoToShop, OnClickShop);

		UpdateView(eventInfo);
	}

	/// <summary> 表示更新 </summary>
	public override void UpdateView(EventInfo eventInfo)
	{
		// ボタン
		if(buttonGoToShop != null)
		{
			// Runs before the null return below, so a null event disables the button instead of
			// leaving it in its old state.
			buttonGoToShop.isEnabled = eventInfo != null && eventInfo.IsOpen(3);
		}
		
		if(eventInfo == null)
		{
			return;
		}
		
		// Reached only with a non-null event; with a null event the point label keeps its previous
		// text.
		UIBase.SetText (labelCurrentTotalPoint, UserInfo_Event.GetPointText(eventInfo.TotalEventTradePoint));
	}

	/// <summary> ショップボタン押下 </summary>
	private void OnClickShop()
	{
		// The click sound plays only when the shop actually opened; a failed attempt stays silent
		// apart from any dialog GoShop shows.
		if(GoShop())
		{
			SystemRoot.SoundManagerScript.SePlay(SoundManager.eSe.BUTTON_INPUT, 1.0f);
		}
	}

	/// <summary> ショップへ </summary>
	public bool GoShop()
	{
		if(itemExchangeViewPrefab == null)
		{
			return false;
		}
		// Looks the event up again by eventId instead of reusing the info given to Init, so the
		// open check uses the event's current state.
		EventInfo eventInfo = EventListMng.GetEventInfo(eventId);
		if(eventInfo == null || !eventInfo.IsOpen(3))
		{
			return false;
		}

		if(eventInfo.PointTradeItems == null || eventInfo.PointTradeItems.Count <= 0)
		{
			// An empty or missing trade list shows a closable message dialog that destroys itself,
			// and no shop is created.
			var dialog = GameCommon.CreateCommonDialogClose(
				string.Empty, Message.GetMessage(message.e_eventui.POINTEXCHANGE_ITEM_NOTFOUND), gameObject, true);
			dialog.IsAutoDestroy = true;
			return false;
		}
		// A second click while the shop is showing does nothing, so only one shop instance can
		// exist at a time.
		if(bShopShowing)
		{
			return false;
		}

		// The shop is created under this panel's parent, so it sits next to this panel rather than
		// inside it.
		var viewController = BehaviourBase.Instantiate<PointExchangeViewController>(itemExchangeViewPrefab, transform.parent);
		if(viewController != null)
		{
			viewController.Init(eventInfo);
			viewController.OnFinished = () =>
			{
				// Fetches fresh event info so points spent in the shop show up in the total label
				// once the shop closes.
				UpdateView(EventListMng.GetEventInfo(eventId));

				bShopShowing = false;
			};
		}

		// The flag is set after instantiation; only OnFinished resets it.
		bShopShowing = true;

		return true;
	}
}

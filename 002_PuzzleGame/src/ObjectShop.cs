/*
 * Runs the shop as a phase machine that ResetPhase starts and update advances; the store callbacks
 * only store their results in fields. The server list is cut to visible items, then to products
 * the store reports, and one button is built per product. A tap starts the store purchase. On
 * success, the receipt goes to the server, and only after that reply is the purchase finished and
 * the gem count refreshed. Errors and the stop flag go through OpenDialog, which remembers which
 * phase to resume once the dialog is answered.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Gem shop window. It lists the server's gem products (shop/listAll) that the store also sells,
/// buys one through PurchaseManager, hands the receipt to the server (shop/buy) and then
/// consumes the purchase. Buttons are the products (ITEM_TOP + index) and Back.
/// </summary>
public class ObjectShop : ManageObject
{
	public enum eButtonId
	{
		/// <summary>
		/// Product buttons use ITEM_TOP + index, so the index is recovered by subtracting ITEM_TOP.
		/// </summary>
		Back = 9000,
		ITEM_TOP,
	}

	private enum ePhase
	{
		ListInit = 0,
		ListWait,
		ProductWait,
		Select,
		BuyWait,
		BuyNetWait,
		CloseWait,
		DialogWait,
		End,
	}

	private enum eObject
	{
		GRID = 0,
		BTN_BACK,
	}

	private string[] objectNameList = {
		"shop_item_grid",
		"shop_back_btn",
	};

	private static readonly string ITEM_PREFAB = "Prefabs/shop/gem_shop_item";

	public int OffsetPanelDepth { get; set; }
	public bool IsCockpit { get; set; }

	/// <summary>
	/// Starts at End, so isEnd is true until ResetPhase opens the shop.
	/// </summary>
	private ePhase phase_ = ePhase.End;
	private List<CAPIData_ShopItem> itemList_ = new List<CAPIData_ShopItem>();
	private List<GameObject> itemObject_ = new List<GameObject>();
	/// <summary>
	/// Index into itemList_ of the product being bought, or -1 when there is none.
	/// </summary>
	private int selectIndex_ = -1;
	private PurchaseInfo purchase_ = null;
	private EPurchaseResult result_;
	/// <summary>
	/// Set by ReceiveBuy and ReceiveClose, and cleared before each store call so BuyWait and
	/// CloseWait wait for the matching reply.
	/// </summary>
	private bool answered_ = false;
	private CommonDialog dialog_ = null;
	private ePhase afterDialog_ = ePhase.Select;

	public override void initialize()
	{
		setChildObjectList(objectNameList);
		// With IsCockpit set, the message carries the Cockpit scene id; otherwise it carries -1.
		ButtonMessage.Attach(getChildObject((int)eObject.BTN_BACK), (int)eButtonId.Back, -1, IsCockpit ? (int)define.eScenes.Cockpit : -1);
	}

	/// <summary>
	/// Opens the shop from its start.
	/// </summary>
	public void ResetPhase()
	{
		UIPanel panel = getGameObject().GetComponent<UIPanel>();
		if (panel != null)
		{
			panel.depth = OffsetPanelDepth;
		}
		getGameObject().SetActive(true);
		selectIndex_ = -1;
		isClose_ = false;
		phase_ = ePhase.ListInit;
		if (GameCommon.IsPurchaseStop)
		{
			// OpenDialog replaces ListInit with DialogWait, so the list is never loaded and the
			// shop ends after the dialog.
			OpenDialog(message.e_common.SHOP_NO_PURCHASE, ePhase.End);
		}
	}

	public override bool isEnd()
	{
		return phase_ == ePhase.End;
	}

	public override void receiveButtonMessage(int sceneId, int buttonId, int subId)
	{
		// Taps count only in Select, so presses during loading, buying or a dialog are dropped.
		if (phase_ != ePhase.Select)
		{
			return;
		}
		if (buttonId == (int)eButtonId.Back)
		{
			phase_ = ePhase.End;
			return;
		}
		// Example: button id 9003 gives index 2.
		int index = buttonId - (int)eButtonId.ITEM_TOP;
		if (index >= 0 && index < itemList_.Count)
		{
			selectIndex_ = index;
			answered_ = false;
			PurchaseManager.BuyStart(itemList_[index].product_id, ReceiveBuy);
			phase_ = ePhase.BuyWait;
		}
	}

	public override void update()
	{
		switch (phase_)
		{
		case ePhase.ListInit:
			SystemRoot.Network_Ctrl_.ShopListAll();
			phase_ = ePhase.ListWait;
			break;

		case ePhase.ListWait:
			if (!SystemRoot.Network_Ctrl_.NetworkConnect_END())
			{
				break;
			}
			List<CAPIData_ShopItem> list = SystemRoot.Network_Ctrl_.paramReceiveShop.shop.list;
			itemList_ = (list != null) ? list.FindAll(x => x.is_visible != 0) : new List<CAPIData_ShopItem>();
			// ProductWait has no case in update; ReceiveProductList moves the phase on to Select
			// or to a dialog.
			PurchaseManager.GetList(itemList_.ConvertAll(x => x.product_id).ToArray(), ReceiveProductList);
			phase_ = ePhase.ProductWait;
			break;

		case ePhase.BuyWait:
			if (!answered_)
			{
				break;
			}
			if (result_ == EPurchaseResult.eSUCCESS)
			{
				CAPIData_Shop shop = SystemRoot.Network_Ctrl_.paramSendShop.shop;
				shop.purchase_item_id = itemList_[selectIndex_].id;
				shop.product_id = purchase_.productID;
				// receipt_info is sent as the receipt and receipt as the signature.
				shop.receipt = purchase_.receipt_info;
				shop.signature = purchase_.receipt;
				shop.price = itemList_[selectIndex_].price;
				shop.platform = Network_Cmn.GetPlatformID();
				SystemRoot.Network_Ctrl_.ShopBuy();
				phase_ = ePhase.BuyNetWait;
			}
			else if (result_ == EPurchaseResult.eCANCEL)
			{
				phase_ = ePhase.Select;
			}
			else
			{
				// Any result other than success or cancel shows the no-purchase dialog, then
				// returns to Select.
				OpenDialog(message.e_common.SHOP_NO_PURCHASE, ePhase.Select);
			}
			break;

		case ePhase.BuyNetWait:
			if (!SystemRoot.Network_Ctrl_.NetworkConnect_END())
			{
				break;
			}
			answered_ = false;
			// Called after the server reply whatever it says; ReceiveClose ignores its result.
			PurchaseManager.BuyFinish(purchase_, ReceiveClose);
			phase_ = ePhase.CloseWait;
			break;

		case ePhase.CloseWait:
			if (answered_)
			{
				SystemRoot.SceneManagerScript.UpdateJem();
				phase_ = ePhase.Select;
			}
			break;

		case ePhase.DialogWait:
			// A null dialog counts as answered, so the phase moves on at once.
			if (dialog_ == null || dialog_.Result != CommonDialog.eResult.NON)
			{
				if (dialog_ != null)
				{
					dialog_.Destroy();
					dialog_ = null;
				}
				phase_ = afterDialog_;
			}
			break;
		}
	}

	private void OpenDialog(message.e_common id, ePhase next)
	{
		dialog_ = GameCommon.CreateCommonDialogClose(string.Empty, Message.GetMessage(id), getGameObject(), true);
		afterDialog_ = next;
		phase_ = ePhase.DialogWait;
	}

	/// <summary>
	/// Keeps the products the store also has and makes a button for each.
	/// </summary>
	private void ReceiveProductList(ProductInfo[] products)
	{
		foreach (GameObject obj in itemObject_)
		{
			Object.Destroy(obj);
		}
		itemObject_.Clear();
		if (products == null)
		{
			OpenDialog(message.e_common.SHOP_NO_PURCHASE, ePhase.End);
			return;
		}

		// Keeps only items whose product_id the store returned, in the server's order.
		itemList_ = itemList_.FindAll(x => System.Array.Exists(products, p => p.productID == x.product_id));
		GameObject grid = getChildObject((int)eObject.GRID);
		for (int i = 0; i < itemList_.Count; ++i)
		{
			// Buttons go under the grid when it exists, otherwise under the window itself.
			GameObject obj = NGUITools.AddChild((grid != null) ? grid : getGameObject(), Resources.Load(ITEM_PREFAB) as GameObject);
			ProductInfo product = System.Array.Find(products, p => p.productID == itemList_[i].product_id);
			UILabel label = obj.GetComponentInChildren<UILabel>();
			if (label != null)
			{
				label.text = itemList_[i].name + " " + product.priceText;
			}
			ButtonMessage.Attach(obj, (int)eButtonId.ITEM_TOP + i, -1, IsCockpit ? (int)define.eScenes.Cockpit : -1);
			itemObject_.Add(obj);
		}
		phase_ = ePhase.Select;
	}

	private void ReceiveBuy(EPurchaseResult result, PurchaseInfo info)
	{
		result_ = result;
		purchase_ = info;
		answered_ = true;
	}

	private void ReceiveClose(EPurchaseResult result, PurchaseInfo info)
	{
		answered_ = true;
	}
}

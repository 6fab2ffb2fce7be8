/*
 * Reward popup logic. Init clears the item name and hides both icon widgets, then SetItem fills
 * the icon and name for the good type. After that the title labels and the get message are set,
 * the window tween plays and the close button is wired. IsFinished stays false until the close
 * button is pressed; OnClickClose then sets it and hides the object, so callers can poll it to
 * know when the dialog was dismissed.
 */
using UnityEngine;

public class PuzzleResult_RewardGetDialog : UIBase
{
	//--------------------------
	// public メンバー変数
	public bool IsFinished { get; private set; }

	//--------------------------
	// private メンバー変数
	[ObjectSet("reward_get_title_s", "reward_get_title")] [SerializeField] UILabel[] labelTitles = null;
	[ObjectSet("reward_get_msg")] [SerializeField] UILabel labelGetMessage = null;
	[ObjectSet("reward_get_item_name")] [SerializeField] UILabel labelGetItemName = null;
	[ObjectSet("reward_get_win")] [SerializeField] TweenPosition tweenGetWin = null;
	[ObjectSet("reward_get_close_btn")] [SerializeField] UIButton buttonClose = null;
	[ObjectSet("reward_get_item_icon")] [SerializeField] UISprite spriteGetItemIcon = null;
	[ObjectSet("item_icon_texture")][SerializeField] UITexture textureIcon = null;

	//--------------------------
	// public メソッド

	//--------------------------
	// メソッド
	public void Init(string titleMsg, GameCommon.eGoodType goodType, int itemId, int num)
	{
		// テキスト設定
		UIBase.SetText(labelGetItemName, "");

		// Both icons start hidden so only the one matching the good type is shown again. A type
		// SetItem does not handle leaves both icons hidden and the name empty.
		if (spriteGetItemIcon != null) spriteGetItemIcon.gameObject.SetActive(false);
		if (textureIcon != null) textureIcon.gameObject.SetActive(false);

		// 表示物設定
		SetItem(goodType, itemId, num);

		// 種類名
		foreach (UILabel label in labelTitles)
			UIBase.SetText(label, titleMsg);
		// 取得メッセージ文設定
		UIBase.SetText(labelGetMessage, Message.Instance.getMessage("questionnaire",17));		

		// アニメーション開始
		if (tweenGetWin != null)
			tweenGetWin.PlayForward();

		// ボタンを押すことでアニメーション終了するように登録
		UIBase.SetButtonListener(buttonClose, OnClickClose);

		// Reset on every Init, so a reused dialog reports unfinished until its close button is
		// pressed again.
		IsFinished = false;
	}
	/// <summary>
	/// アイテム設定
	/// </summary>
	void SetItem(GameCommon.eGoodType goodType, int itemId, int num)
	{
		// Gold, stone, drop and ticket use the atlas sprite; the pickel types and furniture load
		// into the texture widget instead. The name label is set even when the matching icon
		// widget is null.
		switch (goodType)
		{
		case GameCommon.eGoodType.eGold:
			if (spriteGetItemIcon != null)
			{
				spriteGetItemIcon.spriteName = "item_gold";
				spriteGetItemIcon.gameObject.SetActive(true);
			}
			// Gold formats num into a message template. The other types append " ×" + num + a
			// counter, so stone with num 3 ends in "×3個".
			UIBase.SetText(labelGetItemName, string.Format(Message.Instance.getMessage("decoration",10), num));
			break;
		case GameCommon.eGoodType.eStone:
			if (spriteGetItemIcon != null)
			{
				spriteGetItemIcon.spriteName = "item_stone";
				spriteGetItemIcon.gameObject.SetActive(true);
			}
			UIBase.SetText(labelGetItemName, Message.Instance.getMessage("decoration", 11) + " ×" + num + "個");
			break;
		case GameCommon.eGoodType.eDROP:
			if (spriteGetItemIcon != null)
			{
				spriteGetItemIcon.spriteName = "item_shizuku";
				spriteGetItemIcon.gameObject.SetActive(true);
			}
			UIBase.SetText(labelGetItemName, Message.Instance.getMessage("decoration", 12) + " ×" + num + "個");
			break;
		case GameCommon.eGoodType.ePickel:
		// Both pickel types share one branch, loading the small image for itemId.
		case GameCommon.eGoodType.ePickelMaterial:
			if (textureIcon != null)
			{
				textureIcon.gameObject.SetActive(true);
				GameCommon.ChangePickelImage(textureIcon, itemId, AssetManager.ePicType.Small, true);
			}
			UIBase.SetText(labelGetItemName, UserPickel.GetPickelName(itemId) + " ×" + num + "個");
			break;
		case GameCommon.eGoodType.eFurniture:
			if (textureIcon != null)
			{
				DecorationDataList ddl = DecorationDataList.Instance;
				textureIcon.gameObject.SetActive(true);
				ddl.SetIconTexture(itemId, textureIcon);
			}
			string message = DecorationDataList.Instance.GetFurnitureName(itemId) + " ×" + num + "個";	
			UIBase.SetText(labelGetItemName, message);
			break;
		case GameCommon.eGoodType.eTicket:
			// When no ticket info exists for itemId, nothing is set, so the dialog shows only the
			// title and message.
			TicketInfo info = TicketListMng.GetTicketInfo(itemId);
			if (info != null)
			{
				if (spriteGetItemIcon != null)
				{
					spriteGetItemIcon.spriteName = "item_coupon";
					spriteGetItemIcon.gameObject.SetActive(true);
				}
				// Tickets use the 枚 counter instead of 個.
				UIBase.SetText(labelGetItemName, info.strName + " ×" + num + "枚");
			}
			break;
		}
	}

	//--------------------------
	// private メソッド

	// 閉じるボタンを押した時のコールバック
	void OnClickClose()
	{
		// IsFinished is set before the object is hidden, so a poller sees it true once the dialog
		// closes.
		IsFinished = true;
		gameObject.SetActive(false);
	}
}

/*
 * Dialog shown after a point exchange. It displays the obtained item, a fixed message, the
 * caller's message and an OK button. Taps on item details are forwarded through OnDetail. OK plays
 * a sound, calls OnFinished and destroys the dialog, and bDestroy ensures this happens only once.
 */
using System;
using UnityEngine;

public class PointExchangeDialog : UIBase
{
	public Action OnFinished;
	public Action<int> OnDetail;

	[ObjectSet("eventpoint_item_change_win01_message_label01")]
	[SerializeField] private UILabel labelFixMessage;
	[ObjectSet("eventpoint_item_change_win01_message_label02")]
	[SerializeField] private UILabel labelExchangeMessage;
	[ObjectSet("eventpoint_item_change_win01_txt")]
	[SerializeField] private UILabel labelClose;
	[ObjectSet("eventpoint_item_change_win01_OK_button")]
	[SerializeField] private UIButton btnClose;

	[ObjectSet("eventpoint_item_get")]
	[SerializeField] private ViewItemCommon viewItem;
	
	private bool bDestroy = false;

	/// <summary> 初期化 </summary>
	/// <param name="itemId"> アイテムID </param>
	/// <param name="itemCount"> アイテム数 </param>
	/// <param name="strMessage"> メッセージ </param>
	public void Init(int goodsId, GameCommon.eGoodType goodsType, int itemId, int itemCount, string strMessage)
	{
		// Cleared on every Init, so a reused dialog can close again.
		bDestroy = false;

		if(viewItem != null)
		{
			viewItem.Init(goodsId, goodsType, itemId, itemCount);
			// OnDetail is read at tap time, so the caller may assign it after Init.
			viewItem.OnDetail = (goods_id) =>
			{
				if(OnDetail != null)
				{
					OnDetail(goods_id);
				}
			};
		}

		UIBase.SetText(labelFixMessage,		Message.GetMessage(message.e_eventui.POINTEXCHANGE_EXCHANGED));
		UIBase.SetText(labelExchangeMessage,strMessage);
		UIBase.SetText(labelClose, 			Message.GetMessage(message.e_common.OK));

		UIBase.SetButtonListener(btnClose, () =>
		{
			// Destroy takes effect at the end of the frame, so this flag stops repeated taps from
			// running OnFinished more than once.
			if(bDestroy)
			{
				return;
			}
			SystemRoot.SoundManagerScript.SePlay(SoundManager.eSe.BUTTON_INPUT, 1.0f);

			bDestroy = true;
			if(OnFinished != null)
			{
				OnFinished();
			}
			Destroy(gameObject);
		});
	}
}

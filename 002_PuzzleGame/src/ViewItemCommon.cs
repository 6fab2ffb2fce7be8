/*
 * UI item view that fills an icon, name and rarity through GameCommon.SetItemIcon. For pickel
 * goods types it also shows a detail button that reports the goods id through OnDetail.
 */
using UnityEngine;

public class ViewItemCommon : UIBase {

	[ObjectSet("eventpoint_item_get_sprite"), SerializeField]
	private UISprite			spriteItemIcon;

	[ObjectSet("eventpoint_item_get_texture"), SerializeField]
	private UITexture			texItemIcon;

	[ObjectSet("eventpoint_item_get_detail_btn"), SerializeField]
	private UIButton    		buttonDetail;

	[ObjectSet("gacha_item_win_rarity"), SerializeField]
	private UISprite			spriteRarity;

	[ObjectSet("eventpoint_item_get_lname_label"), SerializeField]
	private UILabel				labelItemName;

	public System.Action<int> OnDetail;

	public ViewItemCommon(){
	}

	public void Init( int goodsId, GameCommon.eGoodType goodsType, int itemId, int count )
	{
		GameCommon.SetItemIcon(
				goodsType,
				itemId,
				count,
				labelItemName, 
				spriteItemIcon,
				texItemIcon,
				spriteRarity);

		// Only the ePickel and ePickelMaterial types show the button; every other type hides it.
		// The click plays the button sound and passes goodsId, not itemId, to OnDetail, which may
		// be null.
		if (buttonDetail != null) {
			switch (goodsType) {
			default:
				buttonDetail.gameObject.SetActive (false);
				break;
			case GameCommon.eGoodType.ePickel:
			case GameCommon.eGoodType.ePickelMaterial:
				buttonDetail.gameObject.SetActive (true);
				SetButtonListener (buttonDetail, () => {
					SystemRoot.SoundManagerScript.SePlay (SoundManager.eSe.BUTTON_INPUT);
					if (OnDetail != null) {
						OnDetail.Invoke (goodsId);
					}
				});
				break;
			}
		}
	}
}

/*
 * Fills the daily login bonus board from UserInfo.LoginBonus for LoginBonus_Base. Setup marks the
 * entries already stamped and gives each reward a sprite name or rarity by goods type. It then
 * writes the entries into the uiData_ slots and shows the board. The overrides turn newStamp into
 * a stamp index and an item index, and that item drives the dialog. Once newStamp reaches the data
 * count, the last entry is used.
 */
using UnityEngine;

public class LoginBonus : LoginBonus_Base
{
	protected override int	STAMP_ORLATER { get {return 20;} }

	string[] objectNameList = {
		"loginbonus_item_list",
		"dialog_panel",
		"dialog_item_image",
		"dialog_item_image_tex",
		"dialog_item_name",
		"dialog_item_index",
		"dialog_item_num",
		"dialog_rarity_n",
		"dialog_rarity_hn",
		"dialog_rarity_r",
		"dialog_rarity_hr",
		"dialog_rarity_sr",
		"dialog_text",
		"loginbonus_num",
		"stamp_skip_tap",
		"loginbonus",
		"loginbonus_event",
		"loginbonus_text1",
		"loginbonus_text2",
		"loginbonus_text3",
		"loginbonus_text4",
		"loginbonus_text5",
		"loginbonus_but_text",
		"loginbonus_num21",
		"Texture_event"
	};

	UILabel dayLoginNum_ = null;
	LoginBonusInfo loginBonusInfo_ = null;
	/// <summary>
	/// Names are registered before any child lookup; both boards start hidden and Setup shows
	/// BOARD_THIS.
	/// </summary>
	public override void initialize()
	{
		setChildObjectList(objectNameList);
		dayLoginNum_ = getChildObject((int)eObjects.LOGIN_DAILY_NUM).GetComponent<UILabel>();
		base.initialize();
		getChildObject((int)eObjects.BOARD_OTHER).SetActive(false);
		getChildObject((int)eObjects.BOARD_THIS).SetActive(false);
	}

	protected override void SetDialog()
	{
		base.SetDialog();
		// Shows the reward entry picked by GetItemIndex.
		SwitchDialog(loginBonusInfo_.data[GetItemIndex()], true);
	}

	protected override void EndProc()
	{
		base.EndProc();
		getChildObject((int)eObjects.BOARD_THIS).SetActive(false);
	}

	protected override bool IsStamp()
	{
		// No stamp when nothing new was stamped or there is no data; otherwise the base decides.
		if (loginBonusInfo_.newStamp < 1)
		{
			return false;
		}
		if (loginBonusInfo_.data.Count < 1)
		{
			return false;
		}
		return base.IsStamp();
	}

	protected override int GetStampIndex()
	{
		// newStamp counts from 1. Example: 3 gives index 2, and 0 gives -1.
		if (loginBonusInfo_.newStamp > 0)
		{
			return loginBonusInfo_.newStamp - 1;
		}
		else
		{
			return -1;
		}
	}

	protected override int GetItemIndex()
	{
		if (IsStampOrLater())
		{
			// Example: with 20 entries and newStamp 25, index 19 is used.
			return loginBonusInfo_.data.Count - 1;
		}
		else
		{
			return GetStampIndex();
		}
	}

	protected override bool IsStampOrLater()
	{
		if (loginBonusInfo_.newStamp >= loginBonusInfo_.data.Count)
		{
			return true;
		}
		return false;
	}

	protected override void Setup()
	{
		loginBonusInfo_ = UserInfo.LoginBonus;
		// Empty data returns early, leaving the board hidden.
		if (loginBonusInfo_.data.Count < 1)
		{
			return;
		}
		for (int i = 0; i < uiData_.Count; i++)
		{
			// Slots past the data get the data-less SetParameter.
			if (i > loginBonusInfo_.data.Count - 1)
			{
				SetParameter(uiData_[i]);
				continue;
			}
			// Entries whose index is below newStamp are marked stamped; newStamp 3 marks indices 0
			// to 2.
			if (loginBonusInfo_.data[i].index < loginBonusInfo_.newStamp)
			{
				loginBonusInfo_.data[i].isStanp = true;
			}

			switch ((GameCommon.eGoodType)loginBonusInfo_.data[i].type)
			{
			case GameCommon.eGoodType.eGold:
				loginBonusInfo_.data[i].spriteName = "item_gold";
				break;
			case GameCommon.eGoodType.eStone:
				loginBonusInfo_.data[i].spriteName = "item_stone";
				break;
			case GameCommon.eGoodType.eDROP:
				loginBonusInfo_.data[i].spriteName = "item_shizuku";
				break;
			case GameCommon.eGoodType.ePickel:
			case GameCommon.eGoodType.ePickelMaterial:
				// Pickel and materials, like furniture, get a rarity instead of a sprite name.
				loginBonusInfo_.data[i].rarityId = GetPickelMatRarity(loginBonusInfo_.data[i].item_id);
				break;
			case GameCommon.eGoodType.eFurniture:
				loginBonusInfo_.data[i].rarityId = GetFurnitureRarity(loginBonusInfo_.data[i].item_id);
				break;
			case GameCommon.eGoodType.eTicket:
				loginBonusInfo_.data[i].spriteName = "item_coupon";
				break;
			}

			SetParameter(uiData_[i], loginBonusInfo_.data[i]);
		}

		// The last entry moves to the final slot. Example: with 21 slots and 20 entries, slot 19
		// gets the data-less SetParameter, the label shows "20" and slot 20 shows entry 19.
		if (uiData_.Count > loginBonusInfo_.data.Count)
		{
			SetParameter(uiData_[loginBonusInfo_.data.Count - 1]);
			getChildObject((int)eObjects.LASTDAY).GetComponent<UILabel>().text = "" + loginBonusInfo_.data.Count;
			SetParameter(uiData_[uiData_.Count - 1], loginBonusInfo_.data[loginBonusInfo_.data.Count - 1]);
		}

		// The label is set only when it was found in initialize.
		if(dayLoginNum_){
			dayLoginNum_.text = "" + loginBonusInfo_.dayNum;
		}	
		getChildObject((int)eObjects.BOARD_THIS).SetActive(true);
	}
}

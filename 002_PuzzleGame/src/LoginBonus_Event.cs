/*
 * Event version of the login-bonus board: it registers its own scene object names for the eObjects
 * indices and draws rewards from the event's login-bonus info. It maps the info's new-stamp count
 * to a slot and folds overflow days into a final slot. SetEventID must be called before
 * initialize, because initialize loads the event banner and Setup reads the info by that id.
 * EndProc resets the id to -1.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class LoginBonus_Event : LoginBonus_Base
{
	private LoginBonusInfo_Event loginBonusInfo_;

	private IList<LoginBonusData> loginBonusDataList_;

	/// <summary>
	/// There are 25 names, one per eObjects value and in the same order, so index 0 is the item
	/// list and index 24 is the banner texture.
	/// </summary>
	private string[] objectNameList = new string[]
	{
		"loginbonus_item_list_event", "dialog_panel", "dialog_item_image", "dialog_item_image_tex", "dialog_item_name", "dialog_item_index", "dialog_item_num", "dialog_rarity_n", "dialog_rarity_hn", "dialog_rarity_r",
		"dialog_rarity_hr", "dialog_rarity_sr", "dialog_text", "loginbonus_num", "stamp_skip_tap_event", "loginbonus_event", "loginbonus", "loginbonus_text1", "loginbonus_text2", "loginbonus_text3",
		"loginbonus_text4_event", "loginbonus_text5_event", "loginbonus_but_text_event", "loginbonus_num21_event", "Texture_event"
	};

	private int eventId = -1;

	protected override int STAMP_ORLATER
	{
		get
		{
			return 10;
		}
	}

	public override void initialize()
	{
		// Must come before base.initialize, which resolves every widget through this list.
		this.setChildObjectList(this.objectNameList);
		base.initialize();
		this.getChildObject((int)eObjects.BOARD_OTHER).SetActive(false);
		EventListMng.GetEventInfo(this.eventId, false).SetTexture(EventInfo.eTextureKind.Banner_L, this.getChildObject((int)eObjects.TEXTURE).GetComponent<UITexture>());
		this.getChildObject((int)eObjects.BOARD_THIS).SetActive(false);
	}

	protected override bool IsStamp()
	{
		// Requires at least one new stamp and a non-empty reward list before the board is shown at
		// all.
		return this.loginBonusInfo_.newStamp >= 1 && this.loginBonusDataList_.Count >= 1 && base.IsStamp();
	}

	protected override int GetStampIndex()
	{
		// For example, newStamp 3 gives stamp slot 2. Zero or less means no stamp was earned.
		if (this.loginBonusInfo_.newStamp > 0)
		{
			return this.loginBonusInfo_.newStamp - 1;
		}
		return -1;
	}

	protected override int GetItemIndex()
	{
		if (this.IsStampOrLater())
		{
			return this.loginBonusDataList_.Count - 1;
		}
		return this.GetStampIndex();
	}

	/// <summary>
	/// True once the stamp count reaches the reward count. The dialog then shows the last reward,
	/// and the stamp goes to slot STAMP_ORLATER.
	/// </summary>
	protected override bool IsStampOrLater()
	{
		return this.loginBonusInfo_.newStamp >= this.loginBonusDataList_.Count;
	}

	protected override void SetDialog()
	{
		base.SetDialog();
		base.SwitchDialog(this.loginBonusDataList_[this.GetItemIndex()], true);
	}

	protected override void EndProc()
	{
		base.EndProc();
		this.getChildObject((int)eObjects.BOARD_THIS).SetActive(false);
		this.eventId = -1;
	}

	protected override void Setup()
	{
		this.loginBonusInfo_ = UserInfo_Event.GetLBInfo_Event(this.eventId);
		this.loginBonusDataList_ = this.loginBonusInfo_.GetList();
		// With an empty list the board stays hidden. IsStamp then fails, and update moves on to
		// END.
		if (this.loginBonusDataList_.Count < 1)
		{
			return;
		}
		for (int i = 0; i < this.uiData_.Count; i++)
		{
			// Slots beyond the reward list are blanked. Listed rewards get a stamp flag, a sprite
			// name or a rarity computed from their type.
			if (i > this.loginBonusDataList_.Count - 1)
			{
				this.SetParameter(this.uiData_[i]);
			}
			else
			{
				// Marks every entry whose index is below the new-stamp count as stamped.
				if (this.loginBonusDataList_[i].index < this.loginBonusInfo_.newStamp)
				{
					this.loginBonusDataList_[i].isStanp = true;
				}
				switch ((GameCommon.eGoodType)this.loginBonusDataList_[i].type)
				{
				case GameCommon.eGoodType.eGold:
					this.loginBonusDataList_[i].spriteName = "item_gold";
					break;
				case GameCommon.eGoodType.eStone:
					this.loginBonusDataList_[i].spriteName = "item_stone";
					break;
				case GameCommon.eGoodType.eDROP:
					this.loginBonusDataList_[i].spriteName = "item_shizuku";
					break;
				case GameCommon.eGoodType.ePickel:
				case GameCommon.eGoodType.ePickelMaterial:
					this.loginBonusDataList_[i].rarityId = this.GetPickelMatRarity(this.loginBonusDataList_[i].item_id);
					break;
				case GameCommon.eGoodType.eFurniture:
					this.loginBonusDataList_[i].rarityId = this.GetFurnitureRarity(this.loginBonusDataList_[i].item_id);
					break;
				case GameCommon.eGoodType.eTicket:
					this.loginBonusDataList_[i].spriteName = "item_coupon";
					break;
				}
				this.SetParameter(this.uiData_[i], this.loginBonusDataList_[i]);
			}
		}
		// With more slots than rewards, the last reward moves from its normal slot to the final
		// slot, and LASTDAY shows the reward count. For example, 7 rewards on 11 slots leave slots
		// 6 to 9 blank, and slot 10 shows reward 6 with the label "7".
		if (this.uiData_.Count > this.loginBonusDataList_.Count)
		{
			this.SetParameter(this.uiData_[this.loginBonusDataList_.Count - 1]);
			this.getChildObject((int)eObjects.LASTDAY).GetComponent<UILabel>().text = string.Empty + this.loginBonusDataList_.Count;
			this.SetParameter(this.uiData_[this.uiData_.Count - 1], this.loginBonusDataList_[this.loginBonusDataList_.Count - 1]);
		}
		this.getChildObject((int)eObjects.BOARD_THIS).SetActive(true);
	}

	protected override bool IsInsideMaxDay()
	{
		// The dialog day index is shown only while dayNum is at most 10.
		return this.loginBonusInfo_.dayNum <= this.STAMP_ORLATER;
	}

	public void SetEventID(int iEventID)
	{
		this.eventId = iEventID;
	}
}

/*
 * Drives a login-bonus board through a phase machine: initialize binds child widgets and starts a
 * coroutine that loads pickel master data, then update walks INIT, a one-second wait, a stamp
 * animation, the reward dialog and the close. Subclasses supply the reward data through the
 * virtual hooks Setup, GetStampIndex, IsStampOrLater, SetDialog and IsInsideMaxDay, and choose
 * which scene objects the eObjects indices resolve to. Tween finished callbacks clear three flags
 * that the ANIM_STAMP_WAIT phase polls. Button messages are gated by how far the phase has
 * advanced. release undoes the data load and frees the board's objects and textures.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class LoginBonus_Base : ManageObject
{
	/// <summary>
	/// The values match the buttonId passed to receiveButtonMessage: CLOSE is 1, DIALOG_CLOSE is 2
	/// and SKIP is 3.
	/// </summary>
	public enum eButtonId
	{
		CLOSE = 1,
		DIALOG_CLOSE,
		SKIP = 3
	}

	/// <summary>
	/// The declaration order matters because receiveButtonMessage compares phases with &lt; and
	/// &gt;=. INVALID is the default value, so update does nothing until the mount coroutine sets
	/// INIT.
	/// </summary>
	public enum ePhase
	{
		INVALID,
		INIT,
		ANIM_STAMP_INIT,
		ANIM_STAMP_WAIT,
		DIALOG_INIT,
		SELECT,
		END
	}

	/// <summary>
	/// Holds the widgets of one reward slot. Any field stays null when the matching child is not
	/// found. The rarity slots run 0 to 4 in the order n, hn, r, hr, sr, and RarityEnable and
	/// GetFurnitureRarity index into that order.
	/// </summary>
	public class UIData
	{
		public GameObject obj;

		public UILabel index;

		public UILabel num;

		public UISprite item;

		public UISprite stamp;

		public UITexture tex;

		public UISprite[] rarity = new UISprite[5];

		public GameObject flowerCircle;

		public GameObject none;
	}

	/// <summary>
	/// Each value is an index passed to getChildObject, so the child-name list a subclass registers
	/// must list its objects in this exact order.
	/// </summary>
	protected enum eObjects
	{
		ITEM_LIST,
		DIALOG,
		DIALOG_ITEM_IMAGE,
		DIALOG_ITEM_IMAGE_TEX,
		DIALOG_ITEM_NAME,
		DIALOG_ITEM_INDEX,
		DIALOG_ITEM_NUM,
		DIALOG_ITEM_RARITY_N,
		DIALOG_ITEM_RARITY_HN,
		DIALOG_ITEM_RARITY_R,
		DIALOG_ITEM_RARITY_HR,
		DIALOG_ITEM_RARITY_SR,
		DIALOG_ITEM_BUT_TEXT,
		LOGIN_DAILY_NUM,
		SKIP_TAP,
		BOARD_THIS,
		BOARD_OTHER,
		TEXT_1,
		TEXT_2,
		TEXT_3,
		TEXT_4,
		TEXT_5,
		BUT_TEXT,
		LASTDAY,
		TEXTURE
	}

	/// <summary>
	/// Seconds that ANIM_STAMP_INIT waits, accumulated from Time.deltaTime, before the stamp
	/// animation starts.
	/// </summary>
	protected static readonly float WAIT_TIME = 1f;

	protected LoginBonus_Base.ePhase phase_;

	protected bool isSkip_;

	/// <summary>
	/// Filled by SetupUIData in the order item1, item2 and so on, so a list index equals the item
	/// number minus one unless a name in the sequence is missing.
	/// </summary>
	protected List<LoginBonus_Base.UIData> uiData_ = new List<LoginBonus_Base.UIData>();

	protected UISprite dialogImage_;

	protected UITexture dialogImageTex_;

	protected UILabel dialogName_;

	protected UILabel dialogIndex_;

	protected UILabel dialogNum_;

	protected UISprite[] dialogRarity_ = new UISprite[5];

	/// <summary>
	/// Each flag is true while its tween plays. ANIM_STAMP_WAIT leaves only when all three are
	/// false.
	/// </summary>
	private bool isAnimScale_;

	private bool isAnimAlpha_;

	private bool isAnimPosition_;

	protected float waitTime;

	protected Dictionary<string, GameObject> atlasList_ = new Dictionary<string, GameObject>();

	/// <summary>
	/// Slot index that receives the stamp once IsStampOrLater holds. SetParameter hides stamps on
	/// entries whose index is above it, and SwitchDialog hides the dialog index when the stamp
	/// index is above it.
	/// </summary>
	protected virtual int STAMP_ORLATER
	{
		get
		{
			return 20;
		}
	}

	/// <summary>
	/// The child list must already be registered, because every lookup here goes by eObjects index.
	/// The master-data coroutine runs on the scene manager, and the phase stays INVALID until it
	/// finishes.
	/// </summary>
	public override void initialize()
	{
		this.SetupUIData(this.getChildObject((int)eObjects.ITEM_LIST));
		this.dialogImage_ = this.getChildObject((int)eObjects.DIALOG_ITEM_IMAGE).GetComponent<UISprite>();
		this.dialogImageTex_ = this.getChildObject((int)eObjects.DIALOG_ITEM_IMAGE_TEX).GetComponent<UITexture>();
		this.dialogName_ = this.getChildObject((int)eObjects.DIALOG_ITEM_NAME).GetComponent<UILabel>();
		this.dialogNum_ = this.getChildObject((int)eObjects.DIALOG_ITEM_NUM).GetComponent<UILabel>();
		this.dialogIndex_ = this.getChildObject((int)eObjects.DIALOG_ITEM_INDEX).GetComponent<UILabel>();
		this.dialogRarity_[0] = this.getChildObject((int)eObjects.DIALOG_ITEM_RARITY_N).GetComponent<UISprite>();
		this.dialogRarity_[1] = this.getChildObject((int)eObjects.DIALOG_ITEM_RARITY_HN).GetComponent<UISprite>();
		this.dialogRarity_[2] = this.getChildObject((int)eObjects.DIALOG_ITEM_RARITY_R).GetComponent<UISprite>();
		this.dialogRarity_[3] = this.getChildObject((int)eObjects.DIALOG_ITEM_RARITY_HR).GetComponent<UISprite>();
		this.dialogRarity_[4] = this.getChildObject((int)eObjects.DIALOG_ITEM_RARITY_SR).GetComponent<UISprite>();
		this.SetupText();
		SystemRoot.SceneManagerScript.StartCoroutine(this.MountPickelMasterDataList());
	}

	/// <summary>
	/// Waits one frame, mounts the pickel master data, and waits another frame before INIT lets
	/// update call Setup, which can read that data. release removes the data again.
	/// </summary>
	private IEnumerator MountPickelMasterDataList()
	{
		yield return null;
		UserPickel.mountPickelMasterDataList();
		yield return null;
		this.phase_ = LoginBonus_Base.ePhase.INIT;
		yield break;
	}

	/// <summary>
	/// Runs once per frame. INIT, ANIM_STAMP_INIT, DIALOG_INIT and END each act on their own, while
	/// ANIM_STAMP_WAIT and SELECT wait on tweens or buttons.
	/// </summary>
	public override void update()
	{
		if (this.phase_ != LoginBonus_Base.ePhase.SELECT)
		{
			// Called on every frame except in SELECT, so the escape manager gets the ignore-frame
			// call for the whole time before the dialog is ready.
			ButtonEscapeManager.GetInst().SetIgnoreFrame();
		}
		switch (this.phase_)
		{
		case LoginBonus_Base.ePhase.INIT:
			this.Setup();
			if (!this.IsStamp())
			{
				this.phase_ = LoginBonus_Base.ePhase.END;
			}
			else
			{
				this.getGameObject().SetActive(true);
				this.PlaySEWindowOpen();
				this.phase_ = LoginBonus_Base.ePhase.ANIM_STAMP_INIT;
			}
			break;
		case LoginBonus_Base.ePhase.ANIM_STAMP_INIT:
			// For example, at 60 fps this takes about 60 frames to reach WAIT_TIME of 1 second.
			// waitTime is then reset so a later pass starts again from zero.
			this.waitTime += 1f * Time.deltaTime;
			if (this.waitTime >= LoginBonus_Base.WAIT_TIME)
			{
				this.waitTime = 0f;
				// END is the fallback when IsStamp no longer holds. An out-of-range stamp slot
				// goes straight to DIALOG_INIT and skips the animation wait.
				this.phase_ = LoginBonus_Base.ePhase.END;
				if (this.IsStamp())
				{
					if (this.StartAnimStamp())
					{
						this.phase_ = LoginBonus_Base.ePhase.ANIM_STAMP_WAIT;
					}
					else
					{
						this.phase_ = LoginBonus_Base.ePhase.DIALOG_INIT;
					}
				}
			}
			break;
		case LoginBonus_Base.ePhase.ANIM_STAMP_WAIT:
			// SkipAnim is called on every frame while the skip flag is set. The phase still waits
			// until the finished callbacks clear the animation flags.
			if (this.isSkip_)
			{
				this.SkipAnim();
			}
			if (!this.IsAnimStamp())
			{
				this.phase_ = LoginBonus_Base.ePhase.DIALOG_INIT;
			}
			break;
		case LoginBonus_Base.ePhase.DIALOG_INIT:
			// Hides the skip tap area and clears the skip flag before the dialog appears, so a
			// skip tap no longer has any effect.
			this.EndAnimStamp();
			this.SetDialog();
			this.phase_ = LoginBonus_Base.ePhase.SELECT;
			break;
		// EndProc runs on every frame the phase stays END.
		case LoginBonus_Base.ePhase.END:
			this.EndProc();
			break;
		}
	}

	public override bool isEnd()
	{
		return base.isEnd();
	}

	/// <summary>
	/// Pairs with the mount in the coroutine. The destroyed atlas objects come from atlasList_,
	/// which this class only reads and never fills.
	/// </summary>
	public override void release()
	{
		UserPickel.removePickelMasterDataList();
		foreach (KeyValuePair<string, GameObject> current in this.atlasList_)
		{
			UnityEngine.Object.DestroyImmediate(current.Value);
		}
		// Passing true includes inactive children. Clearing mainTexture drops these widgets'
		// references before UnloadUnusedAssets runs.
		UITexture[] componentsInChildren = this.getGameObject().transform.GetComponentsInChildren<UITexture>(true);
		if (componentsInChildren != null)
		{
			for (int i = 0; i < componentsInChildren.Length; i++)
			{
				componentsInChildren[i].mainTexture = null;
			}
		}
		UnityEngine.Object.DestroyImmediate(this.getGameObject());
		// Two collections separated by WaitForPendingFinalizers also reclaim objects that become
		// unreachable only after their finalizers run.
		GC.Collect();
		GC.WaitForPendingFinalizers();
		GC.Collect();
		Resources.UnloadUnusedAssets();
		base.release();
	}

	/// <summary>
	/// Input is ignored in INVALID, INIT and ANIM_STAMP_INIT. CLOSE only acts in SELECT or END,
	/// while DIALOG_CLOSE and SKIP act from ANIM_STAMP_WAIT onward.
	/// </summary>
	public override void receiveButtonMessage(int sceneId, int buttonId, int subId)
	{
		if (this.phase_ < LoginBonus_Base.ePhase.ANIM_STAMP_WAIT)
		{
			return;
		}
		LoginBonus_Base.eButtonId eButtonId = (LoginBonus_Base.eButtonId)buttonId;
		switch (eButtonId)
		{
		case LoginBonus_Base.eButtonId.CLOSE:
			if (this.phase_ >= LoginBonus_Base.ePhase.SELECT)
			{
				this.getGameObject().SetActive(false);
				this.PlaySECancel();
				this.phase_ = LoginBonus_Base.ePhase.END;
			}
			break;
		case LoginBonus_Base.eButtonId.DIALOG_CLOSE:
			this.SwitchDialog(false);
			this.PlaySECancel();
			break;
		case LoginBonus_Base.eButtonId.SKIP:
			this.isSkip_ = true;
			break;
		}
	}

	/// <summary>
	/// In the base class GetStampIndex is always -1, so a subclass must override it for the board
	/// to ever show.
	/// </summary>
	protected virtual bool IsStamp()
	{
		return this.GetStampIndex() >= 0;
	}

	protected virtual int GetStampIndex()
	{
		return -1;
	}

	protected virtual int GetItemIndex()
	{
		return this.GetStampIndex();
	}

	/// <summary>
	/// Returns the slot the stamp animation targets. For example, in the event subclass a new stamp
	/// count that has reached the reward count gives slot STAMP_ORLATER, which is 10, instead of
	/// the stamp count minus one.
	/// </summary>
	private int GetItemIndex_Stamp()
	{
		if (this.IsStampOrLater())
		{
			return this.STAMP_ORLATER;
		}
		return this.GetStampIndex();
	}

	protected virtual bool IsStampOrLater()
	{
		return false;
	}

	/// <summary>
	/// The flags are reset first so a tween component that is missing never leaves a stale true
	/// flag behind. A false return sends the phase to DIALOG_INIT without an animation.
	/// </summary>
	private bool StartAnimStamp()
	{
		int iIndex = this.GetItemIndex_Stamp();
		this.isAnimScale_ = false;
		this.isAnimAlpha_ = false;
		this.isAnimPosition_ = false;
		if (iIndex <= -1 || iIndex >= this.uiData_.Count)
		{
			return false;
		}
		this.SetStampTween(iIndex);
		return true;
	}

	/// <summary>
	/// Shows the stamp and the skip tap area. Each tween found is rewound to factor 0, given a
	/// finished callback and played forward. If no tween exists, all flags stay false and the wait
	/// phase passes on the next frame.
	/// </summary>
	private void SetStampTween(int index)
	{
		this.uiData_[index].stamp.gameObject.SetActive(true);
		this.getChildObject((int)eObjects.SKIP_TAP).SetActive(true);
		TweenScale component = this.uiData_[index].stamp.GetComponent<TweenScale>();
		if (component)
		{
			this.isAnimScale_ = true;
			component.enabled = true;
			component.SetOnFinished(new EventDelegate.Callback(this.onTweenScaleFinished));
			component.tweenFactor = 0f;
			component.PlayForward();
		}
		TweenAlpha component2 = this.uiData_[index].stamp.GetComponent<TweenAlpha>();
		if (component2)
		{
			this.isAnimAlpha_ = true;
			component2.enabled = true;
			component2.SetOnFinished(new EventDelegate.Callback(this.onTweenAlphaFinished));
			component2.tweenFactor = 0f;
			component2.PlayForward();
		}
		TweenPosition component3 = this.getChildObject((int)eObjects.BOARD_THIS).GetComponent<TweenPosition>();
		if (component3)
		{
			this.isAnimPosition_ = true;
			component3.enabled = true;
			component3.SetOnFinished(new EventDelegate.Callback(this.onTweenPositionFinished));
			component3.tweenFactor = 0f;
			component3.PlayForward();
		}
	}

	private void EndAnimStamp()
	{
		this.getChildObject((int)eObjects.SKIP_TAP).SetActive(false);
		this.isSkip_ = false;
	}

	protected virtual void SetDialog()
	{
	}

	/// <summary>
	/// Sets the inherited isClose_ flag after hiding this board.
	/// </summary>
	protected virtual void EndProc()
	{
		this.getChildObject((int)eObjects.BOARD_THIS).SetActive(false);
		this.isClose_ = true;
	}

	/// <summary>
	/// True while any of the three tweens has not yet reported that it finished.
	/// </summary>
	private bool IsAnimStamp()
	{
		return this.isAnimScale_ || this.isAnimAlpha_ || this.isAnimPosition_;
	}

	/// <summary>
	/// Jumps each tween to its end by setting the factor to 1. The flags clear only through the
	/// finished callbacks, not here.
	/// </summary>
	private void SkipAnim()
	{
		int itemIndex_Stamp = this.GetItemIndex_Stamp();
		if (itemIndex_Stamp > -1 && itemIndex_Stamp < this.uiData_.Count)
		{
			this.uiData_[itemIndex_Stamp].stamp.gameObject.SetActive(true);
			TweenScale component = this.uiData_[itemIndex_Stamp].stamp.GetComponent<TweenScale>();
			if (component)
			{
				component.tweenFactor = 1f;
			}
			TweenAlpha component2 = this.uiData_[itemIndex_Stamp].stamp.GetComponent<TweenAlpha>();
			if (component2)
			{
				component2.tweenFactor = 1f;
			}
			TweenPosition component3 = this.getChildObject((int)eObjects.BOARD_THIS).GetComponent<TweenPosition>();
			if (component3)
			{
				component3.tweenFactor = 1f;
			}
		}
	}

	private void onTweenScaleFinished()
	{
		this.isAnimScale_ = false;
	}

	private void onTweenAlphaFinished()
	{
		this.isAnimAlpha_ = false;
	}

	private void onTweenPositionFinished()
	{
		this.isAnimPosition_ = false;
	}

	/// <summary>
	/// Fills one slot from reward data, and falls back to the blank overload when the data is null.
	/// The item sprite appears only when a sprite name is set, and numeric types 4, 8 and 5 swap
	/// the sprite for a texture and show a rarity mark.
	/// </summary>
	protected void SetParameter(LoginBonus_Base.UIData data, LoginBonusData lbd)
	{
		if (lbd == null)
		{
			this.SetParameter(data);
			return;
		}
		if (data.index)
		{
			data.index.text = string.Empty + lbd.index;
		}
		if (data.num)
		{
			data.num.text = string.Empty + lbd.num;
		}
		if (data.item && lbd.spriteName != string.Empty)
		{
			data.item.gameObject.SetActive(true);
			data.item.spriteName = lbd.spriteName;
		}
		// All rarity marks are hidden first, so at most one stays visible after RarityEnable.
		this.RarityClear(data);
		if (lbd.type == 4 || lbd.type == 8)
		{
			data.item.gameObject.SetActive(false);
			data.tex.gameObject.SetActive(true);
			this.GetPickelMatTextureName(data.tex, lbd.item_id);
			this.RarityEnable(lbd.rarityId, data, true);
		}
		if (lbd.type == 5)
		{
			data.item.gameObject.SetActive(false);
			data.tex.gameObject.SetActive(true);
			DecorationDataList.Instance.SetIconTexture(lbd.item_id, data.tex);
			data.item.gameObject.SetActive(false);
			this.RarityEnable(lbd.rarityId, data, true);
		}
		// The stamp follows isStanp, except that entries whose index is above STAMP_ORLATER never
		// show one.
		if (data.stamp)
		{
			data.stamp.gameObject.SetActive(lbd.isStanp);
			if (lbd.index > this.STAMP_ORLATER)
			{
				data.stamp.gameObject.SetActive(false);
			}
		}
	}

	/// <summary>
	/// Clears a slot for days with no reward: empty labels, hidden images, rarity and stamp, and
	/// the "none" marker shown.
	/// </summary>
	protected void SetParameter(LoginBonus_Base.UIData data)
	{
		if (data.index)
		{
			data.index.text = string.Empty;
		}
		if (data.num)
		{
			data.num.text = string.Empty;
		}
		if (data.item)
		{
			data.item.gameObject.SetActive(false);
		}
		if (data.tex)
		{
			data.tex.gameObject.SetActive(false);
		}
		this.RarityClear(data);
		if (data.stamp)
		{
			data.stamp.gameObject.SetActive(false);
		}
		if (data.none)
		{
			data.none.SetActive(true);
		}
	}

	private void RarityClear(LoginBonus_Base.UIData data)
	{
		for (int i = 0; i < data.rarity.Length; i++)
		{
			data.rarity[i].gameObject.SetActive(false);
		}
	}

	/// <summary>
	/// Ids at or above the array length, 5, are ignored. For example, rarityId 2 shows the r mark.
	/// </summary>
	private void RarityEnable(int id, LoginBonus_Base.UIData data, bool enable)
	{
		if (id >= data.rarity.Length)
		{
			return;
		}
		data.rarity[id].gameObject.SetActive(enable);
	}

	/// <summary>
	/// Looks up children named item1 through itemN, where N is the child count, so children with
	/// other names are counted but never matched. Sub-objects that are not found leave their UIData
	/// fields null, and the last-day and none markers start hidden.
	/// </summary>
	private void SetupUIData(GameObject obj)
	{
		for (int i = 0; i < obj.transform.childCount; i++)
		{
			Transform transform = obj.transform.FindChild("item" + (i + 1));
			if (transform)
			{
				LoginBonus_Base.UIData uIData = new LoginBonus_Base.UIData();
				this.uiData_.Add(uIData);
				uIData.obj = transform.gameObject;
				Transform transform2 = transform.FindChild("item_index");
				if (transform2)
				{
					uIData.index = transform2.GetComponent<UILabel>();
				}
				transform2 = transform.FindChild("item_num");
				if (transform2)
				{
					uIData.num = transform2.GetComponent<UILabel>();
				}
				transform2 = transform.FindChild("item_image");
				if (transform2)
				{
					uIData.item = transform2.GetComponent<UISprite>();
				}
				transform2 = transform.FindChild("item_image_tex");
				if (transform2)
				{
					uIData.tex = transform2.GetComponent<UITexture>();
				}
				transform2 = transform.FindChild("item_stamp");
				if (transform2)
				{
					uIData.stamp = transform2.GetComponent<UISprite>();
				}
				transform2 = transform.FindChild("rarity");
				if (transform2)
				{
					Transform transform3 = transform2.FindChild("rarity_n");
					if (transform3)
					{
						uIData.rarity[0] = transform3.GetComponent<UISprite>();
					}
					transform3 = transform2.FindChild("rarity_hn");
					if (transform3)
					{
						uIData.rarity[1] = transform3.GetComponent<UISprite>();
					}
					transform3 = transform2.FindChild("rarity_r");
					if (transform3)
					{
						uIData.rarity[2] = transform3.GetComponent<UISprite>();
					}
					transform3 = transform2.FindChild("rarity_hr");
					if (transform3)
					{
						uIData.rarity[3] = transform3.GetComponent<UISprite>();
					}
					transform3 = transform2.FindChild("rarity_sr");
					if (transform3)
					{
						uIData.rarity[4] = transform3.GetComponent<UISprite>();
					}
				}
				transform2 = transform.FindChild("item_last");
				if (transform2)
				{
					uIData.flowerCircle = transform2.gameObject;
					uIData.flowerCircle.SetActive(false);
				}
				transform2 = transform.FindChild("item_none");
				if (transform2)
				{
					uIData.none = transform2.gameObject;
					uIData.none.SetActive(false);
				}
			}
		}
	}

	protected virtual void Setup()
	{
	}

	protected virtual bool IsInsideMaxDay()
	{
		return true;
	}

	/// <summary>
	/// Reuses SetParameter on the dialog by wrapping the dialog widgets in a temporary UIData. Its
	/// stamp and none fields stay null, so those branches are skipped.
	/// </summary>
	protected void SwitchDialog(LoginBonusData lbd, bool enable)
	{
		this.SwitchDialog(enable);
		LoginBonus_Base.UIData uIData = new LoginBonus_Base.UIData();
		uIData.item = this.dialogImage_;
		uIData.tex = this.dialogImageTex_;
		uIData.num = this.dialogNum_;
		// The dialog's own rarity array is shared, not copied, so RarityClear and RarityEnable act
		// on the dialog's sprites.
		uIData.rarity = this.dialogRarity_;
		uIData.index = this.dialogIndex_;
		// The day index shows only when IsInsideMaxDay holds and the stamp index is not above
		// STAMP_ORLATER.
		uIData.index.gameObject.SetActive(this.IsInsideMaxDay());
		if (this.GetStampIndex() > this.STAMP_ORLATER)
		{
			uIData.index.gameObject.SetActive(false);
		}
		this.SetParameter(uIData, lbd);
		if (this.dialogName_)
		{
			switch ((GameCommon.eGoodType)lbd.type)
			{
			case GameCommon.eGoodType.eGold:
				this.dialogName_.text = string.Format(Message.Instance.getMessage("decoration", 10), lbd.num);
				break;
			case GameCommon.eGoodType.eStone:
				this.dialogName_.text = string.Format(Message.Instance.getMessage("decoration", 11), lbd.num);
				break;
			case GameCommon.eGoodType.eDROP:
				this.dialogName_.text = string.Format(Message.Instance.getMessage("decoration", 12), lbd.num);
				break;
			case GameCommon.eGoodType.ePickel:
			case GameCommon.eGoodType.ePickelMaterial:
				this.dialogName_.text = UserPickel.GetPickelName(lbd.item_id);
				break;
			case GameCommon.eGoodType.eFurniture:
				this.dialogName_.text = DecorationDataList.Instance.GetFurnitureName(lbd.item_id);
				break;
			case GameCommon.eGoodType.eTicket:
				this.dialogName_.text = TicketListMng.GetTicketName(lbd.item_id);
				break;
			default:
				this.dialogName_.text = string.Empty;
				break;
			}
		}
	}

	private void SwitchDialog(bool enable)
	{
		this.getChildObject((int)eObjects.DIALOG).SetActive(enable);
		if (enable)
		{
			this.PlaySEWindowOpen();
		}
	}

	/// <summary>
	/// Returns rare minus one as a rarity slot, for example rare 3 gives slot 2. Any missing list,
	/// entry or out-of-range id gives 0. Ids map to list entries at id minus one, and only ids from
	/// 1 to Count-1 are accepted.
	/// </summary>
	public int GetPickelMatRarity(int pickelId)
	{
		int result = 0;
		CpickelList pickelMasterList = UserPickel.PickelMasterList;
		if (pickelMasterList.list == null)
		{
			return result;
		}
		if (pickelId < 1 || pickelId >= pickelMasterList.list.Count)
		{
			return result;
		}
		Cpickel cpickel = pickelMasterList.list[pickelId - 1];
		if (cpickel == null)
		{
			return result;
		}
		result = cpickel.rare - 1;
		return result;
	}

	public void GetPickelMatTextureName(UITexture tex, int pickelId)
	{
		if (!tex)
		{
			return;
		}
		GameCommon.ChangePickelImage(tex, pickelId, AssetManager.ePicType.Small, true);
	}

	/// <summary>
	/// Maps rera 1, 2 and 3 through {0, 2, 4} to the n, r and sr rarity slots. For example, rera 2
	/// gives index 1, which is slot 2. A missing decoration gives 0.
	/// </summary>
	public int GetFurnitureRarity(int fId)
	{
		int result = 0;
		DecorationData decorationData = DecorationDataList.Instance.getDecorationData(fId);
		if (decorationData == null)
		{
			return result;
		}
		result = decorationData.rera - 1;
		int[] array = new int[]
		{
			0,
			2,
			4
		};
		return array[result];
	}

	/// <summary>
	/// TEXT_1 through TEXT_5 are paired by position with LB_UI_MSG_1 through LB_UI_MSG_5. Labels
	/// that are missing are skipped, and both button labels get the same common message.
	/// </summary>
	private void SetupText()
	{
		UILabel uILabel = null;
		LoginBonus_Base.eObjects[] array = new LoginBonus_Base.eObjects[]
		{
			LoginBonus_Base.eObjects.TEXT_1,
			LoginBonus_Base.eObjects.TEXT_2,
			LoginBonus_Base.eObjects.TEXT_3,
			LoginBonus_Base.eObjects.TEXT_4,
			LoginBonus_Base.eObjects.TEXT_5
		};
		message.e_decoration[] array2 = new message.e_decoration[]
		{
			message.e_decoration.LB_UI_MSG_1,
			message.e_decoration.LB_UI_MSG_2,
			message.e_decoration.LB_UI_MSG_3,
			message.e_decoration.LB_UI_MSG_4,
			message.e_decoration.LB_UI_MSG_5
		};
		for (int i = 0; i < array.Length; i++)
		{
			uILabel = this.GetComponent_eObject<UILabel>(array[i]);
			if (uILabel != null)
			{
				uILabel.text = string.Empty + Message.Instance.getMessage("decoration", (int)array2[i]);
			}
		}
		uILabel = this.getChildObject((int)eObjects.BUT_TEXT).GetComponent<UILabel>();
		if (uILabel)
		{
			uILabel.text = string.Empty + Message.Instance.getMessage("common", 4);
		}
		uILabel = this.getChildObject((int)eObjects.DIALOG_ITEM_BUT_TEXT).GetComponent<UILabel>();
		if (uILabel)
		{
			uILabel.text = string.Empty + Message.Instance.getMessage("common", 4);
		}
	}

	private void PlaySEInput()
	{
		SystemRoot.SoundManagerScript.SePlay(SoundManager.eSe.BUTTON_INPUT, 1f);
	}

	private void PlaySECancel()
	{
		SystemRoot.SoundManagerScript.SePlay(SoundManager.eSe.BUTTON_CANCEL, 1f);
	}

	private void PlaySEWindowOpen()
	{
		SystemRoot.SoundManagerScript.SePlay(SoundManager.eSe.WINDOW_OPEN, 1f);
	}

	/// <summary>
	/// Returns null when the child object is missing. Otherwise it returns whatever GetComponent
	/// finds on the child.
	/// </summary>
	protected Type GetComponent_eObject<Type>(LoginBonus_Base.eObjects eObj) where Type : MonoBehaviour
	{
		GameObject childObject = this.getChildObject((int)eObj);
		if (null == childObject)
		{
			return (Type)((object)null);
		}
		return childObject.GetComponent<Type>();
	}
}

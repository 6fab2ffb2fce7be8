/*
 * Runs the furniture-setting mode of the room decoration scene. furnitureInitialize builds the
 * shared FurnitureCommonSelect bar and resets the selection. changeFurniturePhase turns that bar's
 * button ids, plus several global requests, into a new sub-phase number, and
 * furnitureMenuInitialize then builds the sub-menu for the current sub-phase. furnitureTouch
 * handles one touch step: picking, dragging, rotating, placing or removing a piece, and starting
 * camera pans. SettingFurniture rebuilds the placed pieces from UserInfo.RoomFurniture, placing
 * supporting pieces before the ones stacked on them, while CreateSaveData and RemoveFurniture
 * write the scene back to, or clear it from, the user data.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public partial class SceneDecoration : ManageObject
{
	/// <summary>
	/// Handles one step of touch input in setting mode. It returns true when input is blocked by
	/// the shop, a tutorial, help or an open dialog, or when the step was handled. It returns false
	/// while a newly created piece is still animating, or when a tapped cell index falls outside
	/// its surface list.
	/// </summary>
	private bool furnitureTouch()
	{
		if (Common.isShopOpen)
		{
			return true;
		}
		if (TutorialManager.IsExecAny())
		{
			return true;
		}
		if (HelpManager.getInst().IsExec())
		{
			return true;
		}
		if (Dialog_ != null && Dialog_.isOpen())
		{
			return true;
		}
		// While the create animation plays, the shop and every common-bar button stay disabled;
		// the enableShopOpen check makes the disabling happen only once rather than on every step.
		if (this.selectInfo_.isCreateAnimation())
		{
			if (Common.enableShopOpen)
			{
				Common.enableShopOpen = false;
				(this.comMngObj_ as FurnitureCommonSelect).AllButtonEnable(false);
			}
			return false;
		}
		// createAnimation still being set at this point means the animation has ended. The piece
		// is shown at 60% alpha with the main cursor, the flag is cleared, and the bar buttons are
		// enabled again.
		if (this.selectInfo_.createAnimation)
		{
			this.selectInfo_.gameObject.GetComponent<UISprite>().color = new Color(1f, 1f, 1f, 0.6f);
			this.updateCursor();
			this.getChildObject((int)eObject.CURSOR).SetActive(true);
			this.getChildObject((int)eObject.CURSOR_MAIN).SetActive(true);
			this.getChildObject((int)eObject.CURSOR_SUB).SetActive(false);
			this.selectInfo_.createAnimation = false;
			if (!Common.enableShopOpen)
			{
				Common.enableShopOpen = true;
				(this.comMngObj_ as FurnitureCommonSelect).AllButtonEnable(true);
			}
		}
		// Applies a cursor button press stored in buttonId_, then clears it so the press is
		// handled only once. CURSOR_MOVE needs no work here because the drag starts from the
		// touch-began branch below.
		if (this.buttonId_ != SceneDecoration.eButtonIdHome.None)
		{
			switch (this.buttonId_)
			{
			case SceneDecoration.eButtonIdHome.CURSOR_ROT:
				this.rotationSelectObject();
				this.updateCursor();
				break;
			case SceneDecoration.eButtonIdHome.CURSOR_OK:
				this.setObj();
				this.resetSelect(false);
				break;
			case SceneDecoration.eButtonIdHome.CURSOR_MOVE:
				break;
			case SceneDecoration.eButtonIdHome.CURSOR_REMOVE:
				this.cursorRemoveFurniture();
				break;
			}
			this.buttonId_ = SceneDecoration.eButtonIdHome.None;
		}
		if (this.isTouching)
		{
			// On release, isResetEnded is set only when the touch began on the main decoration
			// area with no piece or button hit. A plain tap there places any selected piece and
			// deselects it, while a pan clears the flag and keeps the selection.
			if (InputManager.Phase() == InputManager.ePhase.Ended || InputManager.Phase() == InputManager.ePhase.NoTouch)
			{
				if (this.isResetEnded)
				{
					if (this.selectInfo_.gameObject != null)
					{
						this.setObj();
					}
					this.resetSelect(false);
					this.isResetEnded = false;
				}
				this.isFirstSelect_ = false;
				this.isTouching = false;
				return true;
			}
			// Right after a piece is picked, a movement of more than 10 units from the start point
			// switches to sub-phase 10 to drag it.
			if (this.isFirstSelect_)
			{
				if (Vector2.Distance(this.beginPos, InputManager.Position()) > 10f)
				{
					this.subPhase_ = 10;
				}
			}
			else if (Vector2.Distance(this.beginPos, InputManager.Position()) > 10f || InputManager.isMultiTouch())
			{
				// Otherwise, more than 10 units of movement, or a second finger, starts a camera
				// pan from the current point and the background camera's local position.
				this.beginPos = InputManager.Position();
				this.cameraMove_ = this.getChildObject((int)eObject.CAMERA_BG).transform.localPosition;
				this.isMainMove_ = true;
				this.isResetEnded = false;
			}
		}
		else if (InputManager.Phase() == InputManager.ePhase.Began)
		{
			// For surface hits, a floor or wall collision gets its cell index from its parent's
			// name with the base object's name removed from the front. For example, a parent named
			// as the base name followed by 12 yields index 12. If several colliders match, the
			// last one in the hit array wins.
			RaycastHit[] array = this.rayHitObj();
			int num = -1;
			DecorationObjectData.DecoBase.BaseType type = DecorationObjectData.DecoBase.BaseType.MAX;
			DecorationObjectData.DecoParts[] array2 = null;
			List<FurnitureObjectData> list = new List<FurnitureObjectData>();
			for (int i = 0; i < array.Length; i++)
			{
				if (array[i].collider.name.Equals(this.FLOOR_COLLISION_NAME) && int.TryParse(((array[i].collider.transform.parent != null) ? array[i].collider.transform.parent.name : null).Remove(0, this.getChildObject((int)eObject.FLOOR_BASE).name.Length), out num))
				{
					type = DecorationObjectData.DecoBase.BaseType.Floor;
					array2 = this.decoBase_.floorList;
				}
				if (array[i].collider.name.Equals(this.LEFTWALL_COLLISION_NAME) && int.TryParse(((array[i].collider.transform.parent != null) ? array[i].collider.transform.parent.name : null).Remove(0, this.getChildObject((int)eObject.LEFT_WALL_BASE).name.Length), out num))
				{
					type = DecorationObjectData.DecoBase.BaseType.LeftWall;
					array2 = this.decoBase_.leftWallList;
				}
				if (array[i].collider.name.Equals(this.RIGHTWALL_COLLISION_NAME) && int.TryParse(((array[i].collider.transform.parent != null) ? array[i].collider.transform.parent.name : null).Remove(0, this.getChildObject((int)eObject.RIGHT_WALL_BASE).name.Length), out num))
				{
					type = DecorationObjectData.DecoBase.BaseType.RightWall;
					array2 = this.decoBase_.rightWallList;
				}
				// Furniture colliders are collected here, with each one's FurnitureObjectData read
				// from the collider's parent.
				if (array[i].collider.name.Equals(this.FURNITURE_COLLISION_NAME))
				{
					FurnitureObjectData component = ((!(array[i].collider.transform.parent != null)) ? null : array[i].collider.transform.parent).GetComponent<FurnitureObjectData>();
					if (null != component)
					{
						list.Add(component);
					}
				}
			}
			// A second raycast through the CAMERA child's camera checks the on-screen UI. flag2
			// marks the main decoration area and flag3 the cursor move button. flag marks any
			// cursor or ButtonMessage button, and a hit on one keeps the tap from picking anything
			// in the room.
			array = InputManager.touchPosRayHits(this.getChildObject((int)eObject.CAMERA).GetComponent<Camera>());
			bool flag = false;
			bool flag2 = false;
			bool flag3 = false;
			for (int j = 0; j < array.Length; j++)
			{
				if (array[j].collider.name.Equals(this.DECORATION_MAIN_COLLISION_NAME))
				{
					flag2 = true;
				}
				else if (array[j].collider.gameObject.Equals(this.getChildObject((int)eObject.CURSOR_MOVE_BTN)))
				{
					flag3 = true;
					flag = true;
				}
				else if (array[j].collider.GetComponent<ButtonMessage>() != null || array[j].collider.gameObject.Equals(this.getChildObject((int)eObject.CURSOR_ROT_BTN)) || array[j].collider.gameObject.Equals(this.getChildObject((int)eObject.CURSOR_OK_BTN)) || array[j].collider.gameObject.Equals(this.getChildObject((int)eObject.CURSOR_REMOVE_BTN)))
				{
					flag = true;
				}
			}
			if (!flag)
			{
				bool flag4 = false;
				// When several pieces are hit, the decoration base picks the one on the visible
				// side; flag4 records whether that piece is already the selected one.
				if (list.Count > 0)
				{
					FurnitureObjectData furnitureObjectDataForThisSide = this.decoBase_.getFurnitureObjectDataForThisSide(list.ToArray());
					flag4 = furnitureObjectDataForThisSide.gameObject.Equals(this.selectInfo_.gameObject);
					// A piece sitting on another piece is selected at once. Otherwise its own
					// cell, surface list and accessory state replace the surface hit found above.
					if (furnitureObjectDataForThisSide.isOnObject)
					{
						if (!flag4)
						{
							this.setSelectData(furnitureObjectDataForThisSide);
							return true;
						}
					}
					else
					{
						num = furnitureObjectDataForThisSide.Index;
						type = furnitureObjectDataForThisSide.Type;
						array2 = this.decoBase_.getList(type);
						this.selectInfo_.isFloorAcce = furnitureObjectDataForThisSide.IsAcce;
					}
				}
				// Unless the selected piece was tapped again, checkHitFurniture decides from the
				// cell whether the tap picks a piece. An index outside the surface list ends the
				// step with false.
				if (array2 != null)
				{
					if (!flag4)
					{
						if (num < 0 || num >= array2.Length)
						{
							return false;
						}
						flag4 = this.checkHitFurniture(type, array2[num], num);
					}
					// Picking a piece enters drag sub-phase 10. beginPos is kept during a first
					// selection, so the drag distance is measured from the original touch.
					if (flag4)
					{
						this.subPhase_ = 10;
						if (!this.isFirstSelect_)
						{
							this.beginPos = InputManager.Position();
						}
						this.rayObjectInitialize();
						this.playSE(SoundManager.eSe.TAP_SE);
						return true;
					}
					// Tapping an empty cell clears the stacked-on data and starts a touch that may
					// become a camera pan. Unlike the main-area case, releasing this touch does
					// not deselect.
					this.stOnObjFoData_ = null;
					this.stOnObjIndex_ = -1;
					this.beginPos = InputManager.Position();
					this.isTouching = true;
					return true;
				}
				else if (flag2)
				{
					this.beginPos = InputManager.Position();
					this.isTouching = true;
					this.isResetEnded = true;
				}
			}
			// The move button starts a drag of the current piece at once, whatever else the
			// raycasts hit.
			if (flag3)
			{
				this.isTouching = true;
				this.subPhase_ = 10;
				this.beginPos = InputManager.Position();
				this.rayObjectInitialize();
				this.playSE(SoundManager.eSe.TAP_SE);
			}
		}
		return true;
	}

	/// <summary>
	/// Converts the common bar's button id and sub id, plus global requests, into a target
	/// sub-phase. It returns true when the scene phase or sub-phase changed, and false when nothing
	/// changed or the common bar has not been created yet.
	/// </summary>
	private bool changeFurniturePhase()
	{
		if (this.comMngObj_ == null)
		{
			return false;
		}
		int num = this.subPhase_;
		int num2 = (this.comMngObj_ as FurnitureCommonSelect).GetButtonId();
		int num3 = (this.comMngObj_ as FurnitureCommonSelect).GetSubId();
		MenuMaterial menuMaterial = this.mngObj_ as MenuMaterial;
		bool flag = false;
		if (menuMaterial != null)
		{
			flag = menuMaterial.isGoStage;
			if (flag)
			{
				menuMaterial.isGoStage = false;
			}
		}
		// Leaving for stage select saves the current phase and sub-phase, then sets the play
		// target. The world type is Normal unless the event id is above sc_WeeklyEventID; for
		// example, sc_WeeklyEventID + 1 becomes WeeklyChallange or Event, depending on the menu's
		// world type.
		if (flag)
		{
			this.prevSubPhase_ = num;
			this.prevPhase_ = this.phase_;
			this.phase_ = SceneDecoration.ePhase.StageSelect;
			UserInfo.PlayWorld = menuMaterial.worldId;
			UserInfo.PlayStage = menuMaterial.stageId;
			UserInfo.PlayEvent = menuMaterial.eventId;
			UserInfo.PlayWorldType = WorldInfo.eWorldType.Normal;
			if (menuMaterial.eventId > EventInfo.sc_WeeklyEventID)
			{
				if (menuMaterial.WorldType == WorldInfo.eWorldType.WeeklyChallange)
				{
					UserInfo.PlayWorldType = WorldInfo.eWorldType.WeeklyChallange;
				}
				else
				{
					UserInfo.PlayWorldType = WorldInfo.eWorldType.Event;
				}
			}
			this.subPhase_ = 0;
			menuMaterial.isGoStage = false;
			return true;
		}
		// Global flags 10 and 18 replace the pressed button with id 10001 and are consumed here;
		// flag 18 also starts a black fade-in.
		if (Common.Flag.Get(10))
		{
			num2 = 10001;
			Common.Flag.Remove(10);
			this.getChildObject((int)eObject.RETURNSTAGE_BTN).SetActive(true);
		}
		if (Common.Flag.Get(18))
		{
			num2 = 10001;
			Common.Flag.Remove(18);
			SystemRoot.SceneManagerScript.FadeIn(FadeScreen.eType.BLACK);
			this.getChildObject((int)eObject.RETURNSTAGE_BTN).SetActive(true);
		}
		if (Common.ForceMoveID > -1)
		{
			// A forced move to an id above sc_WeeklyEventID that names a furniture event becomes
			// id 10008, with that event as the sub id; every other forced id falls back to 10001.
			// ForceMoveWeb is cleared on every call, even when ForceMoveID took priority.
			if (Common.ForceMoveID <= EventInfo.sc_WeeklyEventID)
			{
				num2 = 10001;
			}
			else
			{
				EventInfo eventInfo = EventListMng.GetEventInfo(Common.ForceMoveID, true);
				if (eventInfo != null && eventInfo.IsFurnitureEvent())
				{
					num2 = 10008;
					num3 = Common.ForceMoveID;
				}
				else
				{
					num2 = 10001;
				}
			}
			Common.ForceMoveID = -1;
		}
		else if (Common.ForceMoveWeb)
		{
			num2 = 10001;
		}
		Common.ForceMoveWeb = false;
		// Any non-negative id other than the three event buttons drops the chosen furniture event
		// and its log.
		if ((Furniture.eButtonIdCom)num2 != Furniture.eButtonIdCom.EVENTSELECT && (Furniture.eButtonIdCom)num2 != Furniture.eButtonIdCom.EVENTDECIDE && (Furniture.eButtonIdCom)num2 != Furniture.eButtonIdCom.EVENTRETURN && num2 >= 0)
		{
			this.selectEventId_furniture_Log = (this.selectEventId_furniture = -1);
		}
		bool f = false;
		// Each button that records furnitureAfterLoadPhase_ targets sub-phase 5. f decides whether
		// the TOP event UI is shown once the sub-phase changes.
		switch ((Furniture.eButtonIdCom)num2)
		{
		case Furniture.eButtonIdCom.SETTING:
			this.furnitureAfterLoadPhase_ = SceneDecoration.eFurniturePhase.SelectInit;
			num = 5;
			break;
		case Furniture.eButtonIdCom.CREATE:
			f = this.isExistFurnitureEvent();
			this.furnitureAfterLoadPhase_ = SceneDecoration.eFurniturePhase.CreateInit;
			num = 5;
			break;
		case Furniture.eButtonIdCom.ROOM:
			num = 32;
			break;
		case Furniture.eButtonIdCom.MATERIAL:
			this.furnitureAfterLoadPhase_ = SceneDecoration.eFurniturePhase.GoMaterialNetInit;
			num = 5;
			break;
		case Furniture.eButtonIdCom.SELL:
			this.furnitureAfterLoadPhase_ = SceneDecoration.eFurniturePhase.GoSellNetInit;
			num = 5;
			break;
		case Furniture.eButtonIdCom.HOME:
			num = 30;
			break;
		case Furniture.eButtonIdCom.RETURN:
			f = this.isExistFurnitureEvent();
			num = 6;
			break;
		case Furniture.eButtonIdCom.EVENTSELECT:
			this.EventFurnitureBanner();
			f = this.isExistFurnitureEvent();
			num = 41;
			break;
		case Furniture.eButtonIdCom.EVENTDECIDE:
			f = this.isExistFurnitureEvent();
			this.furnitureAfterLoadPhase_ = SceneDecoration.eFurniturePhase.CreateInit;
			num = 5;
			this.selectEventId_furniture = num3;
			break;
		case Furniture.eButtonIdCom.EVENTRETURN:
		{
			f = this.isExistFurnitureEvent();
			// Returning from event selection goes back to sub-phase 15 if event selection was
			// entered from CreateLoop, and to 6 otherwise.
			SceneDecoration.eFurniturePhase eFurniturePhase = (SceneDecoration.eFurniturePhase)this.prevSubPhase_event;
			if (eFurniturePhase == SceneDecoration.eFurniturePhase.CreateLoop)
			{
				num = 15;
			}
			else
			{
				num = 6;
			}
			break;
		}
		case Furniture.eButtonIdCom.RETURNSTAGE:
			num = 30;
			this.gotoStageSelect_ = true;
			break;
		// If no world data exists for the selected piece, num stays unchanged and the call reports
		// no change.
		case Furniture.eButtonIdCom.GO_FURNITURESTAGE:
			if (this.mngObj_ != null)
			{
				WorldKindData worldKindData_SelectFurniture = (this.mngObj_ as FurnitureSettingSelect).GetWorldKindData_SelectFurniture();
				if (worldKindData_SelectFurniture != null)
				{
					UserInfo.PlayWorld = worldKindData_SelectFurniture.worldId;
					UserInfo.PlayWorldType = worldKindData_SelectFurniture.worldType;
					UserInfo.PlayEvent = worldKindData_SelectFurniture.eventId;
					UserInfo.PlayStage = 1;
					num = 30;
					this.gotoStageSelect_ = true;
					AdjustManager.Instance.FurnitureMaterialBtn();
				}
			}
			break;
		case Furniture.eButtonIdCom.REWARD_FURENITURESCORE:
			num = 11;
			break;
		}
		// Flag 11 keeps the return-to-stage button visible through the creation and event buttons.
		// RETURN leaves it alone, and any other non-negative id consumes the flag and hides the
		// button.
		switch ((Furniture.eButtonIdCom)num2)
		{
		case Furniture.eButtonIdCom.SETTING:
		case Furniture.eButtonIdCom.CREATE:
		case Furniture.eButtonIdCom.EVENTSELECT:
		case Furniture.eButtonIdCom.EVENTDECIDE:
		case Furniture.eButtonIdCom.EVENTRETURN:
		case Furniture.eButtonIdCom.RETURNSTAGE:
			if (Common.Flag.Get(11))
			{
				this.getChildObject((int)eObject.RETURNSTAGE_BTN).SetActive(true);
			}
			break;
		case Furniture.eButtonIdCom.RETURN:
			break;
		default:
			if (num2 >= 0 && Common.Flag.Get(11))
			{
				Common.Flag.Remove(11);
				this.getChildObject((int)eObject.RETURNSTAGE_BTN).SetActive(false);
			}
			break;
		}
		// prevSubPhase_event records the sub-phase being left, which the EVENTRETURN case reads on
		// a later call.
		if (num != this.subPhase_)
		{
			this.prevSubPhase_event = this.subPhase_;
			this.subPhase_ = num;
			this.SetActiveEventUI(SceneDecoration.eFurnitureEventUI.TOP, f);
			return true;
		}
		return false;
	}

	/// <summary>
	/// Removes the previous sub-menu and builds the one for the current subPhase_, so subPhase_
	/// must already be set, for example by changeFurniturePhase.
	/// </summary>
	private void furnitureMenuInitialize()
	{
		if (this.mngObj_ != null)
		{
			this.mngObj_.RemoveManage();
			this.mngObj_ = null;
		}
		this.getChildObject((int)eObject.DECORATION_COL).SetActive(false);
		this.getChildObject((int)eObject.FURNITURE_SETTING).SetActive(false);
		this.getChildObject((int)eObject.SCALE_BUTTON_PARENT).SetActive(true);
		this.getChildObject((int)eObject.DECO_LAYOUT__CONTEST_ROOT).SetActive(this.subPhase_ == 6);
		this.EventContest_UpdateUI();
		// The piece attached to window icon 3 has its animation reset on every rebuild.
		FurnitureObjectData furnitureObjectData = this.windowIconList_[3].getFurnitureObjectData();
		if (furnitureObjectData != null)
		{
			furnitureObjectData.resetAnim();
		}
		if (this.comMngObj_ != null)
		{
			FurnitureCommonSelect furnitureCommonSelect = this.comMngObj_ as FurnitureCommonSelect;
			if (furnitureCommonSelect != null)
			{
				// Common button 0 is enabled in sub-phase 6 and button 1 in every other sub-phase.
				// The unsaved-change mark is shown only with button 0, and only while
				// kaguUpdateFlag_ is set.
				int num = (this.subPhase_ != 6) ? 1 : 0;
				furnitureCommonSelect.SwitchButtonEnable(num, true);
				this.SetKaguUpdateIcon(num == 0 && this.kaguUpdateFlag_);
			}
		}
		bool flag = this.selectEventId_furniture > 0;
		bool bActive = this.isExistFurnitureEvent();
		// IconType is passed to FurnitureSettingSelect.Setup: 2 for SellInit, 4 for CreateInit
		// with a chosen event id above 0, 1 for CreateInit without one, and 0 otherwise.
		int IconType = 0;
		switch ((SceneDecoration.eFurniturePhase)this.subPhase_)
		{
		case SceneDecoration.eFurniturePhase.SellInit:
			IconType = 2;
			break;
		case SceneDecoration.eFurniturePhase.CreateInit:
			if (flag)
			{
				IconType = 4;
			}
			else
			{
				IconType = 1;
			}
			break;
		}
		switch ((SceneDecoration.eFurniturePhase)this.subPhase_)
		{
		case SceneDecoration.eFurniturePhase.SettingInit:
			this.selectEventId_furniture = -1;
			this.getChildObject((int)eObject.DECORATION_COL).SetActive(true);
			this.SetActiveEventUI(SceneDecoration.eFurnitureEventUI.BARBANNER, bActive);
			this.SetActiveEventUI(SceneDecoration.eFurnitureEventUI.SELECT, false);
			break;
		// Select and Sell share one setup and pass 0 as the event id, while CreateInit passes the
		// chosen id and syncs the event log before setupObject builds the menu objects.
		case SceneDecoration.eFurniturePhase.SelectInit:
		case SceneDecoration.eFurniturePhase.SellInit:
			this.getChildObject((int)eObject.FURNITURE_SETTING).SetActive(true);
			this.mngObj_ = new FurnitureSettingSelect();
			(this.mngObj_ as FurnitureSettingSelect).Setup(IconType, this.decoBaseCatalog_, 0, this.decoBase_);
			this.mngObj_.setupObject(define.eManages.DECO_FURNITURE, this.getChildObject((int)eObject.FURNITURE_SETTING));
			this.getChildObject((int)eObject.DECO_EVENT_SELECT).SetActive(false);
			this.getChildObject((int)eObject.SCALE_BUTTON_PARENT).SetActive(false);
			this.SetActiveEventUI(SceneDecoration.eFurnitureEventUI.BARBANNER, false);
			this.SetActiveEventUI(SceneDecoration.eFurnitureEventUI.SELECT, false);
			break;
		case SceneDecoration.eFurniturePhase.CreateInit:
			this.mngObj_ = new FurnitureSettingSelect();
			(this.mngObj_ as FurnitureSettingSelect).Setup(IconType, this.decoBaseCatalog_, this.selectEventId_furniture, this.decoBase_);
			this.EventFurnitureInitialize();
			this.mngObj_.setupObject(define.eManages.DECO_FURNITURE, this.getChildObject((int)eObject.FURNITURE_SETTING));
			this.SetActiveEventUI(SceneDecoration.eFurnitureEventUI.BARBANNER, bActive);
			this.SetActiveEventUI(SceneDecoration.eFurnitureEventUI.SELECT, false);
			this.getChildObject((int)eObject.SCALE_BUTTON_PARENT).SetActive(false);
			break;
		case SceneDecoration.eFurniturePhase.RoomInit:
			// The room layout is written to the user data first, so the room menu starts from the
			// current scene; the menu's change and remove events are then wired to this class.
			this.CreateSaveData();
			this.mngObj_ = new MenuRoom();
			(this.mngObj_ as MenuRoom).OnRoomChange += this.onRoomChange;
			(this.mngObj_ as MenuRoom).OnRoomRemove += this.RemoveFurniture;
			this.getChildObject((int)eObject.CAMERA_CAP).GetComponent<DecorationCapture>().Setup(DecorationObjectData.DecoBase.nowRoomSize(UserInfo.RoomGrade) - 1, 6);
			this.mngObj_.setupObject(define.eManages.DECO_FURNITURE, NGUITools.AddChild(this.getGameObject(), Resources.Load("Prefabs/room_save") as GameObject));
			this.getChildObject((int)eObject.SCALE_BUTTON_PARENT).SetActive(false);
			break;
		case SceneDecoration.eFurniturePhase.MaterialInit:
			this.mngObj_ = new MenuMaterial();
			this.mngObj_.setupObject(define.eManages.DECO_FURNITURE, NGUITools.AddChild(this.getGameObject(), Resources.Load("Prefabs/sozai_kanri") as GameObject));
			this.getChildObject((int)eObject.SCALE_BUTTON_PARENT).SetActive(false);
			break;
		case SceneDecoration.eFurniturePhase.EventSelectInit:
			this.SetActiveEventUI(SceneDecoration.eFurnitureEventUI.BARBANNER, false);
			this.SetActiveEventUI(SceneDecoration.eFurnitureEventUI.SELECT, true);
			this.eventGrid_.Reposition();
			this.eventScroll_.ResetPosition();
			break;
		case SceneDecoration.eFurniturePhase.Home:
			break;
		}
		// Each sub-menu's tutorial dialog is requested only when no tutorial is running;
		// CreateInit requests none.
		if (!TutorialManager.IsExec())
		{
			switch ((SceneDecoration.eFurniturePhase)this.subPhase_)
			{
			case SceneDecoration.eFurniturePhase.SelectInit:
				TutorialManager.SetReqDialog(eTutorialLabel.HOUCEHOLD_Set_01, false, false, true);
				break;
			case SceneDecoration.eFurniturePhase.CreateInit:
				break;
			case SceneDecoration.eFurniturePhase.RoomInit:
				TutorialManager.SetReqDialog(eTutorialLabel.HOUCEHOLD_Save_01, false, false, true);
				break;
			case SceneDecoration.eFurniturePhase.MaterialInit:
				TutorialManager.SetReqDialog(eTutorialLabel.HOUCEHOLD_Material_01, false, false, true);
				break;
			case SceneDecoration.eFurniturePhase.SellInit:
				TutorialManager.SetReqDialog(eTutorialLabel.HOUCEHOLD_Sale_01, false, false, true);
				break;
			}
		}
		// The layout bar is shown only in the Init and SettingInit sub-phases.
		bool active = false;
		switch ((SceneDecoration.eFurniturePhase)this.subPhase_)
		{
		case SceneDecoration.eFurniturePhase.Init:
		case SceneDecoration.eFurniturePhase.SettingInit:
			active = true;
			break;
		}
		this.getChildObject((int)eObject.DECO_LAYOUT_BAR).SetActive(active);
	}

	/// <summary>
	/// Enters furniture mode. It shows the home menu and common bar, and creates the
	/// FurnitureCommonSelect that the other methods cast comMngObj_ to. It also resets the
	/// selection, event and unsaved-change state. changeFurniturePhase returns false until this has
	/// run.
	/// </summary>
	private void furnitureInitialize()
	{
		for (int i = 0; i < 3; i++)
		{
			this.fEventUIStateList_[i] = SceneDecoration.eFurnitureEventUIState.NonActive;
		}
		this.getChildObject((int)eObject.DECORATION_HOME_MENU).SetActive(true);
		this.getChildObject((int)eObject.FURNITURE_COM).SetActive(true);
		this.SetCharaRootActive(false);
		this.getChildObject((int)eObject.DECO_HOME_MENU_COL_PARENT).SetActive(false);
		this.getChildObject((int)eObject.DECO_BG_TONEDOWN).SetActive(true);
		(this.comMngObj_ = new FurnitureCommonSelect()).setupObject(define.eManages.DECO_FURNITURE_COM, this.getChildObject((int)eObject.FURNITURE_COM));
		this.SetActiveEventUI(SceneDecoration.eFurnitureEventUI.TOP, this.isExistFurnitureEvent());
		this.getChildObject((int)eObject.RETURNSTAGE_BTN).SetActive(false);
		this.kaguUpdateFlag_ = false;
		this.SetKaguUpdateIcon(false);
		// BaseType.MAX and index -1 act as the no-selection values, matching the defaults
		// furnitureTouch starts from.
		this.selectInfo_.type = DecorationObjectData.DecoBase.BaseType.MAX;
		this.selectInfo_.startType = DecorationObjectData.DecoBase.BaseType.MAX;
		this.isFirstSelect_ = false;
		this.selectInfo_.rotation = 0;
		this.selectInfo_.startRot = 0;
		this.stOnObjFoData_ = null;
		this.stOnObjIndex_ = -1;
		this.selectEventId_furniture = -1;
		this.selectEventId_furniture_Log = -1;
		this.createMoveManageObject();
	}

	// 家具を置いた・外した: the HOME button shows the confirm mark until the room is saved.
	private void SetExIcon()
	{
		this.kaguUpdateFlag_ = true;
		this.SetKaguUpdateIcon(true);
	}

	/// <summary>
	/// Does nothing when comMngObj_ is not a FurnitureCommonSelect, for example before
	/// furnitureInitialize.
	/// </summary>
	private void SetKaguUpdateIcon(bool value)
	{
		FurnitureCommonSelect furnitureCommonSelect = this.comMngObj_ as FurnitureCommonSelect;
		if (furnitureCommonSelect != null)
		{
			furnitureCommonSelect.SetupText_Home(value);
		}
	}

	/// <summary>
	/// Writes the room as it stands into the user data: each placed piece's cell, rotation and
	/// surface go to its UserFurniture, and UserInfo.RoomFurniture is rebuilt from those.
	/// </summary>
	private void CreateSaveData()
	{
		// Inactive pieces are included. Pieces with no user entry, or not marked as set, are
		// skipped, so their stored cell and rotation stay as they were.
		foreach (FurnitureObjectData foData in this.getChildObject((int)INDEX_LIST.FURNITURE_ROOT).GetComponentsInChildren<FurnitureObjectData>(true))
		{
			UserFurniture userFurniture = UserInfo.GetFurniture(foData.UniqueID);
			if (userFurniture == null || !userFurniture.IsSet)
			{
				continue;
			}
			userFurniture.ArrayID = foData.Index;
			userFurniture.Rot = foData.Rot;
			userFurniture.Type = (int)foData.Type;
		}
		UserInfo.ConvertRoomFurniture();
	}

	/// <summary>
	/// Rebuilds the event banner list. The first call only caches the grid and scroll view, and
	/// later calls destroy the old banners; then one banner prefab is added for each furniture
	/// event id.
	/// </summary>
	private void EventFurnitureBanner()
	{
		GameObject gameObject = this.getChildObject((int)eObject.DECO_EVENT_SCROLLGRID);
		if (this.eventGrid_ && this.eventScroll_)
		{
			foreach (object obj in gameObject.transform)
			{
				Transform transform = (Transform)obj;
				// Destroy takes effect at the end of the frame, so the old banners remain children
				// of the grid for the rest of this frame.
				UnityEngine.Object.Destroy(transform.gameObject);
			}
		}
		else
		{
			this.eventGrid_ = gameObject.GetComponent<UIGrid>();
			this.eventScroll_ = this.getChildObject((int)eObject.DECO_EVENT_SCROLLVIEW).GetComponent<UIScrollView>();
		}
		int[] furnitureEventIDList = EventListMng.GetFurnitureEventIDList(true);
		for (int i = 0; i < furnitureEventIDList.Length; i++)
		{
			GameObject gameObject2 = NGUITools.AddChild(gameObject, Resources.Load("Prefabs/decoration/f_event_select_bar") as GameObject);
			EventSelectBanner component = gameObject2.GetComponent<EventSelectBanner>();
			component.SetEvent(EventListMng.GetEventInfo(furnitureEventIDList[i], false));
		}
	}

	/// <summary>
	/// Keeps selectEventId_furniture_Log equal to the selected event id; both paths end with the
	/// two values equal.
	/// </summary>
	private void EventFurnitureInitialize()
	{
		if (this.selectEventId_furniture <= 0)
		{
			this.selectEventId_furniture_Log = this.selectEventId_furniture;
			return;
		}
		if (this.selectEventId_furniture_Log != this.selectEventId_furniture)
		{
			this.selectEventId_furniture_Log = this.selectEventId_furniture;
		}
	}

	/// <summary>
	/// Handler for the room menu's remove event. It clears the matching placed pieces from the
	/// scene and the user data, then shows the unsaved-change mark.
	/// </summary>
	private void RemoveFurniture()
	{
		GameObject gameObject = null;
		DecorationObjectData.DecoParts[] list = null;
		Dictionary<int, DecorationData> decorationDataList_ = DecorationDataList.Instance.getDecorationDataList_();
		DecorationData decorationData = null;
		for (int i = 0; i < UserInfo.RoomFurniture.Count; i++)
		{
			// Entries with no cell (Index below 0) are unmarked only if their data type is 2, and
			// that data's set count is reset.
			if (UserInfo.RoomFurniture[i].Index < 0)
			{
				if (decorationDataList_[UserInfo.RoomFurniture[i].FurnitureID].type == 2)
				{
					UserInfo.GetFurniture(UserInfo.RoomFurniture[i].UniqueID).IsSet = false;
					decorationData = DecorationDataList.Instance.getDecorationData(UserInfo.RoomFurniture[i].FurnitureID);
					decorationData.set_count = 0;
				}
			}
			else
			{
				gameObject = null;
				list = this.decoBase_.getList(UserInfo.RoomFurniture[i].Type);
				// Category 8 pieces are removed through the cell's AcceObj, and other pieces
				// through baseOnObj; the surface remove call gets true only for the category 8
				// path.
				bool flag = decorationDataList_[UserInfo.RoomFurniture[i].FurnitureID].category == 8;
				if (flag && list[UserInfo.RoomFurniture[i].Index].AcceObj != null && list[UserInfo.RoomFurniture[i].Index].acceSubObj == -1)
				{
					gameObject = list[UserInfo.RoomFurniture[i].Index].AcceObj.gObj;
					// Detaching and renaming before Destroy takes the object out of the room
					// hierarchy at once, because Destroy itself is deferred to the end of the
					// frame.
					gameObject.transform.parent = null;
					gameObject.transform.name = "xxx" + i;
					UnityEngine.Object.Destroy(gameObject);
					gameObject = null;
					UserInfo.GetFurniture(UserInfo.RoomFurniture[i].UniqueID).IsSet = false;
					this.decoBase_.removeObject(UserInfo.RoomFurniture[i].Type, UserInfo.RoomFurniture[i].Index, true);
					decorationData = DecorationDataList.Instance.getDecorationData(UserInfo.RoomFurniture[i].FurnitureID);
					// set_count is set to 0 rather than decremented.
					decorationData.set_count = 0;
				}
				else if (list[UserInfo.RoomFurniture[i].Index].baseOnObj != null && list[UserInfo.RoomFurniture[i].Index].subObj == -1)
				{
					gameObject = list[UserInfo.RoomFurniture[i].Index].baseOnObj.gObj;
					gameObject.transform.parent = null;
					gameObject.transform.name = "xxx" + i;
					UnityEngine.Object.Destroy(gameObject);
					UserInfo.GetFurniture(UserInfo.RoomFurniture[i].UniqueID).IsSet = false;
					this.decoBase_.removeObject(UserInfo.RoomFurniture[i].Type, UserInfo.RoomFurniture[i].Index, false);
					decorationData = DecorationDataList.Instance.getDecorationData(UserInfo.RoomFurniture[i].FurnitureID);
					decorationData.set_count = 0;
				}
			}
		}
		this.SetExIcon();
	}

	/// <summary>
	/// Rebuilds pieces from UserInfo.RoomFurniture in dependency order: standalone pieces
	/// (indelible first), then stacked pieces, whose parents must already exist, then the
	/// leftovers. isCountEnable decides whether each placed piece raises its data's set_count.
	/// </summary>
	private void SettingFurniture(bool isCountEnable)
	{
		List<int> list = new List<int>();
		List<int> list2 = new List<int>();
		List<int> list3 = new List<int>();
		List<int> list4 = new List<int>();
		List<int> list5 = new List<int>();
		this.GetFurnitureIndex(list, list2, list3, list4, list5);
		for (int i = 0; i < list.Count; i++)
		{
			this.MakeParentFurniture(UserInfo.RoomFurniture[list[i]], isCountEnable);
		}
		for (int j = 0; j < list3.Count; j++)
		{
			this.MakeParentFurniture(UserInfo.RoomFurniture[list3[j]], isCountEnable);
		}
		// A stacked piece that does not fit on its parent is appended to the leftovers and later
		// placed as a standalone piece. Other failures inside MakeChildFurniture return true and
		// leave the entry unplaced.
		for (int k = 0; k < list2.Count; k++)
		{
			if (!this.MakeChildFurniture(UserInfo.RoomFurniture[list2[k]], isCountEnable))
			{
				list5.Add(list2[k]);
			}
		}
		for (int l = 0; l < list4.Count; l++)
		{
			if (!this.MakeChildFurniture(UserInfo.RoomFurniture[list4[l]], isCountEnable))
			{
				list5.Add(list4[l]);
			}
		}
		for (int m = 0; m < list5.Count; m++)
		{
			this.MakeParentFurniture(UserInfo.RoomFurniture[list5[m]], isCountEnable);
		}
	}

	/// <summary>
	/// Sorts RoomFurniture indexes into the five lists passed in, skipping entries whose data is
	/// missing. A place-on-top entry goes to a child list only if its parent's data has
	/// desktop_over above 0, and to lastObjs otherwise. Every other entry goes to a parent list
	/// only when setTile returns false.
	/// </summary>
	private void GetFurnitureIndex(List<int> parentIndelible, List<int> childIndelible, List<int> parentDelible, List<int> childDelible, List<int> lastObjs)
	{
		for (int i = 0; i < UserInfo.RoomFurniture.Count; i++)
		{
			RoomFurnitureData roomFurnitureData = UserInfo.RoomFurniture[i];
			DecorationData decorationData = DecorationDataList.Instance.getDecorationData(roomFurnitureData.FurnitureID);
			if (decorationData != null)
			{
				if (roomFurnitureData.PlaceOnTop && roomFurnitureData.ParentFurniture != null)
				{
					DecorationData decorationData2 = DecorationDataList.Instance.getDecorationData(roomFurnitureData.ParentFurniture.FurnitureID);
					if (decorationData2 != null && decorationData2.desktop_over > 0)
					{
						List<int> list = decorationData.IsIndelible ? childIndelible : childDelible;
						list.Add(i);
					}
					else
					{
						lastObjs.Add(i);
					}
				}
				else
				{
					bool flag = this.decoBase_.setTile(roomFurnitureData.FurnitureID, false);
					if (!flag)
					{
						List<int> list = decorationData.IsIndelible ? parentIndelible : parentDelible;
						list.Add(i);
					}
				}
			}
		}
	}

	/// <summary>
	/// Creates a piece at its saved cell, rotation and surface and marks its user entry as set;
	/// set_count grows only when counting is enabled and the data exists.
	/// </summary>
	private void MakeParentFurniture(RoomFurnitureData furniture, bool isCountEnable)
	{
		DecorationData decorationData = DecorationDataList.Instance.getDecorationData(furniture.FurnitureID);
		this.createFurnitureObjectSub(decorationData, furniture.UniqueID, furniture.Index, furniture.Rot, furniture.Type);
		UserInfo.GetFurniture(furniture.UniqueID).IsSet = true;
		if (isCountEnable && decorationData != null)
		{
			decorationData.set_count++;
		}
	}

	/// <summary>
	/// Places a stacked piece on its parent, found through the floor cell at the parent's Index. It
	/// returns false only when the parent rejects the piece's cell, id and rotation; every other
	/// missing object or failed step returns true.
	/// </summary>
	private bool MakeChildFurniture(RoomFurnitureData furniture, bool isCountEnable)
	{
		if (this.decoBase_.floorList[furniture.ParentFurniture.Index] == null || this.decoBase_.floorList[furniture.ParentFurniture.Index].baseOnObj == null)
		{
			return true;
		}
		FurnitureObjectData foData = this.decoBase_.floorList[furniture.ParentFurniture.Index].baseOnObj.FoData;
		if (!foData)
		{
			return true;
		}
		DecorationData decorationData = DecorationDataList.Instance.getDecorationData(furniture.FurnitureID);
		if (decorationData == null)
		{
			return true;
		}
		if (!foData.IsPuttableOn(furniture.Index, furniture.FurnitureID, furniture.Rot))
		{
			return false;
		}
		GameObject gameObject = this.createFurniture(furniture.FurnitureID, decorationData);
		if (gameObject == null)
		{
			return true;
		}
		gameObject.SetActive(true);
		FurnitureObjectData component = gameObject.GetComponent<FurnitureObjectData>();
		if (component == null)
		{
			return true;
		}
		component.setParam(furniture.Index, furniture.Type, furniture.Rot, furniture.FurnitureID, furniture.UniqueID);
		UserFurniture furniture2 = UserInfo.GetFurniture(component.UniqueID);
		if (furniture2 == null)
		{
			return true;
		}
		if (!foData.setOnObjectData(furniture.Index, furniture.FurnitureID, component, furniture.Rot, this.decoBase_, furniture2))
		{
			return true;
		}
		// An indelible piece is attached to its category's window icon and counted. A removable
		// piece attaches to the first collabo icon whose id matches.
		furniture2.IsSet = true;
		if (decorationData.IsIndelible)
		{
			this.setWindowIconFurnitureObject((DecorationData.eCategory)decorationData.category, gameObject);
			this.decoBase_.IndelibleCount_Add(decorationData.category, 1);
		}
		else if (this.collaboIconList_ != null)
		{
			HomeWindowIcon[] array = this.collaboIconList_;
			for (int i = 0; i < array.Length; i++)
			{
				HomeWindowIcon homeWindowIcon = array[i];
				if (decorationData.IsCollabo(homeWindowIcon.CollaboID))
				{
					homeWindowIcon.setPositionObject(gameObject);
					break;
				}
			}
		}
		if (isCountEnable)
		{
			decorationData.set_count++;
		}
		return true;
	}

	/// <summary>
	/// Overload that takes ids: it looks up the data by fId and forwards it. Here uId comes first,
	/// and the defaults are index -1, rotation 0 and type MAX.
	/// </summary>
	private int createFurnitureObjectSub(int uId, int fId, int idx = -1, int rot = 0, DecorationObjectData.DecoBase.BaseType dbt = DecorationObjectData.DecoBase.BaseType.MAX)
	{
		DecorationData decorationData = DecorationDataList.Instance.getDecorationData(fId);
		return this.createFurnitureObjectSub(decorationData, uId, idx, rot, dbt);
	}
}

/*
 * Runs the per-frame handlers for the decoration scene's menu phases: community, friend room,
 * options, event announcements and the furniture editor. Most of them are a switch on subPhase_
 * that moves one step per call and waits on fades, network calls, dialogs or asset loads before
 * going on. The handlers share mngObj_ (the current menu manager, removed before a new one is
 * built), phase_, subPhase_ and flags in Common.Flag that carry intent across phases and scenes.
 * Leaving the furniture editor runs a fixed chain: save positions, wait for the server, check
 * achievements, send the contest score, show rewards, then jump to the sub-phase stored in
 * updateFurniturePhase_.
 */
using UnityEngine;
using System.Collections.Generic;

public partial class SceneDecoration : ManageObject
{
	private void playBookCircleEffect()
	{
		// Two cameras are needed because the icon lives in the background camera's world while the
		// effect is parented under the UI camera, so positions are converted world to screen to
		// world.
		Camera uICamera = this.getChildObject((int)eObject.CAMERA).GetComponent<Camera>();
		Camera component = this.getChildObject((int)eObject.CAMERA_BG).GetComponent<Camera>();
		// Picks which home window icon the effect starts from: entry 8 of windowIconList_ when
		// kidsWorld_ is set, otherwise entry 1.
		int index = this.kidsWorld_ ? 8 : 1;
		UnityEngine.Object original = UnityEngine.Resources.Load("Prefabs/decoration/world_dir_ef_circle_root");
		this.bookCircleEffect_ = new CircleEffectAnim(NGUITools.AddChild(this.getChildObject((int)eObject.CAMERA), original as GameObject));
		this.bookCircleEffect_.setEnable(true);
		// With no event UI, the effect is always centred on the icon. With one, the last touch
		// position is used instead, and a zero vector counts as no touch and falls back to the
		// icon.
		if (null == EventMainUI.GetInst())
		{
			this.bookCircleEffect_.gameObject.transform.position = uICamera.ScreenToWorldPoint(component.WorldToScreenPoint(this.windowIconList_[index].getCollisionObject().position));
		}
		else
		{
			Vector2 touchPos = EventMainUI.GetInst().GetTouchPos();
			if (touchPos != Vector2.zero)
			{
				this.bookCircleEffect_.gameObject.transform.position = uICamera.ScreenToWorldPoint(touchPos);
			}
			else
			{
				this.bookCircleEffect_.gameObject.transform.position = uICamera.ScreenToWorldPoint(component.WorldToScreenPoint(this.windowIconList_[index].getCollisionObject().position));
			}
		}
		// 再生.
		this.bookCircleEffect_.PlayAnimationBegin();
		// The scale tween is restarted after the animation begins so the circle grows from its
		// start scale each time the effect is played.
		this.tweenReplay(this.bookCircleEffect_.gameObject.GetComponent<TweenScale>());
	}

	// コミュニティフェーズ.
	private void communityProc()
	{
		// Cases 2 and 3 do nothing, so once the fade has finished this handler idles until the
		// requested Friend scene takes over.
		switch (this.subPhase_)
		{
		case 0:
			// The current menu manager is torn down before leaving so it is not left running
			// behind the new scene.
			if (this.mngObj_ != null)
			{
				this.mngObj_.RemoveManage();
				this.mngObj_ = null;
			}
			// subPhase_ is advanced before sceneChange is requested, so the next call only waits
			// for the fade instead of requesting the scene again.
			this.subPhase_ = 1;
			// 遷移前に必要な情報をセットしておく

			UserInfo.PlayWorld = 1;
			// The play context is reset to the first normal world with no event before the scene
			// changes.
			UserInfo.PlayWorldType = WorldInfo.eWorldType.Normal;

			UserInfo.PlayEvent = 0;
			this.sceneChange(define.eScenes.Friend);
			break;
		case 1:
			// EventMainUI is killed only after the fade ends, so it stays on screen during the
			// transition.
			if (SystemRoot.SceneManagerScript.isFade())
			{
				break;
			}
			this.KillEventMainUI();
			this.subPhase_ = 2;
			break;
		case 2:
			break;
		case 3:
			break;
		default:
			return;
		}
	}

	// その他フェーズ.
	private void etcProc()
	{
		// Case 0 builds the option menu once. Case 1 then polls it every frame and returns to the
		// home phase when it reports it has ended.
		switch (this.subPhase_)
		{
		case 0:
			this.etcInitialize();
			this.subPhase_ = 1;
			break;
		case 1:
			if (this.mngObj_.isEnd())
			{
				this.changeHomePhase(0);
			}
			break;
		case 2:
			break;
		default:
			return;
		}
	}

	/// <summary>
	/// Builds the option menu as the sole mngObj_ and blocks the home scene's own touch targets
	/// while it is open.
	/// </summary>
	private void etcInitialize()
	{
		if (this.mngObj_ != null)
		{
			this.mngObj_.RemoveManage();
			this.mngObj_ = null;
		}
		// オプションを生成
		UnityEngine.Object original = UnityEngine.Resources.Load("Prefabs/option");
		this.mngObj_ = new OptionSelect();
		// The option prefab is added as a child of this scene object and given a back reference to
		// this script, so the menu can call into the scene.
		this.mngObj_.setupObject(define.eManages.DECO_OPTION, NGUITools.AddChild(this.getGameObject(), original as GameObject));
		(this.mngObj_ as OptionSelect).SetDecorationScript(this);
		//各キャラクターのコライダーを無効化.
		SetCharaRootActive(false);
		// Character roots and the decoration collider are switched off so taps on the option menu
		// do not also reach the room behind it.
		this.getChildObject((int)eObject.DECORATION_COL).SetActive(false);

		// New users return here, before the tutorial dialog request below.
		if (Common.Flag.Get(Flags.eType.NEW_USER))
		{
			return;
		}

		// チュートリアル開放ランクになったらメッセージダイアログ
		if (UserInfo.UnlockToolRank > 3)
		{
			// The dialog is only requested from unlock rank 4 upward, because the check is rank >
			// 3.
			TutorialManager.SetReqDialog(eTutorialLabel.HOME_Option_01, false, false, true);
		}
	}

	// イベントお知らせが現れたとき.
	private void eventUIProc()
	{
		// Case 2 splits on the pressed button: GoFurniture skips straight to case 4, and every
		// other button first waits in case 3 for the event UI to report its end.
		switch (this.subPhase_)
		{
		case 0:
			this.eventUIInitPhase();
			this.subPhase_ = 1;
			break;
		case 1:
			if (SystemRoot.SceneManagerScript.isFade())
			{
				return;
			}
			this.subPhase_ = 2;
			break;
		case 2:
			if (EventMainUI.GetInst().IsFadeOut())
			{
				EventMainUI.eButtonKind buttonKind = EventMainUI.GetInst().GetButtonKind();
				if (buttonKind != EventMainUI.eButtonKind.GoFurniture)
				{
					this.subPhase_ = 3;
				}
				else
				{
					this.subPhase_ = 4;
				}
				// Back restores the home window icons that eventUIInitPhase hid. The other buttons
				// leave them hidden because they lead to another phase.
				if (buttonKind == EventMainUI.eButtonKind.Back)
				{
					this.setEnableHomeWindowIcon(true);
				}
			}
			break;
		case 3:
			if (EventMainUI.GetInst().IsEnd())
			{
				this.subPhase_ = 4;
			}
			break;
		case 4:
			{
				// subPhase_ is reset to 0 here, but the Play and default branches below overwrite
				// it with their own entry points.
				this.subPhase_ = 0;
				this.buttonId_ = SceneDecoration.eButtonIdHome.None;
				// Re-enables the home menu colliders that eventUIInitPhase switched off.
				this.getChildObject((int)eObject.DECO_HOME_MENU_COL_PARENT).SetActive(true);
				this.EventContest_UpdateUI();
				EventMainUI.eButtonKind buttonKind2 = EventMainUI.GetInst().GetButtonKind();
				switch (buttonKind2)
				{
				case EventMainUI.eButtonKind.Play:
				{
					EventInfo eventInfo = EventMainUI.GetInst().GetEventInfo();
					// If the event info is null, ForceMoveID keeps its previous value and only the
					// flag and phase change below apply.
					if (eventInfo != null)
					{
						switch (eventInfo.EventKind)
						{
						case eEventKind.GroupRanking:
						case eEventKind.TeamRanking:
						case eEventKind.Ranking:
							if (eventInfo.RankingEventInfo != null)
							{
								// For ranking-type events the destination comes from the ranking's
								// target world. A Normal target moves by worldId and sets
								// bookNormalMode_; any other target moves by its eventId. If
								// RankingEventInfo is null, neither ForceMoveID nor
								// bookNormalMode_ is changed.
								this.bookNormalMode_ = (WorldInfo.eWorldType.Normal == eventInfo.RankingEventInfo.TargetWorld.worldType);
								if (this.bookNormalMode_)
								{
									Common.ForceMoveID = eventInfo.RankingEventInfo.TargetWorld.worldId;
								}
								else
								{
									Common.ForceMoveID = eventInfo.RankingEventInfo.TargetWorld.eventId;
								}
							}
							break;
						default:
							// Every other event kind moves to the event itself and leaves normal
							// book mode.
							Common.ForceMoveID = eventInfo.EventID;
							this.bookNormalMode_ = false;
							break;
						}
					}
					Common.Flag.Set(Flags.eType.BOOK_SE);
					this.phase_ = SceneDecoration.ePhase.Main;
					// Play hands control to the Main phase at sub-phase 25 rather than at its
					// start.
					this.subPhase_ = 25;
					break;
				}
				case EventMainUI.eButtonKind.GoFriend:
					this.phase_ = SceneDecoration.ePhase.Community;
					break;
				case EventMainUI.eButtonKind.GoFriendRoom:
					this.phase_ = SceneDecoration.ePhase.FriendRoom;
					break;
				case EventMainUI.eButtonKind.GoFurniture:
					Common.ForceMoveID = EventMainUI.GetInst().GetEventInfo().EventID;
					this.phase_ = SceneDecoration.ePhase.Furniture;
					break;
				case EventMainUI.eButtonKind.Gacha:
				{
					// The gacha id is looked up from the event list by the UI's event id. When no
					// entry is found, ForceMoveID is left unchanged but the phase still switches
					// to Gacha.
					EventInfo eventInfo2 = EventListMng.GetEventInfo(EventMainUI.GetInst().GetEventInfo().EventID, false);
					if (eventInfo2 != null)
					{
						Common.ForceMoveID = eventInfo2.GachaID;
					}
					this.phase_ = SceneDecoration.ePhase.Gacha;
					break;
				}
				default:
					this.phase_ = SceneDecoration.ePhase.Main;
					this.subPhase_ = 1;
					// A pending URL scheme check is converted into a request for Main to run its
					// URL scheme initialisation, and the check flag is cleared so it is consumed
					// only once.
					if (this.m_bUrlSchemeCheck)
					{
						this.m_bUrlSchemeMainInit = true;
						this.m_bUrlSchemeCheck = false;
					}
					break;
				}
				// 他シーンへの移動でなければイベント情報を破棄する.
				if (!EventMainUI.GetInst().IsGotoOtherScene())
				{
					// Killing happens after the button kind and event info were read above,
					// because both are fetched from the instance being destroyed.
					this.KillEventMainUI();
					// The contest layout is shown only while a contest event is enabled and the
					// unlock rank is at least 4.
					this.getChildObject((int)eObject.DECO_LAYOUT__CONTEST_ROOT).SetActive(EventListMng.IsEnableEventContest() && !(UserInfo.UnlockToolRank < 4));
				}
				break;
			}
		default:
			return;
		}
	}

	/// <summary>
	/// Creates the event menu and chooses which event it shows, in priority order: the
	/// MOVE_TO_GIZYUTU flag, then the MOVE_TO_HIDDEN flag, then a pushed pick-up banner, then the
	/// banner currently open.
	/// </summary>
	private void eventUIInitPhase()
	{
		UnityEngine.Object original = Resources.Load("Prefabs/event/EventMenuRoot");
		UnityEngine.Object.Instantiate(original as GameObject);
		// -1 is passed to SetEventInfo when a flagged destination has no matching event.
		int eventId = -1;
		if (Common.Flag.Get(Flags.eType.MOVE_TO_GIZYUTU))
		{
			EventInfo rankingEvent_OnlyOne = EventListMng.GetRankingEvent_OnlyOne(true);
			if (rankingEvent_OnlyOne != null)
			{
				eventId = rankingEvent_OnlyOne.EventID;
			}
			else
			{
				eventId = -1;
				// With no single ranking event to show, the three flags tied to this jump are
				// cleared so they do not trigger again on a later visit.
				Common.Flag.Remove(Flags.eType.AUTO_OPEN_BANNER);
				Common.Flag.Remove(Flags.eType.BOOK_SE);
				Common.Flag.Remove(Flags.eType.MOVE_TO_GIZYUTU);
			}
		}
		else if (Common.Flag.Get(Flags.eType.MOVE_TO_HIDDEN))
		{
			// Takes the first PointExchange event in NowEventList_Second. If there is none, the
			// flag is dropped so the next visit falls through to the banner paths.
			EventInfo eventInfo = EventListMng.NowEventList_Second.Find((EventInfo p) => p.EventKind == eEventKind.PointExchange);
			if (eventInfo != null)
			{
				eventId = eventInfo.EventID;
			}
			else
			{
				eventId = -1;
				Common.Flag.Remove(Flags.eType.MOVE_TO_HIDDEN);
			}
		}
		else if(bPushedPickUp_)
		{
			eventId = bannerObject_pickup_.GetBannerInfo().MainID ;
		}
		else
		{
			// イベントバナーが開かれているのでその情報を設定する.
			eventId = bannerObject_.nowBannerInfo.MainID;
		}
		EventMainUI.GetInst().SetEventInfo( eventId );
		// The pick-up flag is cleared after every use, so the next open defaults back to the main
		// banner unless the pick-up is pushed again.
		bPushedPickUp_ = false ;

		this.setEnableHomeWindowIcon(false);
		this.getChildObject((int)eObject.SCALE_BUTTON_PARENT).SetActive(false);
		// The menu colliders disabled here are re-enabled in case 4 of eventUIProc.
		this.getChildObject((int)eObject.DECO_HOME_MENU_COL_PARENT).SetActive(false);
	}

	private void KillEventMainUI()
	{
		// Does nothing when no instance exists, so the phase handlers can call it without checking
		// first.
		if (EventMainUI.GetInst())
		{
			EventMainUI.GetInst().Kill();
		}
	}

	// フレンド部屋なう.
	private void friendRoomProc()
	{
		// Follows the same steps as communityProc, but also passes the target user and room to
		// FriendRoom before the scene change.
		switch (this.subPhase_)
		{
		case 0:
			if (this.mngObj_ != null)
			{
				this.mngObj_.RemoveManage();
				this.mngObj_ = null;
			}
			this.subPhase_ = 1;
			// 遷移前に必要な情報をセットしておく

			UserInfo.PlayWorld = 1;
			UserInfo.PlayWorldType = WorldInfo.eWorldType.Normal;

			UserInfo.PlayEvent = 0;
			// FriendRoom reads these static ids after the scene loads, so they must be set before
			// sceneChange is requested.
			FriendRoom.UserId = FriendData.MoveRoomData.user_id;
			FriendRoom.RoomId = FriendData.MoveRoomData.room_id;
			this.sceneChange(define.eScenes.FriendRoom);
			// AUTO_OPEN_BANNER is cleared so the banner does not reopen automatically when this
			// scene is entered again.
			Common.Flag.Remove(Flags.eType.AUTO_OPEN_BANNER);
			break;
		case 1:
			if (SystemRoot.SceneManagerScript.isFade())
			{
				break;
			}
			this.KillEventMainUI();
			this.subPhase_ = 2;
			break;
		case 2:
			break;
		case 3:
			break;
		default:
			return;
		}
	}

	private void furnitureProc()
	{
		// subPhase_ holds eFurniturePhase values as ints. The numeric targets assigned below are
		// entries of that enum, so reordering the enum changes where each step goes.
		switch ((SceneDecoration.eFurniturePhase)this.subPhase_)
		{
		case SceneDecoration.eFurniturePhase.UrlSchemeFadeInit:
			// While a furniture placement is still being applied, this step is deferred. It
			// records itself in setWaitNextPhase, parks in sub-phase 1 with the loading indicator
			// on, and the FurnitureSetWait case resumes it once bFurnitureSettingNow clears.
			if (this.bFurnitureSettingNow)
			{
				this.setWaitNextPhase = SceneDecoration.eFurniturePhase.UrlSchemeFadeInit;
				this.subPhase_ = 1;
				SystemRoot.SetLoadingObjectActive(true);
			}
			else
			{
                furnitureInitPhase();
                this.setEnableHomeWindowIcon(false);
                SystemRoot.SceneManagerScript.FadeIn(FadeScreen.eType.BLACK);
                // 0x2c is sub-phase 44, entered after a black fade-in is started for the URL
                // scheme entry.
                subPhase_ = 0x2c;
			}
			break;
		case SceneDecoration.eFurniturePhase.UrlSchemeFadeWait:
			if (SystemRoot.SceneManagerScript.isFade())
			{
				break;
			}
			this.subPhase_ = 3;
			break;
		case SceneDecoration.eFurniturePhase.Init:
			if (this.bFurnitureSettingNow)
			{
				this.setWaitNextPhase = SceneDecoration.eFurniturePhase.Init;
				this.subPhase_ = 1;
				SystemRoot.SetLoadingObjectActive(true);
			}
			else
			{
				this.furnitureInitPhase();
				this.subPhase_ = 3;
			}
			break;
		case SceneDecoration.eFurniturePhase.FurnitureSetWait:
			if (this.bFurnitureSettingNow)
			{
				break;
			}
			SystemRoot.SetLoadingObjectActive(false);
			// Resumes whichever init step deferred itself above.
			this.subPhase_ = (int)this.setWaitNextPhase;
			break;
		case SceneDecoration.eFurniturePhase.FurnitureScoreEvent_NetInit:
		{
			EventInfo contestEventInfo = EventListMng.GetContestEventInfo(false);
			if (contestEventInfo != null)
			{
				SystemRoot.Network_Ctrl_.GetEventInfo(contestEventInfo.EventID);
			}
			// The next sub-phase is entered whether or not a contest event exists, so the request
			// is skipped when no contest is running.
			this.subPhase_ = 4;
			break;
		}
		case SceneDecoration.eFurniturePhase.FurnitureScoreEvent_NetWait:
			if (!SystemRoot.Network_Ctrl_.NetworkConnect_END())
			{
				break;
			}
			this.subPhase_ = 2;
			// forceSellCatalog runs right after the contest info arrives so that a pending
			// new-furniture flag switches the catalog to selling.
			this.forceSellCatalog();
			break;
		case SceneDecoration.eFurniturePhase.CheckDialogWait:
			// Stays here while Dialog_ exists with an OK result. A null dialog or any other result
			// registers the furniture help list and moves on to sub-phase 7.
			if (Dialog_ != null && Dialog_.Result == CommonDialog.eResult.OK)
			{
				break;
			}
			HelpManager.getInst().SetTutorialList(helpList_Furniture_);
			this.subPhase_ = 7;
			break;
		case SceneDecoration.eFurniturePhase.AssetLoadLoop:
			// furnitureAssetLoadLoop returns true while loading is still in progress. When it
			// finishes, control goes to furnitureAfterLoadPhase_, which is then reset to Init so
			// the next load defaults there.
			if (this.furnitureAssetLoadLoop())
			{
				break;
			}
			this.subPhase_ = (int)this.furnitureAfterLoadPhase_;
			this.furnitureAfterLoadPhase_ = SceneDecoration.eFurniturePhase.Init;
			break;
		case SceneDecoration.eFurniturePhase.TutorialInit:
			// The tutorial request is retried every frame until it is accepted.
			if (TutorialManager.SetReqDialog(eTutorialLabel.HOME_Houcehold_Enter_01, false, false, true))
			{
				this.subPhase_ = 8;
			}
			break;
		case SceneDecoration.eFurniturePhase.TutorialWait:
			if (!TutorialManager.IsExec())
			{
				this.subPhase_ = 6;
			}
			break;
		case SceneDecoration.eFurniturePhase.SettingInit:
			this.furnitureMenuInitialize();
			// Junior Tips
			TutorialManager.SetReqDialog(eTutorialLabel.HOUCEHOLD_Set_01, false, false, true);
			this.reqEventContestWebView = false;
			this.subPhase_ = 9;
			break;
		case SceneDecoration.eFurniturePhase.SettingLoop:
			// A pending contest web view request takes priority over touch handling for this
			// frame.
			if (reqEventContestWebView)
			{
				this.subPhase_ = 45;
			}
			else
			{
				if (!this.furnitureTouch())
				{
					break;
				}
				// 変わったら表示物を使用可能にする.
				if (this.changeFurniturePhase() && selectInfo_.furnitureId != (int)eFurnitureID.NONE)
				{
					this.setObj();
					this.resetSelect(false);
				}
			}
			break;
		case SceneDecoration.eFurniturePhase.SettingMove:
			this.furnitureMove();
			break;
		case SceneDecoration.eFurniturePhase.FurnitureScoreRewardList_Init:
			openContestRewardList();
			this.subPhase_ = 12;
			break;
		case SceneDecoration.eFurniturePhase.FurnitureScoreRewardList_Wait:
			// Returns to sub-phase 9 both when the reward list never opened (null) and when it has
			// ended. In the second case the list is killed and the reference cleared first.
			if (null == FurnitureScoreReward_)
			{
				this.subPhase_ = 9;
			}
			else if (FurnitureScoreReward_.IsEnd())
			{
				FurnitureScoreReward_.Kill(false);
				FurnitureScoreReward_ = null;
				this.subPhase_ = 9;
			}
			break;
		case SceneDecoration.eFurniturePhase.SelectInit:
			this.furnitureMenuInitialize();
			this.subPhase_ = 14;
			break;
		case SceneDecoration.eFurniturePhase.SelectLoop:
			this.furnitureCatalogProc();
			break;
		case SceneDecoration.eFurniturePhase.CreateInit:
			this.furnitureMenuInitialize();
			this.subPhase_ = 16;
			break;
		case SceneDecoration.eFurniturePhase.CreateLoop:
			this.furnitureCatalogProc();
			break;
		case SceneDecoration.eFurniturePhase.RoomInit:
			this.furnitureMenuInitialize();
			this.subPhase_ = 18;
			break;
		case SceneDecoration.eFurniturePhase.RoomLoop:
			if (this.changeFurniturePhase())
			{
				// The room capture texture is released once the phase changes away from the room
				// view.
				this.getChildObject((int)eObject.CAMERA_CAP).GetComponent<DecorationCapture>().ReleaseTexture();
			}
			break;
		case SceneDecoration.eFurniturePhase.MaterialInit:
			this.furnitureMenuInitialize();
			this.subPhase_ = 20;
			break;
		case SceneDecoration.eFurniturePhase.MaterialLoop:
			this.changeFurniturePhase();
			break;
		case SceneDecoration.eFurniturePhase.SellInit:
			this.furnitureMenuInitialize();
			this.subPhase_ = 22;
			break;
		case SceneDecoration.eFurniturePhase.SellLoop:
			this.furnitureCatalogProc();
			break;
		case SceneDecoration.eFurniturePhase.Home:
			this.getChildObject((int)eObject.FURNITURE_SETTING).SetActive(false);
			this.getChildObject((int)eObject.DECO_LAYOUT__CONTEST_ROOT).SetActive(false);
			this.getChildObject((int)eObject.DECO_LAYOUT_BAR).SetActive(false);
			if (this.gotoStageSelect_)
			{
				// Before leaving for stage select, the assets needed by the world being played are
				// queued. If there are none, loading is skipped and control goes straight to
				// sub-phase 29.
				this.SetNeedAssetNameList_NowPlaying();
				if (this.AssetNameList_NowPlaying_ == null || this.AssetNameList_NowPlaying_.Length <= 0)
				{
					this.subPhase_ = 29;
				}
				else
				{
					SystemRoot.AssetManagerScript.resetRequestLoad(true);
					SystemRoot.AssetManagerScript.AssetBandleDataLoad(this.AssetNameList_NowPlaying_, false, true);
					// Frame countdown used by WorldAssetLoad_Init before it shows tips.
					this.assetWaitTime_ = 15;
					this.subPhase_ = 26;
				}
			}
			else
			{
				this.phase_ = SceneDecoration.ePhase.Main;
				this.subPhase_ = 0;
			}
			break;
		case SceneDecoration.eFurniturePhase.WorldAssetLoad_Init:
			// Trace: assetWaitTime_ starts at 15, so if the assets finish within the first 14
			// calls, tips never appear. On the 15th unfinished call the count reaches 0 and tips
			// start.
			if (this.worldAssetLoadEnd())
			{
				this.subPhase_ = 29;
				return;
			}
			this.assetWaitTime_--;
			if (this.assetWaitTime_ > 0)
			{
				return;
			}
			SystemRoot.TipsScript.StartTips(false, 10000, TipsManager.eTipsKind.Normal);
			this.subPhase_ = 27;
			break;
		case SceneDecoration.eFurniturePhase.WorldAssetLoad_Wait:
			if (!this.worldAssetLoadWait())
			{
				break;
			}
			this.subPhase_ = 28;
			break;
		case SceneDecoration.eFurniturePhase.TipsAnimWait:
			if (!SystemRoot.TipsScript.IsEnd)
			{
				break;
			}
			this.subPhase_ = 29;
			break;
		case SceneDecoration.eFurniturePhase.ReturnStageSelect:
			// Non-Kids worlds return to the world map through StageSelect with the map-back flag
			// set. Kids worlds return to the Book phase at init step 6 with kidsWorld_ set, which
			// also makes playBookCircleEffect start from icon 8.
			if (UserInfo.PlayWorldType != WorldInfo.eWorldType.Kids)
			{
				// 世界地図シーンに戻る
				this.prevPhase_ = SceneDecoration.ePhase.End;
				// 世界地図に戻るフラグ.
				Common.Flag.Set(Flags.eType.WORLD_MAP_BACK);
				// 世界地図シーンに戻る
				this.phase_ = SceneDecoration.ePhase.StageSelect;
				this.subPhase_ = 0;
			}
			else
			{
				// シーンに戻る
				this.phase_ = SceneDecoration.ePhase.Book;
				this.subPhase_ = 0;
				this.bookInitPhase_ = 6;
				this.kidsWorld_ = true;
			}
			// The furniture menu is reset and removed and its UI hidden before the phase change
			// takes effect on the next frame.
			furnitureMenuReset();
			furnitureMenuRemove();
			this.getChildObject((int)eObject.CURSOR).SetActive(false);
			this.getChildObject((int)eObject.DECO_LAYOUT__CONTEST_ROOT).SetActive(false);
			this.getChildObject((int)eObject.DECO_LAYOUT_BAR).SetActive(false);
			this.gotoStageSelect_ = false;
			Common.Flag.Remove(Flags.eType.TO_STAGE_SELECT);
			this.getChildObject((int)eObject.RETURNSTAGE_BTN).SetActive(false);
			this.gotoStageSelect_ = false;
			break;
		case SceneDecoration.eFurniturePhase.FurnitureBackFadeInit:
			if (SystemRoot.SceneManagerScript.isFade())
			{
				break;
			}
			this.prevPhase_ = SceneDecoration.ePhase.End;
			this.furnitureMenuEnable(true);
			// Only the material menu needs ReturnMemu when coming back. For any other manager the
			// cast yields null and the call is skipped.
			MenuMaterial menuMaterial = this.mngObj_ as MenuMaterial;
			if (menuMaterial != null)
			{
				menuMaterial.ReturnMemu();
			}
			HelpManager.getInst().SetTutorialList(helpList_Furniture_);
			SystemRoot.SceneManagerScript.FadeIn(FadeScreen.eType.WHITE);
			this.subPhase_ = 25;
			break;
		case SceneDecoration.eFurniturePhase.FurnitureBackFadeWait:
			if (SystemRoot.SceneManagerScript.isFade())
			{
				break;
			}
			// A fresh common furniture selector is bound to the existing FURNITURE_COM child.
			// Control then returns to the sub-phase saved in prevSubPhase_ before the fade-out.
			this.comMngObj_ = new FurnitureCommonSelect();
			this.comMngObj_.setupObject(define.eManages.DECO_FURNITURE_COM, this.getChildObject((int)eObject.FURNITURE_COM));
			this.subPhase_ = this.prevSubPhase_;
			break;
		case SceneDecoration.eFurniturePhase.GoHomeNetInit:
		case SceneDecoration.eFurniturePhase.GoSellNetInit:
		case SceneDecoration.eFurniturePhase.GoRoomNetInit:
		case SceneDecoration.eFurniturePhase.GoMaterialNetInit:
			// All four exits share one save path. The changed positions are sent only when the
			// list is non-empty, and only then is FURNITURE_SET raised and the local room grade
			// copied to the server grade.
			this.CreateSaveData();
			List<apiData_FurniturePos> list = UserInfo.CreateSendData_FurniturePos(netFurnitureList_);
			if (list != null && list.Count > 0)
			{
				SystemRoot.Network_Ctrl_.FurnitureUpdate(list);
				updateNetFurnitureList();

                // 編集中に退出したときの演出処理.
                Common.Flag.Set(Flags.eType.FURNITURE_SET);
                UserInfo.ServerRoomGrade = UserInfo.RoomGrade;
			}
			// The destination is stored in updateFurniturePhase_ and used only after the save,
			// achievement and contest score steps; Home is the default.
			switch ((SceneDecoration.eFurniturePhase)this.subPhase_)
			{
			case SceneDecoration.eFurniturePhase.GoSellNetInit:
				this.updateFurniturePhase_ = 21;
				break;
			case SceneDecoration.eFurniturePhase.GoRoomNetInit:
				this.updateFurniturePhase_ = 17;
				break;
			case SceneDecoration.eFurniturePhase.GoMaterialNetInit:
				this.updateFurniturePhase_ = 19;
				break;
			default:
				this.updateFurniturePhase_ = 23;
				break;
			}
			this.subPhase_ = 34;
			break;
		case SceneDecoration.eFurniturePhase.FurnitureUpdateNetWait:
			if (!SystemRoot.Network_Ctrl_.NetworkConnect_END())
			{
				break;
			}
			this.subPhase_ = 35;
			break;
		case SceneDecoration.eFurniturePhase.ActualResults:
			// While FURNITURE_SET is raised, the achievement unlock check is retried every frame
			// until it returns true. Without the flag this step passes through at once.
			if (Common.Flag.Get(Flags.eType.FURNITURE_SET) && !ActualResultsManager.Instance.CheckUnlock(eActualResults.ROOM_FURNITURE))
			{
				// 実績チェック.
				break;
			}
			Common.Flag.Remove(Flags.eType.FURNITURE_SET);
			this.subPhase_ = 36;
			break;
		case SceneDecoration.eFurniturePhase.SendFurnitureScore_NetInit:
			// The reward list is cleared before sending so that the wait step reads only rewards
			// returned by this request.
			UserInfo_Event.EventRewardGetList = null;
			EventInfo contestEventInfo2 = EventListMng.GetContestEventInfo(false);
			if (contestEventInfo2 != null)
			{
				// スコア送信完了結果が帰ってくるまでに入手できる報酬をクリアしておく.
				UserInfo_Event.FurnitureScore = UserInfo.GetFurnitureContestScore_Mine();
				SystemRoot.Network_Ctrl_.EventSendContestScore(contestEventInfo2.EventID, UserInfo_Event.FurnitureScore);
			}
			this.subPhase_ = 37;
			break;
		case SceneDecoration.eFurniturePhase.SendFurnitureScore_NetWait:
			if (!SystemRoot.Network_Ctrl_.NetworkConnect_END())
			{
				break;
			}
			this.eventRewardList_ = UserInfo_Event.EventRewardGetList;
			// The reward dialog is shown only when a contest is enabled and at least one reward
			// came back. Otherwise control jumps straight to the stored destination.
			if (EventListMng.IsEnableEventContest() && this.eventRewardList_ != null && this.eventRewardList_.Count > 0)
			{
				this.subPhase_ = 38;
			}
			else
			{
				this.subPhase_ = this.updateFurniturePhase_;
			}
			break;
		case SceneDecoration.eFurniturePhase.ContestRewardDialog_Init:
			// The popup setup is retried every frame until it succeeds.
			if (SetEventRewardPopup(eEventKind.FurnitureContest))
			{
				this.subPhase_ = 39;
			}
			break;
		case SceneDecoration.eFurniturePhase.ContestRewardDialog_Wait:
			if (!this.eventRewardScript_.IsEnd())
			{
				break;
			}
			// Unity's Destroy takes effect at the end of the frame, so the next step waits until
			// eventRewardObj_ compares equal to null before finishing the cleanup.
			UnityEngine.Object.Destroy(this.eventRewardObj_);
			this.eventRewardList_ = null;
			this.subPhase_ = 40;
			break;
		case SceneDecoration.eFurniturePhase.ContestRewardDestroy_Wait:
			if (this.eventRewardObj_ != null)
			{
				break;
			}
			if (this.eventRewardScript_ != null)
			{
				UnityEngine.Object.Destroy(this.eventRewardScript_);
			}
			this.eventRewardList_ = null;
			this.subPhase_ = this.updateFurniturePhase_;
			break;
		case SceneDecoration.eFurniturePhase.EventSelectInit:
			this.furnitureMenuInitialize();
			this.subPhase_ = 42;
			break;
		case SceneDecoration.eFurniturePhase.EventSelectWait:
			this.changeFurniturePhase();
			break;
		case SceneDecoration.eFurniturePhase.ContestUI_Init:
			SetWebViewDialog_EventContest();
			this.subPhase_ = 46;
			break;
		case SceneDecoration.eFurniturePhase.ContestUI_Wait:
			if (this.eventContestDialog_ == null)
			{
				this.subPhase_ = 6;
			}
			else
			{
				bool flag = false;
				WebviewWrapper component = this.eventContestDialog_.GetComponent<WebviewWrapper>();
				// A scene change requested from inside the web view clears the three URL strings
				// and is turned into a Close press, so the dialog shuts before the scene moves.
				if (this.IsSceneChangeWebView())
				{
					SystemRoot.UrlSceneChangeStr_ = string.Empty;
					SystemRoot.UrlSceneChangeStrParam1_ = string.Empty;
					SystemRoot.UrlSceneChangeStrParam2_ = string.Empty;
					component.ClickedButton(WebviewWrapper.eButtonKind.Close);
				}
				if (this.eventContestDialog_ != null)
				{
					WebviewWrapper.eButtonKind buttonKind = component.GetButtonKind();
					// EnumMax means no button has been pressed yet, so the dialog stays open.
					// Close returns to sub-phase 6; any other button kills the view and moves to
					// sub-phase 47.
					if (buttonKind != WebviewWrapper.eButtonKind.EnumMax)
					{
						if (buttonKind == WebviewWrapper.eButtonKind.Close)
						{
							flag = true;
						}
						else
						{
							this.subPhase_ = 47;
							component.Kill(false);
						}
					}
				}
				else
				{
					// If the dialog reference became null during the simulated close, it is
					// treated as closed.
					flag = true;
				}
				if (flag)
				{
					component.Kill(false);
					this.subPhase_ = 6;
				}
			}
			break;
		case SceneDecoration.eFurniturePhase.ContestUI2_Init:
			openContestRewardList();
			// Increments to the next enum value, so this step depends on the wait case directly
			// following it.
			this.subPhase_++;
			break;
		case SceneDecoration.eFurniturePhase.ContestUI2_Wait:
			if (null == FurnitureScoreReward_)
			{
				this.subPhase_ = 45;
			}
			else if (FurnitureScoreReward_.IsEnd())
			{
				FurnitureScoreReward_.Kill(false);
				FurnitureScoreReward_ = null;
				this.subPhase_ = 45;
			}
			break;
		default:
			return;
		}
	}

	// ---------------------------------
	// その他
	// ---------------------------------
	// 家具初期化. 大きいので.
	private void furnitureInitPhase()
	{
		// Removes the previous manager, rebuilds the furniture menu state, and arms the asset load
		// chain from its first step.
		if (this.mngObj_ != null)
		{
			this.mngObj_.RemoveManage();
			this.mngObj_ = null;
		}
		this.furnitureMenuReset();
		this.furnitureInitialize();
		// 新規生成アイテムがあるかどうか.
		if (UserInfo.SearchNewCreateFurniture())
		{
			// Shows message 155 from the decoration table when newly created furniture is found.
			this.CreateCommonDialog(Message.Instance.getMessage("decoration", 155), null);
			GameCommon.ResizeDialog(this.Dialog_, GameCommon.eDialogSizeType.Default);
		}
		// 家具のアセット読み込みは自動でやる.
		this.fAssetLoadPhase_ = SceneDecoration.eFAssetLoadPhase.WorldNetInit;
		this.getChildObject((int)eObject.DECO_LAYOUT_BAR).SetActive(true);
	}

	// 家具カタログ表示処理.
	private void furnitureCatalogProc()
	{
		switch ((SceneDecoration.eFurniturePhase)this.subPhase_)
		{
		case SceneDecoration.eFurniturePhase.SelectLoop:
		case SceneDecoration.eFurniturePhase.CreateLoop:
			// When the catalog manager ends, the common selector is reset and control returns to
			// sub-phase 6 without running the sell and phase checks this frame. The sell loop only
			// checks for a phase change, since it is already selling.
			if (this.mngObj_.isEnd())
			{
				FurnitureCommonSelect furnitureCommonSelect = this.comMngObj_ as FurnitureCommonSelect;
				if (furnitureCommonSelect != null)
				{
					furnitureCommonSelect.Reset();
				}
				this.subPhase_ = 6;
				return;
			}
			this.forceSellCatalog();
			this.changeFurniturePhase();
			break;
		case SceneDecoration.eFurniturePhase.SellLoop:
			this.changeFurniturePhase();
			break;
		default:
			return;
		}
	}

	// 新規家具が出現したのでセット.
	private void forceSellCatalog()
	{
		// NEW_FURNITURE is consumed once: it is removed even when no common selector exists to
		// switch to selling.
		if (Common.Flag.Get(Flags.eType.NEW_FURNITURE))
		{
			FurnitureCommonSelect furnitureCommonSelect = this.comMngObj_ as FurnitureCommonSelect;
			if (furnitureCommonSelect != null)
			{
				furnitureCommonSelect.ForceSell();
				this.changeFurniturePhase();
			}
			Common.Flag.Remove(Flags.eType.NEW_FURNITURE);
		}
		FurnitureSettingSelect furnitureSettingSelect = this.mngObj_ as FurnitureSettingSelect;
		// Unlike the flag above, IsGoSell is not cleared here, so it forces selling on every call
		// while it stays true, without calling changeFurniturePhase.
		if (furnitureSettingSelect != null && furnitureSettingSelect.IsGoSell)
		{
			FurnitureCommonSelect furnitureCommonSelect2 = this.comMngObj_ as FurnitureCommonSelect;
			if (furnitureCommonSelect2 != null)
			{
				furnitureCommonSelect2.ForceSell();
			}
		}
	}

	// アセットのロードを行う処理.
	private bool furnitureAssetLoadLoop()
	{
		// Returns true while loading continues. Each call handles one step: world info, then the
		// full material list, then waiting for tips loading to finish.
		bool result = true;
		switch (this.fAssetLoadPhase_)
		{
		case SceneDecoration.eFAssetLoadPhase.WorldNetInit:
			// World info is requested only when IsNetWorldInfo says so. The wait step after it
			// still checks NetworkConnect_END either way.
			if (this.IsNetWorldInfo())
			{
				SystemRoot.Network_Ctrl_.MapWorldInfo(WorldInfo.eWorldType.None);
			}
			this.fAssetLoadPhase_ = SceneDecoration.eFAssetLoadPhase.WorldNetWait;
			break;
		case SceneDecoration.eFAssetLoadPhase.WorldNetWait:
			if (!SystemRoot.Network_Ctrl_.NetworkConnect_END())
			{
				break;
			}
			this.fAssetLoadPhase_ = SceneDecoration.eFAssetLoadPhase.MatListAllNetInit;
			break;
		case SceneDecoration.eFAssetLoadPhase.MatListAllNetInit:
			SystemRoot.Network_Ctrl_.MaterialListAll();
			this.fAssetLoadPhase_ = SceneDecoration.eFAssetLoadPhase.MatListAllNetWait;
			break;
		case SceneDecoration.eFAssetLoadPhase.MatListAllNetWait:
			if (!SystemRoot.Network_Ctrl_.NetworkConnect_END())
			{
				break;
			}
			SystemRoot.SetLoadingObjectActive(true);
			this.fAssetLoadPhase_ = SceneDecoration.eFAssetLoadPhase.End;
			break;
		case SceneDecoration.eFAssetLoadPhase.End:
			// Loading ends only when the tips loader reports done. Then the loading indicator is
			// hidden, tips are stopped, and false is returned.
			if (!SystemRoot.TipsScript.IsLoadEnd())
			{
				return result;
			}
			SystemRoot.SetLoadingObjectActive(false);
			SystemRoot.TipsScript.StopTips();
			result = false;
			break;
		}
		return result;
	}
}

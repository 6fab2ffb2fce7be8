/*
 * Runs the home decoration scene as a per-frame state machine. initialize() builds the child
 * objects, the two DecoBase grids, the window icons and the banners, and sets phase_ to NetInit.
 * update() then steps a chain of server requests, each an Init step that sends the request and a
 * Wait step that polls NetworkConnect_END(). The chain goes user status, home integrate, event
 * list, home status, daily missions, rewards, friends, login bonuses, per-event login bonuses and
 * weekly challenge rewards. It then loads assets, calls initMain(), and hands each frame to the
 * proc of the current phase, such as stageSelectProc() or questionProc(). phase_ and subPhase_ are
 * shared by every proc, and every write to them goes through ChangePhase or ChangeSubPhase.
 */
using UnityEngine;
using System.Collections.Generic;

public partial class SceneDecoration : ManageObject {

	//================================================================================
	private void questionProc()
	{
		// Most steps advance with subPhase_++, so the eQuestionPhase members must keep consecutive
		// values in this order for each step to lead to the next one.
		switch( (eQuestionPhase)subPhase_ ){
		case eQuestionPhase.URLScheme_FadeInit:
			// The URL-scheme entry starts a black fade-in and waits until isFade() turns false
			// before it falls into Init.
			SystemRoot.SceneManagerScript.FadeIn( FadeScreen.eType.BLACK );
			subPhase_++;
			break;
		case eQuestionPhase.URLScheme_FadeWait:
			if( SystemRoot.SceneManagerScript.isFade() ){
				// Breaking without advancing makes the same step poll again on the next frame.
				break;
			}
			subPhase_++;
			break;
		case eQuestionPhase.Init:
			setEnableHomeWindowIcon( false );
			getChildObject(eChildObject.TicketInfoPanel).SetActive( false );
			getChildObject(eChildObject.TopWindow).SetActive( false );
			// The questionnaire dialog prefab is added under the UI camera before
			// QuestionnaireWindow.GetInst() is called below and in Loop.
			NGUITools.AddChild(
					getChildObject(eChildObject.CameraUI),
					Resources.Load( "Prefabs/decoration/questionary_dialog" ) as GameObject );
			int mainId = 0;
			// The questionnaire id comes from the pickup banner if that banner was pressed,
			// otherwise from the banner currently shown; the flag is cleared so the next entry
			// defaults to the normal banner.
			if( bPushedPickUp_ ){
				mainId = bannerObject_pickup_.GetBannerInfo().MainID;
			}else{
				mainId = bannerObject_.nowBannerInfo.MainID;
			}
			bPushedPickUp_ = false;
			QuestionnaireWindow.GetInst().SetQuestionnaire( QuestionnaireListMng.GetQuestionnaireInfo( mainId ) );
			subPhase_++;
			break;
		case eQuestionPhase.Loop:
			// The dialog stays up until the window reports IsEnd(), then its GameObject is
			// destroyed before End restores the home UI.
			if( !QuestionnaireWindow.GetInst().IsEnd() ){
				break;
			}
			GameObject.Destroy( QuestionnaireWindow.GetInst().gameObject );
			subPhase_++;
			break;
		case eQuestionPhase.End:
			// Back to Main with subPhase_ 0 and no pending button, so mainProc starts fresh.
			phase_ = ePhase.Main;
			subPhase_ = 0;
			buttonId_ = eButtonIdHome.None;
			getChildObject(eChildObject.TopWindow).SetActive( true );
			EventContest_UpdateUI();
			// The contest button shows only when a contest is enabled and UnlockToolRank is at
			// least 4, the same rank gate used for login bonuses and contest popups in update().
			getChildObject(eChildObject.EventContestBtn).SetActive( EventListMng.IsEnableEventContest() && UserInfo.UnlockToolRank >= 4 );
			break;
		}
	}

	//================================================================================
	private void stageSelectProc()
	{
		switch( (eStageSelectPhase)subPhase_ ){
		case eStageSelectPhase.Init:
			// Init jumps straight to NetInit, and the shop stays closed for the whole transition.
			subPhase_ = (int)eStageSelectPhase.NetInit;
			Common.enableShopOpen = false;
			break;
		case eStageSelectPhase.NetInit:
			// Requests stage info for the world, world type and event currently stored in
			// UserInfo; NetWait polls for its end.
			SystemRoot.Network_Ctrl_.MapStageInfo( UserInfo.PlayWorld, UserInfo.PlayWorldType, UserInfo.PlayEvent );
			subPhase_++;
			break;
		case eStageSelectPhase.NetWait:
			if( !SystemRoot.Network_Ctrl_.NetworkConnect_END() ){
				break;
			}
			subPhase_ = (int)eStageSelectPhase.Init2;
			break;
		case eStageSelectPhase.Init2:
			// add is true, so StageSelect is sent as AddScene with a white fade and this scene
			// stays loaded underneath.
			sceneChange( define.eScenes.StageSelect, true, FadeScreen.eType.WHITE );
			subPhase_ = (int)eStageSelectPhase.SceneChangeWait;
			Common.enableShopOpen = false;
			break;
		case eStageSelectPhase.SceneChangeWait:
			// Once the fade ends, the decoration UI, menus and home icons are hidden so only the
			// stage select shows.
			if( SystemRoot.SceneManagerScript.isFade() ){
				break;
			}
			furnitureMenuEnable( false );
			furnitureMenuReset();
			getChildObject(eChildObject.TicketInfoPanel).SetActive( false );
			getChildObject(eChildObject.SceneWindowBase).SetActive( false );
			getChildObject(eChildObject.Deco_BackgroundPos).SetActive( false );
			getChildObject(eChildObject.ChangeButton).SetActive( false );
			getChildObject(eChildObject.FurnitureTool).SetActive( false );
			getChildObject(eChildObject.FurnitureMenu).SetActive( false );
			getChildObject(eChildObject.TopWindow).SetActive( false );
			setEnableHomeWindowIcon( false );
			// Turning off the UI camera stops this scene's UI from rendering while stage select is
			// on top.
			getChildObject(eChildObject.CameraUI).GetComponent<Camera>().enabled = false;
			{
				// mngObj_ is hidden only when it holds a MenuMaterial; any other type is left as
				// it is.
				MenuMaterial menuMaterial = mngObj_ as MenuMaterial;
				if( menuMaterial != null ){
					menuMaterial.getGameObject().SetActive( false );
				}
			}
			buttonId_ = eButtonIdHome.None;
			subPhase_ = (int)eStageSelectPhase.Loop;
			// The shop is reopened during stage select except in the Kids world type.
			if( UserInfo.PlayWorldType != WorldInfo.eWorldType.Kids ){
				Common.enableShopOpen = true;
			}
			break;
		case eStageSelectPhase.Loop:
			// Each frame asks the scene manager for the current scene; while it is still
			// StageSelect nothing changes.
			define.eScenes scene = (define.eScenes)(int)sendMessage( SceneManager.eSendMessage.GetCurrent, null );
			if( scene == define.eScenes.StageSelect ){
				break;
			}
			// Going on to Puzzle ends this scene's state machine; any other scene moves to the
			// member after Loop, and the shop is closed in both cases.
			if( scene == define.eScenes.Puzzle ){
				phase_ = ePhase.End;
			}
			else{
				subPhase_ = (int)eStageSelectPhase.Loop + 1;
			}
			Common.enableShopOpen = false;
			break;
		case eStageSelectPhase.AssetInit:
			getChildObject(eChildObject.SceneWindowBase).SetActive( true );
			getChildObject(eChildObject.Deco_BackgroundPos).SetActive( true );
			// initDecorationAsset() returns true while bundles are still loading, so AssetWait
			// takes over; false means all are loaded and the return is set up on this same frame.
			if( initDecorationAsset() ){
				subPhase_ = (int)eStageSelectPhase.AssetWait;
			}
			else{
				getChildObject(eChildObject.CameraUI).GetComponent<Camera>().enabled = true;
				// By default the return goes to Book step 2; if a previous phase was recorded,
				// that phase resumes at step 24 instead.
				phase_ = ePhase.Book;
				subPhase_ = 2;
				if( prevPhase_ != ePhase.End ){
					phase_ = prevPhase_;
					subPhase_ = 24;
				}
				// The flags override the phase chosen above, and STAGESELECT_TO_FURNITURETOP wins
				// over STAGESELECT_TO_HOMEMAIN when both are set; the furniture path also
				// re-enables the game camera and asks for a badge check.
				if( Common.Flag.Get( Common.FlagKind.STAGESELECT_TO_FURNITURETOP ) ){
					phase_ = ePhase.Furniture;
					subPhase_ = (int)eFurniturePhase.UrlSchemeFadeInit;
					setEnableHomeWindowIcon( false );
					decoBase_.clearTrap();
					bCheckBadge = true;
					getChildObject(eChildObject.CameraGame).GetComponent<Camera>().enabled = true;
				}
				else if( Common.Flag.Get(Common.FlagKind.STAGESELECT_TO_HOMEMAIN) ){
					phase_ = ePhase.Main;
					subPhase_ = (int)eMainPhase.FadeInit;
					SystemRoot.FadeScript.fadeRate = 1.0f;
				}
			}
			break;
		case eStageSelectPhase.AssetWait:
			// Only TipsScript.IsEnd gates this exit, unlike the AssetWait step in update(), which
			// also waits on checkAssetLoadError(). Once tips end, this mirrors the AssetInit
			// fallback and also starts the morning BGM.
			checkAssetLoadError();
			if( SystemRoot.TipsScript.IsEnd ){
				SystemRoot.SoundManagerScript.BgmPlay(SoundManager.eBgm.HOME_MORNING);
				getChildObject(eChildObject.CameraUI).GetComponent<Camera>().enabled = true;
				phase_ = ePhase.Book;
				subPhase_ = 2;
				if( prevPhase_ != ePhase.End ){
					phase_ = prevPhase_;
					subPhase_ = 24;
				}
				if( Common.Flag.Get( Common.FlagKind.STAGESELECT_TO_FURNITURETOP ) ){
					phase_ = ePhase.Furniture;
					subPhase_ = (int)eFurniturePhase.UrlSchemeFadeInit;
					setEnableHomeWindowIcon( false );
					decoBase_.clearTrap();
					bCheckBadge = true;
					getChildObject(eChildObject.CameraGame).GetComponent<Camera>().enabled = true;
				}
				else if( Common.Flag.Get(Common.FlagKind.STAGESELECT_TO_HOMEMAIN) ){
					phase_ = ePhase.Main;
					subPhase_ = (int)eMainPhase.FadeInit;
					SystemRoot.FadeScript.fadeRate = 1.0f;
				}
			}
			break;
		case eStageSelectPhase.End:
			break;
		}
	}

	//================================================================================
	private ePhase phase_{get{return phase__;}set{ChangePhase(value);}}
	/// <summary>
	/// subPhase_++ reads subPhase__ and passes value plus one to ChangeSubPhase.
	/// </summary>
	private int subPhase_{get{return subPhase__;}set{ChangeSubPhase(value);}}

	//==============================================================================
	public override void initialize()
	{
		// The Rigidbody is removed at once with DestroyImmediate instead of being deferred to the
		// end of the frame.
		Object.DestroyImmediate( getGameObject().GetComponent<Rigidbody>() );
		// テーブル初期化
		DecorationDataList.initialize();
		Furniture.FurnitureDataMaker.Instance.CreateCatalog( getGameObject(), false );
		//
		setChildObjectList( objectNameList );
		getChildObject(eChildObject.Deco_BackgroundPos).SetActive(true);
		getChildObject(eChildObject.SampleCharacter).SetActive( false );
		getChildObject(eChildObject.SceneWindowBase).SetActive( true );
		getChildObject(eChildObject.FurnitureTool).SetActive( true );
		getChildObject(eChildObject.ChangeButton).SetActive( false );

		getChildObject(eChildObject.TicketInfoPanel).SetActive( false );
		getChildObject(eChildObject.EventContestBtn).SetActive( false );
		getChildObject(eChildObject.ColoBanner).SetActive( false );

		// Several buttons share an id: three for BANNER and two each for POST, PICKUP_BANNER and
		// GACHA, so a handler cannot tell them apart by id alone.
		ButtonMessage.Attach( getChildObject(eChildObject.ConnectButton), (int)eButtonIdHome.DECO_CLAP );
		ButtonMessage.Attach( getChildObject(eChildObject.WorldButton), (int)eButtonIdHome.WORLD_SELECT_NORMAL );
		ButtonMessage.Attach( getChildObject(eChildObject.BoardButton), (int)eButtonIdHome.POST );
		ButtonMessage.Attach( getChildObject(eChildObject.EventButton), (int)eButtonIdHome.WORLD_SELECT_EVENT );
		ButtonMessage.Attach( getChildObject(eChildObject.QuestionButton), (int)eButtonIdHome.WORLD_SELECT_TUFFY_BTN );
		ButtonMessage.Attach( getChildObject(eChildObject.QuestionnaireButton), (int)eButtonIdHome.PICKUP_BANNER );
		ButtonMessage.Attach( getChildObject(eChildObject.QuestionnaireController), (int)eButtonIdHome.EVENT_CONTEST_WEBVIEW );
		ButtonMessage.Attach( getChildObject(eChildObject.BannerAccess_Btn), (int)eButtonIdHome.BANNER );
		ButtonMessage.Attach( getChildObject(eChildObject.BannerInfo_Btn), (int)eButtonIdHome.BANNER );
		ButtonMessage.Attach( getChildObject(eChildObject.BannerFlame), (int)eButtonIdHome.BANNER );
		ButtonMessage.Attach( getChildObject(eChildObject.PageBack_Btn), (int)eButtonIdHome.WORLD_SELECT_ARROW_LEFT );
		ButtonMessage.Attach( getChildObject(eChildObject.PageForth_Btn), (int)eButtonIdHome.WORLD_SELECT_ARROW_RIGHT );
		ButtonMessage.Attach( getChildObject(eChildObject.ColoButton), (int)eButtonIdHome.COLLABO_ICON );
		ButtonMessage.Attach( getChildObject(eChildObject.ButtonBoardPanel), (int)eButtonIdHome.POST );
		ButtonMessage.Attach( getChildObject(eChildObject.Btn_Info_Blog), (int)eButtonIdHome.PICKUP_BANNER );
		ButtonMessage.Attach( getChildObject(eChildObject.Btn_Pickup_Gacha), (int)eButtonIdHome.GACHA );
		ButtonMessage.Attach( getChildObject(eChildObject.Btn_Chance), (int)eButtonIdHome.GACHA );

		getChildObject(eChildObject.SampleNormalButtonLayout).SetActive(false);

		//==============================================================================
		// デコレーション初期化
		decoBase_ = new DecorationObjectData.DecoBase( getChildObject(eChildObject.ObjectScrollView),
													   getChildObject(eChildObject.ObjectGrid),
													   getChildObject(eChildObject.Object), 18, 7, 18, 7, 8, true );
		// There are two grids: decoBase_ for the room view and decoBaseCatalog_ for the catalog
		// panel. Only the catalog one gets default catalog tiles and is handed to
		// FurnitureDataMaker.
		decoBaseCatalog_ = new DecorationObjectData.DecoBase( getChildObject(eChildObject.SceneCatalogObjectPanel),
															  getChildObject(eChildObject.GridCatalogObject),
															  getChildObject(eChildObject.Object_Catalog), 18, 12, 12, 7, 8, false );
		decoBaseCatalog_.setDefaultTile_Catalog();
		Furniture.FurnitureDataMaker.Instance.decoBase = decoBaseCatalog_;

		// x：横幅(0を中心に左右に半分ずつ広がります)、y：縦幅(0を中心に上下に半分ずつ広がります)
		BG_WIDTH = (int)getChildObject(eChildObject.Deco_BackgroundPos).GetComponent<UIWidget>().localSize.x;
		BG_HEIGHT = (int)getChildObject(eChildObject.Deco_BackgroundPos).GetComponent<UIWidget>().localSize.y;

		furnitureMenuReset();

		// windowIconList_ is only built further down, so if it is still null here,
		// cameraPositionInit returns before its icon loop and before CreateFriendWindow.
		cameraPositionInit();

		// The map capture shares the same room DecoBase instance as this scene.
		getChildObject(eChildObject.MapCapture).GetComponent<DecorationCapture>().decoBase = decoBase_;

		SystemRoot.SetLoadingObjectActive(false);

		//==============================================================================
		// 状態
		phase_ = ePhase.NetInit;
		selectInfo_ = new SelectInfo();
		// With phase_ set to NetInit just above, the first update() call starts the network chain.
		subPhase_ = 0;
		isMainMove_ = false;
		isMainScale_ = false;
		buttonId_ = eButtonIdHome.None;

		//==============================================================================
		// キッズワールド中か
		kidsWorld_ = false;

		//==============================================================================
		// 本棚
		bookListPage = 1;
		bookNormalMode_ = true;

		//==============================================================================
		// コレボ
		selectCollaboId_ = -1;

		Common.bPickelLoad = false;

		// The UI camera's AudioListener is turned off.
		getChildObject(eChildObject.CameraUI).GetComponent<AudioListener>().enabled = false;

		//==============================================================================
		// 窓
		{
			windowIconList_ = new List<HomeWindowIcon>();

			// Creates one icon for each of the first nine eWindowIcon values, cloned from
			// WindowIconBase under the DEPTH_COUNT_UP object. Each is named parent name + "_" +
			// the lowercased enum name.
			for (int i = 0; i < 9; i++) {
				HomeWindowIcon.eWindowIcon textureId = (HomeWindowIcon.eWindowIcon)i;
				
				GameObject iconObj = NGUITools.AddChild(getChildObject(DEPTH_COUNT_UP), getChildObject(eChildObject.WindowIconBase));
				iconObj.name = getChildObject(DEPTH_COUNT_UP).name + "_" + textureId.ToString().ToLower();
				iconObj.SetActive(true);
				
				HomeWindowIcon hwIcon = new HomeWindowIcon(iconObj, textureId, false);

				// Only four icon types get an anchor object; Post also gets the unread marker, and
				// the rest keep no position object.
				switch (textureId) {
				case HomeWindowIcon.eWindowIcon.Blacksmith:
					hwIcon.setPositionObject(getChildObject(eChildObject.HeavyInfoArea));
					break;
				case HomeWindowIcon.eWindowIcon.Tell:
					hwIcon.setPositionObject(getChildObject(eChildObject.FriendWindow_Btn));
					break;
				case HomeWindowIcon.eWindowIcon.Gacha:
					hwIcon.setPositionObject(getChildObject(eChildObject.GashaWindow_Btn));
					break;
				case HomeWindowIcon.eWindowIcon.Post:
					hwIcon.setPositionObject(getChildObject(eChildObject.PostWindow_Btn));
					hwIcon.SetPostUnreadObject(getChildObject(eChildObject.new_undernap));
					break;
				}
				
				windowIconList_.Add(hwIcon);
			}
			
			
			// The bookshelf icon wraps an existing button rather than a clone and is not added to
			// windowIconList_, so the zoom loop in cameraPositionInit never touches it.
			ContinueIcon_HW_ = new HomeWindowIcon(getChildObject(eChildObject.Btn_Bookshelf), HomeWindowIcon.eWindowIcon.Bookshelf, true);
			
			
			
			// In NGUI a higher panel depth draws above a lower one, so the order is toast over
			// scroll view over grid over background.
			getChildObject(eChildObject.Toast).GetComponent<UIPanel>().depth = 5;
			getChildObject(eChildObject.ObjectScrollView).transform.parent.GetComponent<UIPanel>().depth = 4;
			getChildObject(eChildObject.ObjectGrid).transform.parent.parent.GetComponent<UIPanel>().depth = 3;
			getChildObject(eChildObject.bg).GetComponent<UIPanel>().depth = 2;
		}
		decoBase_.setupThickness( getChildObject( eChildObject.bg ),getChildObject( eChildObject.Thickness2 ),
								  getChildObject( eChildObject.Thickness1 ),getChildObject(eChildObject.Thickness3) );
		
		
		bannerObject_ = new ObjectBanner( getChildObject(eChildObject.BannerObject), getChildObject( eChildObject.BannerFlame ) );
		bannerObject_pickup_ = getChildObject( eChildObject.pickup_banner ).GetComponent<PickUpBanner>();
		// The pickup banner starts hidden.
		bannerObject_pickup_.gameObject.SetActive( false );
		
		Vector3 pos = getChildObject(eChildObject.TicketInfoPanel).transform.position;
		// Only x is moved, to the world point 20 pixels from the screen's left edge; y and z are
		// kept.
		pos.x = getChildObject(eChildObject.CameraUI).GetComponent<Camera>().ScreenToWorldPoint( new Vector3(20f, 0f) ).x;
		getChildObject(eChildObject.TicketInfoPanel).transform.position = pos;
		
		ContinueDialog_ = getChildObject(eChildObject.ContinueDialogPanel).GetComponent<ContinueDialog>();
		ContinueDialog_.SetActive(false);
		
		ForceMoveBook = false;
		
		//使ってないアセットの破棄
		SystemRoot.AssetManagerScript.ClearAsset(false);
		//通知のクリア
		LocalNotificationManager.resetNotification();
		PushNotificationManager.Instance.ClearNotification ();

		SetKaguUpdateIcon(false);
		kaguUpdateFlag_ = false;

		// The badge labels are found by child name. If a name is missing, FindChild returns null
		// and GetComponent throws a NullReferenceException.
		funitureBadgeLabel_ = getChildObject(eChildObject.Btn_Friendly_Furniture).transform.FindChild("furniture_btn_badge_num").GetComponent<UILabel>();
		funitureBadgeLabelPlus_ = getChildObject(eChildObject.Btn_Friendly_Furniture).transform.FindChild("furniture_btn_badge_plus").GetComponent<UILabel>();

		gachaBadgeLabel_ = getChildObject(eChildObject.Btn_Gacha).transform.FindChild("gacha_btn_badge_num").GetComponent<UILabel>();
		gachaBadgeLabelPlus_ = getChildObject(eChildObject.Btn_Gacha).transform.FindChild("gacha_btn_badge_plus").GetComponent<UILabel>();

		// The cockpit ticket button is updated only when a TicketUIManager instance exists. It is
		// shown only if the user holds at least one gacha ticket and the HOME_AllRelease_01
		// tutorial has been seen.
		if(TicketUIManager.GetInst()) {
			TicketButtonActive_ = TicketListMng.GetTicketCount(TicketInfo.eTicket.Gacha) > 0 &&
									TutorialManager.IsSee(eTutorialLabel.HOME_AllRelease_01);
			
			TicketUIManager.GetInst().SetActive_CockpitButton(TicketButtonActive_);
		}
	}

	private void cameraPositionInit() {
		// The game camera is reset to (0, -88), and both cameras get the same starting
		// orthographic size.
		getChildObject(eChildObject.CameraGame).transform.localPosition = new Vector3(0f, -88f);
		getChildObject(eChildObject.CameraGame).GetComponent<Camera>().orthographicSize = INIT_CAMERA_ORTHOGRAPHICSIZE;

		getChildObject(eChildObject.CameraBG).GetComponent<Camera>().orthographicSize = INIT_CAMERA_ORTHOGRAPHICSIZE;
		{
			// Home icons show only when the starting zoom is above 1.1 and the user's home-icon
			// option is on.
			bool bActive = INIT_CAMERA_ORTHOGRAPHICSIZE > 1.1f && UserInfo.Option.IsHomeIcon;

			// A null list returns here, which also skips CreateFriendWindow.
			if( windowIconList_ == null ){ return; }
			foreach(HomeWindowIcon icon in windowIconList_) {
				if(icon == null) { continue; }

				SetActive_HomeWindowIcon_Zoom( icon.IconType, bActive);
			}

			CreateFriendWindow(false);
		}
	}

	/// <summary>
	/// マップを更新する;
	/// </summary>
	private void updateNetFurnitureList()
	{
		//一旦解放
		if( netFurnitureList_ != null ){
			netFurnitureList_ = null;
		}
		//再確保
		List<UserFurniture> list = new List<UserFurniture>(UserInfo.Furniture);
		// The array is rebuilt to match UserInfo.Furniture, with a new UserFurniture constructed
		// from each entry in order.
		netFurnitureList_ = new UserFurniture[list.Count];
		for (int i = 0; i < list.Count; i++)
		{
			netFurnitureList_[i] = new UserFurniture(list[i]);
		}

        // The news URL list and its index are cleared here as well, so the home-status step
        // refills them from empty.
        m_EventInfoList.Clear();
        m_EventInfoIndex = 0;
	}

	//================================================================================
	public override void update() {
		// The banner updates every frame, even while a badge check, a main move or an open shop
		// stops the rest of the frame.
		bannerObject_.update();
		{
			if( phase_ == ePhase.Main ){
				characterUpdate();
			}
		}

		// While bCheckBadge or isMainMove_ is set, that work alone runs and the phase machine is
		// paused; an open shop pauses it too.
		if( bCheckBadge ){
			checkBadge();
			return;
		}

		if( isMainMove_ ){
			decorationMainMove();
			return;
		}
		
		//================================
		#region BuyView
		if(Common.isShopOpen) {
			return;
		}
		#endregion

		// InitEventContestUI runs every frame in every phase except Furniture and Main.
		switch( phase_ ){
		case ePhase.Furniture:
		case ePhase.Main:
			break;
		default:
			InitEventContestUI();
			break;
		}

		//================================
		switch( phase_ ){
		case ePhase.NetInit:
			int scene = (int)sendMessage( SceneManager.eSendMessage.GetPrevious, null );
			// Starts the chain with the full user status request.
			SystemRoot.Network_Ctrl_.UserStatusAll();
			phase_ = ePhase.NetWait;
			break;
		case ePhase.NetWait:
			// Both checks run in the same frame, so if the request has ended with a
			// session-expired code, End overrides the move to HomeIntegrate.
			if( SystemRoot.Network_Ctrl_.NetworkConnect_END() ){
				updateNetFurnitureList();
				phase_ = ePhase.NetHomeIntegrateInit;
			}
			if( SystemRoot.Network_Ctrl_.Code == ENetworkCode.eErrorId_Session_has_Expired ){
				phase_ = ePhase.End;
			}
			break;

		case ePhase.NetHomeIntegrateInit:
			SystemRoot.Network_Ctrl_.HomeIntegrate();
			phase_ = ePhase.NetHomeIntegrateWait;
			break;
		case ePhase.NetHomeIntegrateWait:
			if( SystemRoot.Network_Ctrl_.NetworkConnect_END() ){
				//ファニチャー購入後にHomeIntegrateが呼ばれて、バッジ数がリセットされないように
				GetHomeBadgeNum();
				// チケット通知
				TicketButtonActive_ = TicketListMng.GetTicketCount(TicketInfo.eTicket.Gacha) > 0 &&
										TutorialManager.IsSee(eTutorialLabel.HOME_AllRelease_01);
				phase_ = ePhase.NetEventList_Init;
			}
			break;
		case ePhase.NetEventList_Init:
			SystemRoot.Network_Ctrl_.EventListAll();
			phase_ = ePhase.NetEventList_Wait;
			break;
		case ePhase.NetEventList_Wait:
			if( SystemRoot.Network_Ctrl_.NetworkConnect_END() ){
				// The contest popup flag is set once per contest id: the id is saved, so the same
				// contest does not set it again.
				EventInfo eventinfo = EventListMng.GetContestEventInfo( false );
				if(eventinfo != null && UserInfo.UnlockToolRank >= 4) {
					int lastContestId = UserInfo.PlayerPrefs_LastContestID;
					//ツール解放してからコンテストが数分後に始まる可能性があるので、フラグ再セットする
					if(lastContestId != eventinfo.EventID) {
						Common.Flag.Set(Common.FlagKind.POP_EVENT_CONTEST);
						UserInfo.PlayerPrefs_LastContestID = eventinfo.EventID;
					}
				}
				
				// After the event list, the chain goes to home status, then daily missions,
				// rewards and friends.
				phase_ = ePhase.NetHomeStatusAllInit;
			}
			break;
		case ePhase.NetDmListInit:
			// The daily mission list is requested only when it reports it needs updating; the
			// rewards list follows the same pattern.
			if (UserInfo.dailyMissonList.IsUpdateList()) {
				SystemRoot.Network_Ctrl_.D_missionListAll();
			}
			phase_ = ePhase.NetDmListWait;
			break;
		case ePhase.NetDmListWait:
			if (SystemRoot.Network_Ctrl_.NetworkConnect_END()) {
				phase_ = ePhase.NetClListInit;
			}
			break;
		case ePhase.NetClListInit:
			if (UserInfo.AchieveRewardList.IsUpdateList()) {
				SystemRoot.Network_Ctrl_.RewardListAll();
			}
			phase_ = ePhase.NetClListWait;
			break;
		case ePhase.NetClListWait:
			if (SystemRoot.Network_Ctrl_.NetworkConnect_END()) {
				phase_ = ePhase.NetFriendListAllInit;
			}
			break;
		case ePhase.NetFriendListAllInit:
			SystemRoot.Network_Ctrl_.FriendListAll(2);
			phase_ = ePhase.NetFriendListAllWait;
			break;
		case ePhase.NetFriendListAllWait:
			if (SystemRoot.Network_Ctrl_.NetworkConnect_END())
			{
				CAPIData_Friend friendInfo = SystemRoot.Network_Ctrl_.paramReceiveFriendListAll.friend;

				// FriendNum keeps its previous value if the response has no friend list.
				if (friendInfo != null && friendInfo.list != null)
				{
					UserInfo.FriendNum = friendInfo.list.Count;
				}
				phase_ = ePhase.NetLoginBonusInit;
			}
			break;
		case ePhase.NetLoginBonusInit:
			// Login bonuses are fetched only at tool rank 4 or above, with no tutorial running and
			// none of the three skip flags set. Otherwise the chain goes straight to AssetInit and
			// skips the event login bonus and weekly challenge steps.
			if( UserInfo.UnlockToolRank >= 4 && !TutorialManager.IsExecAny() &&
					!Common.Flag.Get(Common.FlagKind.STAGE_TO_FURNITURE_TUTORIAL_BACK) && !Common.Flag.Get(Common.FlagKind.REFUSED_LOGIN_BONUSLIST) &&
					!Common.Flag.Get(Common.FlagKind.SKIP_LOGIN_BONUS) ){
				SystemRoot.Network_Ctrl_.UserLoginBonusList();
				phase_ = ePhase.NetLoginBonusWait;
			}
			else{
				phase_ = ePhase.AssetInit;
			}
			break;
		case ePhase.NetLoginBonusWait:
			if( SystemRoot.Network_Ctrl_.NetworkConnect_END() ){
				UserInfo_Event.ReleaseLBInfo_Event();
				iEventListIndex = 0;
				{
					loginBonusEventIdList = EventListMng.GetEventList_LoginBonus();
				}
				// Example: with two event ids, the steps run as Init(0), Wait (index 1), Init(1),
				// Wait (index 2), and since 2 is not below Length the chain moves to
				// NetEventIsRewardInit.
				if( UserInfo.UnlockToolRank >= 4 && loginBonusEventIdList != null && iEventListIndex < loginBonusEventIdList.Length ){
					phase_ = ePhase.NetEventLoginBonusInit;
				}
				else{
					phase_ = ePhase.NetEventIsRewardInit;
				}
			}
			break;
		case ePhase.NetEventLoginBonusInit:
			SystemRoot.Network_Ctrl_.EventLoginBonusList( loginBonusEventIdList[iEventListIndex] );
			phase_ = ePhase.NetEventLoginBonusWait;
			break;
		case ePhase.NetEventLoginBonusWait:
			if( !SystemRoot.Network_Ctrl_.NetworkConnect_END() ){
				break;
			}
			iEventListIndex++;
			if( iEventListIndex < loginBonusEventIdList.Length ){
				phase_ = ePhase.NetEventLoginBonusInit;
			}
			else{
				eventIsRewardIndex = 0;
				phase_ = ePhase.NetEventIsRewardInit;
			}
			break;
		case ePhase.NetEventIsRewardInit:
			// The weekly challenge list is fetched again on every pass and one EventIsReward is
			// sent per event. With three events, requests go out for indices 0, 1 and 2, and the
			// fourth pass moves to AssetInit.
			List<EventInfo> eventList = EventListMng.GetEventInfo( eEventKind.WeeklyChallenge, false );
			if( eventList == null || eventIsRewardIndex >= eventList.Count ){
				phase_ = ePhase.AssetInit;
				break;
			}
			{
				SystemRoot.Network_Ctrl_.EventIsReward( eventList[eventIsRewardIndex].EventID );
				eventIsRewardIndex++;
				phase_ = ePhase.NetEventIsRewardWait;
			}
			break;
		case ePhase.NetEventIsRewardWait:
			if( !SystemRoot.Network_Ctrl_.NetworkConnect_END() ){
				break;
			}
			// The Wait step always loops back to Init, which decides whether more events remain.
			phase_ = ePhase.NetEventIsRewardInit;
			break;

		case ePhase.NetHomeStatusAllInit:
			SystemRoot.Network_Ctrl_.HomeStatusAll();
			phase_ = ePhase.NetHomeStatusAllWait;
			break;
		case ePhase.NetHomeStatusAllWait:
			if (SystemRoot.Network_Ctrl_.NetworkConnect_END()) {
                // The list is cleared first so a repeated home-status call does not add URLs
                // twice; news URLs are collected only at tool rank 4 or above.
                m_EventInfoList.Clear();
                m_EventInfoIndex = 0;

				//イベント情報
				//おしらせ
				if( UserInfo.UnlockToolRank >= 4 &&
					SystemRoot.Network_Ctrl_.paramHomeStatus.home.news.list != null ){
					for (int i = 0; i < SystemRoot.Network_Ctrl_.paramHomeStatus.home.news.list.Count; ++i) {
						m_EventInfoList.Add(SystemRoot.Network_Ctrl_.paramHomeStatus.home.news.list[i].url);
					}
				}
				phase_ = ePhase.NetDmListInit;
			}
			break;

		case ePhase.AssetInit:
			// A true result means bundles are still loading, so the chain waits; otherwise
			// initMain runs on this same frame.
			if( initDecorationAsset() ){
				phase_ = ePhase.AssetWait;
			}
			else{
				initMain();
			}
			break;
		case ePhase.AssetWait:
			if( !checkAssetLoadError() ){
				break;
			}
			// Both the asset error check and the end of the loading tips must pass before initMain
			// runs.
			if( !SystemRoot.TipsScript.IsEnd ){
				break;
			}
			initMain();
			break;
		// From Main onward, each phase hands the frame to its own proc, which drives that phase's
		// subPhase_ steps.
		case ePhase.Main:
			mainProc();
			break;

		case ePhase.Furniture:
			furnitureProc();
			break;

		case ePhase.Pickel:
			pickelProc();
			break;

		case ePhase.Community:
			communityProc();
			break;

		case ePhase.FriendRoom:
			friendRoomProc();
			break;

		case ePhase.Gacha:
			gachaProc();
			break;

		case ePhase.Etc:
			etcProc();
			break;

		case ePhase.Post:
			postProc();
			break;

		case ePhase.Book:
			bookProc();
			break;

		case ePhase.StageSelect:
			stageSelectProc();
			break;

		case ePhase.Movie:
			movieProc();
			break;
			
		case ePhase.Event:
			eventUIProc();
			break;
			
		case ePhase.Questionnaire:
			questionProc();
			break;

		case ePhase.End:
			break;
		}
	}

	private void initMain()
	{
		SystemRoot.SoundManagerScript.BgmPlay(SoundManager.eBgm.HOME_MORNING);

		updateBannerInfo();
		// The phase comes from FurnitureInit(), and URL handling is checked only when that result
		// is Main.
		phase_ = FurnitureInit();
		if( phase_ == ePhase.Main ){
			CheckURL( true );
		}

		toolInit();
		initCollaboIcon();
		// The character prefab comes from the deco_character bundle, which initDecorationAsset
		// adds to its load list.
		charaRoot_ = NGUITools.AddChild( getChildObject( eChildObject.DecoRoot ), Common.resourceLoad_Asset( "deco_character", "decoration/dm_character/Prefab/dm_character" ) );
		GameObject[] mainObj = new GameObject[0];
		{
			// The two main characters must exist under the prefab; FindChild returning null for
			// either would throw on .gameObject.
			mainObj = new GameObject[2];
			for (int i = 0; i < 2; i++) {
				mainObj[i] = charaRoot_.transform.FindChild(GameCommon.sc_strMainCharaObjNameList[i]).gameObject;
				// A bottom pivot anchors each sprite at its feet.
				mainObj[i].GetComponent<UISprite>().pivot = UIWidget.Pivot.Bottom;
			}
		}
		// Sub characters are optional: missing children leave null slots, and those slots stay
		// null in subCharaAnim_ too.
		GameObject[] subObj = new GameObject[9];
		for (int i = 0; i < 9; i++) {
			Transform trans = charaRoot_.transform.FindChild(GameCommon.sc_strSubCharaObjNameList[i]);
			if (trans) {
				subObj[i] = trans.gameObject;
				if (subObj[i]){
					subObj[i].GetComponent<UISprite>().pivot = UIWidget.Pivot.Bottom;
				}
			}
		}

		mainCharaAnim_ = new DecorationCharaAnimation_Main[2];
		// Slot 0 gets TomAnimation and slot 1 gets JerryAnimation, following the order of
		// sc_strMainCharaObjNameList.
		mainCharaAnim_[0] = new TomAnimation( mainObj[0].GetComponent<UISpriteAnimation>(), decoBase_ );
		mainCharaAnim_[1] = new JerryAnimation( mainObj[1].GetComponent<UISpriteAnimation>(), decoBase_ );

		subCharaAnim_ = new DecorationCharaAnimation_Sub[9];
		for (int i = 0; i < 9; i++) {
			if (subObj[i]){
				subCharaAnim_[i] = new DecorationCharaAnimation_Sub(
										subObj[i].GetComponent<UISpriteAnimation>(), decoBase_, i );
			}
		}
	}

	//================================================================================
	private bool initDecorationAsset()
	{
		// Builds the bundle list from the morning home BGM, the assets for the user's room
		// furniture, the decoration and character bundles, and the world-select assets.
		List<string> listLoad = new List<string>();

		AssetManager.AddAssetNameToList(SystemRoot.SoundManagerScript.getAssetbundleName(SoundManager.eBgm.HOME_MORNING), listLoad);

		string[] assetNames = SystemRoot.AssetManagerScript.getRoomAssetNames( UserInfo.RoomFurniture );
		if( assetNames != null ){
			for( int i = 0 ; i < assetNames.Length ; i++ ){
				AssetManager.AddAssetNameToList(assetNames[i], listLoad);
			}
		}

		AssetManager.AddAssetNameToList("decoration", listLoad);
		
		AssetManager.AddAssetNameToList("deco_character", listLoad);
		
		
		//ワールド選択メニューで、やってるすごろくのバナーが画像が表示されなかったのでバナー用画像も読み込み始める
		assetNames = SystemRoot.AssetManagerScript.getAssetNameList( AssetManager.eAssetType.WorldSelect );
		if( assetNames != null ){
			for( int i = 0 ; i < assetNames.Length ; i++ ){
				AssetManager.AddAssetNameToList(assetNames[i], listLoad);
			}
		}

		// The load is started here; callers keep polling through AssetWait until it finishes.
		SystemRoot.AssetManagerScript.AssetBandleDataLoad( listLoad.ToArray(), true, true );
		// Any open Dialog_ is destroyed once the load has been started.
		if( Dialog_ != null ){
			Dialog_.Destroy();
		}
		// The result is inverted: true means some listed bundles are not loaded yet and the caller
		// must wait.
		return !SystemRoot.AssetManagerScript.IsAssetsLoaded( listLoad.ToArray() );
	}

	//================================================================================
	private void sceneChange( define.eScenes scene )
	{
		// Defaults to a full scene change with a black fade.
		sceneChange( scene, false, FadeScreen.eType.BLACK );
	}

	//================================================================================
	private void sceneChange( define.eScenes scene, bool add )
	{
		sceneChange( scene, add, FadeScreen.eType.BLACK );
	}

	//================================================================================
	private void sceneChange( define.eScenes scene, bool add, FadeScreen.eType fadeType )
	{
		// add picks AddScene, which keeps this scene loaded under the new one; otherwise
		// ChangeScene is sent. Either way the payload is { scene, fadeType }.
		SceneManager.eSendMessage smessage = SceneManager.eSendMessage.AddScene;
		if( !add ){
			smessage = SceneManager.eSendMessage.ChangeScene;
		}
		sendMessage( smessage, new object[]{ scene, fadeType });
	}

	//================================================================================
	private void forceSceneChange( define.eScenes scene, FadeScreen.eType fadeType = FadeScreen.eType.BLACK )
	{
		// Sends ForceChangeScene with the same { scene, fadeType } payload as sceneChange.
		SceneManager.eSendMessage smessage = SceneManager.eSendMessage.ForceChangeScene;
		sendMessage( smessage, new object[]{ scene, fadeType });
	}
}

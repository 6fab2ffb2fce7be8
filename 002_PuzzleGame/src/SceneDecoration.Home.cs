/*
 * Runs the home screen of the decoration scene. homeInitialize switches on cameras and home UI,
 * rebuilds the home menu, characters and swipe input, and refreshes icons and badges.
 * changeHomePhase turns the pressed home button, which Common.Flag flags can override, into a new
 * phase_ or subPhase_, and PushedBanner resolves banner presses the same way. The event bar and
 * banner share one state list, fEventUIStateList_, driven by coroutines that wait for each other's
 * tweens. Furniture depth methods share checkList_ and depthCount_, and worldAssetLoadWait and
 * checkAssetLoadError gate world loading behind an error dialog.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public partial class SceneDecoration : ManageObject
{
	///////////////////////////////// home /////////////////////////////////
	// ホーム初期化
	private void homeInitialize()
	{
		// サウンド処理
		SystemRoot.SoundManagerScript.BgmPlay(SoundManager.eBgm.HOME_MORNING);

		// カメラ有効化
		getChildObject((int)eObject.CAMERA).GetComponent<Camera>().enabled = true;
		// Both cameras are enabled here before updateWindowIcon runs, because it reads these same
		// two Camera components to place the icons.
		getChildObject((int)eObject.CAMERA_BG).GetComponent<Camera>().enabled = true;

		// ホームUI有効化
		getChildObject((int)eObject.DECORATION_MAIN).SetActive(true);

		getChildObject((int)eObject.DECORATION_COL).SetActive(true);
		getChildObject((int)eObject.BG).SetActive(true);
		getChildObject((int)eObject.DECORATION_HOME_MENU).SetActive(true);
		getChildObject((int)eObject.DECO_HOME_MENU_COL_PARENT).SetActive(true);
		// The tone-down background and the layout bar are switched off while the rest of the home
		// UI is switched on, so entering home always clears them.
		getChildObject((int)eObject.DECO_BG_TONEDOWN).SetActive(false);
		getChildObject((int)eObject.SCALE_BUTTON_PARENT).SetActive(true);
		getChildObject((int)eObject.DECO_LAYOUT_BAR).SetActive(false);

		// 家具選択メニュー削除
		furnitureMenuReset();

		// ホーム選択メニュー追加
		homeMenuReset();

		// ウィンドウアイコン
		setEnableHomeWindowIcon(true);
		// If phase_ is not Main yet, this call returns at once and leaves the icons as they are.
		updateWindowIcon();

		// 新着バッジ表示・非表示
		updateNewBadgeInfo();

		updateHomeCollision ();

		// LT初期化
		homeCharaInitialize();

		// キャラクタールート全体もオン
		SetCharaRootActive(true);

		HelpManager.getInst().SetTutorialList( helpList_Home_ );

		// Swipe is initialized first and then configured with a 70 detection distance and the (0,
		// 300) start range.
		InputManager.Swipe.initialize();
		InputManager.Swipe.setDistance( 70f );					// スワイプ検知距離
		InputManager.Swipe.setRange( new Vector3( 0f, 300f ) );	// スワイプを検知する開始範囲

		// "あつめる"非表示
		// チュートリアル中は非表示にする
		getChildObject((int)eObject.DECO_LAYOUT__CONTEST_ROOT).SetActive(!TutorialManager.IsExecAny());


		// This runs after the tutorial check above and can hide the contest root again. The root
		// stays visible only when no tutorial runs, a contest is enabled and UnlockToolRank is at
		// least 4.
		EventContest_UpdateUI();
		reqEventContestWebView = false;

		// The DecoGiftIcon component is looked up once and then reused on later visits to home.
		if (null == DecoGiftIcon_)
		{
			DecoGiftIcon_ = getChildObject((int)eObject.DECO_GIFTICON).GetComponent<DecoGiftIcon>();
		}
		// The gift icon needs both a gift event and UnlockToolRank of at least 4. SetInit is
		// called only after the object has been activated.
		if (EventListMng.GetGiftEvent_OnlyOne(false) != null && UserInfo.UnlockToolRank>=4)
		{
			DecoGiftIcon_.gameObject.SetActive(true);
			DecoGiftIcon_.SetInit();
		}
		else
		{
			DecoGiftIcon_.gameObject.SetActive(false);
		}


		//「イイネ！した回数」の新着バッジ
		getChildObject((int)eObject.DECO_CLAPICON).SetActive(UserInfo.IsNewLatestTime(UserInfo.eLatestTimeKind.Clapped) && !(UserInfo.UnlockToolRank < 4));

	}

	/// <summary>
	/// Rebuilds the walkable-floor list first, because each character's route search set up below
	/// depends on it, then refreshes the character UI.
	/// </summary>
	private void homeCharaInitialize()
	{
		// 歩いて良い場所情報のリスト作成
		decoBase_.updateFloorEmptyList();

		// LT初期値設定
		if (mainCharaAnim_ != null)
		{
			// Exactly two characters are initialized, each in the order position, route search,
			// action, so mainCharaAnim_ must hold at least two entries when it is not null.
			for (int i = 0 ; i < 2 ; i ++ )
			{
				mainCharaAnim_[i].posInit();
				mainCharaAnim_[i].routeSearchInit();
				mainCharaAnim_[i].actionInitialize();
			}
		}

		// -> キャラクター関連UIの更新
		subCharacterUpdate();
	}

	// キャラクタールート全体の表示 (false の間はキャラクターのコライダーも無効)
	private void SetCharaRootActive(bool value)
	{
		charaRoot_.SetActive(value);
	}



	// 起動するたびにアセットチェックして時間かかってしまうので, 使用アセットを覚えておいて, 使用前の状態と比較する
	private void SetNeedAssetNameList_NowPlaying()
	{
		// Stores the asset names in use so worldAssetLoadEnd can check that set later instead of
		// scanning every asset. A null list counts as fully loaded there.
		AssetNameList_NowPlaying_ = AssetManager.getPlayWorldAssetNameList();
	}

	// ウィンドウアイコン表示・非表示
	void setEnableHomeWindowIcon( bool value )
	{
		// The child is picked by the DEPTH_COUNT_UP constant, not by an eObject value.
		getChildObject(DEPTH_COUNT_UP).SetActive( value );		
	}

	/// <summary>
	/// Places the continue icon (flag true) and then every window and collabo icon (flag false)
	/// against the main and background cameras. It works only in the Main phase.
	/// </summary>
	void updateWindowIcon()
	{
		if(phase_ != ePhase.Main)
		{
			return;
		}

		Camera cameraMain			= getChildObject((int)eObject.CAMERA).GetComponent<Camera>();
		Camera cameraWindowIcon	= getChildObject((int)eObject.CAMERA_BG).GetComponent<Camera>();

		ContinueIcon_HW_.updateIcon(cameraMain, cameraWindowIcon, true);	// 継続時アイコン

		for(int a = 0; a < windowIconList_.Count; a++)
		{
			windowIconList_[a].updateIcon( cameraMain, cameraWindowIcon, false );
		}

		// collaboIconList_ may be null and is skipped then, while windowIconList_ is indexed
		// without a check.
		if(collaboIconList_ == null)
		{
			return;
		}

		for(int a = 0; a < collaboIconList_.Length; ++a)
		{
			collaboIconList_[a].updateIcon(cameraMain, cameraWindowIcon, false);
		}
	}



	/*****************************
	* ホーム選択メニューリセット
	* ****************************/
	void homeMenuReset()
	{
		// ホームメニュー削除
		if(comMngObj_ != null)
		{
			// The old menu is removed and its reference cleared before a new DecoHomeSelect is
			// built, so only one home menu is managed at a time.
			comMngObj_.RemoveManage();
			comMngObj_ = null;
		}

		// ホームメニュー追加
		comMngObj_ = new DecoHomeSelect();
		comMngObj_.setupObject( define.eManages.DECO_HOME_MENU, getChildObject( (int)eObject.DECORATION_HOME_MENU ) );
	}

	/*****************************
	* ホーム選択の処理移動
	* ****************************/
	bool changeHomePhase( int phase )
	{
		// Returns true only when phase_ really changes. Buttons that just set subPhase_ (book,
		// gift, clap, collabo, reward) keep setPhase at the passed phase and return false when
		// that equals the current phase_.
		if( comMngObj_ == null )
		{
			return false;
		}

		DecoHomeSelect decoHs = comMngObj_ as DecoHomeSelect;
		if (decoHs == null)
			return false;
			
		// setPhase keeps the argument unless a case overwrites it. setSubPhase stays 0 unless
		// PushedBanner sets it, for example to the Questionnaire init step.
		int setPhase = phase;
		int setSubPhase = 0;

		//見積もりチェックのポップアップ確認
		if (Common.Flag.Get(Common.CheckFlagType.INQUIRY_FOR_BILL_CHECK))
		{
			// The flag checks run in order and each one overwrites buttonId_, so the last match
			// wins: ETC, then FURNITURE, FRIENDROOM, BANNER and finally GACHA.
			this.buttonId_ = eButtonIdHome.ETC;
		}

		// 倉庫に入ったときにErrorCheck->SceneDesignChangeする時のフラグチェック
		if (Common.Flag.Get(Common.CheckFlagType.FORCE_MOVE_FURNITURE) || Common.Flag.Get(Common.CheckFlagType.IS_SCGROUND_ERRERR))
		{
			//SceneDesignChangeに遷移できるように
			this.buttonId_ = eButtonIdHome.FURNITURE;
		}

		// ホームに入ったときにフレンドルームかどうか、判定するフラグチェック
		if (Common.Flag.Get(Common.CheckFlagType.IS_PLAYED_RIKISHI_MACHINE_SE))
		{
			//フレンドルームを表示できるようにする
			this.buttonId_ = eButtonIdHome.FRIENDROOM;
		}

		if (Common.Flag.Get(Common.CheckFlagType.IS_SHOW_HAPPENING_BANNER) || Common.Flag.Get(Common.CheckFlagType.IS_SHOW_EVENT_BANNER))
		{
			this.buttonId_ = eButtonIdHome.BANNER;
		}

		//ホームチケットガチャからきたやつ
		if (Common.Flag.Get(Common.CheckFlagType.FORCE_MOVE_TICKETGACHA))
		{
			this.buttonId_ = eButtonIdHome.GACHA;
			// Only the ticket-gacha flag is cleared here, so it forces Gacha once. The other flags
			// checked above stay set after this call.
			Common.Flag.Remove(Common.CheckFlagType.FORCE_MOVE_TICKETGACHA);
		}

		switch( buttonId_ )
		{
		case eButtonIdHome.FURNITURE:
			setPhase = (int)ePhase.Furniture;
			break;
		case eButtonIdHome.PICKEL:
			setPhase = (int)ePhase.Pickel;
			break;
		case eButtonIdHome.COMMUNITY:
			setPhase = (int)ePhase.Community;
			break;
		case eButtonIdHome.GACHA:
			setPhase = (int)ePhase.Gacha;
			break;
		case eButtonIdHome.ETC:

			setPhase = (int)ePhase.Etc;

			break;
		case eButtonIdHome.POST:
			setPhase = (int)ePhase.Post;
			break;
		case eButtonIdHome.BOOK:
			// ForceMoveBook picks the circle effect over the world select popup, and it is reset
			// after one use.
			if(ForceMoveBook)
			{
				subPhase_ = (int)eMainPhase.BookCircleEffectInit;
			}
			else
			{
				subPhase_ = (int)eMainPhase.WorldSelectPopupInit;
			}

			ForceMoveBook = false;
			break;
		case eButtonIdHome.BANNER:
			bPushedPickUp_ = false;

			// PushedBanner resets setPhase to the current phase_ and may change it and setSubPhase
			// through the ref parameters.
			PushedBanner( ref setPhase, ref setSubPhase );

			break;
		case eButtonIdHome.PICKUP_BANNER:
			bPushedPickUp_ = true;

			PushedBanner( ref setPhase, ref setSubPhase );

			break;
		case eButtonIdHome.TV:
			setPhase = (int)ePhase.Movie;
			break;
		case eButtonIdHome.KIDS_BOOK:
			subPhase_ = (int)eMainPhase.BookCircleEffectInit;
			kidsWorld_ = true;
			break;
		case eButtonIdHome.EVENT_BOOK:
			subPhase_ = (int)eMainPhase.BookCircleEffectInit;
			bookNormalMode_ = false;
			break;
		case eButtonIdHome.COLLABO_ICON:
			// With no collabo selected (a negative id) nothing happens and buttonId_ stays
			// COLLABO_ICON. openWebCollabo sets the id back to -1.
			if(selectCollaboId_ >= 0)
			{
				openWebCollabo();
				subPhase_ = (int)eMainPhase.WebCollabo;
				buttonId_ = eButtonIdHome.None;
			}
			break;
		case eButtonIdHome.FURNITURESCORE_REWARD:
			// The reward list opens only while a contest event exists, but buttonId_ is cleared
			// either way.
			if (EventListMng.GetContestEventInfo(false) != null)
			{
				subPhase_ = (int)eMainPhase.FurnitureScoreReward;
				openContestRewardList();
			}
			buttonId_ = eButtonIdHome.None;
			break;
		case eButtonIdHome.FRIENDROOM:	//フレンドルーム
			setPhase = (int)ePhase.FriendRoom;
			break;
		case eButtonIdHome.DECO_GIFT:
			subPhase_ = (int)eMainPhase.ReceiveGiftList_Init;
			buttonId_ = eButtonIdHome.None;
			break;
		case eButtonIdHome.DECO_CLAP:
			subPhase_ = (int)eMainPhase.ClapList_Init;
			buttonId_ = eButtonIdHome.None;
			break;
		default:
			setPhase = (int)ePhase.Main;
			break;
		}

		// On a real phase change the sub-phase set in the switch is replaced by setSubPhase. For
		// example, a GotoGacha banner gives phase Gacha with sub-phase 0 and clears buttonId_.
		if( setPhase != ( int )phase_ )
		{
			phase_ = ( ePhase )setPhase;
			subPhase_ = setSubPhase;

			buttonId_ = eButtonIdHome.None;
			return true;
		}

		return false;
	}


	// バナーボタン押された処理
	private void PushedBanner( ref int tempPhase, ref int tempSubPhase )
	{
		// Starting from the current phase means banner kinds that only set subPhase_ (webview,
		// book, URL) leave the phase unchanged.
		tempPhase = ( int )phase_;
		buttonId_ = eButtonIdHome.None;
		
		// The happening and event banner flags take priority over whatever the banner holds and
		// send the player straight to the Event phase.
		if (Common.Flag.Get(Common.CheckFlagType.IS_SHOW_HAPPENING_BANNER) || Common.Flag.Get(Common.CheckFlagType.IS_SHOW_EVENT_BANNER))
		{
			tempPhase = ( int )ePhase.Event;
			return;
		}
		
		BannerInfo pushBannerInfo = null;
		// bPushedPickUp_ is set by the caller just before this call and selects which banner
		// object the info comes from.
		if(bPushedPickUp_) {
			pushBannerInfo = bannerObject_pickup_.GetBannerInfo();
		}
		else {
			pushBannerInfo = bannerObject_.nowBannerInfo;
		}
		
		if(pushBannerInfo == null)
			return;
		
		switch(pushBannerInfo.BannerType)
		{
		case BannerInfo.eBannerType.Event:
			EventInfo eventInfo = EventListMng.GetEventInfo(pushBannerInfo.MainID, true);
			if(eventInfo != null)
			{
				switch(eventInfo.EventKind)
				{
				case eEventKind.StageEvent:
				case eEventKind.LimitedFurniture:
				case eEventKind.Ranking:
				case eEventKind.GiftExchange:
				case eEventKind.GroupRanking:
				case eEventKind.TeamRanking:
				case eEventKind.CompanyRanking:
				case eEventKind.GiftExchangeRanking:
				case eEventKind.PointExchange:
					tempPhase = ( int )ePhase.Event;

					// The three ranking kinds also notify AdjustManager. bWebLinkEventPage chooses
					// LinkRanking over HomeRankingBtn, and it is cleared at the end of this
					// method.
					if(eventInfo.EventKind==eEventKind.Ranking ||
					   eventInfo.EventKind==eEventKind.GroupRanking ||
					   eventInfo.EventKind==eEventKind.TeamRanking )
					{
						if(AdjustManager.Instance.bWebLinkEventPage)
						{
							AdjustManager.Instance.LinkRanking();
						}
						else
						{
							AdjustManager.Instance.HomeRankingBtn();
						}
					}
					break;
				case eEventKind.Campaign:

					eCampaignKind eventType = eventInfo.CampaignKind;

					//WebVeiw
					GameObject tempClone = NGUITools.AddChild(getGameObject(),
					                                          Resources.Load("Prefabs/event/webview_R") as GameObject);
					
					// A campaign opens its rule webview as a child of this scene and waits in
					// RuleWait without changing phase.
					EventWebview_ = tempClone.GetComponent<EventMainUI_SubWindow_Rule>();

					if (null != EventWebview_)
					{
						EventWebview_.SetEventInfo(eventInfo);
					}

					subPhase_ = (int)eMainPhase.RuleWait;

					break;
				default:
					// 開けない
					buttonId_ = eButtonIdHome.None;
					break;
				}
			}
			else
			{
				//イベント期間が終わった
				buttonId_ = eButtonIdHome.None;
			}
			break;
		case BannerInfo.eBannerType.WebView:
			GameObject tempWebview = NGUITools.AddChild(getGameObject(), 
			                                            Resources.Load("Prefabs/webviewObject") as GameObject);
			BannerWebview = tempWebview.GetComponent<WebviewWrapper>();
			
			
			if (null != BannerWebview)
			{
				// The banner's WebviewURL is shown under message 178 of the decoration message
				// set, and the sub-phase moves to BannerWebview.
				BannerWebview.SetInit(Message.Instance.getMessage("decoration", 178), pushBannerInfo.WebviewURL, false);
			}

			subPhase_ = (int)eMainPhase.BannerWebview;
			break;
		case BannerInfo.eBannerType.GotoGacha:
			// Common.ForceMoveID passes the banner's MainID on to the Gacha phase. The Furniture
			// case below uses it the same way.
			Common.ForceMoveID = pushBannerInfo.MainID;
			tempPhase = ( int )ePhase.Gacha;
			break;
			
		case BannerInfo.eBannerType.GotoPickel:
			tempPhase = ( int )ePhase.Pickel;
			break;
			
		case BannerInfo.eBannerType.GotoFurniture:
			Common.ForceMoveID = pushBannerInfo.MainID;
			tempPhase = ( int )ePhase.Furniture;
			break;

		case BannerInfo.eBannerType.GotoBook:
			// A positive MainID opens the book in sub-book mode at list page 1. Zero or less opens
			// it in normal mode.
			if(0 < pushBannerInfo.MainID)
			{
				// SubBookID指定あり
				bookListPage = 1;
				bookNormalMode_ = false;
			}
			else
			{
				bookNormalMode_ = true;
			}

			subPhase_ = (int)eMainPhase.BookCircleEffectInit;
			break;
			
		case BannerInfo.eBannerType.OpenURL:
			// The URL opens outside the app, and the sub-phase returns to Loop.
			subPhase_ = (int)eMainPhase.Loop;
			Application.OpenURL(pushBannerInfo.WebviewURL);
			break;
			
		case BannerInfo.eBannerType.Questionnaire:

			//いちおうチェックしておくか
			QuestionnaireInfo questionnaireInfo = QuestionnaireListMng.GetQuestionnaireInfo(pushBannerInfo.MainID);
			// The questionnaire must exist and report IsOpen. Otherwise the press is dropped and
			// the phase stays the same.
			if(questionnaireInfo==null || !questionnaireInfo.IsOpen())
			{
				buttonId_ = eButtonIdHome.None;
			}
			else
			{
				
				tempPhase = ( int )ePhase.Questionnaire;
				tempSubPhase = (int)eQuestionPhase.Init;
				questionnaireId = pushBannerInfo.MainID;
			}

			break;
		case BannerInfo.eBannerType.DoNothing:
		default:
			buttonId_ = eButtonIdHome.None;
			break;
		}

		// Every path reaches this line except the two early returns above, so bWebLinkEventPage is
		// kept when the event flags are set or no banner info was found.
		AdjustManager.Instance.bWebLinkEventPage = false;
	}


	// イベント存在しているかどうか
	private bool isExistEvent(bool bEndDaySecond)
	{
		// Requires an existing event and UnlockToolRank of at least 4, the same rank gate used for
		// the gift icon, contest UI and event UI.
		return EventListMng.IsExistEvent(false) && !(UserInfo.UnlockToolRank < 4);
	}

	// バナー情報データ存在しているかどうか
	private bool isExistBanner()
	{
		//Banner情報がないか
		if(string.IsNullOrEmpty(SystemRoot.Network_Ctrl_.paramReceiveHomeBanner.banner.url))
		{
			// With no banner URL the normal banner list is cleared. A URL with a null list returns
			// false but keeps the current BannerInfoList.
			bannerObject_.BannerInfoList = null;
			return false;
		}
		//Banner URLがあっても中身がないなら取りに行く
		if (SystemRoot.Network_Ctrl_.paramReceiveHomeBanner.banner.list == null)
		{
			return false;
		}

		return true;

	}
	
	/// <summary>
	/// Same URL and list checks as isExistBanner, and it also clears the normal banner object's
	/// list. It returns true only when some entry has view_type 1.
	/// </summary>
	private bool isExistBanner_pickup()
	{
		//Banner情報がないか
		if(string.IsNullOrEmpty(SystemRoot.Network_Ctrl_.paramReceiveHomeBanner.banner.url))
		{
			bannerObject_.BannerInfoList = null;
			return false;
		}
		//Banner URLがあっても中身がないなら取りに行く
		if (SystemRoot.Network_Ctrl_.paramReceiveHomeBanner.banner.list == null)
		{
			return false;
		}
		
		for(int i=0;i<SystemRoot.Network_Ctrl_.paramReceiveHomeBanner.banner.list.Count;++i)
		{
			if(SystemRoot.Network_Ctrl_.paramReceiveHomeBanner.banner.list[i].view_type == 1)
			{
				return true;
			}
		}
		
		return false;
	}
	
	///////////////////////////////// event /////////////////////////////////
	private void openWebCollabo()
	{
		GameObject tempClone = NGUITools.AddChild(getGameObject(), 
		                                          Resources.Load("Prefabs/event/webview_FC") as GameObject);

		EventWebview_ =  tempClone.GetComponent<EventMainUI_SubWindow_FCollabo>();
		
		if (null != EventWebview_)
		{
			EventWebview_.SetEventInfo(EventListMng.GetEventInfo(selectCollaboId_, false));
		}

		// Resetting to -1 stops the COLLABO_ICON case from opening the page again until a new
		// collabo id is chosen.
		selectCollaboId_ = -1;
	}

	/// <summary>
	/// The dialog is built as a child of this scene and filled with the current contest event. The
	/// caller has already switched subPhase_ to FurnitureScoreReward.
	/// </summary>
	private void openContestRewardList()
	{
		GameObject tempClone = NGUITools.AddChild(getGameObject() ,
												  Resources.Load("Prefabs/event/contest_reward_list_dialog") as GameObject);

		if (null != tempClone)
		{
			FurnitureScoreReward_ = tempClone.GetComponent<EventMainUI_SubWindow_Reward_FurnitureScore>();
		}

		if (null != FurnitureScoreReward_)
		{
			FurnitureScoreReward_.SetEventInfo(EventListMng.GetContestEventInfo(false));
		}
	}

	/// <summary>
	/// SceneDecorationにReward_Popup_を追加する
	/// </summary>
	private bool SetEventRewardPopup(eEventKind eKind)
	{
		// A null or empty reward list returns false without building anything. Any earlier popup
		// is destroyed first, so at most one reward dialog exists.
		if (eventRewardList_ == null)	{ return false; }
		if (eventRewardList_.Count <= 0){ return false; }

		if (eventRewardScript_ || eventRewardObj_)
		{
			UnityEngine.Object.Destroy(eventRewardObj_);
			eventRewardObj_ = null;
			eventRewardScript_ = null;
		}

		eventRewardObj_ = NGUITools.AddChild(getGameObject(), Resources.Load("Prefabs/event/reward_get_dialog") as GameObject);
		if (eventRewardObj_)
		{
			eventRewardScript_ = eventRewardObj_.GetComponent<EventMainUI_SubWindow_GetReward>();
		}


		if (eventRewardScript_)
		{
			eventRewardScript_.SetGetReward(eventRewardList_, eKind);
			return true;
		}
		else
		{
			// If the prefab lacks EventMainUI_SubWindow_GetReward, the new object is destroyed so
			// no popup is left without its script.
			if (null != eventRewardObj_)
			{
				UnityEngine.Object.Destroy(eventRewardObj_);
				eventRewardObj_ = null;
			}
		}

		return false;
	}

	/// <summary>
	/// コンテストUIの更新: the room's contest score and its crown. Callers decide when the contest UI
	/// shows; without an enabled contest (or below rank 4) it is hidden here.
	/// </summary>
	private void EventContest_UpdateUI()
	{
		EventInfo.FurnitureContest fcInfo = EventListMng.GetEnableEventContest();
		if (null == fcInfo || UserInfo.UnlockToolRank < 4)
		{
			getChildObject((int)eObject.DECO_LAYOUT__CONTEST_ROOT).SetActive(false);
			return;
		}

		int contestScore = UserInfo.GetFurnitureContestScore_Mine();
		UITexture uiTex = getChildObject((int)eObject.DECO_LAYOUT__CONTEST_STAR_ICON_TEXTURE).GetComponent<UITexture>();
		// The crown texture is chosen by the event info from the player's own contest score, and
		// the score is shown as plain text below.
		uiTex.mainTexture = fcInfo.GetCrownTexture(uiTex, contestScore);
		getChildObject((int)eObject.DECO_LAYOUT__CONTEST_POINT_LABEL).GetComponent<UILabel>().text = "" + contestScore;
	}

	private void SetActiveEventUI(eFurnitureEventUI eUI, bool bActive)
	{
		// Below rank 4 the event top is hidden whatever eUI and bActive ask for.
		if (UserInfo.UnlockToolRank < 4)
		{
			getChildObject((int)eObject.DECO_EVENT_TOP).SetActive(false);
			return;
		}

		switch(eUI)
		{
			case eFurnitureEventUI.TOP :
				if(bActive)
				{
					// TOP is activated only once and then shows the bar or banner. Hiding starts
					// BARBANNER first, while TOP is still Active, and then marks TOP as TweenOut,
					// so the tween-finished handler sees TweenOut and hides TOP when the reverse
					// tween ends.
					if(fEventUIStateList_[(int)eFurnitureEventUIObj.TOP] != eFurnitureEventUIState.Active)
					{
						getChildObject((int)eObject.DECO_EVENT_TOP).SetActive(true);
						fEventUIStateList_[(int)eFurnitureEventUIObj.TOP] = eFurnitureEventUIState.Active;

						SetActiveEventUI(eFurnitureEventUI.BARBANNER, true);
					}
				}
				else
				{
					SetActiveEventUI(eFurnitureEventUI.BARBANNER, false);
					fEventUIStateList_[(int)eFurnitureEventUIObj.TOP] = eFurnitureEventUIState.TweenOut;
				}
				break;
			case eFurnitureEventUI.BARBANNER :
				// Both tweeners are looked up on first use and kept.
				if(null == tween_EventBar)
				{
					tween_EventBar = getChildObject((int)eObject.DECO_EVENT_BAR).GetComponent<UITweener>();
				}
				if(null == tween_EventBannaer)
				{
					tween_EventBannaer = getChildObject((int)eObject.DECO_EVENT_BANNER).GetComponent<UITweener>();
				}

				if(bActive)
				{
					EventInfo targetEvent = EventListMng.GetEventInfo(selectEventId_furniture, true);

					// The bar and the banner are never shown together. With no valid selected
					// event (id 0 or less, or no info) the bar comes in and any visible banner
					// goes out. Otherwise the banner gets the event's Banner_S texture and
					// replaces the bar.
					if((selectEventId_furniture <= 0 || targetEvent == null))
					{
						if(fEventUIStateList_[(int)eFurnitureEventUIObj.BANNER] == eFurnitureEventUIState.Active || fEventUIStateList_[(int)eFurnitureEventUIObj.BANNER] == eFurnitureEventUIState.TweenIn)
						{
							SystemRoot.SceneManagerScript.StartCoroutine(PlayTween_Banner(false));
						}
						SystemRoot.SceneManagerScript.StartCoroutine(PlayTween_Bar(true));
					}
					else
					{
						targetEvent.SetTexture(EventInfo.eTextureKind.Banner_S, getChildObject((int)eObject.DECO_EVENT_BANNER_TEXTURE).GetComponent<UITexture>());
						if(fEventUIStateList_[(int)eFurnitureEventUIObj.BAR] == eFurnitureEventUIState.Active || fEventUIStateList_[(int)eFurnitureEventUIObj.BAR] == eFurnitureEventUIState.TweenIn)
						{
							SystemRoot.SceneManagerScript.StartCoroutine(PlayTween_Bar(false));
						}
						SystemRoot.SceneManagerScript.StartCoroutine(PlayTween_Banner(true));
					}
				}
				else
				{
					// Whichever of bar or banner is active tweens out, the bar checked first. If
					// neither is active, both are switched off at once.
					if(getChildObject((int)eObject.DECO_EVENT_BAR).activeSelf)
					{
						SystemRoot.SceneManagerScript.StartCoroutine(PlayTween_Bar(false));
					}
					else if(getChildObject((int)eObject.DECO_EVENT_BANNER).activeSelf)
					{
						SystemRoot.SceneManagerScript.StartCoroutine(PlayTween_Banner(false));
					}
					else
					{
						getChildObject((int)eObject.DECO_EVENT_BAR).SetActive(false);
						getChildObject((int)eObject.DECO_EVENT_BANNER).SetActive(false);
					}
				}
				break;
			case eFurnitureEventUI.SELECT :
				getChildObject((int)eObject.DECO_EVENT_SELECT).SetActive(bActive);
				break;
		}
	}

	/// <summary>
	/// True while the object is in TweenIn or TweenOut.
	/// </summary>
	private bool IsTweenFurnitureEventUI(eFurnitureEventUIObj eUIObj)
	{
		switch(fEventUIStateList_[(int)eUIObj])
		{
			case eFurnitureEventUIState.TweenIn :
			case eFurnitureEventUIState.TweenOut :
				return true;
		}
		return false;
	}

	/// <summary>
	/// Waits until the banner has stopped tweening, so bar and banner never animate at once. It
	/// does nothing if TOP is NonActive. Forward waits out the bar's own reverse tween, and reverse
	/// waits out its forward tween. Deactivation is left to TweenFinished_Bar_.
	/// </summary>
	private IEnumerator PlayTween_Bar(bool bForward)
	{
		while(IsTweenFurnitureEventUI(eFurnitureEventUIObj.BANNER))
		{
			yield return null;
		}

		if(fEventUIStateList_[(int)eFurnitureEventUIObj.TOP] != eFurnitureEventUIState.NonActive)
		{
			if(bForward)
			{
				while(fEventUIStateList_[(int)eFurnitureEventUIObj.BAR] == eFurnitureEventUIState.TweenOut)
				{
					yield return null;
				}
				// The finish callback starts TweenFinished_Bar_ on SystemRoot.SceneManagerScript,
				// the same runner that starts these tween coroutines.
				tween_EventBar.SetOnFinished(() => { SystemRoot.SceneManagerScript.StartCoroutine(TweenFinished_Bar_(true)); });
				getChildObject((int)eObject.DECO_EVENT_BAR).SetActive(true);
				fEventUIStateList_[(int)eFurnitureEventUIObj.BAR] = eFurnitureEventUIState.TweenIn;
				tween_EventBar.PlayForward();
			}
			else
			{
				while(fEventUIStateList_[(int)eFurnitureEventUIObj.BAR] == eFurnitureEventUIState.TweenIn)
				{
					yield return null;
				}
				tween_EventBar.SetOnFinished(() => { SystemRoot.SceneManagerScript.StartCoroutine(TweenFinished_Bar_(false)); });
				fEventUIStateList_[(int)eFurnitureEventUIObj.BAR] = eFurnitureEventUIState.TweenOut;
				tween_EventBar.PlayReverse();
			}
		}
	}

	/// <summary>
	/// Mirror of PlayTween_Bar for the banner. It waits on the bar's tween and fills in the
	/// banner's state entry.
	/// </summary>
	private IEnumerator PlayTween_Banner(bool bForward)
	{
		while(IsTweenFurnitureEventUI(eFurnitureEventUIObj.BAR))
		{
			yield return null;
		}

		if(fEventUIStateList_[(int)eFurnitureEventUIObj.TOP] != eFurnitureEventUIState.NonActive)
		{
			if(bForward)
			{
				while(fEventUIStateList_[(int)eFurnitureEventUIObj.BANNER] == eFurnitureEventUIState.TweenOut)
				{
					yield return null;
				}
				tween_EventBannaer.SetOnFinished(() => { SystemRoot.SceneManagerScript.StartCoroutine(TweenFinished_Banner_(true)); });
				getChildObject((int)eObject.DECO_EVENT_BANNER).SetActive(true);
				fEventUIStateList_[(int)eFurnitureEventUIObj.BANNER] = eFurnitureEventUIState.TweenIn;
				tween_EventBannaer.PlayForward();
			}
			else
			{
				while(fEventUIStateList_[(int)eFurnitureEventUIObj.BANNER] == eFurnitureEventUIState.TweenIn)
				{
					yield return null;
				}
				tween_EventBannaer.SetOnFinished(() => { SystemRoot.SceneManagerScript.StartCoroutine(TweenFinished_Banner_(false)); });
				fEventUIStateList_[(int)eFurnitureEventUIObj.BANNER] = eFurnitureEventUIState.TweenOut;
				tween_EventBannaer.PlayReverse();
			}
		}
	}

	/// <summary>
	/// After a one-frame wait, it hides TOP if TOP was marked TweenOut, then marks the bar Active
	/// or switches it off and marks it NonActive.
	/// </summary>
	private IEnumerator TweenFinished_Bar_(bool bForward)
	{
		yield return null;

		if(fEventUIStateList_[(int)eFurnitureEventUIObj.TOP] == eFurnitureEventUIState.TweenOut)
		{
			getChildObject((int)eObject.DECO_EVENT_TOP).SetActive(false);
			fEventUIStateList_[(int)eFurnitureEventUIObj.TOP] = eFurnitureEventUIState.NonActive;
		}

		if(bForward)
		{
			fEventUIStateList_[(int)eFurnitureEventUIObj.BAR] = eFurnitureEventUIState.Active;
		}
		else
		{
			getChildObject((int)eObject.DECO_EVENT_BAR).SetActive(false);
			fEventUIStateList_[(int)eFurnitureEventUIObj.BAR] = eFurnitureEventUIState.NonActive;
		}
	}
	/// <summary>
	/// Same completion steps as TweenFinished_Bar_, applied to the banner.
	/// </summary>
	private IEnumerator TweenFinished_Banner_(bool bForward)
	{
		yield return null;

		if(fEventUIStateList_[(int)eFurnitureEventUIObj.TOP] == eFurnitureEventUIState.TweenOut)
		{
			getChildObject((int)eObject.DECO_EVENT_TOP).SetActive(false);
			fEventUIStateList_[(int)eFurnitureEventUIObj.TOP] = eFurnitureEventUIState.NonActive;
		}

		if(bForward)
		{
			fEventUIStateList_[(int)eFurnitureEventUIObj.BANNER] = eFurnitureEventUIState.Active;
		}
		else
		{
			getChildObject((int)eObject.DECO_EVENT_BANNER).SetActive(false);
			fEventUIStateList_[(int)eFurnitureEventUIObj.BANNER] = eFurnitureEventUIState.NonActive;
		}
	}

	#region SceneFurniture

	/// <summary>
	/// With all true, MAX falls into the default case and both the floor and wall passes run.
	/// Otherwise the selected object's base type picks one pass, for example a LeftWall item only
	/// renumbers the wall.
	/// </summary>
	private void updateFurnitureDepth(bool all)
	{
		// checkList_ is created once and emptied at the end of each pass, so it only holds objects
		// seen in the current pass.
		if( checkList_ == null )
		{
			checkList_ = new List<DecorationObjectData.DecoOnObject>();
		}
		
		DecorationObjectData.DecoBase.BaseType t;
		if( all == true )
		{
			t = DecorationObjectData.DecoBase.BaseType.MAX;
		}
		else
		{
			t = selectInfo_.type;
		}
		
		switch( t )
		{
		case DecorationObjectData.DecoBase.BaseType.Floor:
			updateFurnitureDepth_Floor();
			break;
			
		case DecorationObjectData.DecoBase.BaseType.LeftWall:
			updateFurnitureDepth_Wall(all);
			break;
			
		case DecorationObjectData.DecoBase.BaseType.RightWall:
			updateFurnitureDepth_Wall(all);
			break;

		default:
			updateFurnitureDepth_Floor();
			updateFurnitureDepth_Wall(all);
			break;
		}
	}

	void updateFurnitureDepth_Floor()
	{
		// Each pass restarts depthCount_ at 0.
		depthCount_ = 0;
		checkFloorDepth();
		for(int a = 0; a < checkList_.Count; a++)
		{
			// Null entries are skipped. Objects carrying others get updateOnObjects after their
			// own depth is set.
			if(checkList_[a] == null) { continue; }
			updateFloorDepth(checkList_[a]);
			if(!checkList_[a].FoData.alreadyOnObject()) { continue; }
			checkList_[a].FoData.updateOnObjects();
		}
		checkList_.Clear();
	}
	
	/// <summary>
	/// Copies the depth of a floor object's start cell along its row. Example with roomSizeZ 10,
	/// Index 57, a 2x3 object with even rot: st = 57 - 1*10 - 2 = 45, so cells 46 and 47 take cell
	/// 45's depth. An odd rot swaps the two sizes.
	/// </summary>
	void updateFloorDepth(DecorationObjectData.DecoOnObject doData) 
	{		
		int x = doData.DecoData.size_x;
		int z = doData.DecoData.size_y;

		//左右回転してるなら逆にする
		if(doData.rot%2==1)
		{
			x = doData.DecoData.size_y;
			z = doData.DecoData.size_x;
		}

		//存在開始地点
		int st = ( doData.FoData.Index - ( x - 1 )*decoBase_.roomSizeZ- ( z - 1 ) );

		// Start cells outside floorList leave the depths as they are.
		if(st < 0) {  return; }

		if(st >= decoBase_.floorList.Length) { return; }

		//一番上のが奥に来てるはずだからdepthもらう
		if(decoBase_.floorList[st]!=null)
		{
			int depth= decoBase_.floorList[st].depth;

			for(int i = 1; i < z;i++)
			{
				// Cells past the end of floorList are skipped while the rest of the row is still
				// written.
				if(st+i >= decoBase_.floorList.Length) { continue; }

				if(decoBase_.floorList[st+i]!=null)
				{
					decoBase_.floorList[st+i].depth = depth;
				}
			}
		}
	}

	void updateFurnitureDepth_Wall(bool all)
	{
		depthCount_ = 0;
		checkWallDepth(selectInfo_.type, all);
		checkList_.Clear();
	}

	/// <summary>
	/// A linear search using Equals. It keeps objects that cover several wall cells from being
	/// numbered twice.
	/// </summary>
	private bool alreadyCheck( DecorationObjectData.DecoOnObject doObj )
	{
		for( int i = 0; i < checkList_.Count; i++ )
		{
			if( checkList_[i].Equals( doObj ) == true )
			{ return true; }
		}

		return false;
	}

	private void checkFloorDepth()
	{
		for(int i = 0; i < decoBase_.floorList.Length; i++)
		{
			// Every floor cell is reset to -1 first. Accessory objects whose acceSubObj is -1 get
			// fakeAssetLoadDeltaAdjust plus the cell index.
			decoBase_.floorList[i].depth = -1;

			if(decoBase_.floorList[i].AcceObj != null && decoBase_.floorList[i].acceSubObj == -1)
			{
				decoBase_.floorList[i].AcceObj.FoData.setDepth( fakeAssetLoadDeltaAdjust + i);
			}
		}

		//隙間の家具入ってないところで被ってたりするのを解消
		for(int i = 0; i < decoBase_.floorList.Length; i++)
		{
			setFurnitureDepth(i);
		}

	}

	private void checkWallDepth( DecorationObjectData.DecoBase.BaseType dbType, bool all ){

		// Left-wall objects are numbered first and right-wall objects continue the same count.
		// Example: left objects A (two cells) and B give offset+0 and offset+1, and the first
		// right-wall object gets offset+2.
		if( all == true )
		{
			for( int i = 0; i < decoBase_.leftWallList.Length; i++ )
			{
				if( decoBase_.leftWallList[i].baseOnObj == null )
				{ continue; }

				if( alreadyCheck( decoBase_.leftWallList[i].baseOnObj ) == true )
				{ continue; }

				checkList_.Add( decoBase_.leftWallList[i].baseOnObj );
				decoBase_.leftWallList[i].baseOnObj.FoData.setDepth( DEPTH_FURNITURE_OFFSET + depthCount_ );
				depthCount_++;
			}
			for( int i = 0; i < decoBase_.rightWallList.Length; i++ )
			{
				if( decoBase_.rightWallList[i].baseOnObj == null )
				{ continue; }
				
				if( alreadyCheck( decoBase_.rightWallList[i].baseOnObj ) == true )
				{ continue; }
				
				checkList_.Add( decoBase_.rightWallList[i].baseOnObj );
				decoBase_.rightWallList[i].baseOnObj.FoData.setDepth( DEPTH_FURNITURE_OFFSET + depthCount_ );
				depthCount_++;
			}
		}
		else
		{
			// Only the wall list for dbType is renumbered, starting again from
			// DEPTH_FURNITURE_OFFSET.
			DecorationObjectData.DecoParts[] l = decoBase_.getList( dbType );

			for( int i = 0; i < l.Length; i++ )
			{
				if( l[i].baseOnObj == null )
				{ continue; }
				
				if( alreadyCheck( l[i].baseOnObj ) == true )
				{ continue; }
				
				checkList_.Add( l[i].baseOnObj );
				l[i].baseOnObj.FoData.setDepth( DEPTH_FURNITURE_OFFSET + depthCount_ );
				depthCount_++;
			}
		}
	}
	
	/// <summary>
	/// Runs setFurnitureDepth from the start of hitIdx's row up to hitIdx, repeated across size
	/// rows. Example with roomSizeZ 10, hitIdx 23, size 2: cells 20 to 23 and 30 to 33.
	/// </summary>
	private void checkRow( int hitIdx, int size )
	{
		for( int i = hitIdx - hitIdx % decoBase_.roomSizeZ; i != ( hitIdx + 1 ); i++ )
		{
			int checkIdx;
			for( int j = 0; j < size; j++ )
			{
				checkIdx = i + decoBase_.roomSizeZ * j;
				setFurnitureDepth(checkIdx);
			}
		}
	}

	//一列
	private void checkRow( int hitIdx )
	{
		//裏側にある家具の情報を取る(8ｺﾏ,12ｺﾏとか)
		FurnitureObjectData fodata = decoBase_.floorList[hitIdx].baseOnObj.FoData;
		// The row length is size_x, or size_y when the rotation is odd. Only lengths above 1 need
		// the wider check.
		DecorationData data = decoBase_.floorList[hitIdx].baseOnObj.DecoData;

		//サイズとりあえず
		int hitSize = data.size_x;

		//回転で
		int rot = fodata.Rot % 2;
		if(rot == 1)
		{
			hitSize = data.size_y;
		}
		
		//一列のサイズ1より大きかったら一列に伸ばさなきゃね
		if( hitSize > 1 )
		{
			checkRow( hitIdx, hitSize );
		}
	}

	///////////////////////////////// book /////////////////////////////////

	//ワールド選択処理
	void book_push_world_select(int no)
	{
		//選択したワールドを保存しておく
		selectWorldId_ = bookObjectList_[no].worldInfo.WorldID;
		// World ID, type and event ID are saved together. checkBookObjectIndex later matches on
		// WorldID and EventID to find the button index again.
		selectWorldType_ = bookObjectList_[no].worldInfo.Type;
		selectEventId_ =bookObjectList_[no].worldInfo.EventID;
		
		GameCommon.SNS_STAGE_NAME = bookObjectList_[no].worldInfo.WorldName;
	}
	
	#endregion
	
	#region World_AssetLoad
	// ローディングがいらないデータになったら戻ってよし
	bool worldAssetLoadWait()
	{
		// True only when there is no load error, every remembered asset is loaded and the tips
		// screen reports its load done. Progress is scaled by 10000, so a DLprogress of 0.25 shows
		// as 2500.
		if(checkAssetLoadError())
		{
			SystemRoot.TipsScript.LoadCnt = (int)(SystemRoot.AssetManagerScript.DLprogress * 10000);
			if(worldAssetLoadEnd())
			{
				if(SystemRoot.TipsScript.IsLoadEnd())
				{
					SystemRoot.TipsScript.StopTips();
					return true;
				}
			}
		}

		return false;
	}

	// 起動するたびにアセットチェックして時間かかってしまうので, 使用アセットを覚えておいて, 使用前の状態と比較する
	private bool worldAssetLoadEnd()
	{
		if(AssetNameList_NowPlaying_ == null)
		{
			return true;
		}

		return SystemRoot.AssetManagerScript.IsAssetsLoaded(AssetNameList_NowPlaying_);
	}
	// 選択ボタンのインデックス計算
	void checkBookObjectIndex()
	{
		// Stops at the first entry with no worldInfo. If nothing matches, btnSelectIndex_ keeps
		// its old value.
		for(int i = 0; i < bookObjectList_.Length; i++)
		{
			if(bookObjectList_[i].worldInfo == null) { return; }

			if(bookObjectList_[i].worldInfo.WorldID != selectWorldId_) { continue;}
			if(bookObjectList_[i].worldInfo.EventID != selectEventId_) { continue;}

			btnSelectIndex_ = i;
			break;
		}
	}

	void tweenReplay(UITweener tp)
	{
		// Resetting before PlayForward restarts the tween from the start even if it already ran.
		tp.ResetToBeginning();
		tp.PlayForward();
	}

	#endregion 

	/// <summary>
	/// Returns true only when no dialog is open and the asset manager reports no error. While the
	/// dialog is open it returns false. Once the dialog is closed after a load error, it resets
	/// loading and routes by phase: AssetWait or furniture setting goes to Title, Furniture goes
	/// back to Main, and Book resumes at sub-phase 8.
	/// </summary>
	bool checkAssetLoadError()
	{
		if(Dialog_ != null)
		{
			if(Dialog_.Result == CommonDialog.eResult.CLOSE)
			{
				Dialog_.Destroy();

				if(bAssetLoadError)
				{
					SystemRoot.AssetManagerScript.errorRefresh();
					SystemRoot.AssetManagerScript.resetRequestLoad(false);
					SystemRoot.TipsScript.StopTips();

					buttonId_ = eButtonIdHome.None;

					if(bFurnitureSettingNow)
					{
						forceSceneChange(define.eScenes.Title, FadeScreen.eType.BLACK);
						phase_ = ePhase.End;
						bFurnitureSettingNow = false;

						return false;
					}

					switch(phase_)
					{
					case ePhase.AssetWait :
						forceSceneChange(define.eScenes.Title, FadeScreen.eType.BLACK);
						phase_ = ePhase.End;
						break;

					case ePhase.Main :
						subPhase_ = 1;
						break;

					case ePhase.Furniture :
						if(bAssetLoadError)
						{
							phase_ = ePhase.Main;
							subPhase_ = 0;
						}
						else
						{
							subPhase_ = 0;	// 初期化から再開
						}

						SystemRoot.SetLoadingObjectActive(false);
						break;

					case ePhase.Gacha :
						break;

					case ePhase.Pickel :
						break;

					case ePhase.Book :
						subPhase_ = 8;	// ロード再開
						break;

					case ePhase.StageSelect :
						subPhase_ = 1;
						break;
					}
				}
			}

			return false;
		}
		
		// The first error opens the dialog and sets bAssetLoadError. Later calls take the dialog
		// branch above until the user closes it.
		if(SystemRoot.AssetManagerScript.isError)
		{
			if(Dialog_ != null) { Dialog_.Destroy(); }

			Dialog_ = SystemRoot.AssetManagerScript.CreateCommonDialog("データの読み込みに失敗しました。");
			bAssetLoadError = true;
			return false;
		}

		// A clean check clears bAssetLoadError, so closing a later dialog does not re-route the
		// phase.
		bAssetLoadError = false;
		return true;
	}
}

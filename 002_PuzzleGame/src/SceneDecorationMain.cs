/*
 * Drives the home-town screen's Main phase as a step machine: mainProc runs one step per call,
 * dispatching on subPhase_ (an eMainPhase value), and each MainPhase_ handler either waits and
 * returns or sets subPhase_ to the next step. Most steps come in Init/Wait pairs. The Init step
 * starts a network request, opens a prefab or web view, or creates a LoginBonus object held in
 * mngObj_, BannerWebview, EventWebview_, FurnitureScoreReward_ or eventContestDialog_. The Wait
 * step polls NetworkConnect_END or IsEnd, then kills and clears that field. Common.Flag 17 and
 * reqEventContestWebView route Loop into the contest chain. Other screens are reached by setting
 * phase_ and resetting subPhase_ to Init, including through the URL-scheme requests taken by
 * CheckURL.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

// 合成/放置後の街画面
public partial class SceneDecoration : ManageObject
{
	/// <summary>
	/// The guards at the top can end the call before the handler runs. In Loop, an open escape
	/// dialog freezes everything, and a pending dialog request is served by creating the dialog.
	/// Outside Loop, an open dialog goes through CreateDialog and ends the call; otherwise the
	/// pending request flag is cleared, so requests raised in other phases are dropped rather than
	/// kept until Loop.
	/// </summary>
	void mainProc()
	{
		// URLスキームを受け取っていたら、メインフェイズに移行する
		if (m_bUrlSchemeMainInit == true) {
			// The flag is cleared before forcing Init so the restart happens once per URL-scheme
			// request, not on every call.
			m_bUrlSchemeMainInit = false;
			subPhase_ = (int)eMainPhase.Init;
		}
		
		//フェイズごとの挙動
		if (subPhase_ == (int)eMainPhase.Loop)
		{
			//何か開いていたら実行しない
			if(ButtonEscapeManager.GetInst().IsEnableDialog())
			{
				// Returning here also skips bonusChecker, the shop flag and the Loop handler, so
				// Loop does nothing while any dialog is enabled.
				return;
			}
			
			if(ButtonEscapeManager.GetInst().CreateDialogReq == true)
			{
				ButtonEscapeManager.GetInst().CreateDialog(getGameObject());
				return;
			}
		}
		else
		{
			if(ButtonEscapeManager.GetInst().IsEnableDialog() == true)
			{
				ButtonEscapeManager.GetInst().CreateDialog(getGameObject());
				return;
			}
			// Requests raised while a non-Loop phase runs are discarded here instead of being
			// opened later.
			ButtonEscapeManager.GetInst().CreateDialogReq = false;
		}
		
		switch((eMainPhase)subPhase_)
		{
		case eMainPhase.AssetLoadInit:		// アセットロード待ち
		case eMainPhase.AssetLoadWait:
		case eMainPhase.TipsAnimWait:
			// SetIgnoreFrame is repeated on every call of these three loading phases, not just
			// once on entering them.
			ButtonEscapeManager.GetInst().SetIgnoreFrame();
			break;
		}
		
		// bonusChecker runs on every call that got past the dialog guards, whatever the current
		// phase.
		bonusChecker();
		
		// Recomputed on each call, so shop opening becomes disallowed as soon as subPhase_ leaves
		// Loop or Swipe.
		Common.enableShopOpen = (subPhase_ == (int)eMainPhase.Loop || subPhase_ == (int)eMainPhase.Swipe);
		
		// End has no handler, so the machine stays idle until some other code sets subPhase_.
		switch((eMainPhase)subPhase_)
		{
		case eMainPhase.Init:					MainPhase_Init();					break;
		case eMainPhase.Loop:					MainPhase_Loop();					break;
		case eMainPhase.EventInfoInit:			MainPhase_EventInfoInit();			break;
		case eMainPhase.EventInfoDialogWait:	MainPhase_EventInfoDialogWait();	break;
		case eMainPhase.Swipe:					MainPhase_Swipe();					break;
		case eMainPhase.FadeInit:				MainPhase_FadeInit();				break;
		case eMainPhase.FadeWait:				MainPhase_FadeWait();				break;
		case eMainPhase.TutorialNet_Init:		MainPhase_TutorialNet_Init();		break;
		case eMainPhase.TutorialNet_Wait:		MainPhase_TutorialNet_Wait();		break;
		case eMainPhase.TutorialInit:			MainPhase_TutorialInit();			break;
		case eMainPhase.TutorialWait:			MainPhase_TutorialWait();			break;
		case eMainPhase.TutorialSendFlagWait:	MainPhase_TutorialSendFlagWait();	break;
		case eMainPhase.LoginBonus_AssetDL_Init:MainPhase_LoginBonus_AssetDL_Init();break;
		case eMainPhase.LoginBonus_AssetDL_Wait:MainPhase_LoginBonus_AssetDL_Wait();break;
		case eMainPhase.LoginBonusInit:			MainPhase_LoginBonusInit();			break;
		case eMainPhase.LoginBonusWait:			MainPhase_LoginBonusWait();			break;
		case eMainPhase.Event_LoginBonusInit:	MainPhase_Event_LoginBonusInit();	break;
		case eMainPhase.Event_LoginBonusWait:	MainPhase_Event_LoginBonusWait();	break;
		case eMainPhase.NetInfoListInit:		MainPhase_NetInfoListInit();		break;
		case eMainPhase.NetInfoListWait:		MainPhase_NetInfoListWait();		break;
		case eMainPhase.WorldSelectPopupInit:	MainPhase_WorldSelectPopupInit();	break;
		case eMainPhase.WorldSelectPopupWait:	MainPhase_WorldSelectPopupWait();	break;
		case eMainPhase.NetWorldInfo_Init:		MainPhase_NetWorldInfo_Init();		break;
		case eMainPhase.NetWorldInfo_Wait:		MainPhase_NetWorldInfo_Wait();		break;
		case eMainPhase.AssetLoadInit:			MainPhase_AssetLoadInit();			break;
		case eMainPhase.AssetLoadWait:			MainPhase_AssetLoadWait();			break;
		case eMainPhase.TipsAnimWait:			MainPhase_TipsAnimWait();			break;
		case eMainPhase.BookCircleEffectInit:	MainPhase_BookCircleEffectInit();	break;
		case eMainPhase.ContinueFailedDialog_Init:	MainPhase_ContinueFailedDialog_Init();	break;
		case eMainPhase.ContinueFailedDialog_Wait:	MainPhase_ContinueFailedDialog_Wait();	break;
		case eMainPhase.DMission_NetInit:		MainPhase_DMission_NetInit();		break;
		case eMainPhase.DMission_NetWait:		MainPhase_DMission_NetWait();		break;
		case eMainPhase.DMission_Init:			MainPhase_DMission_Init();			break;
		case eMainPhase.DMission_Wait:			MainPhase_DMission_Wait();			break;
		case eMainPhase.FriendDialogWait:		MainPhase_FriendDialogWait();		break;
		case eMainPhase.RuleWait:				MainPhase_RuleWait();				break;
		case eMainPhase.BannerWebview:			MainPhase_BannerWebview();			break;
		case eMainPhase.WebCollabo:				MainPhase_WebCollabo();				break;
		case eMainPhase.FurnitureScoreReward:	MainPhase_FurnitureScoreReward();	break;
		case eMainPhase.Contest_NetInit:		MainPhase_Contest_NetInit();		break;
		case eMainPhase.Contest_NetWait:		MainPhase_Contest_NetWait();		break;
		case eMainPhase.ContestUI_Init:			MainPhase_ContestUI_Init();			break;
		case eMainPhase.ContestUI_Wait:			MainPhase_ContestUI_Wait();			break;
		case eMainPhase.ContestUI2_Init:		MainPhase_ContestUI2_Init();		break;
		case eMainPhase.ContestUI2_Wait:		MainPhase_ContestUI2_Wait();		break;
		case eMainPhase.NetSendContestScore_Init: MainPhase_NetSendContestScore_Init();		break;
		case eMainPhase.NetSendContestScore_Wait: MainPhase_NetSendContestScore_Wait();		break;
		case eMainPhase.NewContest_Reward_Init:		MainPhase_NewContest_Reward_Init();		break;
		case eMainPhase.NewContest_Reward_Wait:		MainPhase_NewContest_Reward_Wait();		break;
		case eMainPhase.NewContest_Reward_DestroyWait:		MainPhase_NewContest_Reward_DestroyWait();		break;
		case eMainPhase.ReceiveGiftList_Init:		MainPhase_ReceiveGiftList_Init();		break;
		case eMainPhase.ReceiveGiftList_Wait:		MainPhase_ReceiveGiftList_Wait();		break;
		case eMainPhase.ClapList_Init:		MainPhase_ClapList_Init();		break;
		case eMainPhase.ClapList_Wait:		MainPhase_ClapList_Wait();		break;
		case eMainPhase.TicketList_Wait:		MainPhase_TicketList_Wait();		break;
		case eMainPhase.End:																			break;
		}
	}
	
	/*************************/
	/* フェイズの設定
	/*************************/
	void MainPhase_Init()
	{
			// Any leftover managed object (such as a login bonus window) is removed before
			// homeInitialize rebuilds the home screen. Init always continues to TutorialInit, so
			// tutorial checks run before Loop.
			if(mngObj_ != null)
			{
				mngObj_.RemoveManage();
				mngObj_ = null;
			}
			homeInitialize();
			subPhase_ = (int)eMainPhase.TutorialInit;
	}
	
	void MainPhase_Loop() 
	{
		// The navigation button is hidden while the navigation tutorial runs. The activeSelf
		// checks mean SetActive is only called when the state actually changes.
		if (TutorialManager.IsExecNavi())
		{
			if(getChildObject((int)eObject.TutorialNaviButton).activeSelf)
			{
				getChildObject((int)eObject.TutorialNaviButton).SetActive(false);
			}
		}
		else
		{
			if(!getChildObject((int)eObject.TutorialNaviButton).activeSelf)
			{
				getChildObject((int)eObject.TutorialNaviButton).SetActive(true);
			}
		}
		
		//イベントコンテスト
		if (reqEventContestWebView == true)
		{
			// A contest request wins over touch input and the phase-change check on this call.
			subPhase_ = (int)eMainPhase.Contest_NetInit;
			return;
		}
		
		//WebViewを表示しているとき
		if (CheckURL(false) ||
			Common.Flag.Get(10) ||
			Common.Flag.Get(8) ||
			Common.Flag.Get(18) ||
			Common.Flag.Get(19) ||
			Common.Flag.Get(22) ||
			Common.Flag.Get(23))
		{
			// Nothing to do here. The condition already called CheckURL, which consumes a pending
			// URL request and switches phase; because || short-circuits, the flags are only read
			// when no request was taken. While any listed flag is set, touch input is left unread.
			;
		}
		else
		{
			mainTouch();
		}
		
		//フェイズ変更判定
		if(changeHomePhase((int)phase_))
		{
			// A true result from changeHomePhase means the home screen is being left, so its
			// window icons are turned off and traps cleared before the new phase starts.
			setEnableHomeWindowIcon(false);
			decoBase_.clearTrap();
			// Coming back from Movie does not trigger the badge check; every other phase change
			// does.
			if(phase_ != ePhase.Movie)
			{
				// ステージ選択から戻ってきた場合、バッチチェックを行う
				bCheckBadge = true;
			}
		}
		else
		{
			// Only one follow-up is chosen per call, in fixed precedence: flag 17 (contest) first,
			// then queued event notices, then an open ticket list.
			switch(subPhase_)
			{
			case (int)eMainPhase.Loop:
				if (Common.Flag.Get(17))
				{
					subPhase_ = (int)eMainPhase.Contest_NetInit;
				}
				else if((m_EventInfoList != null) && (0 < m_EventInfoList.Count))
				{
					subPhase_= (int)eMainPhase.EventInfoInit;
				}
				else if(TicketUIManager.GetInst().IsOpenTicketList() == true)
				{
					subPhase_= (int)eMainPhase.TicketList_Wait;
				}
				break;
			}
		}
	}
	
	/*************************/
	/* イベント情報フェイズ
	/*************************/
	void MainPhase_EventInfoInit()
	{		
		// Notices are shown one at a time by m_EventInfoIndex. When the index passes the end, the
		// list is cleared and the index reset; this matters because Loop re-enters this phase
		// whenever the list is non-empty. Example with two notices: index 0 is shown, then 1, then
		// index 2 >= 2 clears the list and returns to Loop.
		if (m_EventInfoList.Count == 0|| m_EventInfoList.Count <= m_EventInfoIndex) {
			m_EventInfoList.Clear();
			m_EventInfoIndex = 0;
			subPhase_ = (int)eMainPhase.Loop;
			return;
		}
		
		// The web view prefab is added under this screen's object. Message 178 of the "decoration"
		// table is the title, and the current list entry is the content.
		GameObject webObj = NGUITools.AddChild (this.getGameObject(), Resources.Load("Prefabs/webviewObject") as GameObject);
		this.BannerWebview = webObj.GetComponent<WebviewWrapper>();
		if (null != this.BannerWebview)
		{
			this.BannerWebview.SetInit(Message.Instance.getMessage("decoration", 178), this.m_EventInfoList[m_EventInfoIndex], false);
		}
		// The move to the wait phase happens even if no WebviewWrapper was found; the wait phase
		// then just advances to the next notice.
		subPhase_ = (int)eMainPhase.EventInfoDialogWait;
	}
	
	void MainPhase_EventInfoDialogWait()
	{
		// With no view to wait for, the index advances so the next notice is tried.
		if (null == this.BannerWebview) {
			m_EventInfoIndex++;
			subPhase_ = (int)eMainPhase.EventInfoInit;
		} else if (this.BannerWebview.IsEnd()) {
			this.BannerWebview.Kill(false);
			this.BannerWebview = null;
			m_EventInfoIndex++;
			subPhase_ = (int)eMainPhase.EventInfoInit;
		} else if (IsSceneChangeWebView()) {
			// A scene-change request presses Close and empties the list. Once the view reports
			// IsEnd, the index becomes 1 against an empty list, EventInfoInit returns to Loop, and
			// CheckURL there takes the request.
			this.BannerWebview.ClickedButton(WebviewWrapper.eButtonKind.Close);
			
			m_EventInfoList.Clear();
			m_EventInfoIndex = 0;
		}
	}
	
	/*************************/
	/* スワイプフェイズ
	/*************************/
	void MainPhase_Swipe()
	{
		// 右スワイプ処理
		if(!homeSwipeCheck())
		{
			// Swipe remains the current phase on every call until homeSwipeCheck reports true.
			return;
		}
		// バナーオブジェクト有効化
		bannerObject_.beginTimer();
		// The banner timer is only started when the swipe finishes and Loop resumes.
		subPhase_ = (int)eMainPhase.Loop;
		
	}
	
	/*************************/
	/* フェード初期化フェイズ
	/*************************/
	void MainPhase_FadeInit()
	{
		// Waits for any running fade to finish before the camera is reset and the home screen
		// rebuilt, then starts a fade-in from black.
		if(SystemRoot.SceneManagerScript.isFade())			return ;
		cameraPositionInit();
		homeInitialize();
		SystemRoot.SceneManagerScript.FadeIn(FadeScreen.eType.BLACK);
		subPhase_ = (int)eMainPhase.FadeWait;
	}
	
	/*************************/
	/* フェード終了待ちフェイズ
	/*************************/
	void MainPhase_FadeWait()
	{
		if(SystemRoot.SceneManagerScript.isFade())																return ;
		// TutorialInit is the default next step. It is replaced by the tutorial gift request when
		// the free-gacha tutorial is unseen and UnlockToolRank is above eForge, so the gift is
		// sent before the tutorial chain resumes.
		subPhase_ = (int)eMainPhase.TutorialInit;
		updateWindowIcon();
		if(!TutorialManager.IsSee(eTutorialLabel.PICKEL_GetFreeGachaP) && UserInfo.UnlockToolRank > (int)eUnlicToolRank.eForge)
		{
			subPhase_ = (int)eMainPhase.TutorialNet_Init;
		}
		// The friend dialog is only set up when forceFurniture returns false.
		if(!forceFurniture())
		{
			friendDialogInit();
		}
		SetInfoBadge();
	}
	
	/*************************/
	/* チュートリアル初期プレゼント
	/*************************/
	void MainPhase_TutorialNet_Init()
	{
		// The gift is re-checked and only sent while the label is still unseen. The wait phase is
		// entered either way and polls NetworkConnect_END before continuing to TutorialInit.
		if(!TutorialManager.IsSee(eTutorialLabel.PICKEL_GetFreeGachaP))
		{
			SystemRoot.Network_Ctrl_.TutorialGiveStone();
		}
		subPhase_ = (int)eMainPhase.TutorialNet_Wait;
	}
	
	/*************************/
	/* チュートリアル初期プレゼント
	/*************************/
	void MainPhase_TutorialNet_Wait()
	{
		if(SystemRoot.Network_Ctrl_.NetworkConnect_END())
		{
			subPhase_ = (int)eMainPhase.TutorialInit;
		}
	}
	
	/*************************/
	/* チュートリアル初期化フェイズ
	/*************************/
	void MainPhase_TutorialInit()
	{
		// The else-if chain looks only at the first unseen label in a fixed order; for example,
		// with HOME_OrderFurniture_01 seen and HOME_OrderAfter_01 unseen, only the second branch
		// runs. If that label's condition holds but SetReqDialog returns false, send stays false,
		// the phase stays TutorialInit, and it retries next call. If the condition fails (such as
		// too low a rank), nothing is shown and the phase still moves on. With every label seen,
		// it goes straight to TutorialWait.
		bool send = true;
		if(!TutorialManager.IsSee(eTutorialLabel.HOME_OrderFurniture_01))
		{
			if(UserInfo.UnlockToolRank > (int)eUnlicToolRank.eNavigation && !TutorialManager.SetReqDialog(eTutorialLabel.HOME_OrderFurniture_01, false, false, true))
			{
				send = false;
			}
		}
		else if(!TutorialManager.IsSee(eTutorialLabel.HOME_OrderAfter_01))
		{
			if(TutorialManager.IsSee(eTutorialLabel.HOME_OrderFurniture_01) && !TutorialManager.SetReqDialog(eTutorialLabel.HOME_OrderAfter_01, false, false, true))
			{
				send = false;
			}
		}
		else if(!TutorialManager.IsSee(eTutorialLabel.PICKEL_GetFreeGachaP))
		{
			if(UserInfo.UnlockToolRank > (int)eUnlicToolRank.eForge && !TutorialManager.SetReqDialog(eTutorialLabel.PICKEL_GetFreeGachaP, false, false, true))
			{
				send = false;
			}
		}
		else if(!TutorialManager.IsSee(eTutorialLabel.HOME_GotoGacha_01))
		{
			if(TutorialManager.IsSee(eTutorialLabel.PICKEL_GetFreeGachaP) && !TutorialManager.SetReqDialog(eTutorialLabel.HOME_GotoGacha_01, false, false, true))
			{
				send = false;
			}
		}
		else if(!TutorialManager.IsSee(eTutorialLabel.HOME_GotoForge_01))
		{
			if(TutorialManager.IsSee(eTutorialLabel.HOME_GotoGacha_01) && !TutorialManager.SetReqDialog(eTutorialLabel.HOME_GotoForge_01, false, false, true))
			{
				send = false;
			}
		}
		else if(!TutorialManager.IsSee(eTutorialLabel.HOME_ReturnFromCombine_01))
		{
			if(TutorialManager.IsSee(eTutorialLabel.HOME_GotoForge_01) && !TutorialManager.SetReqDialog(eTutorialLabel.HOME_ReturnFromCombine_01, false, false, true))
			{
				send = false;
			}
		}
		else if(!TutorialManager.IsSee(eTutorialLabel.HOME_AllRelease_01))
		{
			if(UserInfo.UnlockToolRank > (int)eUnlicToolRank.eActionMove && !TutorialManager.SetReqDialog(eTutorialLabel.HOME_AllRelease_01, false, false, true))
			{
				send = false;
			}
		}
		else if(!TutorialManager.IsSee(eTutorialLabel.HOME_TouchFurniture_01))
		{
			if(!TutorialManager.SetReqDialog(eTutorialLabel.HOME_TouchFurniture_01, false, false, true))
			{
				send = false;
			}
		}
		
		if(send)
		{
			// New badges are hidden while a tutorial may be showing. updateNewBadgeInfo restores
			// them later, once no tutorial is running.
			setEnableNewBadgeInfoAll(false);
			subPhase_ = (int)eMainPhase.TutorialWait;
		}
	}
	
	/*************************/
	/* チュートリアル待ちフェイズ
	/*************************/
	void MainPhase_TutorialWait()
	{
		// Nothing happens until no tutorial is executing.
		if(!TutorialManager.IsExec())
		{
			//ガチャを見せなくするチュートリアル
			//チュートリアル画面に戻ってきたときにガチャアイコンを更新
			bool iconUpdate = false;
			// Free gacha seen but HOME_GotoGacha_01 unseen sends control back to TutorialInit, so
			// the next tutorial in that chain gets requested. This check takes precedence over the
			// flag send below.
			if(!TutorialManager.IsSee(eTutorialLabel.HOME_GotoGacha_01))
			{
				if (TutorialManager.IsSee(eTutorialLabel.PICKEL_GetFreeGachaP))
				{
					iconUpdate = true;
				}
			}
			
			// Each of the three checks fires when the first label of a pair is seen but the
			// follow-up label is not. It then sets a tutorial flag by number, and any flag set
			// leads to a server send instead of going straight to Loop.
			bool flag = false;
			//鍛錬ミニゲーム無限ループ問題
			//ガチャアイコンNEW表記
			if(!TutorialManager.IsSee(eTutorialLabel.PICKEL_GachaAfter_01))
			{
				if(TutorialManager.IsSee(eTutorialLabel.PICKEL_Gacha_01))
				{
				//解除
				TutorialManager.SetFlag(30, true, true);
				flag = true;
				}
			}
			//スピリット鍛錬ミニゲーム後のチュートリアルに進まないバグ
			//スピリット鍛錬のNEWを表示するために追加
			if(!TutorialManager.IsSee(eTutorialLabel.PICKEL_StrongAfter_01))
			{
				if(TutorialManager.IsSee(eTutorialLabel.PICKEL_Strong_01))
				{
				TutorialManager.SetFlag(33, true, true);
				flag = true;
				}
			}
			//マテリアル獲得チュートリアル重複バグ
			if(!TutorialManager.IsSee(eTutorialLabel.RESULT_GetMaterial_01))
			{
				if(TutorialManager.IsSee(eTutorialLabel.HOME_OrderFurniture_01))
				{
				TutorialManager.SetFlag(19, true, true);
				flag = true;
				}
			}
			if(iconUpdate)
			{
				subPhase_ = (int)eMainPhase.TutorialInit;
			}
			else if(flag)
			{
				// The send is asynchronous; TutorialSendFlagWait finishes the same way as the
				// plain branch below, after the network call ends.
				TutorialManager.SendFlag_Server();
				subPhase_ = (int)eMainPhase.TutorialSendFlagWait;
			}
			else
			{
				// Badges come back only when no tutorial of any kind is running.
				if(!TutorialManager.IsExecAny())
				{
					updateNewBadgeInfo();
				}
				subPhase_ = (int)eMainPhase.Loop;
				// friendDialogInit is called after subPhase_ is set to Loop, so any phase it
				// chooses replaces Loop rather than being overwritten.
				friendDialogInit();
			}
		}
	}
	
	/*************************/
	/* チュートリアルフラグ送信待ち
	/*************************/
	void MainPhase_TutorialSendFlagWait()
	{
		if(SystemRoot.Network_Ctrl_.NetworkConnect_END())
		{
			if(!TutorialManager.IsExecAny())
			{
				updateNewBadgeInfo();
			}
			subPhase_ = (int)eMainPhase.Loop;
			friendDialogInit();
		}
	}
	
	void MainPhase_LoginBonus_AssetDL_Init()
	{
		// No download is started here; the step moves straight to the wait that decides which
		// bonus to show.
		subPhase_ = (int)eMainPhase.LoginBonus_AssetDL_Wait;
	}
	
	//ノーマルログインボーナスの情報がすべて揃っている場合、
	void MainPhase_LoginBonus_AssetDL_Wait()
	{
		// The normal bonus comes before event bonuses. If neither is pending, this phase keeps
		// waiting.
		if (UserInfo.LoginBonus.IsCheck == true) {
			subPhase_ = (int)eMainPhase.LoginBonusInit;
		} else if (UserInfo_Event.LoginBonusList_Event != null) {
			iEventListIndex = 0;
			subPhase_ = (int)eMainPhase.Event_LoginBonusInit;
		}
	}
	
	//ノーマルログインボーナス設定
	void MainPhase_LoginBonusInit()
	{
		// mngObj_ owns the bonus window until the wait phase removes it, or until MainPhase_Init
		// cleans it up.
		mngObj_ = new LoginBonus();
		mngObj_.setupObject(define.eManages.DECO_LOGINBONUS, NGUITools.AddChild (getGameObject(), Resources.Load("Prefabs/loginbonus") as GameObject));
		
		subPhase_ = (int)eMainPhase.LoginBonusWait;
	}
	
	void MainPhase_LoginBonusWait()
	{
		// Whether the window ended or was never created, the event bonuses start from index 0.
		if (mngObj_ != null && mngObj_.isEnd ()) {
			
			mngObj_.RemoveManage();
			mngObj_ = null;

			iEventListIndex = 0;
			subPhase_ = (int)eMainPhase.Event_LoginBonusInit;
		} else if (mngObj_ == null) {
			iEventListIndex = 0;
			subPhase_ = (int)eMainPhase.Event_LoginBonusInit;
		}
	}
	
	//イベント期間中だったらイベント設定
	void MainPhase_Event_LoginBonusInit()
	{
		// With no running event or no event bonus list, the event data is released and the chain
		// goes on to daily missions.
		if (isExistEvent(false) == false || UserInfo_Event.LoginBonusList_Event == null) {
			UserInfo_Event.ReleaseLBInfo_Event();
			subPhase_ = (int)eMainPhase.DMission_NetInit;
			return;
		}
		
		mngObj_ = new LoginBonus_Event ();
		((LoginBonus_Event)mngObj_).SetEventID (UserInfo_Event.LoginBonusList_Event [iEventListIndex].eventID);
		// iEventListIndex selects which event's bonus this window shows; it counts from 0 and is
		// incremented in the wait phase.
		mngObj_.setupObject (define.eManages.DECO_LOGINBONUS_EVENT, NGUITools.AddChild (getGameObject(), Resources.Load("Prefabs/loginbonus") as GameObject));
		
		subPhase_ = (int)eMainPhase.Event_LoginBonusWait;
	}
	
	//イベントログインボーナス待ち
	void MainPhase_Event_LoginBonusWait()
	{
		// Example with two event bonuses: index 0 is shown and ends, 1 < 2 shows the second, then
		// index 2 releases the list and goes on to daily missions.
		if (mngObj_ != null && mngObj_.isEnd ()) {
			
			mngObj_.RemoveManage();
			mngObj_ = null;
		}
		
		if (mngObj_ == null) {
			iEventListIndex ++;
			if (iEventListIndex < UserInfo_Event.LoginBonusList_Event.Count) {
				subPhase_ = (int)eMainPhase.Event_LoginBonusInit;
			} else {
				UserInfo_Event.ReleaseLBInfo_Event();
				subPhase_ = (int)eMainPhase.DMission_NetInit;
			}
		}
	}
	
	/*************************/
	/* お知らせアイテム初期化フェイズ
	/*************************/
	void MainPhase_NetInfoListInit()
	{
		// Requests the notice count; the wait phase polls the network until the reply is in.
		SystemRoot.Network_Ctrl_.InfoNewCount();
		subPhase_ = (int)eMainPhase.NetInfoListWait;
	}
	/*************************/
	/* お知らせアイテム待ちフェイズ
	/*************************/
	void MainPhase_NetInfoListWait()
	{
		if (SystemRoot.Network_Ctrl_.NetworkConnect_END ()) {
			
			// Badge numbers are refreshed from the reply. The login chain then starts with bonuses
			// when either kind is pending, otherwise with daily missions.
			GetHomeBadgeNum();
			SetInfoBadge();
			
			// ログインボーナスチェックへ
			if (UserInfo.LoginBonus.IsCheck == true || UserInfo_Event.LoginBonusList_Event != null) {
				subPhase_ = (int)eMainPhase.LoginBonus_AssetDL_Init;
			}
			else
			{
				subPhase_ = (int)eMainPhase.DMission_NetInit;
			}
		}
	}
	
	/*************************/
	/* 前回プレー中ワールド確認ポップアップ初期化フェイズ
	/*************************/
	void MainPhase_WorldSelectPopupInit()
	{
		// The continue popup is offered only for a saved world above 0 once UnlockToolRank reaches
		// eActionMove. For an event world, that event must also still be listed.
		int oldWorld = UserInfo.PlayerPrefs_PlayWorld;
		if ((oldWorld > 0) && (UserInfo.UnlockToolRank >= (int)eUnlicToolRank.eActionMove)) { // ステージ移動からでないと、この機能を見せない
			int oldEvent = UserInfo.PlayerPrefs_PlayEvent;
			WorldInfo.eWorldType oldType = UserInfo.PlayerPrefs_PlayWorldType;
			if ((oldType != WorldInfo.eWorldType.Event) || (EventListMng.GetEventInfo(oldEvent, false) != null)) {
				ContinueDialog_.SetActive(true);
				updateWindowIcon();
				subPhase_ = (int)eMainPhase.WorldSelectPopupWait;
				// buttonId_ is cleared when the popup opens.
				buttonId_ = eButtonIdHome.None;
				return;
			}
		}
		// Without a world to continue, it goes straight to the bookshelf opening effect.
		subPhase_ = (int)eMainPhase.BookCircleEffectInit;
	}
	
	/*************************/
	/* 前回プレー中ワールド確認ポップアップ初期化フェイズ待ちフェイズ
	/*************************/
	void MainPhase_WorldSelectPopupWait()
	{
		if (ContinueDialog_.IsEnd() == true) {
			// Continue copies the saved world, type, stage and event into the current play values,
			// and an event world turns off bookNormalMode_. WorldSelect opens the bookshelf, and
			// Others returns to Loop.
			switch(ContinueDialog_.GetButtonKind()) {
			case ContinueDialog.eButtonKind.Continue:
				UserInfo.PlayWorld = UserInfo.PlayerPrefs_PlayWorld;
				UserInfo.PlayWorldType = UserInfo.PlayerPrefs_PlayWorldType;
				UserInfo.PlayStage = UserInfo.PlayerPrefs_PlayStage;
				UserInfo.PlayEvent = UserInfo.PlayerPrefs_PlayEvent;
				if (UserInfo.PlayWorldType == WorldInfo.eWorldType.Event) {
					bookNormalMode_ = false;
				}
				subPhase_ = (int)eMainPhase.NetWorldInfo_Init;
				break;

			case ContinueDialog.eButtonKind.WorldSelect:
				subPhase_ = (int)eMainPhase.BookCircleEffectInit;
				break;

			case ContinueDialog.eButtonKind.Others:
				subPhase_ = (int)eMainPhase.Loop;
				break;

			default:
				break;
			}
			ContinueDialog_.SetActive(false);
		}
	}
	
	/*************************/
	/* ワールド情報通信初期化フェイズ
	/*************************/
	void MainPhase_NetWorldInfo_Init()
	{
		// World info for the continued world's type is requested; the wait phase checks that the
		// world is still present.
		SystemRoot.Network_Ctrl_.MapWorldInfo(UserInfo.PlayWorldType);
		subPhase_ = (int)eMainPhase.NetWorldInfo_Wait;
	}
	
	/*************************/
	/* ワールド情報通信待ちフェイズ
	/*************************/
	void MainPhase_NetWorldInfo_Wait()
	{
		if(SystemRoot.Network_Ctrl_.NetworkConnect_END())
		{
			// A missing world zeroes the saved values, so the popup check above (saved world > 0)
			// will not offer it again, and the failure dialog is shown.
			if (UserInfo.GetWorldInfo(UserInfo.PlayWorld, UserInfo.PlayWorldType, UserInfo.PlayEvent) == null) {
				UserInfo.PlayerPrefs_PlayWorld = 0;
				UserInfo.PlayerPrefs_PlayWorldType = WorldInfo.eWorldType.None;
				UserInfo.PlayerPrefs_PlayStage = 0;
				UserInfo.PlayerPrefs_PlayEvent = 0;
				subPhase_ = (int)eMainPhase.ContinueFailedDialog_Init;
			} else {
				SetNeedAssetNameList_NowPlaying();
				// With no assets to load, it jumps directly to stage select. Otherwise the bundle
				// load starts, and assetWaitTime_ gives 15 calls of grace before the loading
				// screen appears.
				if ((AssetNameList_NowPlaying_ == null) || (AssetNameList_NowPlaying_.Length <= 0)) {
					phase_ = ePhase.StageSelect;
					subPhase_ = (int)eMainPhase.Init;
				} else {
					SystemRoot.AssetManagerScript.resetRequestLoad(true);
					SystemRoot.AssetManagerScript.AssetBandleDataLoad(AssetNameList_NowPlaying_, false, true);
					assetWaitTime_ = 15;
					subPhase_ = (int)eMainPhase.AssetLoadInit;
				}
			}
		}
    }

	/*************************/
	/* アセットロード初期化フェイズ
	/*************************/
	void MainPhase_AssetLoadInit()
	{	
		// A load that finishes within the grace period goes to stage select with no tips screen.
		// Otherwise, after 15 calls without completion, StartTips runs.
		if (worldAssetLoadEnd()) {
			phase_ = ePhase.StageSelect;
			subPhase_ = (int)eMainPhase.Init;
			return;
		}
		
		assetWaitTime_--;
		if (assetWaitTime_ > 0) {
			return;
		}

		SystemRoot.TipsScript.StartTips(false, fakeAssetLoadCountMax, TipsManager.eTipsKind.Normal);
		subPhase_ = (int)eMainPhase.AssetLoadWait;
	}

	/*************************/
	/* アセットロード終了待ちフェイズ
	/*************************/
	void MainPhase_AssetLoadWait()
	{
		// worldAssetLoadWait returns true once the load is done; until then, this phase repeats.
		if (!worldAssetLoadWait()) return;
		subPhase_ = (int)eMainPhase.TipsAnimWait;
	}

	/*************************/
	/* ローディング画面のアニメーション終了待ちフェーズ
	/*************************/
	void MainPhase_TipsAnimWait()
	{
		// Waits for the loading screen animation to finish before switching to stage select.
		if (SystemRoot.TipsScript.IsEnd == false) {
			return;
		}
		phase_ = ePhase.StageSelect;
		subPhase_ = (int)eMainPhase.Init;
	}

	/*************************/
	/* ブック　サークルエフェクト初期化フェイズ
	/*************************/
	void MainPhase_BookCircleEffectInit()
	{		
		//サークルエフェクトからスタート
		bookInitPhase_ = (int)eBookPhase.BookCircleFadeInit;
		// The book phase starts from its circle fade effect; subPhase_ Init is that phase's entry
		// point.
		phase_ = SceneDecoration.ePhase.Book;
		subPhase_ = (int)eMainPhase.Init;
	}
	
	void MainPhase_ContinueFailedDialog_Init()
	{
		// Shows message 183 of the "decoration" table; the wait phase destroys the dialog once it
		// closes.
		CreateCommonDialog(Message.Instance.getMessage("decoration", 183), null);
		subPhase_ = (int)eMainPhase.ContinueFailedDialog_Wait;
	}
	
	void MainPhase_ContinueFailedDialog_Wait()
	{
		if (Dialog_.isOpen() == false) {
			Dialog_.Destroy();
			Dialog_ = null;
			subPhase_ = (int)eMainPhase.Loop;
		}
	}
	
	/*************************/
	/* デイリーミッション初期プレゼント
	/*************************/
	void MainPhase_DMission_NetInit()
	{
		//デイリーミッション
		//初回のみ
		if (UserInfo.LoginBonus.IsCheck)
		{
			// Without a pending normal login bonus, no mission request is sent, and the wait phase
			// only checks NetworkConnect_END.
			SystemRoot.Network_Ctrl_.D_missionListAll();	
		}
		subPhase_ = (int)eMainPhase.DMission_NetWait;
	}
	
	/*************************/
	/* デイリーミッション初期プレゼント
	/*************************/
	void MainPhase_DMission_NetWait()
	{
		//デイリーミッション
		if(!SystemRoot.Network_Ctrl_.NetworkConnect_END())
		{
			return;
		}
		
		subPhase_ = (int)eMainPhase.DMission_Init;
	}
	
	/*************************/
	/* デイリーミッション初期化フェイズ
	/*************************/
	void MainPhase_DMission_Init()
	{
		// dailyMissionLoop returns true while the mission UI still runs. When it returns false,
		// Loop resumes and the banner timer and friend dialog start, ending the login chain.
		dailyMissionInitialize();
		subPhase_ = (int)eMainPhase.DMission_Wait;
	}
	
	void MainPhase_DMission_Wait()
	{
		if(dailyMissionLoop())							
		{
			return;
		}
		subPhase_ = (int)eMainPhase.Loop;
		bannerObject_.beginTimer();
		friendDialogInit();		
	}
	
	/*************************/
	/* フレンドダイアログフェイズ
	/*************************/
	void MainPhase_FriendDialogWait()
	{
		// friendDialogProc returns true once the dialog is finished.
		if(!friendDialogProc())			return;
		subPhase_ = (int)eMainPhase.Loop;
	}
	
	/*************************/
	/* ルールボタンウインドウフェイズ
	/*************************/
	void MainPhase_RuleWait()
	{
		// The rule window, banner and collaboration pages all use the same pattern. A null view
		// returns to Loop. An ended view is killed and cleared. A scene-change request presses
		// Close, so the next call sees the view end and Loop's CheckURL takes the request.
		if (null == this.EventWebview_) {
			subPhase_ = (int)eMainPhase.Loop;
		} else if (this.EventWebview_.IsEnd()) {
			this.EventWebview_.Kill(false);
			this.EventWebview_ = null;
			subPhase_ = (int)eMainPhase.Loop;
		} else if (IsSceneChangeWebView()) {
			this.EventWebview_.ClickedButton(EventMainUI_SubWindow_Base.eButtonKind.Close);
		}
	}

	void MainPhase_BannerWebview()
	{
		if (null == this.BannerWebview) {
			subPhase_ = (int)eMainPhase.Loop;
		} else if (this.BannerWebview.IsEnd()) {
			this.BannerWebview.Kill(false);
			this.BannerWebview = null;
			subPhase_ = (int)eMainPhase.Loop;
		} else if (IsSceneChangeWebView()) {
			this.BannerWebview.ClickedButton(WebviewWrapper.eButtonKind.Close);
		}
	}

	void MainPhase_WebCollabo()
	{
		if (null == this.EventWebview_) {
			subPhase_ = (int)eMainPhase.Loop;
		} else if (this.EventWebview_.IsEnd()) {
			this.EventWebview_.Kill(false);
			this.EventWebview_ = null;
			subPhase_ = (int)eMainPhase.Loop;
		} else if (IsSceneChangeWebView()) {
			this.EventWebview_.ClickedButton(EventMainUI_SubWindow_Base.eButtonKind.Close);
		}
	}

	void MainPhase_FurnitureScoreReward()
	{
		// The score reward window has no scene-change check; it is only waited out.
		if (null == this.FurnitureScoreReward_) {
			subPhase_ = (int)eMainPhase.Loop;
		} else if (this.FurnitureScoreReward_.IsEnd()) {
			this.FurnitureScoreReward_.Kill(false);
			this.FurnitureScoreReward_ = null;
			subPhase_ = (int)eMainPhase.Loop;
		}
	}
	
	void MainPhase_Contest_NetInit()
	{
		// The request is only sent during a running contest. Otherwise ContestUI_Init leaves
		// eventContestDialog_ null, and ContestUI_Wait returns to Loop.
		EventInfo contestInfo = EventListMng.GetContestEventInfo(false);
		if (null != contestInfo) {
			SystemRoot.Network_Ctrl_.GetEventInfo(contestInfo.EventID);
		}
		subPhase_ = (int)eMainPhase.Contest_NetWait;
	}
	
	void MainPhase_Contest_NetWait()
	{
		if (SystemRoot.Network_Ctrl_.NetworkConnect_END () == true) {
			subPhase_ = (int)eMainPhase.ContestUI_Init;
		}
	}
	
	void MainPhase_ContestUI_Init()
	{
		SetWebViewDialog_EventContest();
		subPhase_ = (int)eMainPhase.ContestUI_Wait;
	}
	
	void MainPhase_ContestUI_Wait()
	{
		// Removing flag 17 matters because Loop goes back to Contest_NetInit whenever that flag is
		// set.
		if(eventContestDialog_ == null)
		{
			if(Common.Flag.Get(17))
			{
				Common.Flag.Remove(17);
			}
			subPhase_ = (int)eMainPhase.Loop;
		}
		else
		{
			bool closed = false;
			WebviewWrapper web = eventContestDialog_.GetComponent<WebviewWrapper>();
			if (IsSceneChangeWebView()) {
				web.ClickedButton(WebviewWrapper.eButtonKind.Close);
			}
			if (null != eventContestDialog_) {
				// Close kills the page, then sends the score when flag 17 is set or returns to
				// Loop otherwise. Any other valid button kills the page and opens the reward list,
				// whose wait phase reopens the contest page afterwards.
				switch(web.GetButtonKind())
				{
				case WebviewWrapper.eButtonKind.EnumMax:	// 不正値なので処理しない
					break;
				case WebviewWrapper.eButtonKind.Close:
					closed = true;
					break;
				default:
					subPhase_ = (int)eMainPhase.ContestUI2_Init;
					web.Kill(false);
					return;
				}
			} else {
				closed = true;
			}
			
			if(closed)
			{
				web.Kill(false);
				if(Common.Flag.Get(17))
				{
					subPhase_ = (int)eMainPhase.NetSendContestScore_Init;
				}
				else
				{
					subPhase_ = (int)eMainPhase.Loop;
				}
			}
		}
	}
	
	void MainPhase_ContestUI2_Init()
	{
		// The page and reward list alternate: ContestUI2_Wait goes back to ContestUI_Init once
		// FurnitureScoreReward_ is null or has ended.
		openContestRewardList();
		subPhase_ = (int)eMainPhase.ContestUI2_Wait;
	}
	
	void MainPhase_ContestUI2_Wait()
	{
		if (null == this.FurnitureScoreReward_) {
			subPhase_ = (int)eMainPhase.ContestUI_Init;
		} else if (this.FurnitureScoreReward_.IsEnd()) {
			this.FurnitureScoreReward_.Kill(false);
			this.FurnitureScoreReward_ = null;
			subPhase_ = (int)eMainPhase.ContestUI_Init;
		}
	}
	
	//コンテストの得点送信初期化フェイズ
	void MainPhase_NetSendContestScore_Init()
	{
		// The reward list is cleared before sending, so the wait phase cannot read rewards left
		// over from an earlier send.
		UserInfo_Event.EventRewardGetList = null;
		EventInfo info = EventListMng.GetContestEventInfo(false);
		if((info != null) && (info.FurnitureContestInfo != null))
		{
			// The score is only computed, stored and sent for a contest that has
			// FurnitureContestInfo.
			UserInfo_Event.FurnitureScore = UserInfo.GetFurnitureContestScore_Mine();	// 家具評価表送信
			SystemRoot.Network_Ctrl_.EventSendContestScore(info.EventID, UserInfo_Event.FurnitureScore);
		}
		subPhase_ = (int)eMainPhase.NetSendContestScore_Wait;
	}
	
	void MainPhase_NetSendContestScore_Wait()
	{
		if(SystemRoot.Network_Ctrl_.NetworkConnect_END())
		{
			// Rewards in the reply open the reward popup. An empty or missing list clears flag 17
			// and returns to Loop.
			eventRewardList_ = UserInfo_Event.EventRewardGetList;
			if((eventRewardList_ != null) && (0 < eventRewardList_.Count))
			{
				subPhase_ = (int)eMainPhase.NewContest_Reward_Init;
			}
			else
			{
				if(Common.Flag.Get(17))
				{
					Common.Flag.Remove(17);
				}
				subPhase_ = (int)eMainPhase.Loop;
			}
		}
	}
	
	void MainPhase_NewContest_Reward_Init()
	{
		// The popup's script, eventRewardScript_, is what the wait phase watches for IsEnd.
		SetEventRewardPopup(eEventKind.FurnitureContest);
		subPhase_ = (int)eMainPhase.NewContest_Reward_Wait;
	}
	
	void MainPhase_NewContest_Reward_Wait()
	{
		if(eventRewardScript_.IsEnd())
		{
			// UnityEngine.Object.Destroy takes effect only after the current update, so the next
			// phase polls until eventRewardObj_ compares equal to null.
			UnityEngine.Object.Destroy(eventRewardObj_);
			subPhase_ = (int)eMainPhase.NewContest_Reward_DestroyWait;
		}
	}
	
	void MainPhase_NewContest_Reward_DestroyWait()
	{
		if(null == eventRewardObj_)
		{
			if(null != eventRewardScript_)
			{
				// The script object is destroyed too if it is still alive. Then the reward list
				// and flag 17 are cleared, so Loop does not re-enter the contest chain.
				UnityEngine.Object.Destroy(eventRewardScript_);
			}
			eventRewardList_ = null;
			if(Common.Flag.Get(17))
			{
				Common.Flag.Remove(17);
			}
			subPhase_ = (int)eMainPhase.Loop;
		}
	}
	
	void MainPhase_ReceiveGiftList_Init()
	{
		// あらかじめアンロード
		Resources.UnloadUnusedAssets();
		// Unused assets are unloaded first, and then the gift history list prefab is added under
		// this screen.
		NGUITools.AddChild (this.getGameObject(), Resources.Load ("Prefabs/decoration/gift_history_list") as GameObject);
		
		// 受取アラート表示対象のイベント    は1つだけ
		EventInfo dataEvent = EventListMng.GetGiftEvent_OnlyOne(true);
		// Without a gift event to show, control returns to Loop right away.
		if (null != dataEvent) {
			EventMainUI_GiftList.GetInst().SetInfo(dataEvent, true);
			subPhase_ = (int)eMainPhase.ReceiveGiftList_Wait;
		} else {
			subPhase_ = (int)eMainPhase.Loop;
		}
	}
	
	void MainPhase_ReceiveGiftList_Wait()
	{
		if (EventMainUI_GiftList.GetInst().IsEnd()) {
			// GoFriendRoom leaves for the friend room screen; any other button returns to Loop.
			// The list is killed and the gift icon re-initialized either way.
			if (EventMainUI_GiftList.GetInst().GetClickedButton() == EventMainUI_GiftList.eButtonKind.GoFriendRoom) {
				phase_ = ePhase.FriendRoom;
				subPhase_ = (int)eMainPhase.Init;
			} else {
				subPhase_ = (int)eMainPhase.Loop;
			}
			EventMainUI_GiftList.GetInst().Kill();
			if (null != DecoGiftIcon_) {
				DecoGiftIcon_.SetInit();
			}
		}
	}
	
	/*************************/
	/* URLスキーム
	/*************************/
	/// <summary>
	/// A page shown in a web view asked for another screen (SystemRoot.UrlSceneChangeStr_); the
	/// wait phases close their web view, and CheckURL then takes the request.
	/// </summary>
	bool IsSceneChangeWebView()
	{
		return !string.IsNullOrEmpty(SystemRoot.UrlSceneChangeStr_);
	}
	
	/// <summary>
	/// Moves to the screen a URL scheme names (GameCommon.URL_SCHEME_SCENE_STR: stage, event, kagu,
	/// gacha, question) and returns true; false when no request is pending. The request is cleared
	/// here so it is taken once. bWebview: the request came while a web view was open.
	/// </summary>
	bool CheckURL(bool bWebview = false)
	{
		// IndexOf gives -1 for a string not in the table. Such a request is still cleared below
		// and returns false, so an unknown scheme is dropped once.
		int scene = System.Array.IndexOf(GameCommon.URL_SCHEME_SCENE_STR, SystemRoot.UrlSceneChangeStr_);
		if (string.IsNullOrEmpty(SystemRoot.UrlSceneChangeStr_))
		{
			return false;
		}
		int param1 = 0;
		// int.TryParse leaves 0 when the parameter is missing or not a number. For example, "12"
		// gives 12, and "abc" gives 0.
		int.TryParse(SystemRoot.UrlSceneChangeStrParam1_, out param1);
		// The request is cleared before any phase changes, so a later Loop call or wait phase
		// cannot take it again.
		SystemRoot.UrlSceneChangeStr_ = string.Empty;
		SystemRoot.IsInfoCheckUrl = false;
		if (scene < 0)
		{
			return false;
		}
		setEnableHomeWindowIcon(false);
		buttonId_ = eButtonIdHome.None;
		// The home menu goes with the home screen, so changeHomePhase leaves the new phase alone;
		// each phase's way back to Main makes a new one (homeInitialize).
		if (comMngObj_ != null)
		{
			comMngObj_.RemoveManage();
			comMngObj_ = null;
		}
		
		// Table index 0 keeps the Main phase but jumps to the bookshelf effect. 1 opens events, 2
		// opens furniture, 3 opens gacha, and any other index opens the questionnaire.
		switch (scene)
		{
		case 0:
			// ステージ: 本棚をワールド(param1)のページで開く
			Common.ForceMoveID = param1;
			bookNormalMode_ = true;
			Common.Flag.Set((int)CommonFlag.Flag.ForceMoveStageAppeal);
			phase_ = ePhase.Main;
			subPhase_ = (int)eMainPhase.BookCircleEffectInit;
			break;
		case 1:
			// イベント: 閉じたらメインを初期化し直す
			m_bUrlSchemeCheck = true;
			phase_ = ePhase.Event;
			subPhase_ = 0;
			break;
		// For example, param1 = 5 sets ForceMoveID to 5, while param1 = 0 (or an unparsable value)
		// sets ForceMoveWeb instead.
		case 2:
			// 家具: param1 のイベント家具を作る画面へ (無ければ家具を作る画面へ)
			if (0 < param1)
			{
				Common.ForceMoveID = param1;
			}
			else
			{
				Common.ForceMoveWeb = true;
			}
			phase_ = ePhase.Furniture;
			subPhase_ = (int)eFurniturePhase.UrlSchemeFadeInit;
			break;
		case 3:
			// ガチャ: ガチャ画面は UrlSceneChangeStrParam1_ を自分で読む
			phase_ = ePhase.Gacha;
			subPhase_ = 0;
			break;
		default:
			// アンケート
			phase_ = ePhase.Questionnaire;
			subPhase_ = (int)eQuestionPhase.URLScheme_FadeInit;
			break;
		}
		return true;
	}
	
	/*************************/
	/* デココンテスト
	/*************************/
	/// <summary>
	/// Opens the page of the running furniture contest in a web view (eventContestDialog_), which
	/// the ContestUI wait phases watch; without a contest eventContestDialog_ stays null.
	/// </summary>
	void SetWebViewDialog_EventContest()
	{
		// 要求はここで受けた
		reqEventContestWebView = false;
		// Reset before the lookup, so with no running contest the ContestUI wait phase sees null
		// and returns to Loop.
		eventContestDialog_ = null;
		EventInfo contestInfo = EventListMng.GetContestEventInfo(false);
		if (null == contestInfo)
		{
			return;
		}
		eventContestDialog_ = NGUITools.AddChild(getGameObject(), Resources.Load("Prefabs/webviewObject") as GameObject);
		// The page has an empty title and shows the contest's rule URL.
		eventContestDialog_.GetComponent<WebviewWrapper>().SetInit(string.Empty, contestInfo.URL_Rule, false);
	}
	
	/// <summary>
	/// Phases other than Main and Furniture do not serve the contest page, so a request made from
	/// the contest button there is dropped.
	/// </summary>
	void InitEventContestUI()
	{
		reqEventContestWebView = false;
	}
}

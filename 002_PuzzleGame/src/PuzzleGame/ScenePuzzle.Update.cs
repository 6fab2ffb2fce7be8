/*
 * Runs the puzzle scene as a per-frame state machine: each call to update() runs the case for the
 * current Phase_, and most cases do one step and set the next phase. Waiting cases keep the same
 * phase until a fade, tween, tutorial, network call or asset load reports it is finished. The flow
 * covers loading, the door-opening intro, tutorials, the main stage loop, the continue dialog and
 * gem shop, the pause menu, give-up, the Jerry stage round trip and a debug pause. After the
 * switch, every frame also runs the debug hooks, keeps the block reserve root aligned and runs
 * SetBlockVisible. The helpers below share fields such as tutorialKind_, ZoomOutInit_ and
 * visibleTreasureAlphaRad with the switch, so they rely on being called in this order.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Linq;
using Furniture;
using System;

namespace PuzzleGame
{
	public partial class ScenePuzzle : ManageObject
	{


		/// <summary>
		/// Each call runs exactly one case. Since most cases assign Phase_ at the end, a sequence
		/// such as STAGE_INIT then STAGE_FADEIN then STAGE_FADEWAIT takes at least one frame per
		/// step.
		/// </summary>
		public override void update()
		{
			switch (Phase_)
			{
				case ePhase.LOAD_SCENE:
					GameObject shakeObj = NGUITools.AddChild(getGameObject().transform.FindChild("Camera").gameObject, Common.resourceLoad("world_data/common/prefab/shake_top"));
					shakeObj.name = "shake_top";
					
					initAsset();
					
					// 送り先に通知が届いたらいけないので、通知のキャンセルをここでする
				LocalNotificationManager.resetNotification();
				// プッシュ通知をクリアする
				PushNotificationManager.Instance.ClearNotification();
				
				// LOAD_STAGE has no work in this switch, so update only waits in it until Phase_
				// is changed from outside the switch while LoadStage runs as a coroutine.
				SystemRoot.SceneManagerScript.StartCoroutine(LoadStage());
					Phase_ = ePhase.LOAD_STAGE;
					break;
				case ePhase.LOAD_STAGE:
					break;
				// NET_INIT and NET_WAIT do no work here; they only pass through to STAGE_INIT, one
				// frame each.
				case ePhase.NET_INIT:
					Phase_ = ePhase.NET_WAIT;
					break;
				case ePhase.NET_WAIT:
					Phase_ = ePhase.STAGE_INIT;
					break;
				case ePhase.STAGE_INIT:
					if (UserInfo.PlayWorldType != WorldInfo.eWorldType.Kids) {
						SetCockpitMaterial ();
					}
					CreateStage();
					// The characters stay hidden until STAGE_OPENING_DOOR shows the ones that fit
					// the current scene.
					getChildObject((int)eObject.TOM).SetActive(false);
					getChildObject((int)eObject.JERRY_S).SetActive(false);
					getChildObject((int)eObject.JERRY_L).SetActive(false);
					
					// 開始ドアの設定
					getChildObject((int)eObject.START_DOOR).GetComponent<UISprite>().depth = 1;
					// The door animation is reset and paused so it keeps showing its first frame
					// until STAGE_OPENING plays it.
					getChildObject((int)eObject.START_DOOR).GetComponent<UISpriteAnimation>().ResetToBeginning();
					getChildObject((int)eObject.START_DOOR).GetComponent<UISpriteAnimation>().Pause();
					
					SystemRoot.SetLoadingObjectActive( false );
					
					Phase_ = ePhase.STAGE_FADEIN;
					break;
				case ePhase.STAGE_FADEIN:
					// RootSearch is built here, after CreateStage has filled BlockList_ in
					// STAGE_INIT.
					RootSearch_ = new RootSearch(BlockList_, StageParam_.BlockAllNum, CurrentScene_);
					
					SystemRoot.SceneManagerScript.FadeIn(FadeScreen.eType.BLACK);
					
					// ステージBGMを流す
					SystemRoot.SoundManagerScript.BgmPlay(BgmName_);
					
					Phase_ = ePhase.STAGE_FADEWAIT;
					break;
				case ePhase.STAGE_FADEWAIT:
					if (!SystemRoot.SceneManagerScript.isFade())
					{
						// Clipping is switched off for the intro zoom. ZoomOut sets SoftClip again
						// once the camera size reaches 1.
						getChildObject((int)eObject.SCROLL_VIEW).GetComponent<UIPanel>().clipping = UIDrawCall.Clipping.None;
						SystemRoot.SceneManagerScript.CircleMaskDisable();
						
						// ズームイン
						SystemRoot.SceneManagerScript.CircleMaskIn();
						
						// よーいスタート！
						SystemRoot.SoundManagerScript.SePlay(SoundManager.eSe.STAGE_START, 1.0f);
						
						Phase_ = ePhase.STAGE_OPENING;
					}
					break;
				case ePhase.STAGE_OPENING:
					SystemRoot.SceneManagerScript.CircleMaskIn();
					
					// ドアが開く
					if (SystemRoot.SceneManagerScript.CircleMaskValue() >= 600f) {
						getChildObject((int)eObject.START_DOOR).GetComponent<UISpriteAnimation>().enabled = true;
						getChildObject((int)eObject.START_DOOR).GetComponent<UISpriteAnimation>().ResetToBeginning();
						getChildObject((int)eObject.START_DOOR).GetComponent<UISpriteAnimation>().Play();
						
						PlaySE(SoundManager.eSe.START_DOOR_OPEN);
						
						Phase_ = ePhase.STAGE_OPENING_DOOR;
					}
					break;
				case ePhase.STAGE_OPENING_DOOR:
					// よーい・スタート
					if (CurrentScene_ == define.eScenes.Puzzle) {
						getChildObject((int)eObject.TOM).SetActive(true);
						getChildObject((int)eObject.JERRY_S).SetActive(true);
					} else {
						getChildObject((int)eObject.JERRY_L).SetActive(true);
					}
					
					// Both flags start true so that STAGE_START keeps calling ZoomOut and
					// CircleMaskIn until each of them returns false.
					StartZoomFlag_ = true;
					StartMaskFlag_ = true;
					StartDelay_	   = 0.0f;
					Phase_ = ePhase.STAGE_START;
					break;
				case ePhase.STAGE_START:
					// StartDelay_ adds up deltaTime, so nothing moves for the first second. Once a
					// flag turns false its call is not made again, and the phase moves on only
					// when both flags are false.
					if (StartDelay_ >= 1.0f) {
						if (StartMaskFlag_) {
							StartMaskFlag_ = ZoomOut ();
						}
						if (StartZoomFlag_) {
							StartZoomFlag_ = SystemRoot.SceneManagerScript.CircleMaskIn ();
						}
						
						if (!StartMaskFlag_ && !StartZoomFlag_) {
							Phase_ = ePhase.TUTORIAL_START_INIT;
						}
					}
					StartDelay_ += Time.deltaTime;
					break;
				case ePhase.TUTORIAL_START_INIT:
					// Tutorial_Start may set tutorialKind_. EnumMax means no start tutorial, so no
					// dialog is requested.
					Tutorial_Start ();
					
					if ( tutorialKind_ != eTutorialLabel.EnumMax ) {
						TutorialManager.SetReqDialog( tutorialKind_, false, false, true );
					}
					Phase_ = ePhase.TUTORIAL_START_WAIT;
					break;
				case ePhase.TUTORIAL_START_WAIT: {
						// The wait uses IsExecAny rather than IsExec. tutorialKind_ is reset to
						// EnumMax before the main loop so that STAGE_LOOP can detect new requests.
						if ( !TutorialManager.IsExecAny() ) {
							SystemRoot.SceneManagerScript.StartCoroutine(DigBlockListCheck());
							tutorialKind_ = eTutorialLabel.EnumMax;
							Phase_ = ePhase.STAGE_START_INIT;
						}
					}
					break;
				case ePhase.STAGE_START_INIT:
					// ボーナスステージ開始ボードの設定
					if (CurrentScene_ == define.eScenes.BonusStage) {
						// The callback is added to the tween's onFinished list each time this
						// phase runs.
						EventDelegate.Add(JerryStartBoardTween_.onFinished, OutJerryStageBoardInit);
						getChildObject((int)eObject.JERRY_STAGE_BOARD).SetActive(true);
					}
                    if (CurrentScene_ == define.eScenes.BonusStage)
                    {
                        getChildObject((int)eObject.END_COUNTDOWN_MINI).SetActive(true);
                    }
					
					// 開始ドアは閉じておく
					getChildObject((int)eObject.START_DOOR).GetComponent<UISprite>().spriteName = "pz_start_door_00";
					
					// コスプレエフェクト OFF
					SetActiveCosplayEffect(false);
					
					// The phase is set before StartSkillUI and SetScreenToWorldPoint, but both
					// still run in this same frame.
					Phase_ = ePhase.STAGE_LOOP;
					
					StartSkillUI();
					SetScreenToWorldPoint ();
					break;
				case ePhase.STAGE_LOOP:
					
					if (IsCosplayEffectTimerEnable_) {
						CosplayEffectTimer_ -= Time.deltaTime;
						if (CosplayEffectTimer_ <= 0.0f) {
							SetActiveCosplayEffect(false);
						}
					}
					
					
					// IsTutorial_TOM has side effects: it clears one-shot flags and sets
					// tutorialKind_. When it returns true, no stage processing runs this frame.
					if ( IsTutorial_TOM() )  {
						Phase_ = ePhase.TUTORIAL_TOM_INIT;
					} else {
						// This reset lets the check below tell whether StageLoopProc or
						// TomStageJerryMove requested a tutorial during this frame.
						tutorialKind_ = eTutorialLabel.EnumMax;
						StageLoopProc(false);
						TomStageJerryMove();
						
						// StageLoopProc、TomStageJerryMoveの中でこっそりtutorialKind_に値が入ることがある
						if ( tutorialKind_ != eTutorialLabel.EnumMax ) {
							Phase_ = ePhase.TUTORIAL_TOM_INIT;
						}
					}
					break;
				case ePhase.TUTORIAL_TOM_INIT:
					// SetReqDialog is retried every frame until it accepts the request. The stop
					// button and the star timer stay disabled until TUTORIAL_TOM_WAIT restores
					// them.
					if ( TutorialManager.SetReqDialog( tutorialKind_, false, false, true ) ) {
						getChildObject((int)eObject.STOP_BUTTON).GetComponent<UIButton>().enabled = false;
						GetStarSetting_.Pause();
						Phase_ = ePhase.TUTORIAL_TOM_WAIT;
					}
					break;
				case ePhase.TUTORIAL_TOM_WAIT:
					if ( !TutorialManager.IsExec() ) {
						getChildObject((int)eObject.STOP_BUTTON).GetComponent<UIButton>().enabled = true;
						GetStarSetting_.Resume();
						tutorialKind_ = eTutorialLabel.EnumMax;
						Phase_ = ePhase.STAGE_LOOP;
					}
					break;
				// This case never changes Phase_ itself. StageLoopProc(true) and StageGoalProc run
				// every frame for as long as the phase lasts.
				case ePhase.STAGE_GOAL:
					StageLoopProc(true);
					StageGoalProc();
					break;
				// This block activates ContinueDialog_, so its setup runs only on the first frame.
				// Later frames only call TomStageJerryMove, and the phase is changed elsewhere.
				case ePhase.DIALOG_FADEIN:
					// コンティニューダイアログのフェードを開始する
					if (!ContinueDialog_.activeSelf)
					{
						// コンティニュー数
						getChildObject((int)eObject.CONT_REPAIR_LABEL).GetComponent<UILabel>().text = ContinueCount_.ToString();
						
						// With zero or fewer continues left, the yes button is disabled and its
						// label takes the button's disabled color, because disabling the button
						// does not recolor that child label.
						if (ContinueCount_ <= 0)
						{
							getChildObject((int)eObject.CONT_YES).GetComponent<UIButton>().isEnabled = false;
							Color dayscolor = getChildObject((int)eObject.CONT_YES).GetComponent<UIButton>().disabledColor;
							getChildObject((int)eObject.CONT_YES).transform.Find("cw_yesLabel").GetComponent<UILabel>().color = dayscolor;
						}
						else
						{
							getChildObject((int)eObject.CONT_YES).GetComponent<UIButton>().isEnabled = true;
						}

						
						// セバスチャンON/OFF
						bool disp_sr = false;
						foreach (GetItem item in GetItemList_)
						{
							// Only the two characters at index 3 and 4 of Kind are compared, so
							// every Kind here needs at least five characters. For example,
							// "abcsrx" matches "sr", and the sozai info is shown if its Num is
							// above 0.
							if (item.Kind.Substring(3,2) == "sr" && item.Num > 0)
							{
								disp_sr = true;
								break;
							}
						}
						getChildObject((int)eObject.CONTINUE_INFO_SOZAI).SetActive(disp_sr);
						
						// 距離ランキング/ハイスコアの情報表示
						if (!DispContinueDistUI())
						{
							DispContinueHiscoreUI();
						}
												
						//Continue用ウィンドウとWaitInfo表示制御
						ContinueWindowTween_.PlayForward();
						ContinueDialog_.SetActive(true);
						getChildObject((int)eObject.CONT_ITEM_WINDOW_ON).SetActive(true);
						getChildObject((int)eObject.CONT_ITEM_WINDOW_OFF).SetActive(false);
												
						//ガチャ小窓表示制御
						GachaPWindowTween_.PlayForward();
						GachaPWindowTween_.gameObject.transform.parent.gameObject.SetActive(true);
						UpdateGachaPanel();
					}
					
					TomStageJerryMove();
					break;
				// DIALOG_CONTINUE only waits. Each window is hidden once its tween has finished
				// and disabled itself.
				case ePhase.DIALOG_CONTINUE:
					TomStageJerryMove ();
					//Continue用ウィンドウのTweenアニメの演出が終わったらコルバンダンス非表示
					if (!FinalindorsementTween_.enabled){
						getChildObject((int)eObject.END_CONFIRMATION_WINDOW).SetActive(false);
					}
					//Continue用ウィンドウのTweenアニメの演出が終わったら宝石非表示
					if (!GemWindowTween_.enabled){
						getChildObject((int)eObject.GEM_SELECT_TOP).SetActive(false);
					}

					break;
				case ePhase.DIALOG_FADEOUT:
					// ダイアログが閉じ終わったら次へ
					if (!ContinueWindowTween_.enabled)
					{
						// Yes/No　両方でも消えるのでここでジングル再生
						SystemRoot.SoundManagerScript.JinglePlay(SoundManager.eJingle.DELIGHT5);
						
						ContinueDialog_.SetActive(false);
						Phase_ = ePhase.STAGE_LOOP;
					}
					
					TomStageJerryMove();
					break;
				case ePhase.FINALINDORSEMENT:

					break;
				case ePhase.GEM_SELECT:
					// ガチャ小窓の表示を更新する
					UpdateGachaPanel();
					
					// NO and CLOSE only close the dialog and leave the phase at GEM_SELECT. OK
					// also opens the gem shop and moves on to GEM_SHOP.
					if (Dialog_ != null && Dialog_.isOpen())
					{
						switch (Dialog_.Result)
						{
						case CommonDialog.eResult.NO:
						case CommonDialog.eResult.CLOSE:
							Dialog_.Close();
							break;
							
						case CommonDialog.eResult.OK:
							Dialog_.Close();
							// ジェムショップ起動
							GemShop_ = NGUITools.AddChild(getChildObject((int)eObject.DIALOG_ROOT), Resources.Load("Prefabs/shop/gem_shop") as GameObject);
							GemShop_.SetActive(true);
							GemshopObj_ = new ObjectShop();
							GemshopObj_.setupObject(define.eManages.DECO_SHOP, GemShop_);
							GemshopObj_.ResetPhase();
							Phase_ = ePhase.GEM_SHOP;
							break;
						}
					}
					break;
				case ePhase.USEGEM_NET_WAIT:
					// Once the network call completes, the game resumes through GameContinue and
					// the game-over flag is cleared.
					if (SystemRoot.Network_Ctrl_.NetworkConnect_END())
					{
						Phase_ = ePhase.GEM_SELECT;
						
						// ゲーム続きから開始処理（タイムアタックと残り時間オーバー処理）
						GameContinue();
						IsGameOver_ = false;
					}
					break;
				case ePhase.GEM_SHOP:
					// ジェムショップ呼び出し中
					GemShopProc();
					break;
					case ePhase.TUTORIAL_PICKELRECOV_INIT:
						// The recovery tutorial request is retried each frame until it is
						// accepted, with the stop button disabled meanwhile.
						if ( TutorialManager.SetReqDialog( eTutorialLabel.MAIN_GAME_PickelRecovery_01, true, false, true ) ) {
							getChildObject((int)eObject.STOP_BUTTON).GetComponent<UIButton>().enabled = false;
							Phase_ = ePhase.TUTORIAL_PICKELRECOV_WAIT;
						}
						
						TomStageJerryMove();
						break;
					case ePhase.TUTORIAL_PICKELRECOV_WAIT:
						if ( !TutorialManager.IsExec() ) {
							if ( UserInfo.PlayWorldType == WorldInfo.eWorldType.Kids ) {
								// Dig counts are refilled once the tutorial ends: Kids worlds get
								// a fixed 5, other worlds get GetCurrentPickelDig(). The old count
								// is set to the same value.
								DigCountOld_ = DigCount_ = 5;
							} else {
								DigCountOld_ = DigCount_ = GetCurrentPickelDig();
							}
							
							getChildObject((int)eObject.STOP_BUTTON).GetComponent<UIButton>().enabled = true;
							Phase_ = ePhase.STAGE_LOOP;
						}
						
						TomStageJerryMove();
						break;
				case ePhase.PAUSE_MENU_INIT:
					getChildObject((int)eObject.PAUSE_MENU).SetActive(true);
					getChildObject((int)eObject.PAUSE_BG).SetActive(true);

					// The star score board is set up again each time the pause menu opens,
					// including when it is reopened after the catalog.
					InitStarScoreBoard();

					PauseWindowTween_.PlayForward();
					Phase_ = ePhase.PAUSE_MENU;
					break;
				case ePhase.PAUSE_MENU:
					TomStageJerryMove();
					// Both branches below run only while a catalog exists. A finished catalog is
					// removed and the menu is rebuilt through PAUSE_MENU_INIT; otherwise, once the
					// pause tween stops, EndPauseMenu runs.
					if (Catalog_ != null)
					{
						if (Catalog_.isEnd())
						{
							// 家具カタログオブジェクト削除
							Catalog_.RemoveManage();
							Catalog_ = null;
							FurnitureDataMaker.Instance.catalogUI.SetActive(false);
							
							// ポーズ中に使用したアイテムを初期化する
							PauseItemBoard_.Clear();
							
							// 問題ボードを有効にする
							QuestionBoardEnable(true);
							
							Phase_ = ePhase.PAUSE_MENU_INIT;
						}
						else if (!PauseWindowTween_.enabled)
						{
							EndPauseMenu();
						}
					}
					
					//Continue用ウィンドウのTweenアニメの演出が終わったらコルバンダンス非表示
					if (!FinalindorsementTween_.enabled){
						getChildObject((int)eObject.END_CONFIRMATION_WINDOW).SetActive(false);
					}
					break;
				case ePhase.PAUSE_MENU_END:
					// The menu is closed only after the pause window tween has finished playing.
					if (!PauseWindowTween_.enabled)
					{
						EndPauseMenu();

						if (FurnitureDataMaker.Instance.catalogUI != null)
						{
							FurnitureDataMaker.Instance.catalogUI.SetActive(false);
						}
						Phase_ = ePhase.STAGE_LOOP;
					}
					break;
				case ePhase.PICKEL_DETAIL:
					// A detail window that is missing counts the same as a closed one.
					if (m_PickelDetail == null || !m_PickelDetail.isOpen())
					{
						Phase_ = ePhase.STAGE_LOOP;
					}
					break;
				case ePhase.GAME_END_CONFIRMATION_PAUSE:
					break;
				case ePhase.GAME_END_CONFIRMATION_CONTINUE:
					break;
				case ePhase.STAGE_FADEOUT:
					Phase_ = ePhase.STAGE_END;
					break;
				case ePhase.STAGE_END:
					break;
				// The give-up request is sent once, and the next phase polls for its completion.
				case ePhase.GIVEUP_NET_INIT:
					SystemRoot.Network_Ctrl_.PuzzleGiveup();
					Phase_ = ePhase.GIVEUP_NET_WAIT;
					break;
				case ePhase.GIVEUP_NET_WAIT:
					if (SystemRoot.Network_Ctrl_.NetworkConnect_END())
					{
						Phase_ = ePhase.GIVEUP_CHANGESCENE;
					}
					break;
				case ePhase.GIVEUP_CHANGESCENE:
					// There are three outcomes. If the first-clear tutorial is unseen, the game
					// goes to Title and flag 16 is removed. Otherwise, if the combine-return
					// tutorial is unseen or the world is Kids, it goes to StageSelect and sets
					// flag 16 only on game over. Any other case shows the final scene select
					// dialog.
					if (!TutorialManager.IsSee( eTutorialLabel.TUTORIAL_STAGE1_CLEAR ) ) {
						// 初めてのゲームオーバー チュートリアル再生中
						SystemRoot.SceneManagerScript.sendMessage(SceneManager.eSendMessage.ChangeScene, define.eScenes.Title);
						Common.Flag.Remove(16);
					} else if ( !TutorialManager.IsSee( eTutorialLabel.HOME_ReturnFromCombine_01 ) || UserInfo.PlayWorldType == WorldInfo.eWorldType.Kids ) {
						// 通常のゲームオーバー
						SystemRoot.SceneManagerScript.sendMessage(SceneManager.eSendMessage.ChangeScene, define.eScenes.StageSelect);
						if ( IsGameOver_ ) {
							Common.Flag.Set(16);
						}
					} else {
						// 強制ゲームオーバー
						getChildObject((int)eObject.FINAL_SCENE_SELECT_DIALOG).SetActive(true);
						// SECHE_SELECT_PHASE does nothing in this switch, so leaving it depends on
						// the dialog shown above.
						Phase_ = ePhase.SECHE_SELECT_PHASE;
					}
					break;
				case ePhase.SECHE_SELECT_PHASE:
					break;
				case ePhase.MOVE_JERRY_DOOR:
					// The stage loop keeps running until isTomMove_ turns false.
					StageLoopProc( false );
					
					if ( isTomMove_ == false ) {
						Phase_ = ePhase.JERRY_STAGE_GO;
					}
					break;
				case ePhase.JERRY_STAGE_GO:
					TomStageJerryMove();
					
					// ドアへズームアップ
					if (!ZoomUp (getChildObject ((int)eObject.TOM))) {
						Phase_ = ePhase.JERRY_STAGE_INIT;
					}
					break;
				case ePhase.JERRY_STAGE_INIT:
					// ジェリー・ザ・マイスが扉を開ける仕草
					// 拡大のカメラアニメがあるので、開く仕草はいらない
					if (!JerryDoorIn ()) {
						SystemRoot.SoundManagerScript.SePlay(SoundManager.eSe.STAGE_END, 1.0f); // きゅいーん！
						Phase_ = ePhase.JERRY_STAGE_FADEIN;
					}
					break;
				case ePhase.JERRY_STAGE_FADEIN:
					// JerryStageInit runs only after CircleMaskOut reports that the mask has
					// closed.
					if (!SystemRoot.SceneManagerScript.CircleMaskOut ())
					{
						JerryStageInit ();

						Phase_ = ePhase.JERRY_STAGE_FADEWAIT;
					}
					break;
				case ePhase.JERRY_STAGE_FADEWAIT:
					if (!SystemRoot.SceneManagerScript.isFade())
					{
						// The debug object and shake_top are hidden for the Jerry stage.
						// JERRY_STAGE_LOOP turns them back on.
						puzzleDebug_.gameObject.SetActive( false );
						getChildObject((int)eObject.SHAKE_TOP).SetActive(false);

						Phase_ = ePhase.JERRY_STAGE_CIRCLE_IN;
					}
					break;
				case ePhase.JERRY_STAGE_CIRCLE_IN:
					if ( !SystemRoot.SceneManagerScript.isFade_CircleMaskIn() ) {
						Phase_ = ePhase.JERRY_STAGE_LOOP;
					}
					break;
				case ePhase.JERRY_STAGE_LOOP: {
						if ( IsTutorial_JERRY() ) {
							Phase_ = ePhase.TUTORIAL_JERRY_INIT;
						} else {
							// The phase stays here until the scene manager's current scene equals
							// CurrentScene_ again.
							if ( CurrentScene_ == (define.eScenes)base.sendMessage(SceneManager.eSendMessage.GetCurrent, null ) ) {
								getChildObject((int)eObject.SHAKE_TOP).SetActive(true);
								puzzleDebug_.gameObject.SetActive( true );
								GoJerryStage_ = false;
								Phase_ = ePhase.JERRY_STAGE_RESULT_INIT;
							}
						}
					}
					break;
					case ePhase.TUTORIAL_JERRY_INIT:
						if ( TutorialManager.SetReqDialog( tutorialKind_, false, false, true ) ) {
							getChildObject((int)eObject.STOP_BUTTON).GetComponent<UIButton>().enabled = false;
							Phase_ = ePhase.TUTORIAL_JERRY_WAIT;
						}
						break;
					case ePhase.TUTORIAL_JERRY_WAIT:
						if ( !TutorialManager.IsExec() ) {
							getChildObject((int)eObject.STOP_BUTTON).GetComponent<UIButton>().enabled = true;
							tutorialKind_ = eTutorialLabel.EnumMax;
							Phase_ = ePhase.JERRY_STAGE_LOOP;
						}
						break;
				case ePhase.JERRY_STAGE_RESULT_INIT:
					// Jerryステージの戦果発表
					SystemRoot.SoundManagerScript.BgmAssetbundleLoad(BgmName_);
					
					Phase_ = ePhase.JERRY_STAGE_RESULT_WAIT;
					break;
				case ePhase.JERRY_STAGE_RESULT_WAIT:
					// The BGM asset bundle requested in the previous phase must be loaded before
					// it can play. Breaking early keeps the phase unchanged, so the check is
					// repeated next frame.
					if ( false == SystemRoot.AssetManagerScript.IsAssetLoaded( "sound/bgm/" + BgmName_ ) ) {
						break;
					}
					SystemRoot.SoundManagerScript.BgmPlay(BgmName_);
					
					getChildObject((int)eObject.JERRY_S).SetActive(false);
					
					AnimChange( "ch_shakehand_set", UIBasicSprite.Flip.Nothing );
					
					// JerryStageで取得したアイテムリスト作成
					CreateJerryStageGetItem();
					
					Phase_ = ePhase.JERRY_STAGE_RESULT_END;
					break;
				case ePhase.JERRY_STAGE_RESULT_END:
					// フェードが終わるまで待つ
					if (!SystemRoot.SceneManagerScript.isFade())
					{
						Phase_ = ePhase.JERRY_STAGE_HANDSHAKE;
						
						// JerryStageスタート
						SystemRoot.SoundManagerScript.SePlay(SoundManager.eSe.STAGE_START, 1.0f); // Jerry舞台へ
						
						// The skill state and skill UI are set up again with ClearPeriodCount_ for
						// the return to the main stage.
						PuzzleSkill.init ( ClearPeriodCount_, CurrentScene_ );
						SkillUI_.Set( ClearPeriodCount_ );
					}
					break;
				case ePhase.JERRY_STAGE_HANDSHAKE:
					JerryInProc();
					
					if (!SystemRoot.SceneManagerScript.CircleMaskIn()) {
						Phase_ = ePhase.JERRY_STAGE_ZOOMOUT;
					}
					break;
				case ePhase.JERRY_STAGE_ZOOMOUT:
					if (!ZoomOut ()) {
						Phase_ = ePhase.JERRY_ITEM_ADD_WAIT;
					}
					break;
				case ePhase.JERRY_ITEM_ADD_WAIT:
					// The bonus score display starts only in the Normal world or when PlayEvent is
					// above sc_WeeklyEventID.
					if (UserInfo.PlayWorldType == WorldInfo.eWorldType.Normal || UserInfo.PlayEvent > EventInfo.sc_WeeklyEventID) {
						JerryStageScore_.Start( PuzzleResultSave.BonusScore, -1 );
					}
					
					getChildObject((int)eObject.JERRY_S).SetActive(true);
					TomWaitMotion();
					Phase_ = ePhase.STAGE_LOOP;
					break;
					
					
				case ePhase.DEBUG_PAUSE:
					// A touch restores the phase saved when the debug pause began and undoes the
					// time scale and tween freeze.
					if (InputManager.isTouch())
					{
						Phase_ = (ePhase)puzzleDebug_.Phase;
						puzzleDebug_.Pause = false;
						Time.timeScale = 1f;
						TomMoveTween_.enabled = true;
					}
					break;
				
			}
			
			// The debug hooks are skipped during LOAD_STAGE. Because clearStage_ is checked first,
			// a pause requested in the same frame saves STAGE_GOAL as the phase to return to.
			if ( Phase_ != ePhase.LOAD_STAGE ) {
				if ( puzzleDebug_.clearStage_ ) {
					puzzleDebug_.clearStage_ = false;
					getChildObject((int)eObject.STOP_BUTTON).GetComponent<UIButton>().enabled = true;
					Phase_ = ePhase.STAGE_GOAL;
				}
				if ( puzzleDebug_.Pause && Phase_ != ePhase.DEBUG_PAUSE) {
					puzzleDebug_.Phase = (int)Phase_;
					Time.timeScale = 0f;
					Phase_ = ePhase.DEBUG_PAUSE;
					TomMoveTween_.enabled = false;
				}
			}
			
			// The reserve root follows BLOCK_TOP every frame, so blocks reparented by
			// SetBlockVisible keep the same world position.
			getChildObject ( (int)eObject.BLOCK_RESERVE_ROOT ).transform.position = getChildObject((int)eObject.BLOCK_TOP).transform.position;
			SetBlockVisible();
			
			// The phase is kept in [0, π), so its sine is never negative. One pulse of the
			// treasure alpha lasts about 3.14 seconds.
			if ( PuzzleSkill.IsVisibleTreasure ) {
				this.visibleTreasureAlphaRad += Time.deltaTime;
				if ( this.visibleTreasureAlphaRad >= Mathf.PI ) {
					this.visibleTreasureAlphaRad -= Mathf.PI;
				}
			}
			
		}
		
		
		/// <summary>
		/// Converts the screen's bottom-left and top-right pixel corners into world space with
		/// Camera_.
		/// </summary>
		private void SetScreenToWorldPoint () {
			ScreenToWorldLeftBottom = Camera_.ScreenToWorldPoint ( new Vector3 ( 0, 0, 0 ) );
			ScreenToWorldRightUp = Camera_.ScreenToWorldPoint ( new Vector3 ( Camera_.pixelWidth, Camera_.pixelHeight, 0 ) );
		}
		
		/// <summary>
		/// Hides blocks that are below the visible line, shows them again when they come back into
		/// view, and shows or hides their hidden treasures.
		/// </summary>
		private void SetBlockVisible (){
			if ( BlockList_ == null ) return;
			
			float alpha = 0f;
			if ( PuzzleSkill.IsVisibleTreasure ) {
				// For example, rad π/2 gives sin 1, clamped to 0.7; rad 0.05 gives about 0.05,
				// raised to 0.1. The alpha stays at 0 when the skill is off.
				alpha = Mathf.Clamp ( Mathf.Sin ( this.visibleTreasureAlphaRad ), 0.1f, 0.7f );
			}
			
			// すべてのブロック
			for ( int i = 0; i < BlockList_.Count; i++ ) {
				if ( BlockList_ [ i ] == null ) {
					continue;
				}
				
				if ( i >= StageParam_.BlockList.Count ) {
					continue;
				}
				
				BlockParam block = StageParam_ .BlockList [ i ];
				if ( block == null || block.baseTransform == null ) {
					continue;
				}
				
				if ( block.type != StageParam.BlockType.BlockTypeNormal && block.type != StageParam.BlockType.BlockTypeMotif ) {
					// 通常のブロック、掘ると出現する予定のブロックでなければ抜ける
					continue;
				}
				
				// Blocks whose world y is below this threshold count as off screen. The threshold
				// is -2 outside the Puzzle scene; in the Puzzle scene it is -1.5 in Kids worlds
				// and -0.9 otherwise.
				float viewRange = -2f;
				if ( CurrentScene_ == define.eScenes.Puzzle ) {
					if ( UserInfo.PlayWorldType == WorldInfo.eWorldType.Kids ) {
						viewRange = -1.5f;
					} else {
						viewRange = -0.9f;
					}
				}
				if ( BlockList_[i].transform.position.y < viewRange ) {
					// 見えない位置
					if ( block.baseTransform.gameObject.activeSelf && BomScrollRetTarget_ == 0f ) {
						// bomblockのスクロール開始応答ターゲットが0.0fの時は、0.0で固定されてるので、消さない
						block.baseTransform.parent.transform.parent = getChildObject((int)eObject.BLOCK_RESERVE_ROOT).transform;
						block.baseTransform.gameObject.SetActive(false);
					}
				} else {
					// 見える位置
					if ( !block.baseTransform.gameObject.activeSelf ) {
						// 見えない描画されるようになるとき
						block.baseTransform.parent.transform.parent = getChildObject((int)eObject.BLOCK_TOP).transform;
						block.baseTransform.gameObject.SetActive( true );
						
						if ( block.truckTransform != null && block.truckTransform.gameObject.activeInHierarchy ) {
							// 再描画が甘い時があるので再描画させる
							block.truckTransform.gameObject.SetActive( false );
							block.truckTransform.gameObject.SetActive( true );
						}
					}
					
					// 隠し宝箱
					if ( block.hidden_box != null ) {
						// 1つのブロックに付き１つの宝箱
						if ( block.TreasureInfo != null && ! block.IsVisibleTreasure ) {
							// 箱の中身がない通常ブロックは処理しない
							if ( PuzzleSkill.IsVisibleTreasure ) {
								block.TreasureInfo.treasure_.SetActive ( true );
								block.TreasureInfo.SetDepth( true );
								block.TreasureInfo.SetAlpha( alpha );
							} else {
								block.TreasureInfo.treasure_.SetActive( false );
								block.TreasureInfo.SetDepth( false );
							}
						}
					}
				}
			}
		}
		
		/// <summary>
		/// The welcome tutorial takes priority. The bookshelf tutorial applies only in Kids worlds
		/// after the welcome has been seen. In all other cases tutorialKind_ is left unchanged.
		/// </summary>
		private void Tutorial_Start () {
			if ( !TutorialManager.IsSee ( eTutorialLabel.MAIN_GAME_Welcome_01 ) ) {
				tutorialKind_ = eTutorialLabel.MAIN_GAME_Welcome_01;
			} else {
				if ( UserInfo.PlayWorldType == WorldInfo.eWorldType.Kids && !TutorialManager.IsSee ( eTutorialLabel.BOOKSHELF_01 ) ) {
					tutorialKind_ = eTutorialLabel.BOOKSHELF_01;
				}
			}
		}
		
		/// <summary>
		/// Checks in priority order: the Jerry item flag, then the cave flag, then the first unseen
		/// entry in the condition list. Each flag is cleared when it is used, so it triggers only
		/// once. For example, with ClearStageNum 2 the entries are matched against stage 3 and
		/// TOM's current position index.
		/// </summary>
		private bool IsTutorial_TOM () {
			if ( IsGetJerryItem_ ) {
				IsGetJerryItem_ = false;
				tutorialKind_ = eTutorialLabel.MAIN_GAME_JerryCollect_01;
				return true;
			}
			
			if ( IsAppearJerryCave_ ) {
				IsAppearJerryCave_ = false;
				tutorialKind_ = eTutorialLabel.MAIN_GAME_JerryStage_Apper_01;
				return true;
			}
			
			int Tom_CharaPos = CharaPos_to_Idx ( getChildObject ( (int)eObject.TOM ) );
			eTutorialLabel EX_Tutorial_Kind = eTutorialLabel.EnumMax;
			
			for ( int j = 0; j < Tutorial_Define.mainPuzzle_CondirionList.Length; j ++ ) {
				EX_Tutorial_Kind = Tutorial_Define.mainPuzzle_CondirionList[j].GetTutorialLebel();
				
				if ( !TutorialManager.IsSee ( EX_Tutorial_Kind ) &&
				     Tutorial_Define.mainPuzzle_CondirionList[j].IsMatch ( UserInfo.ClearStageNum + 1, Tom_CharaPos ) ) {
					tutorialKind_ = EX_Tutorial_Kind;
					return true;
				}
			}
			
			return false;
		}
		
		/// <summary>
		/// The enter tutorial comes first. The drink tutorial also needs IsAppearJerryDrink_, which
		/// is not cleared here.
		/// </summary>
		private bool IsTutorial_JERRY () {
			if ( !TutorialManager.IsSee ( eTutorialLabel.MAIN_GAME_JerryStage_Enter_01) ) {
				tutorialKind_ = eTutorialLabel.MAIN_GAME_JerryStage_Enter_01;
				return true;
			}
			if ( !TutorialManager.IsSee ( eTutorialLabel.MAIN_GAME_JerryStage_Drink_01 ) && IsAppearJerryDrink_ ) {
				tutorialKind_ = eTutorialLabel.MAIN_GAME_JerryStage_Drink_01;
				return true;
			}
			
			return false;
		}
		
		/// <summary>
		/// Items in ItemList with a Kind already in BonusItemList add their Num to that entry;
		/// others are appended as they are. For example, a bonus list holding A×2 merged with A×3
		/// and B×1 gives A×5 plus B×1.
		/// </summary>
		private void CreateJerryStageGetItem() {
			// アイテム合算
			for (int i = 0; i < PuzzleResultSave.ItemList.Count; i++) {
				bool check = true;
				// アイテムリストから取得したアイテムの名前が同じかを調べる（同じだったら数を増やす）
				for (int j = 0; j < PuzzleResultSave.BonusItemList.Count; j++) {
					if (PuzzleResultSave.BonusItemList[j].Kind == PuzzleResultSave.ItemList[i].Kind) {
						PuzzleResultSave.BonusItemList[j].Num += PuzzleResultSave.ItemList[i].Num;
						check = false;
						break;
					}
				}
				if (check) {
					// アイテムリストに新規のアイテムをセット
					PuzzleResultSave.BonusItemList.Add (PuzzleResultSave.ItemList[i]);
				}
			}
			
			// ゴールドを増やす
			PuzzleResultSave.BonusGold 	= PuzzleResultSave.BonusGold	+ PuzzleResultSave.Gold;
			PuzzleResultSave.BonusScore = PuzzleResultSave.Score;
			PuzzleResultSave.BonusGift = 0;
			
			// Only the first item with Rare 4 counts toward BonusGift, because the loop stops
			// there.
			for (int i = 0; i < GetItemList_.Count; i++) {
				if (GetItemList_[i].Rare == 4) {
					PuzzleResultSave.BonusGift = PuzzleResultSave.BonusGift + GetItemList_[i].Num;
					break;
				}
			}
			
			// Jerryステージアイテムリスト初期化
			PuzzleResultSave.ItemList.Clear ();
			
			// ゴールドと得点を初期化
			PuzzleResultSave.Gold = 0;
			PuzzleResultSave.Score = 0;
		}
		
		private bool JerryDoorIn () {
			return false;
		}
		
		/// <summary>
		/// Returns true while still zooming. The first call records the camera's starting position.
		/// Each frame moves the camera by minus that start times deltaTime, reaching the origin
		/// after about one second, and grows the size by 0.6 per second. For example, size 0.4
		/// takes one second to reach 1, after which the values snap and the init flag resets for
		/// the next zoom.
		/// </summary>
		private bool ZoomOut () {
			if ( !ZoomOutInit_ ) {
				ZoomOutInit_ = true;
				ZoomStartPos_ = ZoomCamera_.transform.localPosition;
			}
			
			Vector3 targetLocalPos = Vector3.zero;
			targetLocalPos.x = - ZoomStartPos_.x;
			targetLocalPos.y = - ZoomStartPos_.y;
			
			Vector3 afterLocalPos = ZoomCamera_.transform.localPosition;
			afterLocalPos.x += targetLocalPos.x * Time.deltaTime;
			afterLocalPos.y += targetLocalPos.y * Time.deltaTime;
			ZoomCamera_.transform.localPosition = afterLocalPos;
			ZoomCamera_.orthographicSize += Time.deltaTime * 0.6f;
			
			if ( ZoomCamera_.orthographicSize >= 1f ) {
				getChildObject((int)eObject.SCROLL_VIEW).GetComponent<UIPanel>().clipping = UIDrawCall.Clipping.SoftClip;
				
				ZoomCamera_.transform.localPosition = Vector3.zero;
				ZoomCamera_.orthographicSize = 1f;
				ZoomOutInit_ = false;
			}
			
			//子供ワールド時カメラ位置調整処理
			if(UserInfo.PlayWorldType == WorldInfo.eWorldType.Kids)
			{
				// In Kids worlds the scroll view drops 4 units per call toward y = 0 and is
				// clamped there.
				Vector3 v = getChildObject((int)eObject.SCROLL_VIEW).transform.localPosition;
				
				if(v.y > 0) v.y -= 4;
				if(v.y < 0) v.y = 0;
				
				getChildObject((int)eObject.SCROLL_VIEW).transform.localPosition = v;
			}
			
			return ZoomCamera_.orthographicSize < 1f;
		}
	}
}

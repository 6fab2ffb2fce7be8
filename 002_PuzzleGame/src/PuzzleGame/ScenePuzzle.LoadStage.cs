/*
 * Coroutine that prepares the puzzle scene before play begins, spreading the work over frames with
 * WaitForEndOfFrame so the loading screen and tips keep updating. It resets per-run score state,
 * loads the JSON tables, resolves world and stage from UserInfo, caches UI components, wires
 * button callbacks and builds empty container objects. It then loads atlases, music and pickel
 * assets, waiting on each bundle group, and builds the effect pools and StageParam_. A
 * ProgressbarParam tracks the sections, and each NextSection is copied into the tips screen's
 * LoadCnt. Order matters throughout: StageDatabase_ must be resolved before the treasure tables,
 * StarScore_ and ContinueCount_ are read from it, and PosstionPickelList_ must hold an entry
 * before the image and asset steps index it. The last step sets Phase_ to NET_INIT.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;

namespace PuzzleGame
{
	//---------------------------------------------------------------------------------------------
	// class ScenePuzzle:パズル本編シーン
	//---------------------------------------------------------------------------------------------
	public partial class ScenePuzzle : ManageObject
	{
		// シーン開始時に１回呼ばれる
		//=========================================================================================
		private IEnumerator LoadStage()
		{
			// Progress is divided into sections. Each NextSection call below moves to the next one
			// and is followed by copying Parcent into TipsScript.LoadCnt. SetProgress calls inside
			// the wait loops report a fraction within the current section.
			ProgressbarParam progress = new ProgressbarParam();
			progress.Init(ScoreCount);

			// Clears per-run scoring state so nothing from an earlier run carries into this load.
			m_AddScoreType			= new AddScoreType();
			ConstPickelRestScore_	= 0;
			PickelRestScore_		= 0;
			m_bMustGoal				= false;

			// ローディング画面を消すかどうか
			if( CurrentScene_ == define.eScenes.Puzzle )
			{
				// 店→パズルの場合ローディング画面を消さない
				SystemRoot.SetLoadingObjectActive( false );
			}
			else
			{
				// This check reads CurrentScene_ as it stands on entry. CurrentScene_ is only
				// refreshed from the scene manager further down, before BlockColumn_ is chosen.
				SystemRoot.SetLoadingObjectActive( true );
			}

			// お店を聞いて、家具があったら初期化
			if ((define.eScenes)sendMessage( SceneManager.eSendMessage.GetCurrent, null ) == define.eScenes.Puzzle)
			{
				// The catalog is cleared and then rebuilt under this scene's game object, and only
				// when the scene manager reports the Puzzle scene.
				Furniture.FurnitureDataMaker.Instance.RemoveCatalog();
				Furniture.FurnitureDataMaker.Instance.CreateCatalogAll(this.getGameObject(), false);
			}
			// The getChildObject lookups that follow, by eObject value or by raw index, rely on
			// this list being registered first.
			setChildObjectList(ObjectArray);

			/////////////////////////////////////////////////////////////
			// ステージ情報取得
			/////////////////////////////////////////////////////////////
			GimmickDataBase_	= JsonLoad.Load<CgimmickList>("gimmick", "PUZZLE_JSON");
			// Each table comes from the same PUZZLE_JSON source. The stage-specific treasure
			// tables are loaded separately, once the stage is known.
			PickelDataBase_		= JsonLoad.Load<CpickelList>("pickel", "PUZZLE_JSON");
			MaterialDataBase_	= JsonLoad.Load<Citem_materialList>("item_material", "PUZZLE_JSON");
			ScoreMagDataBase_	= JsonLoad.Load<CscoreMAGList>("scoreMAG", "PUZZLE_JSON");
			// For an Event world whose id equals the weekly event id, weekly world 1 is used
			// instead of the event world. Kids has no case here, so WorldDataBase_ is not assigned
			// by this switch.
			switch (UserInfo.PlayWorldType)
			{
			case WorldInfo.eWorldType.Normal:
				WorldDataBase_	= MasterData.World.GetNormal(UserInfo.PlayWorld);
				break;
			case WorldInfo.eWorldType.Event:
				if (EventInfo.sc_WeeklyEventID == UserInfo.PlayEvent) {
					WorldDataBase_ = MasterData.World.GetWeekly(1);
				} else {
					WorldDataBase_ = MasterData.World.GetEvent(UserInfo.PlayEvent);
				}
				break;
			case WorldInfo.eWorldType.WeeklyChallange:
				WorldDataBase_ = MasterData.World.GetWeeklyChallange(UserInfo.PlayWorld);
				break;
			}
			if ( WorldDataBase_ != null )
			{
				// If the requested stage is missing, UserInfo.PlayStage itself is rewritten to 1.
				// CurrentStage_ and the material-world lookup later read that adjusted value.
				StageDatabase_		= WorldDataBase_.FindStage(UserInfo.PlayStage);
				if (StageDatabase_ == null) {
					//指定のステージデータがない場合は1ステージ目に移動
					UserInfo.PlayStage = 1;
					StageDatabase_	= WorldDataBase_.FindStage(UserInfo.PlayStage);
				}
				TreasureBoxRate_	= JsonLoad.Load<Ctreasure_box_ratioList>("treasure_box_ratio", "PUZZLE_JSON");
				// The three box-rate tables are named by the stage record's bronz_box, silver_box
				// and gold_box fields, so StageDatabase_ has to be resolved before these loads.
				TreasureItemRateB_	= JsonLoad.Load<Cns_bronzList>(StageDatabase_.bronz_box, "PUZZLE_JSON");
				TreasureItemRateS_	= JsonLoad.Load<Cns_bronzList>(StageDatabase_.silver_box, "PUZZLE_JSON");
				TreasureItemRateG_	= JsonLoad.Load<Cns_bronzList>(StageDatabase_.gold_box, "PUZZLE_JSON");
			}

			//ExStarの抽選
			if (WorldDataBase_ != null)
			{
				// Both EX star bases are switched on and then switched off again when the stage
				// reports no EX star. Without world data they stay hidden.
				getChildObject((int)eObject.STAR_EX1_COOKIE_BASE).SetActive(true);
				getChildObject((int)eObject.STAR_EX2_COOKIE_BASE).SetActive(true);
				if (!StageDatabase_.IsExStar())
				{
					getChildObject((int)eObject.STAR_EX1_COOKIE_BASE).SetActive(false);
					getChildObject((int)eObject.STAR_EX2_COOKIE_BASE).SetActive(false);
				}
			}
			else
			{
				getChildObject((int)eObject.STAR_EX1_COOKIE_BASE).SetActive(false);
				getChildObject((int)eObject.STAR_EX2_COOKIE_BASE).SetActive(false);
			}

			//////////////////////////////////
			// データインスタンス化
			//////////////////////////////////
			UserPickel.mountPickelMasterDataList();
			// These tables are built from the master data before InitData and the skill setup use
			// them.
			UserPickel.mountSkillList();
			UserPickel.mountDigTable();
			UserPickel.mountScoreMagTable();// 主にITEMスコー効果対象確認

			//アトラスの切り替え
			ChangeAtlas ();
			//ギミックのアトラス切り替え
			ChangeGimmickAtlas ();

			//ゲームモード取得
			CurrentScene_ = (define.eScenes)sendMessage( SceneManager.eSendMessage.GetCurrent, null );

			// The Puzzle scene uses TOM_BLOCK_COLUMN_MAX columns, and every other scene uses
			// JERRY_BLOCK_COLUMN_MAX.
			BlockColumn_ = (CurrentScene_ == define.eScenes.Puzzle) ?  GameCommon.TOM_BLOCK_COLUMN_MAX : GameCommon.JERRY_BLOCK_COLUMN_MAX;

			//ロードが遅いのでチップスで繋ぐ
			if( CurrentScene_ == define.eScenes.Puzzle )
			{
				// Only the Puzzle scene starts tips here. The one-frame yield lets them appear
				// before the heavier InitData call runs.
				SystemRoot.TipsScript.StartTips( true, 100, TipsManager.eTipsKind.GoPuzzle);
				yield return new WaitForEndOfFrame();
			}
			
			//データ初期化
			InitData();

			progress.NextSection();
			SystemRoot.TipsScript.LoadCnt = progress.Parcent;

			ScoreLabel_			= getChildObject((int)eObject.SCORE).GetComponent<UILabel>();
			// ScoreCurrent_ is shown as InitData has just set it.
			ScoreLabel_.text	= ScoreCurrent_.ToString();
			
			ScoreEffectColor_	= getChildObject((int)eObject.SCORE).GetComponent<TweenColor>();
			ScoreEffectScale_	= getChildObject((int)eObject.SCORE).GetComponent<TweenScale>();

			// ボーナス時残ピッケル分ボーナス点
			if (null != SystemRoot.Network_Ctrl_.paramReceivePuzzleStart.puzzle)
			{
				// Both values come from the server's puzzle-start response. The rate is stored as
				// a percentage, so a bonusrate_pickelbonus of 150 becomes 1.5.
				Bonus_PickelRest_		= SystemRoot.Network_Ctrl_.paramReceivePuzzleStart.puzzle.bonus_pickelrest;
				BonusRate_PickelBonus_	= SystemRoot.Network_Ctrl_.paramReceivePuzzleStart.puzzle.bonusrate_pickelbonus / 100f;
			}
			else
			{
				// With no puzzle block in the response, the fallbacks are 1000 for the rest bonus
				// and a rate of 1.0.
				Bonus_PickelRest_		= 1000;
				BonusRate_PickelBonus_	= 1.0;
			}

			GoldLabel_ = getChildObject( (int)eObject.GOLD_LABEL ).GetComponent<UILabel>();
			GoldLabel_.text = CurrentGold_.ToString();

			FlyItemScroll_ = getChildObject( (int)eObject.FLY_ITEM_SCROLL );
			FlyItemTop_	   = getChildObject( (int)eObject.FLY_ITEM_TOP );


			// Empty containers placed under CHARA_TOP with zero offset and unit scale, so anything
			// parented to them later uses CHARA_TOP's space unchanged.
			JerryInDoorTop_ = new GameObject( "JerryInDoorTop" );
			JerryInDoorTop_.transform.parent		= getChildObject( (int)eObject.CHARA_TOP ).transform;
			JerryInDoorTop_.transform.localPosition = Vector3.zero;
			JerryInDoorTop_.transform.localScale	= Vector3.one;

			JerryOutDoorTop_ = new GameObject( "JerryOutDoorTop" );
			JerryOutDoorTop_.transform.parent		= getChildObject( (int)eObject.CHARA_TOP ).transform;
			JerryOutDoorTop_.transform.localPosition = Vector3.zero;
			JerryOutDoorTop_.transform.localScale	= Vector3.one;
			
			// シーンに応じた設定
			if( CurrentScene_ == define.eScenes.BonusStage )
			{
				getChildObject( 6  ).SetActive( false );	// ハイスピードゲージ削除
				getChildObject( 61 ).SetActive( false );	// ピッケル詳細ボタン削除
				
				// The ScoreCount child is scaled four times on every axis in the bonus stage.
				Vector3 vec = Vector3.one * 4;
				getChildObject( ScoreCount ).transform.localScale = vec;
				
				
				UIPanel panel		= getChildObject( (int)eObject.SCROLL_VIEW ).GetComponent<UIPanel>();
				panel.clipOffset	= Vector2.zero;
				// The scroll view's clip is reset to a 640 by 1138 region with no offset.
				panel.baseClipRegion= new Vector4( 0, 0, 640, 1138 );
				
				
				ChangeLayer(getChildObject( (int)eObject.POW_TIME ) , "Cockpit");
				PowTimer_ = new PowTimer( getChildObject( (int)eObject.POW_TIME ).transform.localPosition, -1, getChildObject( (int)eObject.COCKPIT_TOP ), getChildObject( (int)eObject.POW_TIME ) );
				
				// The server coefficient is in thousandths, so 1500 gives 1.5. A missing value
				// gives 1.0.
				JerryScoreRatio_ = (null != SystemRoot.Network_Ctrl_.paramReceivePuzzleStart.puzzle) ? (float)SystemRoot.Network_Ctrl_.paramReceivePuzzleStart.puzzle.jerry_score_coef / 1000.0f : 1.0f;
				if( JerryScoreRatio_ <= 0 )
				{
					// A zero or negative coefficient is also replaced by 1.0, so scores are never
					// scaled to zero or flipped in sign.
					JerryScoreRatio_ = 1.0f;
				}
				
			}
			// The jerry timers are reset on every load, whatever the scene.
			JerryStageTimer_	   = jerry_stage_time_;
			JerryStagePowTimer_    = 0.0f;

			IsAppearJerryDrink_		= TutorialManager.IsSee(eTutorialLabel.MAIN_GAME_JerryStage_Drink_01);
			
			IsGameOver_ = false;

			//ゲームクリア後全体を見渡すとき用
			ClipPanel_ = getChildObject( (int)eObject.SCROLL_VIEW ).GetComponent<UIPanel>();

			DepthSprite_ = getChildObject( (int)eObject.SPRITE_DEPTH ).GetComponent<UISprite>();
			DepthGoalLabel_ = getChildObject( (int)eObject.LABEL_DEPTH_GOAL ).GetComponent<UILabel>();

			SetDepthUI (false);
		
			// Each of the three count objects supplies both a UISprite and a TweenScale, and they
			// are cached in matching pairs.
			PickelCount100_ = getChildObject( (int)eObject.PICKEL_COUNT_100 ).GetComponent<UISprite>();
			PickelCount010_ = getChildObject( (int)eObject.PICKEL_COUNT_010 ).GetComponent<UISprite>();
			PickelCount001_ = getChildObject( (int)eObject.PICKEL_COUNT_001 ).GetComponent<UISprite>();

			DigCount100Tween_ = getChildObject( (int)eObject.PICKEL_COUNT_100 ).GetComponent<TweenScale>();
			DigCount010Tween_ = getChildObject( (int)eObject.PICKEL_COUNT_010 ).GetComponent<TweenScale>();
			DigCount001Tween_ = getChildObject( (int)eObject.PICKEL_COUNT_001 ).GetComponent<TweenScale>();

			// PickelBonus_ is handed its icon object here. Later bonus display works through that
			// object.
			PickelBonus_.Init(getChildObject( (int)eObject.PICKELBONUS_ICON ));

			//コンティニュー関連
			ContinueDialog_ = getChildObject( (int)eObject.CONTINUE_DIALOG );
			ContinueDialog_.layer = getChildObject( (int)eObject.COCKPIT_TOP ).layer;
			ContinueDialog_.layer = getChildObject( (int)eObject.TOM_STAGE_PARTS ).layer;
			// Concatenating with an empty string turns the client-side free-gem cost for
			// RetryPuzzle into the label text.
			getChildObject( (int)eObject.CONT_FREEJEM_LABEL ).GetComponent<UILabel>().text = "" + UserInfo.GetNeedFreeJemNum_OnClient( UserInfo.eUseFreeJem_OnClient.RetryPuzzle );
			ContinueDialog_.SetActive( false );

			ContinueWindowTween_		= getChildObject( (int)eObject.CONTINUE_WINDOW ).GetComponent<TweenPosition>();

			// Every continue, gem-select and item-window button below is routed to the same
			// onContButton callback.
			EventDelegate.Add(getChildObject( (int)eObject.CONT_YES  ).GetComponent<UIButton>().onClick, new EventDelegate.Callback( onContButton ));
			EventDelegate.Add(getChildObject( (int)eObject.CONT_NO ).GetComponent<UIButton>().onClick, new EventDelegate.Callback( onContButton ));
			EventDelegate.Add(getChildObject( (int)eObject.CONT_ITEM_WINDOW_ON  ).GetComponent<UIButton>().onClick, new EventDelegate.Callback( onContButton ));
			EventDelegate.Add(getChildObject( (int)eObject.CONT_ITEM_WINDOW_OFF ).GetComponent<UIButton>().onClick, new EventDelegate.Callback( onContButton ));

			// ContDialogAnmEnd runs each time the continue window's position tween finishes.
			EventDelegate.Add(ContinueWindowTween_.onFinished, new EventDelegate.Callback( ContDialogAnmEnd ));

			GemWindowTween_ = getChildObject( (int)eObject.GEM_SELECT_WINDOW ).GetComponent<TweenPosition>();
			EventDelegate.Add(getChildObject( (int)eObject.GEM_SELECT_CLOSE  ).GetComponent<UIButton>().onClick, new EventDelegate.Callback( onContButton ));
			EventDelegate.Add(getChildObject( (int)eObject.GEM_SELECT_1 ).GetComponent<UIButton>().onClick, new EventDelegate.Callback( onContButton ));
			EventDelegate.Add(getChildObject( (int)eObject.GEM_SELECT_2 ).GetComponent<UIButton>().onClick, new EventDelegate.Callback( onContButton ));
			
			// GET_ITEM_WINDOW_CLOSE is also given PauseMenuButton further down, so one click on it
			// invokes both callbacks.
			EventDelegate.Add(getChildObject( (int)eObject.GET_ITEM_WINDOW_CLOSE ).GetComponent<UIButton>().onClick, new EventDelegate.Callback( onContButton ));

			UnityEngine.GameObject getFreeJem = this.getChildObject( (int)eObject.GET_FREE_JEM );
			// The free-gem button is optional in the hierarchy. When present, its visibility
			// follows the FREEJEM_BANNER_DISPLAY flag.
			if (null != getFreeJem)
			{
				EventDelegate.Add(getFreeJem.GetComponent<UIButton>().onClick, new EventDelegate.Callback( this.onContButton ));
				// フリージェムボタンを表示するか。
				bool disp = Common.Flag.Get( Common.FlagName.FREEJEM_BANNER_DISPLAY );
				getFreeJem.SetActive( disp );
			}

			EventDelegate.Add(getChildObject( (int)eObject.COMBINE_BTN ).GetComponent<UIButton>().onClick, new EventDelegate.Callback( this.onContButton ));
			EventDelegate.Add(getChildObject( (int)eObject.GACHA_BTN ).GetComponent<UIButton>().onClick, new EventDelegate.Callback( this.onContButton ));
			EventDelegate.Add(getChildObject( (int)eObject.WORLD_BTN ).GetComponent<UIButton>().onClick, new EventDelegate.Callback( this.onContButton ));
			EventDelegate.Add(getChildObject( (int)eObject.STAGE_BTN ).GetComponent<UIButton>().onClick, new EventDelegate.Callback( this.onContButton ));
			

            //マテリアルウィンドウ
            getChildObject((int)eObject.PAUSE_MENU).SetActive(false);
            // The pause menu and item window start hidden. Their position tweens are cached for
            // opening them later.
            getChildObject((int)eObject.GET_ITEM_WINDOW).SetActive(false);
            MatWindowTween_ = getChildObject((int)eObject.GET_ITEM_WINDOW).GetComponent<TweenPosition>();

			//ピックルシャッフルウィンドウ
			GachaPWindowTween_ = getChildObject( (int)eObject.GACHA_PANEL_ANM ).GetComponent<TweenPosition>();

			PauseWindowTween_ = getChildObject( (int)eObject.PAUSE_WINDOW ).GetComponent<TweenPosition>();
			
			FinalindorsementTween_ = getChildObject( (int)eObject.FINALINDORSEMENT_WINDOW ).GetComponent<TweenPosition>();

			// All pause and end-confirmation buttons share PauseMenuButton.
			EventDelegate.Add(getChildObject( (int)eObject.STOP_BUTTON ).GetComponent<UIButton>().onClick, new EventDelegate.Callback( PauseMenuButton ));
			EventDelegate.Add(getChildObject( (int)eObject.PAUSE_YES_BTN ).GetComponent<UIButton>().onClick, new EventDelegate.Callback( PauseMenuButton ));
			EventDelegate.Add(getChildObject( (int)eObject.PAUSE_NO_BTN ).GetComponent<UIButton>().onClick, new EventDelegate.Callback( PauseMenuButton ));
			EventDelegate.Add(getChildObject( (int)eObject.PAUSE_CATALOG_BTN ).GetComponent<UIButton>().onClick, new EventDelegate.Callback( PauseMenuButton ));
			EventDelegate.Add(getChildObject( (int)eObject.PAUSE_MATERIAL_BTN ).GetComponent<UIButton>().onClick, new EventDelegate.Callback( PauseMenuButton ));
			EventDelegate.Add(getChildObject( (int)eObject.END_CONFIRMATION_YES_BTN ).GetComponent<UIButton>().onClick, new EventDelegate.Callback( PauseMenuButton ));
			EventDelegate.Add(getChildObject( (int)eObject.END_CONFIRMATION_NO_BTN ).GetComponent<UIButton>().onClick, new EventDelegate.Callback( PauseMenuButton ));
			EventDelegate.Add(getChildObject( (int)eObject.GET_ITEM_WINDOW_CLOSE ).GetComponent<UIButton>().onClick, new EventDelegate.Callback( PauseMenuButton ));

			StarScoreBoardMove_ = getChildObject( (int)eObject.STAR_SCORE_BOARD ).GetComponent<TweenPosition>();
			if (null != StarScoreBoardMove_) {
				// The star score board is shown in every play mode except Weekly and Kids.
				StarScoreBoardMove_.gameObject.SetActive(((ePlayMode.Weekly != UserInfo.PlayMode) && (ePlayMode.Kids != UserInfo.PlayMode)));
			}

			// 星の所で持ってくる。
			this.getChildObject( (int)eObject.STAR_SCORE_OPEN_BTN ).SetActive( true );
			
			UIButton SKillOpenButton = this.getChildObject( (int)eObject.STAR_SCORE_OPEN_BTN ).GetComponent<UIButton>();
			UIButton SkillWIndowButton = this.getChildObject( (int)eObject.SKILLWINDOW_CLOSE ).GetComponent<UIButton>();
			UIButton SkillWIndowPageL = this.getChildObject( (int)eObject.SKILLWINDOW_PAGE_L ).GetComponent<UIButton>();
			UIButton SkillWIndowPageR = this.getChildObject( (int)eObject.SKILLWINDOW_PAGE_R ).GetComponent<UIButton>();
			
			// The skill window receives its list, item template and page buttons. The open, close
			// and page buttons all share CallSkillWindow.
			SkillWindow_ = new SkillWindow( this.getChildObject( (int)eObject.SKILLWINDOW ), this.getChildObject( (int)eObject.SKILLWINDOW_LIST ), this.getChildObject( (int)eObject.SKILL_ITEM_BASE ),
				this.getChildObject( (int)eObject.SKILLWINDOW_PAGE_L ), this.getChildObject( (int)eObject.SKILLWINDOW_PAGE_R ) );
			
			EventDelegate.Add(SKillOpenButton.onClick , new EventDelegate.Callback(CallSkillWindow) );
			EventDelegate.Add(SkillWIndowButton.onClick , new EventDelegate.Callback(CallSkillWindow) );
			EventDelegate.Add(SkillWIndowPageL.onClick , new EventDelegate.Callback(CallSkillWindow) );
			EventDelegate.Add(SkillWIndowPageR.onClick , new EventDelegate.Callback(CallSkillWindow) );

			//ゲームスタート時の黒フィルター
			BlackFilter_ = new GameObject( "BlackFilter" );
			// The black filter sits on the scroll view's layer and transform and uses the fade
			// texture.
			BlackFilter_.layer = getChildObject( (int)eObject.SCROLL_VIEW ).layer;
			BlackFilter_.transform.parent = getChildObject( (int)eObject.SCROLL_VIEW ).transform;
			BlackFilter_.transform.localPosition = Vector3.zero;
			BlackFilter_.transform.localScale = Vector3.one;
			UITexture btex = BlackFilter_.AddComponent<UITexture>();
			btex.mainTexture = SystemRoot.FadeScript.texture.mainTexture;
			// ClipPanel_ has to be cached before this point because the filter takes its size from
			// it. The float width and height are truncated to integers.
			btex.width = (Int32)ClipPanel_.width;
			btex.height = (Int32)ClipPanel_.height;
			btex.depth = 23;
			// Depth 23 with alpha 0 keeps the filter invisible, and it also starts inactive until
			// the game-start effect uses it.
			btex.alpha = 0.0f;
			BlackFilter_.SetActive( false );

			getChildObject( (int)eObject.FIRE_WORK_BONUS ).SetActive( false );

			//残り回数警告フィルター
			WarningFilter_ = new WarningFilter( getChildObject( (int)eObject.COCKPIT_TOP ) );

			//ジェリーステージリザルト
			JerryResultFilter_ = new GameObject( "JerryResultFilter" );
			JerryResultFilter_.transform.parent = getChildObject( (int)eObject.COCKPIT_TOP ).transform;
			JerryResultFilter_.transform.localPosition = Vector3.zero;
			JerryResultFilter_.transform.localScale = Vector3.one;
			// The same btex variable is reused for this second texture, which is fully opaque at
			// depth 1 and sized to the fade texture.
			btex = JerryResultFilter_.AddComponent<UITexture>();
			btex.mainTexture = SystemRoot.FadeScript.texture.mainTexture;
			btex.width = SystemRoot.FadeScript.texture.width;
			btex.height = SystemRoot.FadeScript.texture.height;
			btex.depth = 1;
			btex.alpha = 1.0f;
			JerryResultFilter_.SetActive( false );
			
			progress.NextSection();
			SystemRoot.TipsScript.LoadCnt = progress.Parcent;
			

			//------------------------------------------
			// 共通アトラスロードに変更
			//------------------------------------------
			TomPickelEffect_ = getChildObject( (int)eObject.TOM_PICKEL_EFFECT );
			// The effect object is hidden now and is shown only when it is used.
			TomPickelEffect_.SetActive( false );

			//共通アトラスロード
			LoadCommonAtlas();

			//アイテムアトラスロード
			switch ( UserInfo.PlayWorldType)
			{
			// Only the weekly event loads the weekly item atlas and shows the weekly item root.
			// Other events fall back to the normal item root.
			case WorldInfo.eWorldType.Event:
				if (EventInfo.sc_WeeklyEventID == UserInfo.PlayEvent)
				{
					// ウィークリーの場合、ロードするアトラスを変更
					LoadWeekItemAtlas();
					// 行ける場合、Mapのボタンは表示しない
					getChildObject( (int)eObject.WEEK_STAGE_ITEM_TOP ).SetActive( true );
					getChildObject( (int)eObject.NORMAL_STAGE_ITEM_TOP ).SetActive( false );
				}
				else
				{
					getChildObject( (int)eObject.WEEK_STAGE_ITEM_TOP ).SetActive( false );
					getChildObject( (int)eObject.NORMAL_STAGE_ITEM_TOP ).SetActive( true );
				}
				break;
			case WorldInfo.eWorldType.Normal:
				getChildObject( (int)eObject.WEEK_STAGE_ITEM_TOP ).SetActive( false );
				getChildObject( (int)eObject.NORMAL_STAGE_ITEM_TOP ).SetActive( true );
				break;
			case WorldInfo.eWorldType.Kids:
				// イベント用のアイテムアトラス使用
				ItemAtlas_ = normalBlockOrg_.transform.Find( "base" ).GetComponent<UISprite>().atlas;
				getChildObject( (int)eObject.WEEK_STAGE_ITEM_TOP ).SetActive( false );
				getChildObject( (int)eObject.NORMAL_STAGE_ITEM_TOP ).SetActive( true );
				break;
			case WorldInfo.eWorldType.WeeklyChallange:
				// WeeklyChallange loads its own item atlas and shows the weekly item root, the
				// same way the weekly event does.
				LoadWeeklyChallengeItemAtlas();
				// 行ける場合、Mapのボタンは表示しない
				getChildObject( (int)eObject.WEEK_STAGE_ITEM_TOP ).SetActive( true );
				getChildObject( (int)eObject.NORMAL_STAGE_ITEM_TOP ).SetActive( false );

				break;
			}


			//スコアブロック作成
			CreateBlockScore();

			//チェイン終了の演出対象オブジェクトを非アクティブ化
			getChildObject( (int)eObject.STAR_1 ).SetActive( false );
			// These star objects stay hidden until the chain-end effect shows them.
			getChildObject( (int)eObject.STAR_2 ).SetActive( false );
			getChildObject( (int)eObject.STAR_3 ).SetActive( false );

			//リザルトのアレ
			if (WorldDataBase_ != null)
			{
				// GetStarSetting_ receives the stage record only when world data exists. Otherwise
				// it gets null.
				GetStarSetting_ = new GetStarSetting( getChildObject( (int)eObject.GET_STAR_ROOT ) , getChildObject( (int)eObject.STAR_EX1 ) , getChildObject( (int)eObject.STAR_EX2 ) , StageDatabase_);
			}
			else
			{
				GetStarSetting_ = new GetStarSetting( getChildObject( (int)eObject.GET_STAR_ROOT ) , getChildObject( (int)eObject.STAR_EX1 ) , getChildObject( (int)eObject.STAR_EX2 ) , null);
			}

			//ゲーム中に日和りくんオブジェクト表示
			getChildObject( (int)eObject.STOP_BUTTON ).SetActive( true );

			//アイテムアンロードされていない場合非表示状態にする
			getChildObject( (int)eObject.PAUSE_CATALOG_BTN ).GetComponent<UIButton>().isEnabled =	(UserInfo.UnlockToolRank >= 1) ? true : false;
			// Catalog, material and star-score buttons are enabled only when UnlockToolRank is at
			// least 1.
			getChildObject( (int)eObject.PAUSE_MATERIAL_BTN ).GetComponent<UIButton>().isEnabled =	(UserInfo.UnlockToolRank >= 1) ? true : false;
			getChildObject( (int)eObject.STAR_SCORE_OPEN_BTN ).GetComponent<UIButton>().isEnabled =	(UserInfo.UnlockToolRank >= 1) ? true : false;

			//ブロック上ギミック演出用
			HitGimmickRoot_ = new GameObject( "HitGimmickRoot" );
			// Container for gimmick hit effects, parented to GIMMICK_TOP with identity local
			// transform like the other roots below.
			HitGimmickRoot_.transform.parent		= getChildObject( (int)eObject.GIMMICK_TOP ).transform;
			HitGimmickRoot_.transform.localPosition	= Vector3.zero;
			HitGimmickRoot_.transform.localScale	= Vector3.one;
			
			//トラック演出用
			TruckRoot_ = new GameObject( "TruckRoot" );
			TruckRoot_.transform.parent				= getChildObject( (int)eObject.GIMMICK_TOP ).transform;
			TruckRoot_.transform.localPosition		= Vector3.zero;
			TruckRoot_.transform.localScale			= Vector3.one;
			
			//アイテム花火
			ItemFireWorkRoot_ = new GameObject( "ItemFireWorkRoot" );
			ItemFireWorkRoot_.transform.parent		= getChildObject( (int)eObject.CHARA_TOP ).transform;
			ItemFireWorkRoot_.transform.localPosition = Vector3.zero;
			ItemFireWorkRoot_.transform.localScale	= Vector3.one;
			
			//トレジャーボックス
			TreasureRoot_ = new GameObject( "TreasureRoot" );
			TreasureRoot_.transform.parent = getChildObject( (int)eObject.CHARA_TOP ).transform;
			TreasureRoot_.transform.localPosition	= Vector3.zero;
			TreasureRoot_.transform.localScale		= Vector3.one;
			

			RailOrgRoot_ = new GameObject( "RailOrgRoot" );
			RailOrgRoot_.transform.parent = getChildObject( (int)eObject.CHARA_TOP ).transform;
			RailOrgRoot_.transform.localPosition	= Vector3.zero;
			RailOrgRoot_.transform.localScale		= Vector3.one;
			
			// The array holds seven slots but the loop fills only indices 1 to 6, so each rail
			// number equals its index and slot 0 stays unset.
			RailOrgin_ = new GameObject[7];
			for ( int i = 1 ; i <= 6 ; i += 1 )
			{
				GameObject org = Common.resourceLoad( "Prefabs/rail/rail" + i );
				// Each loaded prefab is renamed to its plain railN name.
				org.name = "rail" + i;
				RailOrgin_[ i ] = org;
			}

			progress.NextSection();
			SystemRoot.TipsScript.LoadCnt = progress.Parcent;
			
			//ジェリースタートボード演出
			JerryStartBoardTween_	= getChildObject( (int)eObject.JERRY_STAGE_BOARD_ANM ).GetComponent<TweenRotation>();

			// チェイン結果
			ChainResultList_		= new List<ChainResult>();

			// ジェリーステージReadyGoアニメ
			if( UserInfo.PlayWorldType == WorldInfo.eWorldType.Kids )
			{
				// Kids worlds get their extra stage loading here.
				LoadKidsStage();
			}

			// 週間は図鑑ボタンは表示しない
			if (ePlayMode.Weekly == UserInfo.PlayMode)
			{
				// Weekly mode hides the score frame and catalog button, then moves the material
				// button 100 units left into the freed slot.
				this.getChildObject((int)eObject.SCORE_FRAME).SetActive(false);
				this.getChildObject((int)eObject.PAUSE_CATALOG_BTN).SetActive(false);
				Vector3 pmbpos = this.getChildObject((int)eObject.PAUSE_MATERIAL_BTN).transform.localPosition;
				pmbpos.x -= 100;
				this.getChildObject((int)eObject.PAUSE_MATERIAL_BTN).transform.localPosition = pmbpos;
			}

			//エンドレスの場合、表示しない
			EventInfo evInfo = EventListMng.GetEventInfo_WorldID( UserInfo.PlayWorld, UserInfo.PlayEvent );
			if (null != evInfo)
			{
				// This applies only to event ids above the weekly event id, and never in
				// WeeklyChallange.
				if (EventInfo.sc_WeeklyEventID < UserInfo.PlayEvent && evInfo != null && UserInfo.PlayWorldType != WorldInfo.eWorldType.WeeklyChallange)
				{
					bool catalogOff = false;
					// Gift-exchange kinds always hide the catalog. For other kinds it is hidden
					// unless the event is a furniture event, so only furniture events outside gift
					// exchange keep it.
					switch (evInfo.EventKind)
					{
					case eEventKind.GiftExchange:
					case eEventKind.GiftExchangeRanking:
						// 倉庫を非表示
						catalogOff = true;
						break;
					}
					if (!catalogOff && !evInfo.IsFurnitureEvent())
					{
						catalogOff = true;
					}

					if (catalogOff)
					{
						// 倉庫を非表示
						this.getChildObject((int)eObject.PAUSE_CATALOG_BTN).SetActive(false);
						// This shift is independent of the Weekly-mode shift above, and each
						// applicable block moves the material button another 100 units left.
						Vector3 pmbpos = this.getChildObject((int)eObject.PAUSE_MATERIAL_BTN).transform.localPosition;
						pmbpos.x -= 100;
						this.getChildObject((int)eObject.PAUSE_MATERIAL_BTN).transform.localPosition = pmbpos;
					}
				}
			}
			//これからパズルに使うピックル(パズル内での表示に使うので、位置の並び順は「戦闘画面に出したピックルの並び」）

			//まだ店画面で見てないので、取得する
			PosstionPickelList_ = UserInfo.GetPuzzlePickel().ToArray();

			// ピックルが所持していないとパズル画面で困るので、仮処置
			if (PosstionPickelList_.Length <= 0)
			{
				// When the player owns no pickels, one is created, with different constructor
				// arguments for Kids and other worlds. The first owned pickel is then added to the
				// puzzle list so the [0] lookups below have an entry.
				if (UserInfo.Pickel.Count <= 0)
				{
					if (WorldInfo.eWorldType.Kids == UserInfo.PlayWorldType)
					{// キッズではサンドイッチちゃん
						UserInfo.Pickel.Add(new UserPickel(0, 13, 1));
					}
					else
					{
						UserInfo.Pickel.Add(new UserPickel(0, 14, 1)); //トムちゃん初期ピックル
					}
				}
				UserInfo.GetPuzzlePickel().Add(UserInfo.Pickel[0]);

				//今度こそ取得する
				PosstionPickelList_ = UserInfo.GetPuzzlePickel().ToArray();
			}

			progress.NextSection();
			SystemRoot.TipsScript.LoadCnt = progress.Parcent;
			
			//パズル用ピックルを宣言する。
			PickelImageChara_ = getChildObject( (int)eObject.DIG_FRAME ).transform.Find( "pickel_main" ).gameObject.GetComponent<UITexture>();
			// The main pickel image is placed at depth 34.
			PickelImageChara_.depth = 34;
			PickelImageFrame_ = getChildObject( (int)eObject.PICKEL_WINDOW ).transform.Find( "pickel_main" ).GetComponent<UITexture>();
			
			// In the Puzzle scene child 9 is searched, otherwise the ScoreCount child. The same
			// value later selects the puzzle-only branches.
			int currentChara = (CurrentScene_ == define.eScenes.Puzzle) ? 9 : ScoreCount;
			
			// Passing true includes inactive descendants, so hidden "pikel_0000" textures are
			// collected as well.
			Transform[] pickelObjects = getChildObject( currentChara ).GetComponentsInChildren< Transform >( true );
			int pickelNum = pickelObjects.Length;
			for ( int i = 0 ; i < pickelNum ; ++i )
			{
				Transform trs = pickelObjects[ i ];
				
				if ( trs.name.Equals( "pikel_0000" ) == true )
				{
					ChangePickel_.Add( trs.gameObject.GetComponent< UITexture >() );
				}

				// Progress is the fraction of transforms visited, so with 40 transforms index 20
				// reports 0.5. Yielding inside the loop costs one frame per transform.
				progress.SetProgress((1.0f * i) / pickelNum);
				SystemRoot.TipsScript.LoadCnt = progress.Parcent;
				yield return new WaitForEndOfFrame();
			}	
			
			//パズルシーンの場合
			if( currentChara == 9 )
			{
				//他のシーンのピックルをポジションに従って変更していく
				for ( int i = 0 ; i < ChangePickel_.Count ; ++i )
				{

					// Every collected texture is given the first puzzle pickel's image, whatever
					// its position.
					GameCommon.ChangePickelImage( ChangePickel_[ i ] , PosstionPickelList_[ 0 ], AssetManager.ePicType.Puzzle , true );
				}
				
				//下の枠やピッケルウィンドウのピックルの画像を変更(暫定的)
				//１ポジションのピックルで変更する
				GameCommon.ChangePickelImage( PickelImageChara_ , PosstionPickelList_[ 0 ], AssetManager.ePicType.Small , true);
				GameCommon.ChangePickelImage( PickelImageFrame_ , PosstionPickelList_[ 0 ], AssetManager.ePicType.Small , true);

			}
			else
			{
				// Outside the Puzzle scene each texture is set to image id 1.
				for ( int i = 0 ; i < ChangePickel_.Count ; ++i )
				{
					//ゲーム用のピックルにトムちゃんの画像
					GameCommon.ChangePickelImage( ChangePickel_[ i ] , 1, AssetManager.ePicType.Puzzle, true );
				}
			}

			progress.NextSection();
			SystemRoot.TipsScript.LoadCnt = progress.Parcent;
			
			ChangeSpriteDepth( getChildObject( (int)eObject.GIMMICK_SPARK ), 40 );
			ChangeTextureDepth( getChildObject( (int)eObject.GIMMICK_SPARK ), 40 );

			ChangeSpriteDepth( getChildObject( (int)eObject.GIMMICK_RAINBOW ), 40 );
			ChangeTextureDepth( getChildObject( (int)eObject.GIMMICK_RAINBOW ), 40 );
			
			AddSpriteDepth( getChildObject( (int)eObject.GIMMICK_TRUCK ), 15 );
			AddTextureDepth( getChildObject( (int)eObject.GIMMICK_TRUCK ), 15 );

			ChangeSpriteDepth( getChildObject( (int)eObject.GIMMICK_BALL ), 40 );
			ChangeSpriteDepth( getChildObject( (int)eObject.GIMMICK_BOM ), 40 );
			AddSpriteDepth( getChildObject( (int)eObject.GIMMICK_CRAB ), 40 );
			AddSpriteDepth( getChildObject( (int)eObject.GIMMICK_GORILLA ), 40 );
			AddSpriteDepth( getChildObject( (int)eObject.CHARA_TOP ), 31 );
			AddTextureDepth( getChildObject( (int)eObject.CHARA_TOP ), 31 );

			// ItemPoolMax50 is passed as the depth amount for the three item-related objects.
			AddSpriteDepth( getChildObject( (int)eObject.PIC_PLUS ), ItemPoolMax50 );
			AddTextureDepth( getChildObject( (int)eObject.PIC_PLUS ), ItemPoolMax50 );
			AddSpriteDepth( getChildObject( (int)eObject.TIME_PLUS ), ItemPoolMax50 );
			AddTextureDepth( getChildObject( (int)eObject.TIME_PLUS ), ItemPoolMax50 );
			AddSpriteDepth( getChildObject( (int)eObject.POW_TIME ), ItemPoolMax50 );
			AddTextureDepth( getChildObject( (int)eObject.POW_TIME ), ItemPoolMax50 );

			progress.NextSection();
			SystemRoot.TipsScript.LoadCnt = progress.Parcent;

			// ジェリーによるボーナス枚数
			getChildObject( (int)eObject.JERRY_ITEM_INFO_ROOT ).SetActive( false );
			// The same JerryStageScore type drives two displays, the jerry stage score and the
			// pickel-rest bonus.
			JerryStageScore_				= new JerryStageScore( getChildObject( (int)eObject.JERRY_STAGE_SCORE ) );
			PickelRestBonus_				= new JerryStageScore( getChildObject( (int)eObject.PICKEL_REST_BONUS ) );

			// BGM再生
			BgmName_ = string.Empty;
			if( CurrentScene_ == define.eScenes.Puzzle )
			{
				// Only the Puzzle scene consults pz_bgm. The first entry matching world id, world
				// type compared as an int, and event wins.
				Cpz_bgmList bgmlist = JsonLoad.Load<Cpz_bgmList>("pz_bgm", "PUZZLE_JSON");
				for (int i = 0; i < bgmlist.list.Count; i++)
				{
					var element = bgmlist.list[i];
					if (UserInfo.PlayWorld == element.world_id && (int)UserInfo.PlayWorldType == element.world_type
						&& UserInfo.PlayEvent == element.world_event)
					{
						BgmName_ = element.name;
						break;
					}
					// Progress and the frame yield run only for entries that do not match, so a
					// scan costs one frame per entry before the match.
					progress.SetProgress(1.0f * i / bgmlist.list.Count);
					yield return new WaitForEndOfFrame();
				}
				// With no match the name stays empty, and pzbgm_002 is used. Non-puzzle scenes
				// always use pzbgm_001.
				if (BgmName_.Length <= 0)
					BgmName_ = "pzbgm_002";
			}
			else
			{
				BgmName_ = "pzbgm_001";
			}

			progress.NextSection();
			SystemRoot.TipsScript.LoadCnt = progress.Parcent;

			// BGMアセットバンドルロード
			SystemRoot.SoundManagerScript.BgmAssetbundleLoad( BgmName_ );
			// ゲームクリアはゲームオーバーに比べてサイズが大きいのでストリームあり
			SystemRoot.SoundManagerScript.BgmAssetbundleLoad(SoundManager.eBgm.RESULT_CLEAR);

			// The wait list pairs the chosen BGM path with one fixed second path.
			string[] bgms = new string[]
			{
				"sound/bgm/" + BgmName_,
				"sound/bgm/pzbgm_014"
			};

			// Each pass counts loaded entries for progress, so one of two loaded reports 0.5. At
			// least one frame always passes, and the loop ends only once IsAssetsLoaded reports
			// every entry.
			while(true)
			{
				int loadCount = 0;
				for(int i=0; i<bgms.Length; ++i)
				{
					if(SystemRoot.AssetManagerScript.IsAssetLoaded( bgms[i]))	++loadCount;
				}
				
				progress.SetProgress(1.0f * loadCount / bgms.Length);
				yield return new WaitForEndOfFrame();
				if(SystemRoot.AssetManagerScript.IsAssetsLoaded( bgms ))	break;
			}
			
			progress.NextSection();
			SystemRoot.TipsScript.LoadCnt = progress.Parcent;

			// キャラプリロード追加
			List<string> charasList = new List<string>();
			// Cosplay atlas asset names are gathered for each puzzle pickel into one list, then
			// copied to an array before the list is dropped.
			for (int iPP = 0; iPP < PosstionPickelList_.Length; ++iPP)
			{
				string[] onePickelAssetList = PosstionPickelList_[iPP].GetCosPlayAtlasAssetNameList();
				for (int iOPA = 0; iOPA < onePickelAssetList.Length; ++iOPA)
				{
					AssetManager.AddAssetNameToList(onePickelAssetList[iOPA], charasList);
				}
			}
			string[] charas = charasList.ToArray();
			charasList.Clear();
			charasList = null;

			SystemRoot.AssetManagerScript.AssetBandleDataLoad( charas ,false, true );
			// An empty name list skips the wait and marks this section complete.
			if(charas.Length > 0)
			{
				while(true)
				{
					int loadCount = 0;
					for(int i=0; i<charas.Length; ++i)
					{
						if(SystemRoot.AssetManagerScript.IsAssetLoaded( charas[i]))	++loadCount;
					}

					progress.SetProgress(1.0f * loadCount / charas.Length);
					yield return new WaitForEndOfFrame();
					if(SystemRoot.AssetManagerScript.IsAssetsLoaded( charas ))	break;
				}
			}
			else
			{
				progress.SetProgress(1.0f);
			}

			
			progress.NextSection();
			SystemRoot.TipsScript.LoadCnt = progress.Parcent;
			// The pools are built only after the music and character bundles have finished
			// loading.
			CreateBomEffectPool();
			
			CreateBlockScorePool();
			
			CreateItemPool();
			
			
			GameObject obj = new GameObject("PuzzleDebug");
			// The debug object is parented to the scene manager's DebugObject. The skill debug
			// component is published through the static PuzzleSkill.DebugObj.
			obj.transform.parent = SystemRoot.SceneManagerScript.DebugObject.transform;
			puzzleDebug_ = obj.AddComponent<PuzzleGameDebug>();


			puzzleDebug_.CurrentScene = CurrentScene_;
			
			skillDebug_ = obj.AddComponent<SkillDebug>();
			
			PuzzleSkill.DebugObj = skillDebug_;
			
			Fps_ = getChildObject((int)eObject.FPS).GetComponent<UILabel>();
			// The FPS label starts hidden.
			Fps_.gameObject.SetActive(false);

			// Normal worlds and non-weekly events take the stage's scoreBorder, which needs
			// StageDatabase_ to be set. The weekly event, Kids and WeeklyChallange use 0.
			switch (UserInfo.PlayWorldType)
			{
			case WorldInfo.eWorldType.Normal:
				StarScore_ = StageDatabase_.scoreBorder;
				break;
			case WorldInfo.eWorldType.Event:
				if (EventInfo.sc_WeeklyEventID == UserInfo.PlayEvent)
				{
					StarScore_ = 0;
				}
				else
				{
					StarScore_ = StageDatabase_.scoreBorder;
				}
				break;
			case WorldInfo.eWorldType.Kids:
				StarScore_ = 0;
				break;
			case WorldInfo.eWorldType.WeeklyChallange:
				StarScore_ = 0;
				break;
			}

			// Without a stage record the continue count defaults to 1.
			ContinueCount_ = (StageDatabase_ != null) ? (Int32)StageDatabase_.continue_count : 1;

			if (currentChara == 9)
			{
				FindTomHeadSpriteList();
				// The head change runs as a separate coroutine on the scene manager, so it
				// proceeds alongside the rest of this method.
				SystemRoot.SceneManagerScript.StartCoroutine(ChangeTomHead(PosstionPickelList_[0], false));
			}
			// PuzzleSkill is initialised before its EventPointBonus is copied into the result
			// save.
			PuzzleSkill.init(-1, CurrentScene_);

			PuzzleResultSave.BonusEventPointRaito = PuzzleSkill.EventPointBonus;

			progress.NextSection();
            SystemRoot.TipsScript.LoadCnt = progress.Parcent;

            // This reads PlayStage after the possible fallback to stage 1 above.
            CurrentStage_	= UserInfo.PlayStage;	//現在地
			
            // ギミック情報
			StageParam_		= new StageParam( CurrentScene_ );
            // StageParam_ builds across frames. Its own Progress is reported each frame until
            // IsCreateEnd becomes true.
            while (!StageParam_.IsCreateEnd)
            {
                progress.SetProgress(StageParam_.Progress);
                yield return new WaitForEndOfFrame();
            }

            progress.NextSection();
            SystemRoot.TipsScript.LoadCnt = progress.Parcent;
			
            if( CurrentScene_ == define.eScenes.Puzzle )
            {
                // In the Puzzle scene the tips counter is forced to 100, one frame passes, and
                // then the tips are stopped and their closing is awaited.
                SystemRoot.TipsScript.LoadCnt = 100;
                yield return true;
                SystemRoot.TipsScript.StopTips();
                while( SystemRoot.TipsScript.IsLoadEnd() == false )
                {
                    yield return new WaitForEndOfFrame();
                }
            }

			// キッズと店舗とでTutorialの取得の仕方が違う
			if (WorldInfo.eWorldType.Kids != UserInfo.PlayWorldType)
			{
				// Outside Kids, the tutorial list is the puzzle tutorials followed by the result
				// scene's help list, in that order.
				List< eTutorialLabel > helpList_ = new List< eTutorialLabel >();
				for ( int i = 0 ; i < Tutorial_Define.puzzleTutorialList.Length ; ++i )
				{
					helpList_.Add( Tutorial_Define.puzzleTutorialList[ i ] );
				}
				for ( int i = 0 ; i < PuzzleResult.SceneResult.helpList_.Length ; ++i )
				{
					helpList_.Add( PuzzleResult.SceneResult.helpList_[ i ] );
				}
				//チュートリアルファイル読込後に現在のチュートリアル番号を決定するので、読込終了後に渡し直す

				HelpManager.getInst().SetTutorialList( helpList_.ToArray() );
			}
			else
			{
				// キッズで必要なTutorial
				HelpManager.getInst().SetTutorialList( helpList_Kids_ );
			}

            // Jerry item and cave flags and the special-event point start cleared for each load.
            IsGetJerryItem_ = false;

			IsAppearJerryCave_ = false;

			// スペシャルイベント用のポイント
			UserInfo_Event.EventPoint	= 0;

			if (CurrentScene_ != define.eScenes.Puzzle)
			{
				// Scenes other than Puzzle hide the loading object only here at the end of
				// loading.
				SystemRoot.SetLoadingObjectActive(false);
			}

			// ---------------------
			// ピックル詳細ウィンドウ
			m_PickelDetailObj = NGUITools.AddChild( getChildObject( (int)eObject.TOM_STAGE_PARTS ), Common.resourceLoad( "Prefabs/stageselect/pickel_detail_window") );
			m_PickelDetailObj.transform.FindChild("information_subwin_btn_cls").gameObject.layer = getChildObject( (int)eObject.TOM_STAGE_PARTS ).layer;
			m_PickelDetailObj.transform.FindChild("pickel_detail_pk_cosplay_window/cosplay_window_btn_cls").gameObject.layer = getChildObject( (int)eObject.TOM_STAGE_PARTS ).layer;
			
			m_PickelDetail = m_PickelDetailObj.GetComponent<PickelDetail>();
			
			m_PickelDetailObj.SetActive( false );
			UIButton pickel_detail_btn = getChildObject( (int)eObject.PICKEL_DETAIL_BTN ).GetComponent< UIButton >();
			EventDelegate.Add(pickel_detail_btn.onClick , new EventDelegate.Callback(OnClickPickelDetail) );
			// ---------------------

			// 別ステージ第２目標のギミック個数及びブロック破壊を取得
			m_ExStarGimmickNum = new AnotherStarManager.GimmickCnt();
			m_BrokenList = new List<AnotherStarManager.BrokenBlock>();

			//別ステージ　ギミック非表示取得
			m_WorldMaterialList = M_MaterialWorldManager.GetMaterialWorldList(UserInfo.PlayWorld, UserInfo.PlayWorldType,UserInfo.PlayEvent, UserInfo.PlayStage );

			// With world data, the objective check is built from the stage record. Without it, the
			// parameterless form is used.
			if (WorldDataBase_ != null)
			{
				//別目標チェック
				m_AnotherStarCheck = new AnotherStarManager.AnotherStarCheck(StageDatabase_);
			}
			else
			{
				//別目標チェック
				m_AnotherStarCheck = new AnotherStarManager.AnotherStarCheck();
			}

			// The two continue score labels are set up with their indices and name prefixes.
			SetConnitueScoreLabel( ConnitueHiScoreText_ , 49 , "continue_info_highscore_num_label_" );
			SetConnitueScoreLabel( ConnitueNowScoreText_	, 50 , "continue_info_nowscore_num_label_" );

			// Phase_ is set to NET_INIT both before and after SkillUI_.Init. That call depends on
			// StageParam_, WorldDataBase_ and SkillWindow_, all of which are built earlier in this
			// method.
			this.Phase_ = ScenePuzzle.ePhase.NET_INIT;

			// スキルユニットの構築
			SkillUI_.Init( StageParam_, WorldDataBase_, UserInfo.GetPuzzlePickel(), SkillWindow_,
				              getChildObject((int)eObject.SKILL_INFO_LIST_ROOT), getChildObject((int)eObject.SKILL_INFO_PREFAB), getChildObject((int)eObject.SKILL_ICON_LIST_ROOT), getChildObject((int)eObject.SKILL_ICON_PREFAB) );
			this.Phase_ = ScenePuzzle.ePhase.NET_INIT;
	
		}
	}
}

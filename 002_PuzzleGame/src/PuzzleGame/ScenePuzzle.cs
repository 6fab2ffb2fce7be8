/*
 * Holds the state and tuning values for the puzzle scene: layout offsets, timing and pool sizes,
 * the names of scene objects, and the lists and phase fields that track blocks, gimmicks, goals
 * and effects during play. The methods shown keep tallies of what the player has broken, for use
 * by AnotherStarManager types. SetGimmickCnt adds one to a per-gimmick counter in
 * m_ExStarGimmickNum. SetBrokenBlock sorts a broken block by its color, or, for colors 20 to 29,
 * by the world material found through GetMaterialIdFromSpriteName. It then merges the result into
 * m_BrokenList, using IsAlreadyAddBrokenList to find an existing entry. StageParam_ and
 * m_BrokenList must be set before either method runs; m_WorldMaterialList may be null.
 */
using System.Collections.Generic;
using UnityEngine;

namespace PuzzleGame
{
    public partial class ScenePuzzle : ManageObject
    {
        /// <summary>
        /// 操作キャラトリオ位置（上）
        /// </summary>
        const float T_CharaTopOffsetX = 265.0f;
        const float T_CharaTopOffsetY = 500.0f;
        /// <summary>
        /// ジェリー位置（上）
        /// </summary>
        const float J_CharaTopOffsetX = 215.0f;
        const float J_CharaTopOffsetY = 460.0f;

        /// <summary>
        /// 一回のタップで壊すことができるブロック数
        /// </summary>
        const int DigCountMax_ = 1;
        /// <summary>
        /// ブロック壊す数MAX（組数用）
        /// </summary>
        const int DigCountMax_Kids_ = 5;

        /// <summary>
        /// キャラトムのオフセット(Yのみ）Y軸を足して使用する
        /// </summary>
        const float Tom_Yoffset = 14.0f;
        /// <summary>
        /// ジェリースタート時Yのオフセット(Yのみ）Y軸を足して使用する
        /// </summary>
        const float JerryS_Yoffset = -6.0f;
        /// <summary>
        /// ジェリーゴール時位置
        /// </summary>
        const float JerryL_Yoffset = 57.0f;

        const int item_width_ = 15;
        const int item_height_max_ = 8;
        const int item_height_min_ = 3;
        const float item_gravity_ = 0.4f;
        const float item_scale_ = 0.75f;
        const float item_volume_ = 2.0f;

        const float gold_scale_ = 0.5f;
        const float gold_volume_ = 6.0f;

        /// <summary>
        /// 虹ブロックキャラクター切り替え
        /// </summary>
        const float rainbow_time_ = 1.0f;

        /// <summary>
        /// 衝撃エフェクトの時間
        /// </summary>
        const float dig_impact_time_ = 0.3f;

        /// <summary>
        /// ブロックを消す行数
        /// </summary>
        const int block_hide_dist_ = 15;

        /// <summary>
        /// ジェリーが出現してからゲームオーバー
        /// </summary>
        const float jerry_stage_time_ = 30.0f;

        /// <summary>
        /// ゴール到達時間
        /// </summary>
        const float goal_mark_time_ = 3.0f;

        /// <summary>
        /// 爆弾爆発時スクロールバー終着点
        /// </summary>
        const float bom_scroll_bottom_ = 0.27f;

        /// <summary>
        /// 爆弾爆発時スクロールバー終着点
        /// </summary>
        const float bom_scroll_top_ = 0.9f;

        /// <summary>
        /// スクロールバー移動スピード
        /// </summary>
        const float ScrollSpeed = 5.0f;

        const int HiddenBoxRatio = 20;

        // 消去時にばらまくマテリアルの子オブジェクト用
        const int PaintDefaultWidth = 5;
        const int PaintDefaultHeight = 2;

        const float BlockMoveValue = 8.0f;

        const int BomEffectPoolMax = 30;

        const int BlockScorePoolMax = 80;

        const int ItemPoolMax10 = 3;
        const int ItemPoolMax50 = 50;

        const string StoneSpriteName = "it_stone00";
        /// <summary>
        /// Since this is a const true, any branch on it is fixed when the code is compiled;
        /// changing it to false removes the tips path entirely rather than toggling it at run time.
        /// </summary>
        const bool USE_TIPS_LOAD = true;

        /// <summary>
        /// These two are static, so a single pair of values is shared by every ScenePuzzle instance
        /// and survives from one scene instance to the next until overwritten.
        /// </summary>
        public static Vector3 ScreenToWorldLeftBottom;
        public static Vector3 ScreenToWorldRightUp;

        /// <summary>
        /// Entries are plain strings matched by name; a misspelled entry compiles fine and simply
        /// names an object that does not exist, so check spellings against the scene when adding or
        /// renaming objects.
        /// </summary>
        string[] ObjectArray =
        {
            "Camera",
            "ZoomCamera",
            "StageScrollBar",
            "StageScrollView",
			"block_top",
			"character_top",
			"ch_t000",
			"ch_j000",
			"ch_js000",
			"ch_t_pattern",
			"ch_j_pattern",
			"ch_js_pattern",
			"ch_t001_set",
			"ch_j001_set",
			"pz_gole_door",
			"pz_start_door",

			"block_bom_effect",
			"stop_Button",
			"pz_block_item",
			"pz_pi_count",
			"Label_pi_count",
			"Label_score",
			"Label_depth_goal",
			"Label_depth",
			"f_com_top_coin_text",
			"pz_item_box_g",
			"pz_item_box_s",
			"pz_item_box_b",
			"shake_top",
			"item_box_effect_set",
			"block_hit_effect_set",
			"ContinueDialog",
			"ContinueWindow",
			"YesButton",
			"NoButton",
			"sozaiButton_on",
			"sozaiButton_off",
			"continue_bg",
			"Continuekai_Label_03",
			"gacha_dlog_01_btn_02_txt_01",
			"gacha_dlog_01_btn_00_txt_01",
			"Continue_info_sozai",
			"continue_info",
			"continue_info_goal",
			"continue_info_goal_txt_label02",
			"continue_info_goal_num_label",
			"continue_info_score",
			"continue_info_score_title_label",
			"highsore_icon",
			"continue_info_highscore_num_table",
			"continue_info_nowscore_num_table",

            "spot",
			"ef_pz_hanabi_bl",
			"stage_line",
			"stock_count_100_set",
			"stock_count_10_set",
			"stock_count_01_set",
			"CockpitTop",
			"pickel_window",
			"end_countdown_set",
			"pz_jery_door",
			"main_tomstage_parts", // ロープ
			"ch_line_effect_set",
			"clear_call", // ゴールした時に出る
			"congratulations_call",
			"stage_line_sign",
			"signboard_Label_set1",
			"signboard_Label_set2",
			"end_countdown_mini",
			"pz_hanabi_item",
			"star_1_on_anime",
			"star_2_on_anime",
			"star_3_on_anime",
			"objectivescore_star",
			"main_panel_itembox",
			"main_panel_itembox_weekly", // 未使用
			"item_count_box1",
			"item_count_box2",
			"item_count_box3",
			"item_count_box4",
			"item_count_box_weekly1_set",
			"item_count_box_weekly2_set",
			"item_count_box_weekly3_set",

            "jerystage_sign",
            "pz_jerry_stage_signboard_set",
            "rensa_max",

            "pauseDialog",
            "pauseWindow",
            "sozaiWindow",
            "sozaiWindow_cancel_button",

            "finalindorsementDialog",
            "pause_YesButton",
            "pause_NoButton",
            "pause_kaguButton",
            "pause_sozaiButton",
            "finalindorsement_YesButton",
            "finalindorsement_NoButton",
            "pauseWindow_bg",
            "finalindorsementWindow",
            "finalindorsement_Label",

            "kids_adjust",
			"gimmick_top",
			"gimmick_01_set",
			"gimmick_02_set",
			"gimmick_03_set",
			"gimmick_04_set",
			"gimmick_07_set",
			"gimmick_08_set",
			"gimmick_10_set",
			"gimmick_11_waku",

			"gimmick_12",
			"gimmick_13_set",
			"gimmick_14_set",
			"gimmick_15_set",
			"gimmick_16_set",
			"gimmick_17_set",
			"gimmick_18_set",
			"gimmick_19_set",
			"gimmick_20_set",
			"gimmick_21_set",
			"gimmick_22_set",
			"gimmick_23_set",
			"gimmick_24_set",
			"gimmick_25_set",
			"gimmick_26_set",
			"gimmick_27_set",
			"gimmick_28_set",
			"gimmick_29_set",
			"gimmick_30_set",
            "kids_off_parts",
            "main_panel_down",

            "gm_start",
			"FlyitemScrollview",
			"FlyitemTop",
			"gacha_panel_tex",
			"gem_select_top",
            "gem_select_window",
			"gacha_dlog_01_btn_01",
			"gacha_dlog_01_btn_02",
			"gacha_dlog_01_btn_00",
			"gacha_panel_frame_01_num",
			"gacha_panel_frame_02_num",
			"gacha_panel_frame_00_num",

			"puzzle_sizukufree_ad_btn",

			"gimmick_plus_count_pic",
            "gimmick_plus_count",
			"gimmick_time_count",
            
            "f_com_top_score_bg",
            "dialog_root",

            "jery_item_get",
            "jerystage_bonus",
            "rest_bonus",
            "rest_bonus_pickel_Label",

            "objectivescore_Window",
            "objectivescore_btn",
            "objectivescore_Window_cancel_button",
            "1star_objectivescore_Label",
            "2star_objectivescore_Label",
            "3star_objectivescore_Label",

			"skillWindow",
			"skillWindow_cancel_button",
			"skillWindow_list_grid",
			"skill_list_bar",
			"skillWindow_arrow_l_button",
			"skillWindow_arrow_r_button",

            "block_score",
			"rocket_bonus_root",
			"block_reserve_root",
			"depth_tex",
			"Label_goal_font",
			"pickel_detail_btn",
			"final_scenes_select_Dialog",
			"combine_btn",
			"gacha_btn",
			"world_btn",
			"stage_btn",

			"star_ex_01",
			"star_ex_02",
			"star_4_on_anime",
			"star_5_on_anime",
			"star_4_on_harf",
			"star_5_on_harf",
			"star_4_base",
			"star_5_base",
			"4star",
			"5star",
			"icon_skill_add_grid",
			"icon_skill_bar",
			"txt_skill_add_grid",
			"txt_skill_add_bar",			

            "item_box_effect_set1",
            "item_box_effect_set2",
            "item_box_effect_set2_2",
            "pz_pi_count_skill",
            "item_none",

            "fps",
        };

        UIScrollBar ScrollBar_;
        /// <summary>
        /// Unlike most reference fields in this class, these two helpers are created by field
        /// initializers, so they are non-null before any method runs; the list fields without
        /// initializers start out null.
        /// </summary>
        PuzzlePickelBonusCount PickelBonus_ = new PuzzlePickelBonusCount();
        PuzzleEnableSkillUI SkillUI_ = new PuzzleEnableSkillUI();

        // ブロック
		List<GameObject> BlockList_;
        /// <summary>
        /// The list fields from here down have no initializer and are null until something assigns
        /// them; code that reads them must run after that assignment.
        /// </summary>
        List<GameObject> BlockLastLine_;

        // 背景リスト
        List<GameObject> BgList_;
		// ロケット
		UITexture LastBgTexture_ = null;

		// ゴールリスト
		List<GoalDoor>		GoalList_;

        // 取得アイテムリスト
		List<FlyItem>	FlyItemList_;

        // ゴール番号記録
		List<int> GoalIdx_;

        // 虹ブロックリスト
		List<RainbowBlockInfo> RainbowList_;

        // トラックリスト
		List<int> MainCharaMoveIdx_;
		List<int> JerryMoveIdx_;
		List<MoveTargetIndex> MoveTargetList_;
		List<TreasureInfo> TreasureList_;
		List<GetItem> GetItemList_;

		// ジェリー操作部
		List<JerryStageDoor> JerryInList_;


		List<PuzzleGimmick> GimmickList_;
		List<GoalFire> GoalFireList_;

		List<HitGimmick> HitGimmickList_;
		List<GimmickCannon> CannonList_;
		List<GimmickLaser> LaserList_;
		List<JingleBellBlock> JingleBellBlockList_;
		List<GimmickTruck> TruckList_;
		List<GimmickTruck> MoveTruck_;
		List<GimmickTruck> TruckAnmList_;
		List<RailGimmick> MoveBlockList_;
		List<GameObject> KidsJudgment_;
		List<UITexture> ChangePickel_;
		List<PickelCountUpEffect> PicCountEffect_;
		List<int> JerryTargetItemList_;
		List<JerryGetItemInfo> JerryGetItemInfoList_;
		List<ScoreType> BlockScore_;
		List<GameObject> MotifProductList_;
		List<BlockShake> BlockShake_;
		Dictionary<int, int> RailList_;
		/// <summary>
		/// Keyed by int like RailList_; the key meaning is set by whatever code fills the
		/// dictionary, not by this declaration.
		/// </summary>
		Dictionary<int, DigBlock> AddDigList2_;
        
		UITexture PickelImageChara_;


		// その他
		UITexture PickelImageFrame_;

		UISpriteAnimation TomAnim_;
		UserPickel[] PosstionPickelList_;
		GameObject[] RailOrgin_;
        GameObject TouchBlockSave_;
		float TouchBlockBottom_;

		GameObject FlyItemScroll_ = null;
		GameObject FlyItemTop_ = null;
		GameObject JerryInDoorTop_ = null;
		GameObject JerryOutDoorTop_ = null;

		// スコア計算用ブロック
		GameObject BlockScoreOrg_;

		GameObject Clear_;

		GameObject StageBg_;
		GameObject KidsHitOrg_;
		GameObject KidsOutOrg_;
		GameObject GemShop_;

		Camera Camera_;
		Camera ZoomCamera_;

		UILabel DigCountLabelChara_;
		UILabel ScoreLabel_;
		UILabel GoldLabel_;
		UILabel NextPeriodLengthLabel_;
		UILabel CurrentLengthLabel_;
        UILabel DepthGoalLabel_;

        // 目印
        List<PeriodLine> PeriodLine_;
        List<PeriodSignboad> SignBoard_;
		// 選択中のブロック
		GameObject ScrollTargetBlock_;

		// ブロック上の目印
		GameObject QuestionBoard_;
		UILabel QuestionLabel_;

		List<DigBlock>		DigList_;
		List<BomEffect>		BomList_;
		List<BomEffect>     BomList2_;
		UIAtlas ItemAtlas_;
		UIAtlas CommonAtlas_;
		// 貯まったピッケル
		UISprite PickelCount100_ = null;
		UISprite PickelCount010_ = null;
		UISprite PickelCount001_ = null;

		int StartIdx_;

		int DigCount_;
		int AddRepairCount_;
		int DigCountOld_;
		int CurrentGold_;
        int CurrentStone;
        int CurrentFireworkNum_ = 0;
		int CurrentStage_;
		int BlockColumn_;

		bool isTomMove_;
		bool isTomFall_;
		bool isGoalRoot_;

		bool GoJerryStage_;

        bool PeriodMotion_;
		bool RepairMotion_;

		int CurrentQuestion_;
		int ClearPeriodCount_;

		// 代入用計算変数
		int GimmickPointTmp_;

		int StarScore_;
		int PickelRestScore_;
		int ConstPickelRestScore_;

		float EventAddItemNum_;
		float EventAddExpRatio_;
		int ContinueCount_;

		float CurrentLength_;
		float CongratulationWaitTime_;
        float StartDelay_;
		bool StartZoomFlag_;
		bool StartMaskFlag_;

		bool GameStart_;

		GameObject ContinueDialog_;

		float BlockSize_;
		float DigImpactTime_;

        /// <summary>
        /// ゲームオーバーダイアログ表示用の残り時間
        /// 0になったらゲームオーバー
        /// </summary>
		float JerryStageTimer_ = 0.0f;
		// 爆弾爆発時スクロール
		float BomScrollRetTarget_;

		float RainbowTimer_;

		float visibleTreasureAlphaRad;

		string BgmName_;

        float		FlashColor_;
        float		FlashParam_;
        float       Interval_;

		// ゴールフラッシュ用
		GameObject BlackFilter_;

		GameObject JerryResultFilter_ = null;

		float JerryStageBoardDelay_;

		/// <summary>
		/// These two start as empty lists rather than null, so code may add to or iterate over them
		/// before any other setup.
		/// </summary>
		List<UILabel> ConnitueHiScoreText_ = new List<UILabel>();
		List<UILabel> ConnitueNowScoreText_ = new List<UILabel>();

		float JerryStagePowTimer_;

		PowTimer PowTimer_;

		JerryStageScore JerryStageScore_;
		JerryStageScore PickelRestBonus_;

		int Bonus_PickelRest_;

		double BonusRate_PickelBonus_;

		GameObject HitGimmickRoot_;
		GameObject TruckRoot_;

		GameObject ItemFireWorkRoot_;

		GameObject TreasureRoot_;

		GameObject RailOrgRoot_;

		TweenColor        ScoreEffectColor_ = null;
		TweenScale        ScoreEffectScale_ = null;

        /// <summary> スター情報 </summary>
        GetStarSetting GetStarSetting_;

		AnotherStarManager.GimmickCnt	m_ExStarGimmickNum;
		List<AnotherStarManager.BrokenBlock> m_BrokenList;
		List<Cmaterial_world> m_WorldMaterialList;

		AnotherStarManager.AnotherStarCheck m_AnotherStarCheck;

        List<ChainResult> ChainResultList_;
        float JerryScoreRatio_;
        bool bPeriodTouchBlock;
        AddScoreType m_AddScoreType;
        GameObject normalBlockOrg_;
        GameObject motifBlockOrg_;
        GameObject rainbowBlockOrg_;

        UIAtlas specialGimmickAtlas_;
        UIAtlas specialGimmickCommonAtlas_;
        /// <summary>
        /// tick and elapsed start at zero for each new instance, because they are instance fields
        /// with explicit initializers.
        /// </summary>
        int tick = 0;
        float elapsed = 0.0f;
        bool     ZoomOutInit_ = false;
        Vector3  ZoomStartPos_;

        int BlockDelete_;
        int CrateStock_;

        List<int> HiddenBoxIdx_;
        List<int> DigSearchList_;
        int DigSearchCallNum_;
        
        bool scoreEffect_;
        int JerryActionPhase_;
        int JerryItemTarget_; // 0, 1, 2

        /// <summary>
        /// This flag is static, so a true value carries over into later ScenePuzzle instances until
        /// some code resets it; the similar flags below are per instance and start false each time.
        /// </summary>
        private static bool IsAppearJerryDrink_ = false; // ジェリーガチャドリンク出現したか？

        private bool IsGetJerryItem_ = false; // ジェリーが出るドリンク取ったか？

        private bool IsAppearJerryCave_ = false; // ジェリーガチャドリンク出現したか？
		/// <summary>
		/// ゲームオーバー
		/// </summary>
        private bool IsGameOver_ = false;
		/// <summary>
		/// oldTime_ has no initializer and so starts at zero for each instance.
		/// </summary>
		int oldTime_;

        Dictionary<int, Vector3> BlockBreakLocalPosList_;
        private bool bomlist_init_;
        bool bScrollLast = false;

		GameObject TomPickelEffect_ = null;

		SoundManager.eSe currentSe;

		GameObject currentTom_;
		Animator animatorTom_;
		GameObject currentJerry_;
		Animator animatorJerry_;

		/// <summary>チュートリアル表示ラベル</summary>
		eTutorialLabel	tutorialKind_ = eTutorialLabel.EnumMax;

		CommonDialog Dialog_;
        define.eScenes CurrentScene_;

		// ここから下は  スカウト演出（幸福なる者）用
		float launchTimer_ = 2.0f; // Witchアイテムを打ち上げるまでのタイマー

		float m_TokkoEffScale = 0.0f;
		float m_TokkoEffAlfa = 0.0f;
		float m_TokkoTimer = 0.0f;

		eTokkoEffAnimPhase m_tokkoEffAnimPhase;

		// スカウト演出用ここまで

        PuzzleGameDebug puzzleDebug_;
        SkillDebug skillDebug_;
        private const float LANUNCH_FIRE_TIMER = 2.0f;
        //----------------------------

        UISprite DepthSprite_;

        const float MotifProductTime_ = 0.2f;
        const float IN_TIME = 0.4f;
        const float OUT_TIME = 0.4f;
        const float IDLE_TIME = 0.2f;

        UISprite MotifSample_;

        bool m_bMustGoal;

        //---------------------------------------------------

        static readonly eTutorialLabel[] helpList_Kids_ = 
        { 
          };

        //---------------------------------------------------

        bool IsCosplayEffectTimerEnable_ = false; // コスプレの効果時間を進めるかどうか
        /// <summary>
        /// Declared static readonly rather than const, so the value is read at run time and shared
        /// by all instances; the comment ties UIArrow display to this value plus its own display
        /// time.
        /// </summary>
        static readonly float sc_fCosplayEffectTime = 2.0f; // コスプレの出現演出の時間(UIArrowはここの値+表示の時間だけ出続ける)
        CharacterSpriteChanger[] TomHeadChangerList_; // 立っているトムのコスプレパーツのスケールを制御
        float CosplayEffectTimer_ = 0.0f; // コスプレの効果時間計測用の変数

    	SkillWindow SkillWindow_ = null;

        /// <summary>
		/// 前回のポーズ画面のサイン文字用色
        /// </summary>
		Color PauseSozaiTextColor = new Color();

		//---------------------------------------------------

        private ePhase Phase_
        {
            // Reading Phase_ returns the backing field directly, but writing it does not store
            // anything here: the value reaches Phase__ only through ChangePhase, so writing
            // Phase__ directly skips whatever ChangePhase does on a phase change.
            get { return Phase__; }
            set { ChangePhase(value); }
        }

		/// <summary>
		/// Backing field for Phase_; prefer assigning through the property so every phase change
		/// goes through ChangePhase.
		/// </summary>
		ePhase Phase__;
		eGoalPhase GoalPhase_;
		eFireworkPhase FireworkPhase_;
		eCharaPhase CharaPhase_;
		eBomScrollPhase BomScrollPhase_;
		eOpenPauseWindow OpenPauseWindow_;

		const int DispLength = 5;

		// ブロック破壊数
		// 内容を追加したら「ScoreType.cs」も追加する!!
		const int ScoreCount = 11;

		const float HiscoreBorder = 0.9f;

		// ピッケル壊した数
		int ScoreCurrent_;

		GameObject[] BomEffectPool_;
		GameObject[] BlockScorePool_;
		GameObject[] ItemPool_;
		int BomEffectPoolCnt_;
		int BlockScorePoolCnt_;
		int ItemPoolCnt_;

		int FierWorkBonus_;
		int ItemPoolMax_;
		BlockScoreInfo[] BlockScoreList_;

		int[] ChainCount_; // 各ブロックタイプ


		TweenPosition MatWindowTween_;
		TweenPosition GachaPWindowTween_;
		TweenPosition PauseWindowTween_;
        TweenPosition FinalindorsementTween_;
		TweenPosition GemWindowTween_;
		TweenPosition ContinueWindowTween_;
        TweenPosition StarScoreBoardMove_;

		UILabel Fps_;

		TweenPosition TomMoveTween_;
		TweenPosition JerryMoveTween_;

		TweenRotation JerryStartBoardTween_;
		TweenScale DigCount100Tween_;
		TweenScale DigCount010Tween_;
		TweenScale DigCount001Tween_;

		RootSearch RootSearch_;

		StageParam StageParam_;

		UIPanel ClipPanel_;

		WarningFilter WarningFilter_;

		GetItemBoard PauseItemBoard_;

		ManageObject Catalog_;

		ObjectShop GemshopObj_;

		CgimmickList GimmickDataBase_;
        CpickelList PickelDataBase_;
        Database.World WorldDataBase_;
		Database.WorldStage StageDatabase_;
		Citem_materialList MaterialDataBase_;
		CscoreMAGList ScoreMagDataBase_;

		Ctreasure_box_ratioList TreasureBoxRate_;
		Cns_bronzList TreasureItemRateB_;
		Cns_bronzList TreasureItemRateS_;
		Cns_bronzList TreasureItemRateG_;

		/// <summary>ピッケルの詳細</summary>
		PickelDetail		m_PickelDetail;
		GameObject			m_PickelDetailObj;

		//---------------------------------------------------
		/// <summary>壊したギミックの数を記録</summary>
		//---------------------------------------------------
		void SetGimmickCnt(int idx)
		{
			// Only BrokenGimmick codes 1, 2 and 13 to 30 change a counter; any other code, such as
			// 0 or 3 to 12, falls through the switch with no effect. For example, a block with
			// BrokenGimmick 16 adds one to RainbowBlockenNum. idx must be a valid index into
			// StageParam_.BlockList or the lookup throws before the switch runs.
			switch (StageParam_.BlockList[idx].BrokenGimmick)
			{
				case 1:  m_ExStarGimmickNum.BombBrokenNum++; break;
				case 2:  m_ExStarGimmickNum.BallBrokenNum++; break;
				case 13: m_ExStarGimmickNum.LaserBlockenNum++; break;
				case 14: m_ExStarGimmickNum.TuraraBlockenNum++; break;
				case 15: m_ExStarGimmickNum.ClabBrokenNum++; break;
				case 16: m_ExStarGimmickNum.RainbowBlockenNum++; break;
				case 17: m_ExStarGimmickNum.SparkBlokenNum++; break;
				case 18: m_ExStarGimmickNum.GolliraBlockenNum++; break;
				case 19: m_ExStarGimmickNum.CanonBlokenNum++; break;
				case 20: m_ExStarGimmickNum.FossileBlockenNum++; break;
				case 21: m_ExStarGimmickNum.CommetBlockenNum++; break;
				case 22: m_ExStarGimmickNum.WhirlingTidesBlockenNum++; break;
				case 23: m_ExStarGimmickNum.HarvestOfAutumnBlockenNum++; break;
				case 24: m_ExStarGimmickNum.GhostBlockenNum++; break;
				case 25: m_ExStarGimmickNum.BombFlaskBlockenNum++; break;
				case 26: m_ExStarGimmickNum.JingleBellBlockenNum++; break;
				case 27: m_ExStarGimmickNum.BattledoreBlockenNum++; break;
				case 28: m_ExStarGimmickNum.PegasusBlockenNum++; break;
				case 29: m_ExStarGimmickNum.FriendsBlockenNum++; break;
				case 30: m_ExStarGimmickNum.AngelBlockenNum++; break;
			}
		}

		//---------------------------------------------------
		/// <summary>壊したブロックを色・素材ごとに記録</summary>
		//---------------------------------------------------
		void SetBrokenBlock(int idx)
		{
			int blockColor = 0;
			// If the color string is null or not a whole number, int.TryParse returns false and
			// sets blockColor to 0, so such a block is tallied as color 0 instead of being
			// skipped.
			int.TryParse(StageParam_.BlockList[idx].color, out blockColor);

			// The pair colorType 60 and materialId -1 marks a block to ignore: any color of 30 or
			// more keeps both defaults and returns at the check below without touching
			// m_BrokenList.
			int colorType = 60;
			int materialId = -1;
			if (blockColor < 30)
			{
				// Colors 20 to 29 are tallied by world material rather than by color. For example,
				// a Motif of 5 gives the sprite name "it_r05". If no world material has that
				// image, materialId stays -1 with colorType 60, and the block is not recorded.
				if (blockColor >= 20)
				{
					// モチーフブロックは素材IDで記録
					materialId = GetMaterialIdFromSpriteName("it_r0" + StageParam_.BlockList[idx].Motif);
					colorType = 60;
				}
				else
				{
					// Every parsed color below 20, negatives included, is recorded under its own
					// value with materialId -1. A color of "-1" therefore makes an entry with
					// colorType -1.
					colorType = blockColor;
					materialId = -1;
				}
			}

			// This single check covers both ways of reaching the ignore pair: a color of 30 or
			// more, and a motif block whose sprite matched no world material.
			if (materialId == -1 && colorType == 60)
			{
				return;
			}

			// A color-and-material pair seen for the first time gets a new BrokenBlock entry;
			// later breaks of the same pair call AddBrokenNum(1) on that entry. When entries are
			// added only here, the list holds at most one entry per pair.
			int listIdx = IsAlreadyAddBrokenList(colorType, materialId);
			if (listIdx == -1)
			{
				m_BrokenList.Add(new AnotherStarManager.BrokenBlock(colorType, materialId));
			}
			else
			{
				// listIdx comes from IsAlreadyAddBrokenList over the same list, so it is a valid
				// index at this point. m_BrokenList itself must not be null.
				m_BrokenList[listIdx].AddBrokenNum(1);
			}
		}

		//---------------------------------------------------
		/// <summary>スプライト名からワールドの素材IDを取得（無ければ-1）</summary>
		//---------------------------------------------------
		int GetMaterialIdFromSpriteName(string spriteName)
		{
			// A null m_WorldMaterialList skips the search, so the method returns -1, the same
			// result as finding no match.
			int materialId = -1;
			if (m_WorldMaterialList != null)
			{
				for (int i = 0; i < m_WorldMaterialList.Count; i++)
				{
					// Each world entry holds only a material_id, so the full material record is
					// fetched to compare its image name; entries with no matching record are
					// skipped instead of stopping the search.
					Citem_material material = Common.GetItemMaterial(m_WorldMaterialList[i].material_id);
					if (material == null)
					{
						continue;
					}
					// The string == comparison is ordinal and case-sensitive, and the first match
					// wins. If two materials share an image name, the one earlier in
					// m_WorldMaterialList supplies the id.
					if (material.image == spriteName)
					{
						materialId = material.id;
						break;
					}
				}
			}
			return materialId;
		}

		//---------------------------------------------------
		/// <summary>記録済みなら位置を返す（無ければ-1）</summary>
		//---------------------------------------------------
		int IsAlreadyAddBrokenList(int colorType, int materialId)
		{
			// A linear scan that returns the first entry whose Color, cast to int, and MaterialId
			// both equal the arguments, or -1 if none does. The cost grows with the number of
			// distinct pairs, not with the number of blocks broken.
			int found = -1;
			for (int i = 0; i < m_BrokenList.Count; i++)
			{
				// Both fields must match, so a plain color entry (materialId -1) and a material
				// entry (colorType 60) never match each other, even if one of their values is the
				// same.
				if ((int)m_BrokenList[i].Color == colorType && m_BrokenList[i].MaterialId == materialId)
				{
					found = i;
					break;
				}
			}
			return found;
		}
	}
}

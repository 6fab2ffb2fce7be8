/*
 * Runs the puzzle result screen as a state machine that update advances once per frame by
 * switching on Phase_. It first waits on the tutorial-flag, world-info and friend-ranking network
 * calls. It then builds the item boards and counts up the score, stars, rank experience, gold,
 * gacha points and materials. After that it routes through achievements, review, furniture or
 * friend recommendation, event result panels and the next-scene buttons. initialize must run
 * first: it resolves child objects, labels and tweens from ObjectArray, picks the Weekly or
 * standard label set, loads the item atlas and sets Phase_ to NET_INIT. Many phases read state an
 * earlier phase left behind, and button callbacks jump Phase_ directly.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using Database;
using Furniture;
using Ionic.Zip;
using System;


namespace PuzzleResult
{
	/// <summary>
	/// A ManageObject subclass. setChildObjectList, getChildObject and getGameObject are not
	/// defined here and come from the base, while initialize, update, receiveButtonMessage, isEnd
	/// and release override its hooks.
	/// </summary>
	public class SceneResult : ManageObject
	{
		/// <summary>
		/// スコアカウントアップするまでの時間.
		/// </summary>
		public const float SCORE_TIME_DEF = 0.01f;

		/// <summary>
		/// Names the child objects looked up by getChildObject. Each value is the position of its
		/// name in ObjectArray, which initialize hands to setChildObjectList, so inserting or
		/// moving an entry here needs the same change in ObjectArray.
		/// </summary>
		enum eObject
		{
			RESULT_MAIN,
			NEW_RECORD,		//「New!」表示
			STAR_L,
			STAR_C,
			STAR_R,

			RESULT_ITEM,

			GET_GOLD_LABEL,
			GET_GACHA_LABEL,
			POSSETION_GOLD_LABEL,
			POSSETION_GACHA_LABEL,
			GET_BONUS_GOLD_LABEL,
			GET_BONUS_GACHA_LABEL,

			GET_ITEM_TOP_N,
			GET_ITEM_TOP_HN,
			GET_ITEM_TOP_R,
			GET_ITEM_TOP_SR,

			POSSETION_ITEM_TOP_N,
			POSSETION_ITEM_TOP_HN,
			POSSETION_ITEM_TOP_R,
			POSSETION_ITEM_TOP_SR,

			GET_BONUS_ITEM_TOP_N,
			GET_BONUS_ITEM_TOP_HN,
			GET_BONUS_ITEM_TOP_R,
			GET_BONUS_ITEM_TOP_SR,

			NEXT_BUTTON,

			RANK_BOARD,
			RANK_VALUE,
			RANK_GAUGE,
			RANK_SHAKE,
			RANK_NEXT,
			RANKUP_TEXT,
			RANKUP_EFFECT,

			NORMAL_RESULT_TOP,
			KIDS_RESULT_TOP,
			NORMAL_ITEM_BOARD,
			KIDS_ITEM_BOARD,
			WEEK_ITEM_BOARD,
			NORMAL_BONUS_ITEM_BOARD,
			WEEK_BONUS_ITEM_BOARD,
			/// <summary>
			/// Explicit numbers start here. Counting the implicit members above gives 0 for
			/// RESULT_MAIN through 38 for WEEK_BONUS_ITEM_BOARD, so 39 continues the sequence and
			/// still matches the name "get_kids_item_1" at position 39 of ObjectArray.
			/// </summary>
			KIDS_GET_ITEM_TOP = 39,
			KIDS_POS_ITEM_TOP = 40,
			WEEK_GET_ITEM_N = 41,
			WEEK_GET_ITEM_HN = 42,
			WEEK_GET_ITEM_R = 43,
			WEEK_GET_ITEM_HR = 44,
			WEEK_GET_ITEM_SR = 45,
			WEEK_POS_ITEM_N = 46,
			WEEK_POS_ITEM_HN = 47,
			WEEK_POS_ITEM_R = 48,
			WEEK_POS_ITEM_HR = 49,
			WEEK_POS_ITEM_SR = 50,
			WEEK_GET_BONUS_ITEM_N = 51,
			WEEK_GET_BONUS_ITEM_HN = 52,
			WEEK_GET_BONUS_ITEM_R = 53,
			WEEK_GET_BONUS_ITEM_HR = 54,
			WEEK_GET_BONUS_ITEM_SR = 55,
			WEEK_GET_GACHA_LABEL = 56,
			WEEK_GET_GOLD_LABEL = 57,
			WEEK_POSSETION_GACHA_LABEL = 58,
			WEEK_POSSETION_GOLD_LABEL = 59,
			WEEK_GET_BONUS_GACHA_LABEL = 60,
			WEEK_GET_BONUS_GOLD_LABEL = 61,

			/// <summary>
			/// The four posting buttons. Each gets a ButtonMessage id from eButtonId in initialize
			/// and stays hidden until the rank phase calls SetActiveSnsButton(true).
			/// </summary>
			TWITTER_BTN = 62,
			LINE_BTN = 63,
			FACEBOOK_BTN = 64,
			INSTA_BTN = 65,

			CONTINUE_ROOT = 66,
			CONTINUE_TOP = 67,

			/// <summary>
			/// The names behind these buttons ("YesButton", "NoButton", "NoButton2" to "NoButton4")
			/// are what BtnCallback switches on, so renaming an entry in ObjectArray changes which
			/// branch a click takes.
			/// </summary>
			NEXT_HOME_BTN = 68,
			NEXT_STAGE_BTN = 69,
			NEXT_FURNITURE_BTN = 70,
			NEXT_COMBINE_BTN = 71,
			NEXT_FRIEND_BTN = 72,
			NEXT_FRIEND_TONE_DOWN = 73,

			SCORE_BOARD_TOP = 74,
			STAR_BOARD_TOP = 75,
			EXP_LABEL = 76,

			RANKING_POINT_WINDOW = 77,
			GET_REWARD_POPUP = 78,
			GIFT_WINDOW = 79,

			POST_DIALOG = 80,
			REVIEW_DIALOG = 81,

			/// <summary>
			/// From here on the members again rely on implicit numbering after POST_DIALOG = 80 and
			/// REVIEW_DIALOG = 81. EVENT_SCORE_ROOT is 82 and NOBUTTON5 ends at 113, matching the
			/// last name in ObjectArray.
			/// </summary>
			EVENT_SCORE_ROOT,
			EVENT_SCORE_LABEL,
			EVENT_NEXTREWARD,

			CAMPAIGN_EXP,
			CAMPAIGN_EXP_LABEL,
			CAMPAIGN_MATERIAL,
			CAMPAIGN_MATERIAL_LABEL,

			RANKING_BOARD,
			EFFECT_SETTING_DIALOG,

			EX_STAR1_BASE,
			EX_STAR2_BASE,
			EX_STAR1,
			EX_STAR2,
			EX_STAR1_CONDITIONS,
			EX_STAR2_CONDITIONS,

			SCOREBOARD_GRID,		// スコアボード.
			DETAIL_SCORE_BORD,		// 内訳スコア.

			CREATE_FURNITURE_ROOT,
			APPLY_FRIEND_ROOT,

			RANKING_STAGEBONUS_ROOT,
			RANKING_STAGEBONUS_TEXT,
			RANKING_PICKELBONUS_ROOT,
			RANKING_PICKELBONUS_TEXT,

			TEAM_GRADE_ICON,
			RANKING_POINT_SPRITE,
			RANKING_POINT_SPRITE2,
			RANKING_POINT_SPRITE3,
			CHARA_TEAM_ICON,
			EVENT_CHARA_TEAM_BELONG,

			ITEM_NONE,
			ITEM_BODE_EVENTPOINT2,
			NOBUTTON5,
		};

		/// <summary>
		/// Every transition is an explicit assignment to Phase_ in update or in a helper. Nothing
		/// increments the phase, so the declaration order is only for reading and members can be
		/// reordered without changing behaviour.
		/// </summary>
		enum ePhase
		{
			NET_INIT,
			NET_WAIT,
			NET_TUTORIALFLAG_INIT,
			NET_TUTORIALFLAG_WAIT,
			NET_WORLDINFO_INIT,
			NET_WORLDINFO_WAIT,
			NET_RANKING_INIT,
			NET_RANKING_WAIT,
			RESULT_INIT,
			RESULT_FADEIN,
			RESULT_FADEWAIT,
			RESULT_OPEN_WORLD,
			RESULT_GOLD,
			RESULT_GACHAPOINT,
			RESULT_SCORE,
			RESULT_EXC_ITEM_LOOP,
			RESULT_STAR,
			RESULT_TUTORIAL_RARESTAR_INIT,
			RESULT_TUTORIAL_RARESTAR_WAIT,
			RESULT_FURNITURE_OPEN_INIT,
			RESULT_FURNITURE_OPEN_LOOP,
			RESULT_SPFURNITURE_OPEN_INIT,
			RESULT_SPFURNITURE_OPEN_LOOP,
			RESULT_ASK_EFFECTSET_INIT,
			RESULT_ASK_EFFECTSET_WAIT,
			RESULT_EFFECTSETTING_INIT,
			RESULT_EFFECTSETTING_WAIT,
			RESULT_SCORE_END,
			RESULT_SCREEN_SHOT_WAIT,
			RESULT_SCREEN_SHOT,
			RESULT_RANKING_NEW_CHECK,
			RESULT_RANKING_NEW_WAIT,
			RESULT_RANK_IN,
			RESULT_RANK_UP,
			RESULT_TUTORIAL_RANK_INIT,
			RESULT_TUTORIAL_RANK_WAIT,
			RESULT_RANK_UP_DIALOG_WAIT,
			RESULT_RANK_END,
			RESULT_KIDS_WAIT,
			RESULT_ITEM_IN,
			RESULT_ITEM_COUNTUP,
			RESULT_ITEM_WAIT,
			RESULT_BONUS_ITEM_IN,
			RESULT_BONUS_ITEM_COUNTUP,
			RESULT_BONUS_WAIT,
			RESULT_TUTORIAL_INIT,
			RESULT_TUTORIAL_WAIT,
			WEEKLY_CHALLENGE_GET_GEM,
			WEEKLY_CHALLENGE_GET_GEM_WAIT,
			RESULT_LOOP,
			SNS_LOOP,
			RESULT_RANKING,
			RESULT_GIFT,
			RESULT_ACHIEVE_IN,
			RESULT_ACHIEVE_LOOP,
			RESULT_REVIEW_IN,
			RESULT_REVIEW_LOOP,
			RESULT_REVIEW_GIVE_NET_INIT,
			RESULT_REVIEW_GIVE_NET_WAIT,
			RESULT_REVIEW_PAGE,
			RESULT_SWITCH_FURNITURE_FRIEND,
			RESULT_CREATEFURNITURE_INIT,
			RESULT_CREATEFURNITURE_WAIT,
			RESULT_APPLYFRIEND_INIT,
			RESULT_APPLYFRIEND_WAIT,
			RESULT_NEXT_WINDOW_IN,
			RESULT_NEXT_LOOP,
			RESULT_NEXT_WINDOW_OUT,
			FORCE_STAGE_SELECT_NET_INIT,
			FORCE_STAGE_SELECT_NET_WAIT,
			EVENT_END_DIALOG,
			WEEK_MATERIAL_OVER_MESSAGE,
			RESULT_POINT_EXCHANGE,
			RESULT_END,
		};

		/// <summary>
		/// Tutorial labels registered with HelpManager at the end of initialize for this scene.
		/// </summary>
		public static readonly eTutorialLabel[] helpList_ =
		{
			eTutorialLabel.RESULT_Setting_01,
			eTutorialLabel.RESULT_RankUp_01,
			eTutorialLabel.RESULT_GetMaterial_01,
			eTutorialLabel.RESULT_RareStar_01,
			eTutorialLabel.RESULT_CreateFurniture_01,
		};

		/// <summary>
		/// Child object names in eObject order. Index k is the object returned by
		/// getChildObject(k), so this array and eObject must stay aligned one to one.
		/// </summary>
		string[] ObjectArray =
		{
			"result_main",
			"new_record",
			"re_star_on_l",
			"re_star_on_c",
			"re_star_on_r",

			"result_item",

			"Label_gold_get",
			"Label_gacha_get",
			"Label_gold_get_max",
			"Label_gacha_get_max",
			"Label_gold_get_jerry",
			"Label_gacha_get_jerry",

			"get_item_n_top",
			"get_item_hn_top",
			"get_item_r_top",
			"get_item_sr_top",

			"possetion_item_n_top",
			"possetion_item_hn_top",
			"possetion_item_r_top",
			"possetion_item_sr_top",

			"get_item_n_top_jerry",
			"get_item_hn_top_jerry",
			"get_item_r_top_jerry",
			"get_item_sr_top_jerry",

			"Button_next",

			"result_rank",
			"f_com_top_rank_level",
			"f_com_top_rank_gage",
			"f_com_top_rank_top",
			"result_rank_score",

			"rank_up",
			"f_com_top_rank_level_eff",

			"re_normal_set",
			"re_kids_set",

			"item_bode_set",
			"item_bode_kids_set",
			"item_bode_day_set",
			"item_bode_jery_set",
			"item_bode_day_jery_set",
			"get_kids_item_1",
			"possetion_kids_item_n_top",

			"get_item_n_top_day",
			"get_item_hn_top_day",
			"get_item_r_top_day",
			"get_item_hr_top_day",
			"get_item_sr_top_day",

			"possetion_item_n_top_day",
			"possetion_item_hn_top_day",
			"possetion_item_r_top_day",
			"possetion_item_hr_top_day",
			"possetion_item_sr_top_day",

			"get_item_n_top_day_jerry",
			"get_item_hn_top_day_jerry",
			"get_item_r_top_day_jerry",
			"get_item_hr_top_day_jerry",
			"get_item_sr_top_day_jerry",

			"Label_gacha_get_day",
			"Label_gold_get_day",
			"Label_gacha_get_max_day",
			"Label_gold_get_max_day",
			"Label_gacha_get_day_jerry",
			"Label_gold_get_day_jerry",

			"re_twitter_Button",
			"re_line_Button",
			"re_face_Button",
			"re_instagram_Button",

			"final_Dialog",
			"continue_main_top",
			"YesButton",
			"NoButton",
			"NoButton2",
			"NoButton3",
			"NoButton4",
			"NoButton4_tone_down",

			"score",
			"re_star",
			"re_exp_score_Label",

			"item_bode_eventpoint",
			"reward_get_dialog",
			"item_bode_eventgift",
			"post_dialog_panel",
			"reviewDialog",

			"Label_score_bar",
			"Label_score_event",
			"next_reward_item",
			"event_info_exp",
			"label_event_info_exp",
			"event_info_amountup",
			"label_event_info_amountup",

			"rankboard_root",

			"puzzle_option_dialbox",

			"re_star_on_base_ex1",
			"re_star_on_base_ex2",

			"re_star_on_4",
			"re_star_on_5",

			"re_star_4_conditions",
			"re_star_5_conditions",

			"re_scorebode_table",	// スコアボード.
			"re_score_bonus_Grid",	// 内訳スコア.

			"kagu_recommend",
			"friend_recommend",

			"eventpoint_bonus_stage",
			"eventpoint_bonus01_num_label",
			"eventpoint_bonus_pickel",
			"eventpoint_bonus00_num_label",

			"team_rank_icon",

			"point_icon_texture",
			"point_icon_texture2",
			"point_icon_texture3",

			"chara_team_icon00",
			"event_chara_team_belong",
			"item_none",
			"item_bode_eventpoint2",
			"NoButton5",
		};

		/// <summary>
		/// The total-score display, created in initialize under SCOREBOARD_GRID and stepped toward
		/// PuzzleResultSave.Score by ScoreCountUp during RESULT_SCORE.
		/// </summary>
		ScoreLabel ScoreLabel_;
		/// <summary>
		/// One breakdown-score display per eDetailScoreLabelType row. Each is parented under
		/// DETAIL_SCORE_BORD and counted up in the same frames as the total.
		/// </summary>
		ScoreLabel[] detailScoreLabel_;
		/// <summary>
		/// Rows of the score breakdown, used as indexes into detailScoreLabel_ and detailScore_.
		/// eMax sizes both arrays.
		/// </summary>
		enum eDetailScoreLabelType
		{
			ePickel = 0,		///< ピッケルコンボ加算.
			ePickelBonus,		///< ピッケルボーナス加算.
			eRank,				///< ランクボーナス加算.
			eFurniture,			///< 家具ボーナス加算.
			eRest,				///< 残りピッケル加算.
			eBonus,				///< パーフェクトボーナス.

			eMax
		};
		/// <summary>
		/// 内訳スコアの情報.
		/// </summary>
		int[] detailScore_;

		/// <summary>
		/// Set to 1 in initialize and not read elsewhere in this class.
		/// </summary>
		int CurrentStage_;
		/// <summary>
		/// The total score currently shown, passed by ref to ScoreCountUp. StarProc compares it
		/// against StarScore_ to light the stars.
		/// </summary>
		int ScoreCount_;
		/// <summary>
		/// Experience still to be moved into UserInfo.Exp. It is loaded from PuzzleResultSave.Exp
		/// when the rank board opens and reduced each frame in RESULT_RANK_UP.
		/// </summary>
		int GetExp_;
		/// <summary>
		/// Gacha points still to count up. It is computed as UserInfo.GachaP minus the saved
		/// PuzzleResultSave.GachaPoint and decremented one per frame by CountGachaP.
		/// </summary>
		int GetGachaPoint_;
		/// <summary>
		/// Step of the rank-up animation in DrawRank. 0 is idle, 1 plays the value tween forward, 2
		/// plays it back, and 3 holds the text for one second.
		/// </summary>
		int RankAnmPhase_;
		/// <summary>
		/// Number of normal stars lit, from 0 to 3. UpdateStarNum stores it for the stage when it
		/// is higher than the saved count.
		/// </summary>
		int StarNum_;
		/// <summary>
		/// Two special-star flags indexed by ExStarCondition.eStarType. The array is recreated when
		/// RESULT_STAR starts, set by SetExStar(true), and persisted by UpdateStarNum.
		/// </summary>
		bool[] SpStar_;
		private ePlayMode GameMode_;
		private int StarScore_;
		/// <summary>
		/// Seconds elapsed inside StarProc, which gates each star by time. A touch sets it straight
		/// to 1.6, so every earned star appears in that frame.
		/// </summary>
		private float StarDeray_;
		/// <summary>
		/// Hold timer for rank-up step 3 in DrawRank. The rank-up text is hidden once it reaches 1
		/// second.
		/// </summary>
		private float RAnkWaitTime_;
		/// <summary>
		/// Skip request shared by ScoreCountUp and RESULT_RANK_UP. A released touch sets it, and
		/// the same counting step clears it and jumps to the final value.
		/// </summary>
		private bool Skip_;
		/// <summary>
		/// Set by DrawRank on any rank-up and never cleared, so RESULT_RANK_UP_DIALOG_WAIT shows
		/// the rank-up dialog if at least one rank was gained.
		/// </summary>
		private bool IsRanUp_;
		private UIAtlas ItemAtlas_;
		/// <summary>
		/// Rank table loaded from the "rank" JSON. list[Rank - 1].rankexp is the experience needed
		/// to leave that rank, so UserInfo.Rank must be at least 1 and within the table.
		/// </summary>
		private CrankList ExpTbl_;
		/// <summary>
		/// World and stage master data for the played stage. Event play resolves them by event and
		/// other modes by world number.
		/// </summary>
		private Database.World WorldDataBase_;
		private Database.WorldStage StageDataBase_;
		/// <summary>
		/// Achievement popup created by MissionAchieveInitialize. It is null outside
		/// RESULT_ACHIEVE_IN and RESULT_ACHIEVE_LOOP and for Kids worlds.
		/// </summary>
		private ObjectMissionAchieve MissionAchieve_;
		/// <summary>
		/// The single shared common dialog. Each phase that opens a dialog polls it and then
		/// destroys it and nulls the field, so at most one is tracked at a time.
		/// </summary>
		private CommonDialog Dialog_;

		/// <summary>
		/// Geometry of the dialog label saved by RankUpMessageOpen so that RankUpMessageClose can
		/// restore it before destroying the dialog.
		/// </summary>
		private Vector2 CommonMessageSize_;
		private Vector3 CommonMessagePos_;
		private int CommonMessageFontsize_;
		
		private List<GameObject> ObjList_;

		/// <summary>
		/// Gained-item icons for the first board. During counting, index i is paired with
		/// PossetionItemList_[i], so this list and PossetionItemList_ are built in the same order.
		/// </summary>
		private List<ItemInfo> GetItemList_;		///< Phase_ = RESULT_ITEM_COUNTUPで使用.
		/// <summary>
		/// Bonus-item icons. They are built by the same walk as GetItemList_, so they have the same
		/// length and order and also pair with PossetionItemList_ by index.
		/// </summary>
		private List<ItemInfo> GetBonusItemList_;	///< Phase_ = RESULT_BONUS_ITEM_COUNTUPで使用.
		/// <summary>
		/// Owned-item icons that receive the counted items. They must hold at least as many entries
		/// as the list being counted, or CountItem indexes past their end.
		/// </summary>
		private List<ItemInfo> PossetionItemList_;	///< 残りアイテム.
		/// <summary>
		/// Labels for the event panels, indexed by eRankPoint. The ranking panel fills all three
		/// and the gift panel fills eNow and eTotal.
		/// </summary>
		UILabel[] rankLable_ = new UILabel[3];							///< ランキングラベル.
		int[] dispRankPoint_ = new int[3];							///< 表示中のランキング（0:獲得 1:累計 2:次まで）.
		int[] prevRankPoint_ = new int[3];							///< 加算前のランキング（0:獲得 1:累計 2:次まで）.
		int[] newRankPoint_ = new int[3];							///< 加算後のランキング（0:獲得 1:累計 2:次まで）.

		/// <summary>
		/// Candidate follow-up phases (create furniture, apply friend) rebuilt in
		/// RESULT_SWITCH_FURNITURE_FRIEND. Entries are removed as each one is shown, so neither is
		/// offered twice.
		/// </summary>
		private List<ePhase> RandomPhaseList_AfterReview = new List<ePhase>();

		/// <summary>
		/// Furniture unlocked by this clear, split by DecorationData.unlockSpStar. Entries with a
		/// value of 0 or less go to the normal list and the rest to the special list, each
		/// announced by its own dialog.
		/// </summary>
		private List<int> NewOpenFurnitureID_Normal_;
		private List<int> NewOpenFurnitureID_Sp_;

		private PostWindowManager postWindow_;

		private GameObject ResultItemTop_;

		private GameObject ContinueRoot_;
		private GameObject ContinueTop_;
		
		private UILabel GetGoldLabel_;
		private UILabel GetGachaLabel_;
		private UILabel PossetionGoldLabel_;
		private UILabel PossetionGachaLabel_;
		private UILabel GetBonusGoldLabel_;
		private UILabel GetBonusGachaLabel_;

		private UILabel RankValue_;
		UISprite RankGauge_;
		private UILabel RankNext_;

		private TweenAlpha RankInAnm_;
		UILabel RankupText_;
		TweenScale RankupAnm_;
		TweenScale RankupTextAnm_;
		TweenScale RankupEffectS_;
		TweenAlpha RankupEffectA_;
		
		private Animator BonusItemBoardAnm_;

		private UIButton NextHomeBtn_;
		private UIButton NextStageBtn_;
		private UIButton NextFurnitureBtn_;
		private UIButton NextCombineBtn_;

		/// <summary>
		/// True once this play beat the stored high score. It gates the friend ranking board in
		/// RESULT_RANKING_NEW_CHECK.
		/// </summary>
		private bool m_bNewRecord;
		ePhase Phase_;
		/// <summary>
		/// Seconds since a board slid in. ItemInProc reports done at 1.3 s, and callers reset it to
		/// 0 before each board.
		/// </summary>
		float boardInTime_ = 0f;
		ReviewDialog review_;

		/// <summary>
		/// Rank at the start of RESULT_RANK_UP. It is compared with UserInfo.Rank after the
		/// experience has been transferred to decide whether the rank-up tutorial runs.
		/// </summary>
		private int rank_prev_;

		/// <summary>
		/// Frames waited in RESULT_SCREEN_SHOT_WAIT. The capture starts when the count passes 3,
		/// that is on the fourth update after NEXT_BUTTON was deactivated.
		/// </summary>
		int m_ScreenShotWaitCnt = 0;

		private EffectSettingDialog EffectDialog_;

		/// <summary>
		/// Must run before update. It resolves every object update uses, zeroes the displays, loads
		/// the rank table and item atlas, wires the buttons, and leaves Phase_ at NET_INIT.
		/// </summary>
		public override void initialize()
		{
			// PlayWorld feeds master lookups and, in CreateWeekItemList, the index PlayWorld - 1.
			// Values of 0 or below are raised to 1 so that index stays non-negative.
			if ( UserInfo.PlayWorld  <= 0 )
			{
				UserInfo.PlayWorld = 1;
			}
			GameMode_ = UserInfo.PlayMode;

			// This has to precede every getChildObject call below, because it builds the lookup
			// those calls index into.
			setChildObjectList( ObjectArray );

			ResultItemTop_ = getChildObject( (int)eObject.RESULT_ITEM );
			ResultItemTop_.SetActive( false );

			getChildObject( (int)eObject.STAR_L ).SetActive( false );
			getChildObject( (int)eObject.STAR_C ).SetActive( false );
			getChildObject( (int)eObject.STAR_R ).SetActive( false );
			getChildObject( (int)eObject.NEW_RECORD ).SetActive( false );

			getChildObject((int)eObject.NEXT_BUTTON).SetActive(false);
			getChildObject((int)eObject.CONTINUE_ROOT).SetActive(false);

			ScoreLabel_ = new ScoreLabel();
			ScoreLabel_.Init(15, getChildObject((int)eObject.SCOREBOARD_GRID).transform, "Label_score_");

			// Builds each breakdown row under a path made from the row index. For i = 3 the path
			// is "re_score_bonus_bar_03/re_score_bonus_num_table_03/re_score_bonus_num_label_",
			// where the literal "0" plus i and "D2" agree for the six rows.
			detailScoreLabel_ = new ScoreLabel[(int)eDetailScoreLabelType.eMax];
			detailScore_ = new int[(int)eDetailScoreLabelType.eMax];
			for (int i = 0; i < (int)eDetailScoreLabelType.eMax; ++i) {
				detailScoreLabel_[i] = new ScoreLabel();
				detailScore_[i] = 0;
				string path = "re_score_bonus_bar_0" + i.ToString() + "/re_score_bonus_num_table_" + i.ToString("D2") + "/re_score_bonus_num_label_";
				detailScoreLabel_[i].Init(11, getChildObject((int)eObject.DETAIL_SCORE_BORD).transform, path);
				detailScoreLabel_[i].SetNum(detailScore_[i]);
			}

			// Weekly uses the "_day" label set, others the standard one. Weekly also hides the
			// score and star boards, since its flow jumps from RESULT_OPEN_WORLD straight to the
			// item board.
			if ( UserInfo.PlayMode != ePlayMode.Weekly )
			{
				GetGoldLabel_ = getChildObject( (int)eObject.GET_GOLD_LABEL ).GetComponent<UILabel>();
				GetGachaLabel_ = getChildObject( (int)eObject.GET_GACHA_LABEL ).GetComponent<UILabel>();
				PossetionGoldLabel_ = getChildObject( (int)eObject.POSSETION_GOLD_LABEL ).GetComponent<UILabel>();
				PossetionGachaLabel_ = getChildObject( (int)eObject.POSSETION_GACHA_LABEL ).GetComponent<UILabel>();
				GetBonusGoldLabel_ = getChildObject( (int)eObject.GET_BONUS_GOLD_LABEL ).GetComponent<UILabel>();
				GetBonusGachaLabel_ = getChildObject( (int)eObject.GET_BONUS_GACHA_LABEL ).GetComponent<UILabel>();
			}
			else
			{
				GetGoldLabel_ = getChildObject( (int)eObject.WEEK_GET_GOLD_LABEL ).GetComponent<UILabel>();
				GetGachaLabel_ = getChildObject( (int)eObject.WEEK_GET_GACHA_LABEL ).GetComponent<UILabel>();
				PossetionGoldLabel_ = getChildObject( (int)eObject.WEEK_POSSETION_GOLD_LABEL ).GetComponent<UILabel>();
				PossetionGachaLabel_ = getChildObject( (int)eObject.WEEK_POSSETION_GACHA_LABEL ).GetComponent<UILabel>();
				GetBonusGoldLabel_ = getChildObject( (int)eObject.WEEK_GET_BONUS_GOLD_LABEL ).GetComponent<UILabel>();
				GetBonusGachaLabel_ = getChildObject( (int)eObject.WEEK_GET_BONUS_GACHA_LABEL ).GetComponent<UILabel>();

				getChildObject((int)eObject.SCORE_BOARD_TOP).SetActive(false);
				getChildObject((int)eObject.STAR_BOARD_TOP).SetActive(false);
			}
			ScoreCount_ = 0;
			StarDeray_ = 0.0f;
			ScoreLabel_.SetNum( ScoreCount_ );
			GetGoldLabel_.text = "0";
			GetGachaLabel_.text = "0";
			PossetionGoldLabel_.text = "0";
			PossetionGachaLabel_.text = "0";
			GetBonusGoldLabel_.text = "0";
			GetBonusGachaLabel_.text = "0";

			Skip_ = false;

			CurrentStage_ = 1;
			if ( CurrentStage_ <= 0 )
			{
				CurrentStage_ = 1;
			}

			RankValue_ = getChildObject( (int)eObject.RANK_VALUE ).GetComponent<UILabel>();
			RankGauge_ = getChildObject( (int)eObject.RANK_GAUGE ).GetComponent<UISprite>();
			RankNext_ = getChildObject( (int)eObject.RANK_NEXT ).GetComponent<UILabel>();

			// The rank board's TweenAlpha doubles as the slide-in check. RESULT_RANK_IN waits
			// until that tween disables itself, and RESULT_RANK_END plays it in reverse.
			RankInAnm_ = getChildObject( (int)eObject.RANK_BOARD ).GetComponent<TweenAlpha>();
			RankupAnm_ = getChildObject( (int)eObject.RANK_VALUE ).GetComponent<TweenScale>();

			
			RankupTextAnm_ = getChildObject( (int)eObject.RANKUP_TEXT ).GetComponent<TweenScale>();
			// RANKUP_EFFECT carries a TweenScale, a TweenAlpha and the UILabel that DrawRank
			// writes the new rank into.
			RankupEffectS_ = getChildObject( (int)eObject.RANKUP_EFFECT ).GetComponent<TweenScale>();
			RankupEffectA_ = getChildObject( (int)eObject.RANKUP_EFFECT ).GetComponent<TweenAlpha>();
			RankupText_ = getChildObject( (int)eObject.RANKUP_EFFECT ).GetComponent<UILabel>();
			
			RankAnmPhase_ = 0;
			IsRanUp_ = false;
			// Loaded under the "PUZZLE_JSON" group, which PuzzleDataClear releases with
			// JsonLoad.RemoveAll, so DrawRank must not run after that.
			ExpTbl_ = JsonLoad.Load<CrankList>( "rank", "PUZZLE_JSON" );

			// Event play looks up the world by event id, and other modes by world number.
			// scoreBorder becomes StarScore_, the full-score line that StarProc's half and
			// three-quarter thresholds are taken from.
			if ( UserInfo.PlayMode == ePlayMode.Event )
			{
				WorldDataBase_ = MasterData.World.GetEvent( UserInfo.PlayEvent );
				StageDataBase_ = WorldDataBase_.FindStage( UserInfo.PlayStage );
				StarScore_ = StageDataBase_.scoreBorder;
			}
			else
			{
				WorldDataBase_ = MasterData.World.GetNormal( UserInfo.PlayWorld );
				StageDataBase_ = WorldDataBase_.FindStage( UserInfo.PlayStage );
				StarScore_ = StageDataBase_.scoreBorder;
			}
			// Only stages with extra stars fill the two condition captions. Index type1 feeds star
			// 4 and type2 feeds star 5.
			if ( StageDataBase_.IsExStar() )
			{
				// データから取り出して表示を決める.
				Database.ExStarCondition[] exStar = MasterData.ExStar.Find( StageDataBase_.ex_star );
				string text4 = exStar[(int)Database.ExStarCondition.eStarType.type1].MakeTitleString();
				string text5 = exStar[(int)Database.ExStarCondition.eStarType.type2].MakeTitleString();

				getChildObject( (int)eObject.EX_STAR1_CONDITIONS ).transform.FindChild( "re_star_4_conditions_label" ).GetComponent<UILabel>( ).text = text4;
				getChildObject( (int)eObject.EX_STAR2_CONDITIONS ).transform.FindChild( "re_star_5_conditions_label" ).GetComponent<UILabel>( ).text = text5;
			}
			// Starts with both extra stars hidden. Their bases stay visible only when the stage
			// defines extra stars.
			SetExStar( false );

			UserPickel.mountAll();
			UserPickel.mountPickelMasterDataList();

			// Tags each posting button with an eButtonId and this scene's id. receiveButtonMessage
			// switches on that id. The Facebook button is tagged only when
			// GameCommon.IsFacebookPost allows it and is hidden otherwise.
			Transform twitter = getChildObject( (int)eObject.TWITTER_BTN ).transform;
			if ( twitter )
			{
				setButtonMessage( twitter.gameObject, (int)eButtonId.Twitter );
			}
			if ( GameCommon.IsFacebookPost )
			{
				Transform facebook = getChildObject( (int)eObject.FACEBOOK_BTN ).transform;
				if ( facebook )
				{
					setButtonMessage( facebook.gameObject, (int)eButtonId.Facebook );
				}
			}
			else
			{
				getChildObject( (int)eObject.FACEBOOK_BTN ).SetActive( false );
			}
			Transform lune = getChildObject( (int)eObject.LINE_BTN ).transform;
			if ( lune )
			{
				setButtonMessage( lune.gameObject, (int)eButtonId.Line );
			}
			Transform instagram = getChildObject( (int)eObject.INSTA_BTN ).transform;
			if ( instagram )
			{
				setButtonMessage( instagram.gameObject, (int)eButtonId.Instagram );
			}
			// All posting buttons start hidden. They appear once the rank counting has finished.
			SetActiveSnsButton( false );

			postWindow_ = getChildObject( (int)eObject.POST_DIALOG ).GetComponent<PostWindowManager>();
			postWindow_.Init();

			// Normal and Event show the standard result header. The Kids header stays off until
			// RESULT_FADEWAIT enables it for Kids worlds.
			if ( UserInfo.PlayMode == ePlayMode.Normal ||
				 UserInfo.PlayMode == ePlayMode.Event )
			{
				getChildObject( (int)eObject.NORMAL_RESULT_TOP ).SetActive( true );
			}
			else
			{
				getChildObject( (int)eObject.NORMAL_RESULT_TOP ).SetActive( false );
			}
			getChildObject( (int)eObject.KIDS_RESULT_TOP ).SetActive( false );

			// アトラス.
			string item_atlas_asset_name = 
				M_WorldMasterManager.GetAssetName( 
					UserInfo.PlayWorld, UserInfo.PlayWorldType, UserInfo.PlayEvent );
			string item_atlas_path = 
				M_WorldMasterManager.GetResPath( 
					UserInfo.PlayWorld, UserInfo.PlayWorldType, UserInfo.PlayEvent );
			// Picks the atlas source under the world's resource path: a block prefab for Normal,
			// Event, Kids and unlisted modes, and an atlas asset for Weekly.
			switch( GameMode_ )
			{
			case ePlayMode.Normal:
			default:
				item_atlas_path = item_atlas_path + "prefab/pz_motif_block";
				break;
			case ePlayMode.Kids:
				item_atlas_path = item_atlas_path + "prefab/pz_normal_block";
				break;
			case ePlayMode.Weekly:
				item_atlas_path = item_atlas_path + "atlas/pz_week_item";
				break;
			case ePlayMode.Event:
				item_atlas_path = item_atlas_path + "prefab/pz_motif_block";
				break;
			}
			// A block prefab carries its atlas on the UISprite of its "base" child, while the
			// Weekly asset is the UIAtlas itself, hence the two extraction paths.
			if ( GameMode_ != ePlayMode.Weekly )
			{
				GameObject atlas_obj = Common.resourceLoad_Asset( item_atlas_asset_name, item_atlas_path );
				Transform item_tr = atlas_obj.transform.Find( "base" );
				ItemAtlas_ = item_tr.GetComponent<UISprite>().atlas;
			}
			else
			{
				GameObject atlas_obj = Common.resourceLoad_Asset( item_atlas_asset_name, item_atlas_path );
				ItemAtlas_ = atlas_obj.GetComponent<UIAtlas>();
			}

			ContinueRoot_ = getChildObject( (int)eObject.CONTINUE_ROOT );
			ContinueTop_ = getChildObject( (int)eObject.CONTINUE_TOP );
			NextHomeBtn_ = getChildObject( (int)eObject.NEXT_HOME_BTN ).GetComponent<UIButton>();
			NextStageBtn_ = getChildObject( (int)eObject.NEXT_STAGE_BTN ).GetComponent<UIButton>();
			NextFurnitureBtn_ = getChildObject( (int)eObject.NEXT_FURNITURE_BTN ).GetComponent<UIButton>();
			NextCombineBtn_ = getChildObject( (int)eObject.NEXT_COMBINE_BTN ).GetComponent<UIButton>();

			// All next-scene buttons share BtnCallback, which tells them apart by GameObject name.
			EventDelegate.Add( NextHomeBtn_.onClick, BtnCallback );
			EventDelegate.Add( NextStageBtn_.onClick, BtnCallback );
			EventDelegate.Add( NextFurnitureBtn_.onClick, BtnCallback );
			EventDelegate.Add( NextCombineBtn_.onClick, BtnCallback );
			EventDelegate.Add( getChildObject((int)eObject.NEXT_FRIEND_BTN).GetComponent<UIButton>().onClick, BtnCallback );

			EventDelegate.Add(getChildObject((int)eObject.NOBUTTON5).GetComponent<UIButton>().onClick, OnClickTuffyExchange);

			InitGotoNextButton();

			// The continue root is enabled, but its top stays hidden until a path through
			// RESULT_SWITCH_FURNITURE_FRIEND reveals it before RESULT_NEXT_WINDOW_IN.
			ContinueRoot_.SetActive( true );
			ContinueTop_.SetActive( false );

			HelpManager.getInst().SetTutorialList( helpList_ );

			// Placeholder only. ResultLoopProc sets EventPhase_ again before either event
			// sub-machine runs.
			EventPhase_ = eEventPhase.eInit;
			RankingPointWindow_ = getChildObject((int)eObject.RANKING_POINT_WINDOW);
			RewardPopup_ = getChildObject((int)eObject.GET_REWARD_POPUP).GetComponent<PuzzleResult_RewardGetDialog>();
			GiftWindow_ = getChildObject((int)eObject.GIFT_WINDOW);
			RankingPointWindow_.SetActive(false);
			RewardPopup_.gameObject.SetActive(false);
			GiftWindow_.SetActive(false);
			for (int i = 0; i < 3; i++) {
				dispRankPoint_[i] = 0;
				prevRankPoint_[i] = 0;
				newRankPoint_[i] = 0;
			}
			// Resets the event animation accumulators. prevNextDif_ in particular is added to the
			// "next" display, so a stale value would offset it.
			prevNextDif_ = 0.0f;
			scoreMaxTimer_ = 0.0f;
			scoreTimer_ = 0.0f;

			// The state machine starts with two pass-through network phases before any request.
			Phase_ = ePhase.NET_INIT;

			SystemRoot.SoundManagerScript.BgmPlay( SoundManager.eBgm.RESULT_CLEAR );

			RankingBoard_ = getChildObject(( int )eObject.RANKING_BOARD).GetComponent<RankBoard>();
			m_bNewRecord = false;

			EffectDialog_ = getChildObject((int)eObject.EFFECT_SETTING_DIALOG).GetComponent<EffectSettingDialog>();
			getChildObject((int)eObject.EFFECT_SETTING_DIALOG).SetActive(false);
			getChildObject((int)eObject.CREATE_FURNITURE_ROOT).SetActive(false);

			// The point-exchange panel may be absent. pointExchangeDialog then stays null, and
			// ResultLoopProc falls back to achievements instead of opening it.
			var rootPointExchange = getChildObject((int)eObject.ITEM_BODE_EVENTPOINT2);
			if (rootPointExchange != null)
			{
				pointExchangeDialog = rootPointExchange.GetComponent<PuzzleResult_PointExchangeDialog>();
				rootPointExchange.SetActive(false);
			}
		}

		/// <summary>
		/// Chooses which exit buttons exist from play mode and event kind. Furniture shows for
		/// everything except Weekly, gift events and point-exchange events. Combine shows only for
		/// Weekly. The friend-room button shows for gift events, and NoButton5 for point exchange.
		/// An event with no EventInfo is treated like normal play.
		/// </summary>
		private void InitGotoNextButton()
		{
			bool isWeekly = false;
			bool isEventGift = false;
			bool isPointExchange = false;
			switch (UserInfo.PlayMode)
			{
			case ePlayMode.Weekly:
				isWeekly = true;
				break;
			case ePlayMode.Event:
				EventInfo info = EventListMng.GetEventInfo_WorldID(UserInfo.PlayWorld, UserInfo.PlayEvent);
				if(info != null)
				{
					if (info.EventKind == eEventKind.GiftExchange || info.EventKind == eEventKind.GiftExchangeRanking)
					{
						isEventGift = true;
					}
					else if (info.EventKind == eEventKind.PointExchange)
					{
						isPointExchange = true;
					}
				}
				break;
			}
			NextFurnitureBtn_.gameObject.SetActive( !isWeekly && !isEventGift && !isPointExchange);
			NextCombineBtn_.gameObject.SetActive( isWeekly );

			this.getChildObject((int)eObject.NEXT_FRIEND_BTN).SetActive(isEventGift);
			this.getChildObject((int)eObject.NOBUTTON5).SetActive(isPointExchange);

			// For gift events the friend-room button is disabled, with its tone-down cover shown,
			// while the player holds no gifts (HaveGiftNum of 0).
			if (isEventGift)
			{
				var isEnabled = UserInfo_Event.HaveGiftNum > 0;
				this.getChildObject((int)eObject.NEXT_FRIEND_BTN).GetComponent<UIButton>().isEnabled = isEnabled;
				this.getChildObject((int)eObject.NEXT_FRIEND_TONE_DOWN).SetActive(!isEnabled);
			}
		}

		/// <summary>
		/// Called each frame. Exactly one case runs per call, and waiting phases simply break
		/// without changing Phase_, so they retry on the next frame.
		/// </summary>
		public override void update()
		{
			switch ( Phase_ )
			{
			case ePhase.NET_INIT:
				Phase_ = ePhase.NET_WAIT;
				break;
			case ePhase.NET_WAIT:
				Phase_ = ePhase.NET_TUTORIALFLAG_INIT;
				break;
			// The tutorial flags are sent only when tutorial debugging is OFF. The wait phase
			// polls NetworkConnect_END either way.
			case ePhase.NET_TUTORIALFLAG_INIT:
				Phase_ = ePhase.NET_TUTORIALFLAG_WAIT;
				if ( SystemRoot.tutorialDebug_ == eTutorialDebug.OFF )
				{
					TutorialManager.SendFlag_Server();
				}
				break;
			case ePhase.NET_TUTORIALFLAG_WAIT:
				if ( SystemRoot.Network_Ctrl_.NetworkConnect_END() )
				{
					Phase_ = ePhase.NET_WORLDINFO_INIT;
				}
				break;
			// World info is refreshed only when the WorldUp flag is set. OpenWorldMessageOpen
			// removes that flag later, so it has to stay set until then.
			case ePhase.NET_WORLDINFO_INIT:
				if ( Common.Flag.Get( Common.eFlag.WorldUp ) == true )
				{
					SystemRoot.Network_Ctrl_.MapWorldInfo( UserInfo.PlayWorldType );
				}
				Phase_ = ePhase.NET_WORLDINFO_WAIT;
				break;
			case ePhase.NET_WORLDINFO_WAIT:
				if ( SystemRoot.Network_Ctrl_.NetworkConnect_END() == true )
				{
					Phase_ = ePhase.NET_RANKING_INIT;
				}
				break;
			case ePhase.NET_RANKING_INIT:
				// Kids worlds skip the friend ranking request. The wait phase still polls for the
				// network to be idle.
				if ( UserInfo.PlayWorldType != WorldInfo.eWorldType.Kids ) 
				{
					SystemRoot.Network_Ctrl_.FriendRanking( UserInfo.PlayWorld, UserInfo.PlayWorldType,
						UserInfo.PlayStage, UserInfo.PlayEvent );
				}
				Phase_ = ePhase.NET_RANKING_WAIT;
				break;
			case ePhase.NET_RANKING_WAIT:
				if ( SystemRoot.Network_Ctrl_.NetworkConnect_END() == true )
				{
					Phase_ = ePhase.RESULT_INIT;
				}
				break;
			case ePhase.RESULT_INIT:
				// Builds the item rows before the fade-in so the boards are populated when
				// revealed. Normal and Event also set the PlayComplete flag.
				if ( GameMode_ == ePlayMode.Normal ||
					 GameMode_ == ePlayMode.Event )
				{
					GameObject prefab = Resources.Load( "Prefabs/PuzzleGetItem" ) as GameObject;
					CreateNomalItemList( prefab, 0 );

				}
				else if ( GameMode_ == ePlayMode.Kids )
				{
					CreateKidsItemList();
				}
				else
				{
					GameObject prefab = Resources.Load( "Prefabs/PuzzleGetItem" ) as GameObject;
					CreateWeekItemList( prefab, 0 );
				}
				if ( GameMode_ == ePlayMode.Normal ||
					 GameMode_ == ePlayMode.Event )
				{
					Common.Flag.Set( Common.eFlag.PlayComplete );
				}
				Phase_ = ePhase.RESULT_FADEIN;
				break;
			case ePhase.RESULT_FADEIN:
				SystemRoot.SceneManagerScript.FadeIn( FadeScreen.eType.BLACK );
				Phase_ = ePhase.RESULT_FADEWAIT;
				break;
			case ePhase.RESULT_FADEWAIT:
				// After the fade, non-Kids worlds stay here until the STAGE_CLEAR unlock check
				// returns true. The break leaves the phase unchanged, so the check repeats each
				// frame.
				if ( SystemRoot.SceneManagerScript.isFade() == false )
				{
					if ( UserInfo.PlayWorldType != WorldInfo.eWorldType.Kids )
					{
						if ( ActualResultsManager.Instance.CheckUnlock( eActualResults.STAGE_CLEAR ) == false )
						{
							break;
						}
					}
					else
					{
						getChildObject( (int)eObject.KIDS_RESULT_TOP ).SetActive( true );
					}
					OpenWorldMessageOpen();
					Phase_ = ePhase.RESULT_OPEN_WORLD;
				}
				break;
			case ePhase.RESULT_OPEN_WORLD:
				// Waits for any world-unlocked dialog to close and disposes it. Weekly then goes
				// straight to the item board, skipping score, stars and rank.
				if ( Dialog_ != null )
				{
					if ( Dialog_.isOpen() == true )
					{
						break;
					}
					else 
					{
						Dialog_.Destroy();
						Dialog_ = null;
					}
				}
				if ( UserInfo.PlayMode == ePlayMode.Weekly )
				{
					ItemBoardInInit();
					boardInTime_ = 0f;
					Phase_ = ePhase.RESULT_ITEM_IN;
				}
				else
				{
					Phase_ = ePhase.RESULT_SCORE;
				}
				break;
			case ePhase.RESULT_SCORE:
				// Steps the six breakdown rows and the total in the same frame. Only the total's
				// result ends the phase, so a row with a slower step may stop short of its value.
				for (int i = 0; i < (int)eDetailScoreLabelType.eMax; ++i) {
					int current = 0;
					switch ((eDetailScoreLabelType)i) {
					case eDetailScoreLabelType.ePickel:
						// The combo row excludes the combo bonus so the two rows add up to
						// PickelScore without counting the bonus twice.
						current = PuzzleGame.PuzzleResultSave.AddScoreType.PickelScore - PuzzleGame.PuzzleResultSave.AddScoreType.PickelBonusScore;
						break;
					case eDetailScoreLabelType.ePickelBonus:
						current = PuzzleGame.PuzzleResultSave.AddScoreType.PickelBonusScore;
						break;
					case eDetailScoreLabelType.eRank:
						current = PuzzleGame.PuzzleResultSave.AddScoreType.RankScore;
						break;
					case eDetailScoreLabelType.eFurniture:
						current = PuzzleGame.PuzzleResultSave.AddScoreType.FurnitureScore;
						break;
					case eDetailScoreLabelType.eRest:
						current = PuzzleGame.PuzzleResultSave.AddScoreType.RestPickelScore;
						break;
					case eDetailScoreLabelType.eBonus:
						current = PuzzleGame.PuzzleResultSave.AddScoreType.BonusScore;
						break;
					}
					ScoreCountUp(detailScoreLabel_[i], ref detailScore_[i], current);
				}
				if ( ScoreCountUp( ScoreLabel_, ref ScoreCount_, 
					PuzzleGame.PuzzleResultSave.Score ) == true )
				{
					if ( UserInfo.PlayWorldType != WorldInfo.eWorldType.Kids ) 
					{
						// The high score is read and written with PlayStage - 1, the same stage
						// argument UpdateStarNum uses. Only a strictly higher score is stored and
						// flagged as a new record.
						if ( UserInfo.Hiscore(
							UserInfo.PlayWorld, UserInfo.PlayWorldType, UserInfo.PlayStage - 1, UserInfo.PlayEvent, 0 ) < 
							PuzzleGame.PuzzleResultSave.Score )
						{
							UserInfo.Hiscore(
								UserInfo.PlayWorld, UserInfo.PlayWorldType, UserInfo.PlayStage - 1, UserInfo.PlayEvent, PuzzleGame.PuzzleResultSave.Score );
							getChildObject( (int)eObject.NEW_RECORD ).SetActive( true );
							m_bNewRecord = true;
						}
						// Star state resets here because StarProc and UpdateStarNum read it later.
						StarNum_ = 0;
						SpStar_ = new bool[2];
						for (int i = 0; i < 2; ++i) {
							SpStar_[i] = false;
						}
						Phase_ = ePhase.RESULT_STAR;
					}
					else
					{
						Phase_ = ePhase.RESULT_KIDS_WAIT;
					}
					// Excess items override the next phase with a notice. ExcItemDialogProc later
					// restores RESULT_STAR or RESULT_KIDS_WAIT by world type.
					if (PuzzleGame.PuzzleResultSave.ExcessItem.Count > 0)	// 余剰アイテム.
					{
						string MessageString = Message.Instance.getMessage( "common", 21 );
						CreateCommonDialog( MessageString );
						ResizeDialog();
						Phase_ = ePhase.RESULT_EXC_ITEM_LOOP;
					}
				}
				break;
			case ePhase.RESULT_EXC_ITEM_LOOP:
				ExcItemDialogProc();
				break;
			case ePhase.RESULT_STAR:
				if ( StarProc() == true )
				{
					Phase_ = ePhase.RESULT_TUTORIAL_RARESTAR_INIT;
				}
				break;
			case ePhase.RESULT_TUTORIAL_RARESTAR_INIT:
				// The rare-star tutorial runs only in Normal mode after HOME_AllRelease_01 has
				// been seen, and only if some extra-star condition of this stage has a type above
				// 0.
				if ( TutorialManager.IsSee( eTutorialLabel.HOME_AllRelease_01 ) == true && UserInfo.PlayMode == ePlayMode.Normal )
				{
					Database.WorldStage ws = WorldDataBase_.FindStage( UserInfo.PlayStage );
					Database.ExStarCondition[] exStar = MasterData.ExStar.Find( ws.ex_star );
					bool bEx = false;
					if( exStar != null )
					{
						for( int i = 0; i < exStar.Length; ++i )
						{
							if( exStar[i].type > 0 )
							{
								bEx = true;
								break;
							}
						}
					}

					if( bEx == true )
					{
						TutorialManager.SetReqDialog( eTutorialLabel.RESULT_RareStar_01, false, false, true );
					}
				}

				Phase_ = ePhase.RESULT_TUTORIAL_RARESTAR_WAIT;
				break;
			case ePhase.RESULT_TUTORIAL_RARESTAR_WAIT:
				// Once no tutorial is running, newly unlocked furniture is split into normal and
				// special lists. Normal is announced first, then special, then the effect-setting
				// prompt. UpdateStarNum then stores the stars on every path out of this phase.
				if ( TutorialManager.IsExecAny() == false )
				{
					if ( UserInfo.SearchPlayStarInfo() != null && UserInfo.SearchPlayStarInfo().IsNewFurniture() == true )
					{
						NewOpenFurnitureID_Normal_ = new List<int>();
						NewOpenFurnitureID_Sp_ = new List<int>();
						List<int> list = UserInfo.SearchPlayStarInfo().GetNewFurnitureIdList();
						DecorationData dData = null;
						for( int i = 0; i < list.Count; ++i )
						{
							dData = DecorationDataList.Instance.getDecorationData( list[i] );
							// A DecorationData with unlockSpStar of 0 or less counts as a
							// normal-star unlock.
							if( dData.unlockSpStar <= 0 )
							{
								NewOpenFurnitureID_Normal_.Add( list[i] );
							}
							else
							{
								NewOpenFurnitureID_Sp_.Add( list[i] );
							}
						}
						if( NewOpenFurnitureID_Normal_.Count > 0 )
						{
							Phase_ = ePhase.RESULT_FURNITURE_OPEN_INIT;
						}
						else if( NewOpenFurnitureID_Sp_.Count > 0 )
						{
							Phase_ = ePhase.RESULT_SPFURNITURE_OPEN_INIT;
						}
						else
						{
							Phase_ = ePhase.RESULT_ASK_EFFECTSET_INIT;
						}
					}
					else
					{
						Phase_ = ePhase.RESULT_ASK_EFFECTSET_INIT;
					}
					UpdateStarNum();
				}
				break;
			case ePhase.RESULT_FURNITURE_OPEN_INIT:
				MakeNewFurnitureDialog( eStarKind.Normal );
				Phase_ = ePhase.RESULT_FURNITURE_OPEN_LOOP;
				break;
			case ePhase.RESULT_FURNITURE_OPEN_LOOP:
				if( NewFurnitureDialogProc() == true )
				{
					if( NewOpenFurnitureID_Sp_.Count > 0 )
					{
						Phase_ = ePhase.RESULT_SPFURNITURE_OPEN_INIT;
					}
					else
					{
						Phase_ = ePhase.RESULT_ASK_EFFECTSET_INIT;
					}
				}
				break;
			case ePhase.RESULT_SPFURNITURE_OPEN_INIT:
				MakeNewFurnitureDialog( eStarKind.Special );
				Phase_ = ePhase.RESULT_SPFURNITURE_OPEN_LOOP;
				// Called once right after the dialog is made. While the dialog is open it returns
				// false, so the result is ignored and the LOOP phase takes over.
				NewFurnitureDialogProc();
				break;
			case ePhase.RESULT_SPFURNITURE_OPEN_LOOP:
				if( NewFurnitureDialogProc() == true )
				{
					Phase_ = ePhase.RESULT_ASK_EFFECTSET_INIT;
				}
				break;
			case ePhase.RESULT_ASK_EFFECTSET_INIT:
				// The effect-setting question is asked once, until RESULT_Setting_01 is recorded
				// as seen, and never in Kids mode. It is a two-choice dialog whose OK leads to the
				// settings panel.
				if( TutorialManager.IsSee( eTutorialLabel.RESULT_Setting_01 ) == false && GameMode_ != ePlayMode.Kids )
				{
					TutorialManager.SetReqDialog( eTutorialLabel.RESULT_Setting_01, false, false, true );

					string message0 = Message.Instance.getMessage("result",1);
					string param1 = Message.Instance.getMessage("result",2);
					string message1 = Message.Instance.getMessage("result", 0);
					CreateCommonDialog(message0, param1, message1);
				}
				Phase_ = ePhase.RESULT_ASK_EFFECTSET_WAIT;
				break;
			case ePhase.RESULT_ASK_EFFECTSET_WAIT:
				// When no dialog was created the scene goes straight to RESULT_SCORE_END.
				// Otherwise only OK opens the settings, and any other result shows the next arrow
				// and continues.
				if( TutorialManager.IsExecAny() == false )
				{
					if( null != Dialog_ )
					{
						if( false == Dialog_.isOpen() )
						{
							if( Dialog_.Result == CommonDialog.eResult.OK )
							{
								Phase_ = ePhase.RESULT_EFFECTSETTING_INIT;
							}
							else
							{
								getChildObject((int)eObject.NEXT_BUTTON).SetActive(true);
								Phase_ = ePhase.RESULT_SCORE_END;
							}
							Dialog_.Destroy();
							Dialog_ = null;
						}
					}
					else
					{
						getChildObject((int)eObject.NEXT_BUTTON).SetActive(true);
						Phase_ = ePhase.RESULT_SCORE_END;
					}
				}
				break;
			case ePhase.RESULT_EFFECTSETTING_INIT:
				getChildObject((int)eObject.EFFECT_SETTING_DIALOG).SetActive(true);
				EffectDialog_.Reset();
				Phase_ = ePhase.RESULT_EFFECTSETTING_WAIT;
				break;
			case ePhase.RESULT_EFFECTSETTING_WAIT:
				if( EffectDialog_.IsEnd() == true )
				{
					getChildObject((int)eObject.EFFECT_SETTING_DIALOG).SetActive(false);
					getChildObject((int)eObject.NEXT_BUTTON).SetActive(true);
					Phase_ = ePhase.RESULT_SCORE_END;
				}
				break;
			case ePhase.RESULT_SCORE_END:
				// A released touch moves on. NEXT_BUTTON is hidden first so it is no longer active
				// when the screenshot is taken a few frames later.
				if( InputManager.isTouch() && InputManager.Phase() == InputManager.ePhase.Ended)
				{
					getChildObject( (int)eObject.NEXT_BUTTON ).SetActive( false );
					Phase_ = ePhase.RESULT_SCREEN_SHOT_WAIT;
					m_ScreenShotWaitCnt = 0;
				}
				break;
			case ePhase.RESULT_SCREEN_SHOT_WAIT:
				++m_ScreenShotWaitCnt;
				if( m_ScreenShotWaitCnt > 3 )
				{
					SystemRoot.SceneManagerScript.StartCoroutine( GameCommon.ScreenShot( GameCommon.SCREEN_SHOT_NAME ) );
					Phase_ = ePhase.RESULT_SCREEN_SHOT;
				}
				break;
			case ePhase.RESULT_SCREEN_SHOT:
				if( GameCommon.bEndScreenShot == true )
				{
					Phase_ = ePhase.RESULT_RANKING_NEW_CHECK;
				}
				break;
			case ePhase.RESULT_RANKING_NEW_CHECK:
				// The friend ranking board opens only outside Kids worlds, after
				// HOME_AllRelease_01, and on a new record. It is also skipped where the
				// ranking-event panel will show instead, that is unlock rank 4 or more in a
				// ranking world.
				if (UserInfo.PlayWorldType != WorldInfo.eWorldType.Kids
					&& TutorialManager.IsSee(eTutorialLabel.HOME_AllRelease_01)
					&& m_bNewRecord == true)
				{
					if( !( ( UserInfo.UnlockToolRank >= 4 ) &&
					    ( EventListMng.IsRankingWorld( UserInfo.PlayWorld, UserInfo.PlayWorldType, UserInfo.PlayEvent ) == true ) ) )
					{
						RankingBoard_.SetOpen( UserInfo.PlayWorld, UserInfo.PlayWorldType, UserInfo.PlayStage, UserInfo.PlayEvent, RankBoard.eType.eResut );
					}
				}
				Phase_ = ePhase.RESULT_RANKING_NEW_WAIT;
				break;
			case ePhase.RESULT_RANKING_NEW_WAIT:
			{
				// Continues when the board reports finished. The exp label uses "{0:#,0}", so
				// 12345 shows as "12,345".
				if ( RankingBoard_.isEnd() == true )
				{
					getChildObject( (int)eObject.NEXT_BUTTON ).SetActive( false );
					getChildObject( (int)eObject.RANK_BOARD ).SetActive( true );

					GetExp_ = PuzzleGame.PuzzleResultSave.Exp;
					getChildObject( (int)eObject.EXP_LABEL ).GetComponent<UILabel>().text = string.Format( "{0:#,0}", GetExp_ );

					DrawRank();
					// A positive ExpUp campaign rate shows the campaign banner, formatted with the
					// rate.
					float campaignRate = EventListMng.GetCampaignRate( eCampaignKind.ExpUp, UserInfo.PlayWorldType, UserInfo.PlayWorld, UserInfo.PlayStage, UserInfo.PlayEvent );
					if( campaignRate > 0f )
					{
						getChildObject( (int)eObject.CAMPAIGN_EXP ).SetActive( true );
						getChildObject( (int)eObject.CAMPAIGN_EXP_LABEL ).GetComponent<UILabel>().text = 
							string.Format( Message.Instance.getMessage("common", 46), campaignRate );
					}
					Phase_ = ePhase.RESULT_RANK_IN;
				}

				break;
			}
			case ePhase.RESULT_RANK_IN:
				// The rank board's alpha tween disables itself when done. The current rank is
				// captured here so a rank change can be detected after counting.
				if ( RankInAnm_.enabled == false )
				{
					Phase_ = ePhase.RESULT_RANK_UP;
					rank_prev_ = UserInfo.Rank;
				}
				break;
			case ePhase.RESULT_RANK_UP:
				if ( InputManager.isTouch() && InputManager.Phase() == InputManager.ePhase.Ended )
				{
					Skip_ = true;
				}
				if ( Skip_ == false )
				{
					// Moves a thirtieth of the current rank's requirement per frame. With rankexp
					// 900 the step is 30, so 75 experience transfers as 30, 30, 15 over three
					// frames. A touch moves the remainder at once.
					if ( GetExp_ > 0 )
					{
						int sub = ExpTbl_.list[UserInfo.Rank - 1].rankexp / 30;
						int Score = GetExp_ >= sub ? sub : GetExp_;
						GetExp_ -= Score;
						UserInfo.Exp += Score;
					}
				}
				else
				{
					Skip_ = false;
					UserInfo.Exp += GetExp_;
					GetExp_ = 0;
				}
				// DrawRank raises the rank by at most one per call. Experience gained beyond one
				// rank is absorbed on later frames while this phase waits for the rank-up text to
				// hide.
				DrawRank();
				// The phase ends only when all experience has been moved and the rank-up text has
				// gone. The RANK unlock check then runs after a rank change and is retried each
				// frame until it returns true.
				if ( GetExp_ == 0 &&
					 RankupTextAnm_.gameObject.activeSelf == false )
				{
					if ( rank_prev_ != UserInfo.Rank )
					{
						if ( ActualResultsManager.Instance.CheckUnlock( eActualResults.RANK ) == false )
						{
							break;
						}
						Phase_ = ePhase.RESULT_TUTORIAL_RANK_INIT;
					}
					else
					{
						Phase_ = ePhase.RESULT_RANK_UP_DIALOG_WAIT;
						getChildObject( (int)eObject.NEXT_BUTTON ).SetActive( true );
						if ( UserInfo.PlayWorldType != WorldInfo.eWorldType.Kids )
						{
							SetActiveSnsButton( true );
						}
					}
				}
				break;
			case ePhase.RESULT_TUTORIAL_RANK_INIT:
				TutorialManager.SetReqDialog( eTutorialLabel.RESULT_RankUp_01, false, false, true );
				Phase_ = ePhase.RESULT_TUTORIAL_RANK_WAIT;
				break;
			case ePhase.RESULT_TUTORIAL_RANK_WAIT:
				if ( TutorialManager.IsExecAny() == false )
				{
					Phase_ = ePhase.RESULT_RANK_UP_DIALOG_WAIT;
					getChildObject( (int)eObject.NEXT_BUTTON ).SetActive( true );
					if ( UserInfo.PlayWorldType != WorldInfo.eWorldType.Kids )
					{
						SetActiveSnsButton( true );
					}
				}
				break;
			case ePhase.RESULT_RANK_UP_DIALOG_WAIT:
				// RankUpMessageOpen creates the dialog only when Dialog_ is null, so calling it
				// every frame opens it once. OK or CLOSE restores and destroys it.
				if ( IsRanUp_ == true )
				{
					RankUpMessageOpen();
					if ( Dialog_ != null )
					{
						if ( Dialog_.Result == CommonDialog.eResult.OK ||
							 Dialog_.Result == CommonDialog.eResult.CLOSE )
						{
							RankUpMessageClose();
							Phase_ = ePhase.RESULT_RANK_END;
						}
					}
					else
					{
						Phase_ = ePhase.RESULT_RANK_END;
					}
				}
				else
				{
					Phase_ = ePhase.RESULT_RANK_END;
				}
				break;
			case ePhase.RESULT_RANK_END:
				// On a released touch the rank board fades out. Unlock rank 1 or more continues to
				// the item board if the stage-5 clear tutorial has been seen, or to Decoration if
				// not. Unlock rank 0 forces a return to stage select.
				if ( InputManager.isTouch() && InputManager.Phase() == InputManager.ePhase.Ended )
				{
					getChildObject( (int)eObject.RANK_BOARD ).GetComponent<TweenAlpha>().PlayReverse();
					getChildObject( (int)eObject.NEXT_BUTTON ).SetActive( false );
					if ( UserInfo.UnlockToolRank >= 1 )
					{
						if ( TutorialManager.IsSee( eTutorialLabel.TUTORIAL_STAGE5_CLEAR ) == true )
						{
							ItemBoardInInit();
							boardInTime_ = 0f;
							Phase_ = ePhase.RESULT_ITEM_IN;
							SetActiveSnsButton( false );
						}
						else
						{
							PuzzleDataClear();
							SystemRoot.SceneManagerScript.sendMessage( SceneManager.eSendMessage.ChangeScene, define.eScenes.Decoration );
							Phase_ = ePhase.RESULT_END;
						}
					}
					else
					{
						Phase_ = ePhase.FORCE_STAGE_SELECT_NET_INIT;
					}
				}
				break;
			case ePhase.RESULT_KIDS_WAIT:
				// Kids skip stars and rank, so a touch goes straight to the item board.
				if ( InputManager.isTouch() && InputManager.Phase() == InputManager.ePhase.Ended )
				{
					getChildObject( (int)eObject.NEXT_BUTTON ).SetActive( false );
					ItemBoardInInit();
					SetActiveSnsButton( false );
					boardInTime_ = 0f;
					Phase_ = ePhase.RESULT_ITEM_IN;
				}
				break;
			case ePhase.RESULT_ITEM_IN:
				if ( ItemInProc() == true )
				{
					Phase_ = ePhase.RESULT_ITEM_COUNTUP;
				}
				break;
			case ePhase.RESULT_ITEM_COUNTUP:
				if ( ItemCountProc() == true )
				{
					getChildObject( (int)eObject.NEXT_BUTTON ).SetActive( true );
					// A bonus list means a second board follows after a touch. Without one the
					// flow goes directly to the final wait.
					if ( PuzzleGame.PuzzleResultSave.BonusItemList.Count > 0 )
					{
						Phase_ = ePhase.RESULT_ITEM_WAIT;
					}
					else
					{
						Phase_ = ePhase.RESULT_BONUS_WAIT;
					}
				}
				break;
			case ePhase.RESULT_ITEM_WAIT:
				if ( InputManager.isTouch() && InputManager.Phase() == InputManager.ePhase.Ended )
				{
					getChildObject( (int)eObject.NEXT_BUTTON ).SetActive( false );
					BonusItemBoardInInit();
					boardInTime_ = 0f;
					Phase_ = ePhase.RESULT_BONUS_ITEM_IN;
				}
				break;
			case ePhase.RESULT_BONUS_ITEM_IN:
				if ( ItemInProc() == true )
				{
					Phase_ = ePhase.RESULT_BONUS_ITEM_COUNTUP;
				}
				break;
			case ePhase.RESULT_BONUS_ITEM_COUNTUP:
				if ( ItemCountProc() == true )
				{
					getChildObject( (int)eObject.NEXT_BUTTON ).SetActive( true );
					Phase_ = ePhase.RESULT_BONUS_WAIT;
				}
				break;
			case ePhase.RESULT_BONUS_WAIT:
				if ( InputManager.isTouch() && InputManager.Phase() == InputManager.ePhase.Ended )
				{
					// Weekly play that went over the material cap shows a notice first.
					// WeekMaterialOverDialogWait resumes the tutorial phase on CLOSE.
					if( UserInfo.PlayMode == ePlayMode.Weekly )
					{
						if( PuzzleGame.PuzzleResultSave.WeekMaterialOver == false )
						{
							Phase_ = ePhase.RESULT_TUTORIAL_INIT;
						}
						else
						{
							string message = Message.Instance.getMessage( "puzzle", 8 );
							CreateCommonDialog( message );

							Phase_ = ePhase.WEEK_MATERIAL_OVER_MESSAGE;
						}
					}
					else
					{
						Phase_ = ePhase.RESULT_TUTORIAL_INIT;
					}
				}
				break;
			case ePhase.WEEK_MATERIAL_OVER_MESSAGE:
				WeekMaterialOverDialogWait();
				break;
			case ePhase.RESULT_TUTORIAL_INIT:
				// The get-material tutorial is requested only until HOME_OrderFurniture_01 has
				// been seen. The weekly-challenge world type then checks for a reward, and other
				// types go to RESULT_LOOP.
				if ( TutorialManager.IsSee( eTutorialLabel.HOME_OrderFurniture_01 ) == false )
				{
					TutorialManager.SetReqDialog( eTutorialLabel.RESULT_GetMaterial_01, false, false, true );
				}
				Phase_ = ePhase.RESULT_TUTORIAL_WAIT;
				break;
			case ePhase.RESULT_TUTORIAL_WAIT:
				if ( TutorialManager.IsExec() == false )
				{
					Phase_ = ( UserInfo.PlayWorldType == WorldInfo.eWorldType.WeeklyChallange ) ? ePhase.WEEKLY_CHALLENGE_GET_GEM : ePhase.RESULT_LOOP;
				}
				break;
			case ePhase.WEEKLY_CHALLENGE_GET_GEM:
				// Every link of the goal response is null-checked, and an empty reward list skips
				// the popup.
				if ( SystemRoot.Network_Ctrl_.paramReceivePuzzleGoal != null && SystemRoot.Network_Ctrl_.paramReceivePuzzleGoal.weekly_reward != null && SystemRoot.Network_Ctrl_.paramReceivePuzzleGoal.weekly_reward.list != null && SystemRoot.Network_Ctrl_.paramReceivePuzzleGoal.weekly_reward.list.Count > 0 )
				{
					OpenDialog_WeeklyChallengeReward( SystemRoot.Network_Ctrl_.paramReceivePuzzleGoal.weekly_reward.list );
					Phase_ = ePhase.WEEKLY_CHALLENGE_GET_GEM_WAIT;
				} else {
					Phase_ = ePhase.RESULT_LOOP;
				}
				break;
			case ePhase.WEEKLY_CHALLENGE_GET_GEM_WAIT:
				if ( IsFinished_Dialog_WeeklyChallengeReward() == true )
				{
					Phase_ = ePhase.RESULT_LOOP;
				}
				break;
			case ePhase.RESULT_LOOP:
				ResultLoopProc();
				break;
			case ePhase.SNS_LOOP:
				// Posting is reachable only after the posting buttons appear in the rank phases,
				// so closing the post window resumes at RESULT_RANK_END.
				if ( postWindow_.IsEnd() == true )
				{
					postWindow_.Close();
					Phase_ = ePhase.RESULT_RANK_END;
				}
				break;
			case ePhase.RESULT_ACHIEVE_IN:
				MissionAchieveInitialize();
				Phase_ = ePhase.RESULT_ACHIEVE_LOOP;
				break;
			case ePhase.RESULT_ACHIEVE_LOOP:
				if ( MissionAchieveProc() == true )
				{
					Common.Flag.Set(Common.eFlag.Achivement);
					if( TutorialManager.IsSee( eTutorialLabel.HOME_AllRelease_01 ) == false &&
						UserInfo.UnlockToolRank > 3 )
					{
						Phase_ = ePhase.RESULT_END;
						SystemRoot.SceneManagerScript.sendMessage( SceneManager.eSendMessage.ChangeScene, define.eScenes.Decoration );
					}
					else
					{
						Phase_ = ePhase.RESULT_REVIEW_IN;
					}
				}
				break;
			case ePhase.RESULT_REVIEW_IN:
				ReviewDialogInit();
				break;
			case ePhase.RESULT_REVIEW_LOOP:
				ReviewDialogLoop();
				break;
			case ePhase.RESULT_REVIEW_GIVE_NET_INIT:
				// Sends the review call, then opens the review URL once the network is idle.
				SystemRoot.Network_Ctrl_.PuzzleReview();
				Phase_ = ePhase.RESULT_REVIEW_GIVE_NET_WAIT;
				break;
			case ePhase.RESULT_REVIEW_GIVE_NET_WAIT:
				if ( SystemRoot.Network_Ctrl_.NetworkConnect_END() == true )
				{
					Phase_ = ePhase.RESULT_REVIEW_PAGE;
					ReviewPage();
				}
				break;
			case ePhase.RESULT_REVIEW_PAGE:
				Phase_ = ePhase.RESULT_SWITCH_FURNITURE_FRIEND;
				break;
			case ePhase.RESULT_RANKING:
				if (RankingEventResultProc() == true)
				{
					Phase_ = ePhase.RESULT_ACHIEVE_IN;
				}
				break;
			case ePhase.RESULT_GIFT:
				if (GiftEventResultProc() == true)
				{
					Phase_ = ePhase.RESULT_ACHIEVE_IN;
				}
				break;
			case ePhase.RESULT_SWITCH_FURNITURE_FRIEND:
				// Builds the follow-up candidates. Creating furniture is offered while below the
				// furniture cap and today's count is not exceeded. Applying for friends is offered
				// while below the friend cap under the same daily limit. Kids, Weekly and players
				// before HOME_AllRelease_01 get neither.
				RandomPhaseList_AfterReview.Clear();
				if (	TutorialManager.IsSee(eTutorialLabel.HOME_AllRelease_01) &&
						GameMode_ != ePlayMode.Kids &&
						GameMode_ != ePlayMode.Weekly )
				{
					if(	FurnitureDataMaker.Instance.CalcFurnitureNum() < UserInfo.FurnitureMaxNum &&
						UserInfo.IsTodayCountOver( UserInfo.eTodayCount.Result_CreateFurniture_No ) == false )
					{
						RandomPhaseList_AfterReview.Add(
							ePhase.RESULT_CREATEFURNITURE_INIT
							);
					}
					if(	UserInfo.FriendNum < UserInfo.FriendMaxNum &&
						UserInfo.IsTodayCountOver( UserInfo.eTodayCount.Result_ApplyFriend_No ) == false )
					{
						RandomPhaseList_AfterReview.Add(
							ePhase.RESULT_APPLYFRIEND_INIT
							);
					}
				}
				// リストからランダムに１つ抽選
				if( RandomPhaseList_AfterReview.Count > 0 )
				{
					// Random.Range with int arguments excludes the upper bound, so with two
					// candidates the index is 0 or 1.
					int rand = UnityEngine.Random.Range(0, RandomPhaseList_AfterReview.Count);
					Phase_ = RandomPhaseList_AfterReview[ rand ];
				}
				else
				{
					ContinueTop_.SetActive( true );
					Phase_ = ePhase.RESULT_NEXT_WINDOW_IN;
				}
				break;
			case ePhase.RESULT_CREATEFURNITURE_INIT:
				getChildObject( (int)eObject.CREATE_FURNITURE_ROOT ).SetActive( true );
				Phase_ = ePhase.RESULT_CREATEFURNITURE_WAIT;
				break;
			case ePhase.RESULT_CREATEFURNITURE_WAIT:	// かぐ作成
				// Removes its own candidate. If no furniture was created and the friend step is
				// still a candidate, that step is tried next. Otherwise the continue window
				// appears.
				if( Result_CreateFurniture.GetInst().IsEnd() == true )
				{
					getChildObject( (int)eObject.CREATE_FURNITURE_ROOT ).SetActive( false );
					RandomPhaseList_AfterReview.Remove( ePhase.RESULT_CREATEFURNITURE_INIT );

					// 家具作成せずに終了した場合
					if (	Result_CreateFurniture.GetInst().IsNoFurniture() == true &&
							RandomPhaseList_AfterReview.Contains( ePhase.RESULT_APPLYFRIEND_INIT ) == true )
					{
						Phase_ = ePhase.RESULT_APPLYFRIEND_INIT;
					}
					else
					{
						ContinueTop_.SetActive( true );
						Phase_ = ePhase.RESULT_NEXT_WINDOW_IN;
					}
				}
				break;
			case ePhase.RESULT_APPLYFRIEND_INIT:
				getChildObject( (int)eObject.APPLY_FRIEND_ROOT ).SetActive( true );
				Phase_ = ePhase.RESULT_APPLYFRIEND_WAIT;
				break;
			case ePhase.RESULT_APPLYFRIEND_WAIT:		// フレンド申請
				// The mirror of the furniture step. If no friend was recommended and furniture
				// creation remains, that runs next, so each step runs at most once.
				if( Result_FriendRecommend.GetInst().IsEnd() == true )
				{
					getChildObject( (int)eObject.APPLY_FRIEND_ROOT ).SetActive( false );
					RandomPhaseList_AfterReview.Remove( ePhase.RESULT_APPLYFRIEND_INIT );

					// フレンド申請せずに終了した場合
					if (	Result_FriendRecommend.GetInst().IsNoRecommend() == true &&
							RandomPhaseList_AfterReview.Contains( ePhase.RESULT_CREATEFURNITURE_INIT ) == true )
					{
						Phase_ = ePhase.RESULT_CREATEFURNITURE_INIT;
					}
					else
					{
						ContinueTop_.SetActive( true );
						Phase_ = ePhase.RESULT_NEXT_WINDOW_IN;
					}
				}
				break;
			case ePhase.RESULT_NEXT_WINDOW_IN:
				// Waits until the continue window's slide-in tween has disabled itself.
				if( ContinueTop_.transform.Find("ContinueWindow").GetComponent<TweenPosition>().enabled == false )
				{
					Phase_ = ePhase.RESULT_NEXT_LOOP;
				}
				break;
			// Idle states. Leaving them is driven by BtnCallback or OnClickTuffyExchange setting
			// Phase_.
			case ePhase.RESULT_NEXT_LOOP:
				break;
			case ePhase.RESULT_NEXT_WINDOW_OUT:
				break;
			case ePhase.FORCE_STAGE_SELECT_NET_INIT:
				SystemRoot.Network_Ctrl_.MapWorldInfo( UserInfo.PlayWorldType );
				Phase_ = ePhase.FORCE_STAGE_SELECT_NET_WAIT;
				break;
			// The result save is cleared only after the world-info refresh completes, then the
			// scene returns to stage select.
			case ePhase.FORCE_STAGE_SELECT_NET_WAIT:
				if ( SystemRoot.Network_Ctrl_.NetworkConnect_END() == true )
				{
					PuzzleGame.PuzzleResultSave.Clear();
					SystemRoot.SceneManagerScript.sendMessage( SceneManager.eSendMessage.ChangeScene, define.eScenes.StageSelect );
					Phase_ = ePhase.RESULT_END;
				}
				break;
			case ePhase.EVENT_END_DIALOG:
				EventDialogWait();
				break;
			case ePhase.RESULT_POINT_EXCHANGE:
				// PuzzleResult_PointExchangeDialog reports IsFinished itself, and the flow
				// continues to achievements.
				if (pointExchangeDialog.IsFinished)
				{
					Phase_ = ePhase.RESULT_ACHIEVE_IN;
				}
				break;
			case ePhase.RESULT_END:
				break;
			}

		}

		/// <summary>
		/// Updates the rank board from UserInfo.Exp. Value is the experience still needed for the
		/// next rank. When it reaches 0 or below, the rank goes up once and the overflow carries
		/// over. Rank 5 with rankexp 1000 and Exp 1030 gives Value -30, so Rank becomes 6, Exp
		/// becomes 30, and Value is recomputed against rank 6.
		/// </summary>
		void DrawRank()
		{
			int Value = ExpTbl_.list[UserInfo.Rank - 1].rankexp - UserInfo.Exp;
			if ( Value <= 0 )
			{
				UserInfo.Rank++;//ランクアップ
				//スタミナ全回復
				if ( UserInfo.Stamina < UserInfo.StaminaMax )
				{
					UserInfo.Stamina = UserInfo.StaminaMax;
				}
				UserInfo.Exp = Value * -1;
				Value = ExpTbl_.list[UserInfo.Rank - 1].rankexp - UserInfo.Exp;

				// ランクアップが発生したら、アニメーションを再生する。
				RankupAnm_.enabled = true;
				RankupAnm_.PlayForward();

				RankupTextAnm_.gameObject.SetActive( true );
				RankupTextAnm_.ResetToBeginning();
				RankupTextAnm_.PlayForward();

				RankupEffectA_.gameObject.SetActive( true );
				RankupEffectA_.ResetToBeginning();
				RankupEffectA_.PlayForward();

				RankupEffectS_.ResetToBeginning();
				RankupEffectS_.PlayForward();

				IsRanUp_ = true;

				RankAnmPhase_ = 1;
				RAnkWaitTime_ = 0.0f;

				SystemRoot.SoundManagerScript.SePlay( SoundManager.eSe.SCORE_UP, 1.0f );
			}
			// ランクアップした際のアニメーションを更新する。
			if ( RankupAnm_.enabled == false &&
				 RankAnmPhase_ == 1 )
			{
				RankupAnm_.PlayReverse();
				RankAnmPhase_ = 2;
			}
			else if ( RankupAnm_.enabled == false &&
					  RankAnmPhase_ == 2 )
			{
				RankupEffectA_.gameObject.SetActive( false );
				RankupEffectS_.gameObject.SetActive( false );
				RankAnmPhase_ = 3;
			}
			else if ( RankAnmPhase_ == 3 )
			{
				RAnkWaitTime_ += Time.deltaTime;
				if ( RAnkWaitTime_ >= 1.0f )
				{
					RankupTextAnm_.gameObject.SetActive( false );
					RAnkWaitTime_ = 0.0f;
					RankAnmPhase_ = 0;
				}
			}
			// アニメーションの処理ここまで。
			RankNext_.text = string.Format( "{0:#,0}", Value );
			RankValue_.text = UserInfo.Rank.ToString();
			RankupText_.text = UserInfo.Rank.ToString();

			// The gauge shows the fraction of the current rank's requirement. Exp 30 of 1200 fills
			// 0.025.
			RankGauge_.fillAmount = (float)UserInfo.Exp / (float)ExpTbl_.list[UserInfo.Rank - 1].rankexp;
		}

		/// <summary>
		/// Dispatches the per-frame item count by mode. Normal, Event and any other unlisted mode
		/// share NormalGameCountProc.
		/// </summary>
		bool ItemCountProc()
		{
			switch ( GameMode_ )
			{
			case ePlayMode.Kids:
				return KidsGameCountProc();
			case ePlayMode.Weekly:
				return WeekGameCountProc();
			case ePlayMode.Normal:
			case ePlayMode.Event:
			default:
				return NormalGameCountProc();
			}
		}

		/// <summary>
		/// One counting frame for the main board or the bonus board, chosen by Phase_. A released
		/// touch finishes everything at once. Otherwise CountItem's result is not used, so
		/// completion depends on gold and gacha points (main) or bonus gold (bonus).
		/// </summary>
		bool NormalGameCountProc()
		{
			bool bEnd = true;
			List<ItemInfo> itemList = ( Phase_ == ePhase.RESULT_ITEM_COUNTUP ) ? GetItemList_ : GetBonusItemList_;
			List<ItemInfo> posItemList = PossetionItemList_;
			if ( InputManager.isTouch() && InputManager.Phase() == InputManager.ePhase.Ended )
			{
				CountItem_Touch( itemList, posItemList );//Itemの処理
				CountPoint_Touch();//ポイントの処理
				return true;
			}
			CountItem( itemList, posItemList );//Itemの処理

			if ( Phase_ == ePhase.RESULT_ITEM_COUNTUP )
			{
				if ( CountGold() == false )
				{
					bEnd = false;
				}
				if ( CountGachaP() == false )
				{
					bEnd = false;
				}
			}
			else
			{
				if ( CountBonusGold() == false )
				{
					bEnd = false;
				}
			}
			return bEnd;
		}

		/// <summary>
		/// Kids count only items, and completion depends on CountItem alone.
		/// </summary>
		bool KidsGameCountProc()
		{
			bool bEnd = true;
			if ( InputManager.isTouch() && InputManager.Phase() == InputManager.ePhase.Ended )
			{
				CountItem_Touch( GetItemList_, PossetionItemList_ );//Itemの処理
				return true;
			}
			if ( CountItem( GetItemList_, PossetionItemList_ ) == false )
			{
				bEnd = false;
			}
			return bEnd;
		}
		/// <summary>
		/// The same steps as NormalGameCountProc, applied to the Weekly labels resolved in
		/// initialize.
		/// </summary>
		bool WeekGameCountProc()
		{
			bool bEnd = true;
			List<ItemInfo> itemList = ( Phase_ == ePhase.RESULT_ITEM_COUNTUP ) ? GetItemList_ : GetBonusItemList_;
			List<ItemInfo> posItemList = PossetionItemList_;
			if ( InputManager.isTouch() && InputManager.Phase() == InputManager.ePhase.Ended )
			{
				CountItem_Touch( itemList, posItemList );//Itemの処理
				CountPoint_Touch();//ポイントの処理
				return true;
			}
			CountItem( itemList, posItemList );//Itemの処理

			if ( Phase_ == ePhase.RESULT_ITEM_COUNTUP )
			{
				if ( CountGold() == false )
				{
					bEnd = false;
				}
				if ( CountGachaP() == false )
				{
					bEnd = false;
				}
			}
			else
			{
				if ( CountBonusGold() == false )
				{
					bEnd = false;
				}
			}
			return bEnd;
		}

		/// <summary>
		/// Moves each remaining gained count into the owned icon at the same index in one step, and
		/// stops its count-up effect.
		/// </summary>
		private void CountItem_Touch( List<ItemInfo> itemList, List<ItemInfo> posItemList )
		{
			for ( int i = 0; i < itemList.Count; i++ )
			{
				if ( itemList[i].Num_ > 0 )
				{
					int num = itemList[i].Num_;
					itemList[i].CalcNum( -1 * num );
					posItemList[i].CalcNum( num );
					posItemList[i].CountupStop();
				}
			}
		}

		/// <summary>
		/// Flushes gold, or bonus gold in the bonus phase, into UserInfo.Gold. The main phase also
		/// flushes gacha points, capping the displayed total at GameCommon.GACHA_P_MAX.
		/// </summary>
		private void CountPoint_Touch()
		{
			if ( Phase_ == ePhase.RESULT_ITEM_COUNTUP )
			{
				//ゴールドの処理
				UserInfo.Gold += PuzzleGame.PuzzleResultSave.Gold;
				PuzzleGame.PuzzleResultSave.Gold = 0;
				GetGoldLabel_.text = string.Format( "{0:#,0}", PuzzleGame.PuzzleResultSave.Gold );
				PossetionGoldLabel_.text = string.Format( "{0:#,0}", UserInfo.Gold_Disp );
				//ガチャポイントの処理
				GachaP_Display_ += GetGachaPoint_;
				GetGachaPoint_ = 0;
				GetGachaLabel_.text = string.Format( "{0:#,0}", GetGachaPoint_ );
				PossetionGachaLabel_.text = string.Format( "{0:#,0}", Mathf.Min( GachaP_Display_, GameCommon.GACHA_P_MAX ) );
			}
			else
			{
				//ゴールドの処理
				UserInfo.Gold += PuzzleGame.PuzzleResultSave.BonusGold;
				PuzzleGame.PuzzleResultSave.BonusGold = 0;
				GetBonusGoldLabel_.text = string.Format( "{0:#,0}", PuzzleGame.PuzzleResultSave.BonusGold );
				PossetionGoldLabel_.text = string.Format( "{0:#,0}", UserInfo.Gold_Disp ); 
			}
		}

		/// <summary>
		/// Moves one unit per item per frame. It returns false while any item still had units and
		/// true once all are empty.
		/// </summary>
		private bool CountItem( List<ItemInfo> itemList, List<ItemInfo> posItemList )
		{
			bool bEnd = true;
			for ( int i = 0; i < itemList.Count; i++ )
			{
				if ( itemList[i].Num_ > 0 )
				{
					itemList[i].CalcNum( -1 );
					posItemList[i].CalcNum( 1 );
					posItemList[i].CountupProduction();
					bEnd = false;
				}
				else
				{
					posItemList[i].CountupStop();
				}
			}
			return bEnd;
		}

		/// <summary>
		/// Moves gold in steps sized by what remains: 1111 at 10000 or more, 111 at 1000 or more,
		/// 11 at 100 or more, otherwise 1. 12,345 runs 11,234, 10,123, 9,012 and then falls by 111
		/// per frame. No step exceeds the remainder, so it reaches exactly 0.
		/// </summary>
		private bool CountGold()
		{
			bool isEnd = true;
			if ( PuzzleGame.PuzzleResultSave.Gold > 0 )
			{
				int current = 0;
				if ( PuzzleGame.PuzzleResultSave.Gold >= 10000 )
				{
					current = 1111;
				}
				else if ( PuzzleGame.PuzzleResultSave.Gold >= 1000 )
				{
					current = 111;
				}
				else if ( PuzzleGame.PuzzleResultSave.Gold >= 100 )
				{
					current = 11;
				}
				else
				{
					current = 1;
				}
				
				PuzzleGame.PuzzleResultSave.Gold -= current;
				UserInfo.Gold += current;
				GetGoldLabel_.text = string.Format( "{0:#,0}", PuzzleGame.PuzzleResultSave.Gold );
				PossetionGoldLabel_.text = string.Format( "{0:#,0}", UserInfo.Gold_Disp );
				isEnd = false;
			}
			return isEnd;
		}

		/// <summary>
		/// Weekly counts the owned pickel entries whose master name equals the item kind. Other
		/// modes read ItemMaterialList at the item's database id once that id is found in
		/// ItemMaterialDatabase. An unknown item gives 0.
		/// </summary>
		private int GetPossetionItemNum( ItemInfo item )
		{
			int num = 0;
			if ( GameMode_ == ePlayMode.Weekly )
			{
				List<UserPickel> list = UserInfo.getPickel();
				for ( int i = 0; i < list.Count; i++ )
				{
					string pickle_name = list[i].MasterData.name;
					if ( pickle_name == item.Kind_ )
					{
						num++;
					}
				}
			}
			else
			{
				for ( int i = 0; i < Common.ItemMaterialDatabase.Length; i++ )
				{
					int databaseId = Common.ItemMaterialDatabase[i].id;
					if ( databaseId == item.DatabaseId_ )
					{
						num = UserInfo.ItemMaterialList[databaseId].Num;
						return num;
					}
				}
			}
			return num;
		}
		/// <summary>
		/// Writes a new owned material count. It does nothing for Weekly, whose owned counts come
		/// from the pickel list.
		/// </summary>
		private void SetPossetionItemNum( ItemInfo item, int num )
		{
			if ( GameMode_ != ePlayMode.Weekly )
			{
				for ( int i = 0; i < Common.ItemMaterialDatabase.Length; i++ )
				{
					int databaseId = Common.ItemMaterialDatabase[i].id;
					if ( databaseId == item.DatabaseId_ )
					{
						UserInfo.ItemMaterialList[databaseId].Num = num;
					}
				}
			}
		}

		/// <summary>
		/// Only Weekly counts anything, matching names in getPickelMaterial. Every other mode
		/// returns 0.
		/// </summary>
		private int GetPossetionItemNum( string item )
		{
			int num = 0;
			switch( GameMode_ )
			{
			case ePlayMode.Normal:
			case ePlayMode.Event:
				break;
			case ePlayMode.Weekly:
				List<UserPickel> list = UserInfo.getPickelMaterial();
				for ( int i = 0; i < list.Count; i++ )
				{
					string pickle_name = list[i].MasterData.name;
					if ( pickle_name == item )
					{
						num++;
					}
				}
				break;
			}
			return num;
		}
		
		/// <summary>
		/// One gacha point per frame. The displayed total is not capped here, unlike the touch
		/// flush.
		/// </summary>
		private bool CountGachaP()
		{
			bool isEnd = true;
			if ( GetGachaPoint_ > 0 )
			{
				GetGachaPoint_--;
				GachaP_Display_++;
				GetGachaLabel_.text = string.Format( "{0:#,0}", GetGachaPoint_ );
				PossetionGachaLabel_.text = string.Format( "{0:#,0}", GachaP_Display_ );
				isEnd = false;
			}
			return isEnd;
		}

		/// <summary>
		/// Same step sizes as CountGold, drawing on BonusGold.
		/// </summary>
		bool CountBonusGold()
		{
			bool isEnd = true;
			if ( PuzzleGame.PuzzleResultSave.BonusGold > 0 )
			{
				int current = 0;
				if ( PuzzleGame.PuzzleResultSave.BonusGold >= 10000 )
				{
					current = 1111;
				}
				else if ( PuzzleGame.PuzzleResultSave.BonusGold >= 1000 )
				{
					current = 111;
				}
				else if ( PuzzleGame.PuzzleResultSave.BonusGold >= 100 )
				{
					current = 11;
				}
				else
				{
					current = 1;
				}

				PuzzleGame.PuzzleResultSave.BonusGold -= current;
				UserInfo.Gold += current;
				GetBonusGoldLabel_.text = string.Format( "{0:#,0}", PuzzleGame.PuzzleResultSave.BonusGold );
				PossetionGoldLabel_.text = string.Format( "{0:#,0}", UserInfo.Gold_Disp );
				isEnd = false;
			}
			return isEnd;
		}

		/// <summary>
		/// Reports true once 1.3 s of frame time have passed since boardInTime_ was reset.
		/// </summary>
		bool ItemInProc()
		{
			boardInTime_ += Time.deltaTime;
			if ( boardInTime_ >= 1.3f )
			{
				return true;
			}
			return false;
		}

		/// <summary>
		/// Shows the item root and exactly one board. Weekly shows its gacha bars only in the
		/// weekly-challenge world type and sets the gacha points to count. Kids worlds and
		/// everything else get their own boards. A positive MaterialUp campaign rate adds the
		/// banner.
		/// </summary>
		private void ItemBoardInInit()
		{
			getChildObject( (int)eObject.RESULT_ITEM ).SetActive( true );
			getChildObject( (int)eObject.NORMAL_ITEM_BOARD ).SetActive( false );
			getChildObject( (int)eObject.KIDS_ITEM_BOARD ).SetActive( false );
			getChildObject( (int)eObject.WEEK_ITEM_BOARD ).SetActive( false );
			getChildObject( (int)eObject.NORMAL_BONUS_ITEM_BOARD ).SetActive( false );
			if ( UserInfo.PlayMode == ePlayMode.Weekly )
			{
				GameObject item_board = getChildObject( (int)eObject.WEEK_ITEM_BOARD );
				item_board.SetActive( true );

				Transform item_get_gacha_bar_tr = null;
				item_get_gacha_bar_tr = item_board.transform.FindChild( "Label_gacha_get_bar" );
				if ( item_get_gacha_bar_tr != null )
				{
					item_get_gacha_bar_tr.gameObject.SetActive( ( UserInfo.PlayWorldType == WorldInfo.eWorldType.WeeklyChallange ) );
				}
				item_get_gacha_bar_tr = item_board.transform.FindChild( "Label_gacha_get_max_bar" );
				if ( item_get_gacha_bar_tr != null )
				{
					item_get_gacha_bar_tr.gameObject.SetActive( ( UserInfo.PlayWorldType == WorldInfo.eWorldType.WeeklyChallange ) );
				}

				GetGachaPoint_ = UserInfo.GachaP - PuzzleGame.PuzzleResultSave.GachaPoint;
				GetGachaLabel_.text = string.Format( "{0:#,0}", GetGachaPoint_ );
			}
			else if ( UserInfo.PlayWorldType == WorldInfo.eWorldType.Kids )
			{
				getChildObject( (int)eObject.KIDS_ITEM_BOARD ).SetActive( true );
			}
			else
			{
				getChildObject( (int)eObject.NORMAL_ITEM_BOARD ).SetActive( true );
			}

			{
				var campaignRate = EventListMng.GetCampaignRate(
					eCampaignKind.MaterialUp, UserInfo.PlayWorldType, UserInfo.PlayWorld, UserInfo.PlayStage, UserInfo.PlayEvent );
				if ( campaignRate > 0f )
				{
					getChildObject( (int)eObject.CAMPAIGN_MATERIAL ).SetActive( true );
					getChildObject( (int)eObject.CAMPAIGN_MATERIAL_LABEL ).GetComponent<UILabel>().text =
						Message.Instance.getMessage( "common", 48 );
				}
			}
		}

		/// <summary>
		/// Normal and Event rewind the bonus board's tweens so it slides in each time it opens.
		/// Other modes show the week bonus board as is.
		/// </summary>
		private void BonusItemBoardInInit()
		{
			if ( UserInfo.PlayMode == ePlayMode.Normal ||
				 UserInfo.PlayMode == ePlayMode.Event )
			{
				getChildObject( (int)eObject.NORMAL_BONUS_ITEM_BOARD ).SetActive( true );
				UITweener[] tweens = getChildObject( (int)eObject.NORMAL_BONUS_ITEM_BOARD ).GetComponents<UITweener>();
				foreach ( UITweener tween in tweens )
				{
					tween.ResetToBeginning();
				}
			}
			else
			{
				getChildObject( (int)eObject.WEEK_BONUS_ITEM_BOARD ).SetActive( true );
			}
		}

		/// <summary>
		/// Lights stars against StarScore_ and elapsed time, using half, three quarters and the
		/// full score at 0, 0.4 and 0.8 s. With StarScore_ 10000 and a score of 8000, two stars
		/// light. The extra stars are checked from 1.2 s, and the method returns true at 1.6 s.
		/// </summary>
		bool StarProc()
		{
			if ( InputManager.isTouch() && InputManager.Phase() == InputManager.ePhase.Ended )
			{
				StarDeray_ = 1.6f;
			}

			StarDeray_ += Time.deltaTime;
			if ( ( ScoreCount_ >= StarScore_ * 0.5f ) &&
				( StarDeray_ >= 0 ) &&
				 ( StarNum_ < 1 ) )
			{
				getChildObject( (int)eObject.STAR_L ).SetActive( true );
				StarNum_ = 1;
			}
			if ( ( ScoreCount_ >= StarScore_ * 0.75f ) &&
				( StarDeray_ >= 0.4f ) &&
				 ( StarNum_ < 2 ) )
			{
				getChildObject( (int)eObject.STAR_C ).SetActive( true );
				StarNum_ = 2;
			}
			if ( ( ScoreCount_ >= StarScore_ ) &&
				( StarDeray_ >= 0.8f ) &&
				 ( StarNum_ < 3 ) )
			{
				getChildObject( (int)eObject.STAR_R ).SetActive( true );
				StarNum_ = 3;
			}
			if ( ( ScoreCount_ >= StarScore_ ) &&
				( StarDeray_ >= 1.2f ) &&
				 ( StarNum_ < 4 ) )
			{
				SetExStar( true );
			}

			// The gacha label is refreshed every frame of the star phase from the difference
			// between current and saved gacha points.
			GetGachaPoint_ = UserInfo.GachaP - PuzzleGame.PuzzleResultSave.GachaPoint;
			GetGachaLabel_.text = string.Format( "{0:#,0}", GetGachaPoint_ );

			return ( StarDeray_ >= 1.6f );
		}

		/// <summary>
		/// Advances current toward max by one step and returns true when they are equal. The step
		/// is max/100, or max/10 if that is 0, or 1. max 2345 steps by 23 and takes 102 frames. max
		/// 57 steps by 5. max 0 is done at once. Kids worlds return true without updating the
		/// label.
		/// </summary>
		bool ScoreCountUp( ScoreLabel label, ref int current, int max )
		{
			if ( UserInfo.PlayWorldType == WorldInfo.eWorldType.Kids )
			{
				return true;
			}
			if ( InputManager.isTouch() && InputManager.Phase() == InputManager.ePhase.Ended )
			{
				Skip_ = true;
			}
			if ( Skip_ == false )
			{
				int sub = 0;
				sub = ( max / 100 );
				if ( sub == 0 )
				{
					sub = ( max / 10 );
				}
				if ( sub == 0 )
				{
					sub = 1;
				}
				if ( current < max )
				{
					current = current + sub;
				}
				if ( current > max )
				{
					current = max;
				}
			}
			else
			{
				Skip_ = false;
				current = max;
			}

			label.SetNum( current );

			return ( current == max );
		}

		/// <summary>
		/// Only the first reward of the list is shown, with present_id cast to a goods type.
		/// </summary>
		private void OpenDialog_WeeklyChallengeReward( List<apiData_WeeklyReward_List> rewardList )
		{
			if ( rewardList.Count > 0 && rewardList[0] != null )
			{
				RewardPopup_.gameObject.SetActive( true );
				RewardPopup_.Init( Message.Instance.getMessage( "result", 3 ), (GameCommon.eGoodType)rewardList[0].present_id, rewardList[0].param_id, rewardList[0].present_num );
			}
		}

		/// <summary>
		/// The popup counts as finished when its GameObject has been deactivated.
		/// </summary>
		private bool IsFinished_Dialog_WeeklyChallengeReward()
		{
			return !RewardPopup_.gameObject.activeSelf;
		}

		/// <summary>
		/// Picks the path after the item boards, first match wins. Before
		/// HOME_ReturnFromCombine_01: go to Decoration. Before HOME_AllRelease_01 with unlock rank
		/// above 3: achievements. Ranking world at unlock rank 4 or more: ranking panel, starting
		/// from the company check. A non-event world: achievements. Otherwise the event kind
		/// decides.
		/// </summary>
		private void ResultLoopProc()
		{
			if ( TutorialManager.IsSee( eTutorialLabel.HOME_ReturnFromCombine_01 ) == false )
			{
				// Sends the scene change without changing Phase_.
				PuzzleDataClear();
				SystemRoot.SceneManagerScript.sendMessage( SceneManager.eSendMessage.ChangeScene, define.eScenes.Decoration );
			}
			else if ( TutorialManager.IsSee( eTutorialLabel.HOME_AllRelease_01 ) == false && UserInfo.UnlockToolRank > 3 )
			{
				PuzzleDataClear();
				Phase_ = ePhase.RESULT_ACHIEVE_IN;
			}
			else if ( UserInfo.UnlockToolRank >= 4 && EventListMng.IsRankingWorld( UserInfo.PlayWorld, UserInfo.PlayWorldType, UserInfo.PlayEvent ) == true )
			{
				Phase_ = ePhase.RESULT_RANKING;
				EventPhase_ = eEventPhase.eCompanyInit;
			}
			else if ( UserInfo.PlayWorldType != WorldInfo.eWorldType.Event )
			{
				Phase_ = ePhase.RESULT_ACHIEVE_IN;
			}
			else
			{
				EventInfo info = EventListMng.GetEventInfo_WorldID( UserInfo.PlayWorld, UserInfo.PlayEvent );
				if ( info == null )
				{
					Phase_ = ePhase.RESULT_ACHIEVE_IN;
				}
				else
				{
					switch ( info.EventKind )
					{
					case eEventKind.GiftExchangeRanking:
					case eEventKind.GiftExchange:
						Phase_ = ePhase.RESULT_GIFT;
						EventPhase_ = eEventPhase.eInit;
						break;
					case eEventKind.PointExchange:
						// Point exchange needs the panel and the event info from the goal
						// response. It hides the item boards and passes the stage ratio as a
						// fraction, so rp_ratio 150 becomes 1.5. Without those it falls back to
						// achievements.
						if ( pointExchangeDialog != null &&
							 SystemRoot.Network_Ctrl_.paramReceivePuzzleGoal != null &&
							 SystemRoot.Network_Ctrl_.paramReceivePuzzleGoal.event_info != null )
						{
							apiData_Event eventInfo = SystemRoot.Network_Ctrl_.paramReceivePuzzleGoal.event_info;
							getChildObject( (int)eObject.NORMAL_ITEM_BOARD ).SetActive( false );
							getChildObject( (int)eObject.NORMAL_BONUS_ITEM_BOARD ).SetActive( false );
							getChildObject( (int)eObject.KIDS_ITEM_BOARD ).SetActive( false );
							getChildObject( (int)eObject.WEEK_ITEM_BOARD ).SetActive( false );
							Phase_ = ePhase.RESULT_POINT_EXCHANGE;
							pointExchangeDialog.StartDialog( info, PuzzleGame.PuzzleResultSave.Score,
								eventInfo.total_event_trade_point, eventInfo.get_event_trade_point, eventInfo.get_event_trade_point_boost,
								PuzzleGame.PuzzleResultSave.BonusEventPointRaito,
								( StageDataBase_ != null ) ? StageDataBase_.rp_ratio / 100f : 0f,
								getChildObject( (int)eObject.NEXT_BUTTON ) );
						}
						else
						{
							Phase_ = ePhase.RESULT_ACHIEVE_IN;
						}
						break;
					default:
						Phase_ = ePhase.RESULT_ACHIEVE_IN;
						break;
					}
				}
			}
		}
		
		/// <summary>
		/// Builds the gained-item row for initType 0 (main) or 1 (bonus), and for the main row also
		/// the owned row. It then recurses once with initType 1 if a bonus list exists. Rows are
		/// centred by looking up an x offset from the number of icons placed.
		/// </summary>
		void CreateNomalItemList( GameObject itemOrg, int initType )
		{
			ChangeLayer( itemOrg, "Cockpit" );
			if ( initType == 0 )
			{
				GetItemList_ = new List<ItemInfo>();
				PossetionItemList_ = new List<ItemInfo>();
			}
			else
			{
				GetBonusItemList_ = new List<ItemInfo>();
			}
			
			List<ItemInfo> itemList = ( initType == 0 ) ? GetItemList_ : GetBonusItemList_;
			List<ItemInfo> posItemList = PossetionItemList_;

			int getItemTopN = ( initType == 0 ) ? (int)eObject.GET_ITEM_TOP_N : (int)eObject.GET_BONUS_ITEM_TOP_N;
			int getItemTopHN = ( initType == 0 ) ? (int)eObject.GET_ITEM_TOP_HN : (int)eObject.GET_BONUS_ITEM_TOP_HN;
			int getItemTopR = ( initType == 0 ) ? (int)eObject.GET_ITEM_TOP_R : (int)eObject.GET_BONUS_ITEM_TOP_R;
			int getItemTopSR = ( initType == 0 ) ? (int)eObject.GET_ITEM_TOP_SR : (int)eObject.GET_BONUS_ITEM_TOP_SR;

			int posItemTopN = (int)eObject.POSSETION_ITEM_TOP_N;
			int posItemTopHN = (int)eObject.POSSETION_ITEM_TOP_HN;
			int posItemTopR = (int)eObject.POSSETION_ITEM_TOP_R;
			int posItemTopSR = (int)eObject.POSSETION_ITEM_TOP_SR;

			float NOffset = 86;
			float HNOffset = 86;
			float ROffset = 86;
			float SROffset = 120;

			float iconOffsetY = 18;
			float iconScale = 1.4f;
			float costOffsetY = 24;
			float costScale = 1.6f;

			int iconBoardDepth = ( initType == 0 ) ? getChildObject( (int)eObject.NORMAL_ITEM_BOARD ).GetComponent<UISprite>().depth : getChildObject( (int)eObject.NORMAL_BONUS_ITEM_BOARD ).GetComponent<UISprite>().depth;
				
			int mode = 0;
			// ノーマル
			{
				Database.PeriodList periodList = MasterData.Period.Find( StageDataBase_.period_id );
				int Bit = 0;
				// The local named Bit is bound to SetItemName's n and counts the icons, while NNum
				// is bound to bit and holds the colour mask. So mode = Bit is the number of
				// distinct colours. Colours 1, 3, 1 give mask 0b1010, two icons and an x offset of
				// -42.
				int NNum = 0;
				for ( int i = 0; i < periodList.list.Count; i++ )
				{
					Database.ColorInfoSet list = MasterData.Color.Find( periodList.list[i].color );
					for ( int j = 0; j < list.list.Count; j++ )
					{
						SetItemName( itemOrg, getItemTopN, NOffset, list.list[j].color, "n", ref NNum, ref Bit, initType, iconBoardDepth );
					}
					mode = Bit;
				}
				float[] NneOffsetX = { 0, 0, -42, -86, -128, -170 };

				Vector3 pos = getChildObject( getItemTopN ).transform.localPosition;
				pos.x = NneOffsetX[mode];
				getChildObject( getItemTopN ).transform.localPosition = pos;
			}
			// ハードノーマル
			{
				Database.PeriodList periodList = MasterData.Period.Find( StageDataBase_.period_id );
				int Bit = 0;
				int HNNum = 0;
				for ( int i = 0; i < periodList.list.Count; i++ )
				{
					Database.ColorInfoSet list = MasterData.Color.Find( periodList.list[i].color );
					for ( int j = 0; j < list.list.Count; j++ )
					{
						SetItemName( itemOrg, getItemTopHN, HNOffset, list.list[j].color, "hn", ref HNNum, ref Bit, initType, iconBoardDepth );
					}
					mode = Bit;
				}
				float[] HNneOffsetX = { 0, 0, -42, -86, -128, -170 };

				Vector3 pos = getChildObject( getItemTopHN ).transform.localPosition;
				pos.x = HNneOffsetX[mode];
				getChildObject( getItemTopHN ).transform.localPosition = pos;
			}
			// レア
			{
				int RNum = 0;
				for ( int i = 0; i < PuzzleGame.PuzzleResultSave.ItemList.Count; i++ )
				{
					// Index 3 of the kind string separates the tiers built as "it_" + tier + "0" +
					// colour. "it_r01" has 'r' there, while "it_sr01" and "it_hn02" start their
					// tier with 's' and 'h'. So this test matches only rare, and the next section
					// tests two characters for "sr".
					if ( PuzzleGame.PuzzleResultSave.ItemList[i].Kind.Substring( 3, 1 ) == "r" )
					{
						GameObject itemObj = UnityEngine.Object.Instantiate( itemOrg ) as GameObject;
						itemObj.transform.parent = getChildObject( getItemTopR ).transform;
						itemObj.transform.localScale = Vector3.one;
						itemObj.transform.localRotation = Quaternion.Euler( 0f, 0f, 0f );
						itemObj.SetActive( true );
						Vector3 pos = Vector3.zero;
						pos.x += RNum * ROffset;
						itemObj.transform.localPosition = pos;

						string kind = PuzzleGame.PuzzleResultSave.ItemList[i].Kind;
						SetItemNum( itemObj, kind, initType, iconBoardDepth );
						RNum++;
					}
					// mode ends as the rare count, or keeps the hard-normal count if ItemList is
					// empty. The super-rare row reads it to shift right when anything precedes it.
					mode = RNum;
				}
				Vector3 pos2 = getChildObject( getItemTopR ).transform.localPosition;
				pos2.x = -116;
				getChildObject( getItemTopR ).transform.localPosition = pos2;
			}
			// スーパーレア
			{
				// Only the first super-rare entry gets an icon.
				for ( int i = 0; i < PuzzleGame.PuzzleResultSave.ItemList.Count; i++ )
				{
					if ( PuzzleGame.PuzzleResultSave.ItemList[i].Kind.Substring( 3, 2 ) == "sr" )
					{
						GameObject itemObj = UnityEngine.Object.Instantiate( itemOrg ) as GameObject;
						itemObj.transform.parent = getChildObject( getItemTopSR ).transform;
						itemObj.transform.localScale = Vector3.one;
						itemObj.transform.localPosition = Vector3.zero;
						itemObj.transform.localRotation = Quaternion.Euler( 0f, 0f, 0f );
						itemObj.SetActive( true );

						string kind = PuzzleGame.PuzzleResultSave.ItemList[i].Kind;
						SetItemNum( itemObj, kind, initType, iconBoardDepth );
						break;
					}
				}

				Vector3 pos = getChildObject( getItemTopSR ).transform.localPosition;
				pos.x = ( mode == 0 ) ? 0 : 140;
				getChildObject( getItemTopSR ).transform.localPosition = pos;
			}

			// 所持アイテムを表示する
			if ( initType == 0 )
			{
				{
					int PosNNum = 0;
					int place = 0;
					for ( int i = 0; i < itemList.Count; i++ )
					{
						// Walks the gained list in the order it was built (normal, hard normal,
						// rare, super rare). Appending owned icons in that same order keeps
						// PossetionItemList_[i] paired with GetItemList_[i] for CountItem.
						if ( itemList[i].Kind_.Substring( 3, 1 ) == "n" )
						{
							int possetionItemNum = GetPossetionItemNum( itemList[i] );
							string iconName = GetPossetionItemImage( itemList[i] );
							GameObject itemObj = UnityEngine.Object.Instantiate( itemOrg ) as GameObject;
							itemObj.transform.parent = getChildObject( posItemTopN ).transform;
							itemObj.transform.localScale = Vector3.one;
							itemObj.transform.localRotation = Quaternion.Euler( 0f, 0f, 0f );
							itemObj.SetActive( true );
							Vector3 pos = Vector3.zero;
							pos.x += PosNNum * NOffset;
							itemObj.transform.localPosition = pos;
							ItemInfo posItem = new ItemInfo( itemObj, ItemAtlas_, possetionItemNum, iconName, iconBoardDepth );
							pos = Vector3.zero;
							pos.y += iconOffsetY;
							posItem.ImageObject.transform.localPosition = pos;
							pos = Vector3.one * iconScale;
							posItem.ImageObject.transform.localScale = pos;
							posItemList.Add( posItem );
							// The stored material count is raised to owned plus gained here, when
							// the board is built. The count-up that follows only animates the
							// display from the old value.
							SetPossetionItemNum( itemList[i], possetionItemNum + itemList[i].Num_ );
							PosNNum++;
						}
						place = PosNNum;
					}
					float[] posneOffsetX = { 0, 0, -42, -86, -128, -170 };

					Vector3 pos2 = getChildObject( posItemTopN ).transform.localPosition;
					pos2.x = posneOffsetX[place];
					getChildObject( posItemTopN ).transform.localPosition = pos2;
				}
				{
					int PosNNum = 0;
					int place = 0;
					for ( int i = 0; i < itemList.Count; i++ )
					{
						if ( itemList[i].Kind_.Substring( 3, 2 ) == "hn" )
						{
							int possetionItemNum = GetPossetionItemNum( itemList[i] );
							string iconName = GetPossetionItemImage( itemList[i] );
							GameObject itemObj = UnityEngine.Object.Instantiate( itemOrg ) as GameObject;
							itemObj.transform.parent = getChildObject( posItemTopHN ).transform;
							itemObj.transform.localScale = Vector3.one;
							itemObj.transform.localRotation = Quaternion.Euler( 0f, 0f, 0f );
							itemObj.SetActive( true );
							Vector3 pos = Vector3.zero;
							pos.x += PosNNum * HNOffset;
							itemObj.transform.localPosition = pos;
							ItemInfo posItem = new ItemInfo( itemObj, ItemAtlas_, possetionItemNum, iconName, iconBoardDepth );
							pos = Vector3.zero;
							pos.y += iconOffsetY;
							posItem.ImageObject.transform.localPosition = pos;
							pos = Vector3.one * iconScale;
							posItem.ImageObject.transform.localScale = pos;
							posItemList.Add( posItem );
							SetPossetionItemNum( itemList[i], possetionItemNum + itemList[i].Num_ );
							PosNNum++;
						}
						place = PosNNum;
					}
					float[] posneOffsetX = { 0, 0, -42, -86, -128, -170 };

					Vector3 pos2 = getChildObject( posItemTopHN ).transform.localPosition;
					pos2.x = posneOffsetX[place];
					getChildObject( posItemTopHN ).transform.localPosition = pos2;
				}
				{
					int PosRNum = 0;
					int place = 0;
					for ( int i = 0; i < PuzzleGame.PuzzleResultSave.ItemList.Count; i++ )
					{
						if ( PuzzleGame.PuzzleResultSave.ItemList[i].Kind.Substring( 3, 1 ) == "r" )
						{
							GameObject itemObj = UnityEngine.Object.Instantiate( itemOrg ) as GameObject;
							itemObj.transform.parent = getChildObject( posItemTopR ).transform;
							itemObj.transform.localScale = Vector3.one;
							itemObj.transform.localRotation = Quaternion.Euler( 0f, 0f, 0f );
							itemObj.SetActive( true );
							Vector3 pos = Vector3.zero;
							pos.x += PosRNum * SROffset;
							itemObj.transform.localPosition = pos;
							// Rare and super-rare entries follow the normal and hard-normal ones
							// in the gained list. The next unpaired gained entry is therefore the
							// one at posItemList.Count.
							int possetionItemNum = GetPossetionItemNum( itemList[posItemList.Count] );
							string iconName = GetPossetionItemImage( itemList[posItemList.Count] );
							ItemInfo posItem = new ItemInfo( itemObj, ItemAtlas_, possetionItemNum, iconName, iconBoardDepth );
							pos = Vector3.zero;
							pos.y += costOffsetY;
							posItem.ImageObject.transform.localPosition = pos;
							pos = Vector3.one * costScale;
							posItem.ImageObject.transform.localScale = pos;

							SetPossetionItemNum( itemList[posItemList.Count], possetionItemNum + itemList[posItemList.Count].Num_ );
							posItemList.Add( posItem );
							PosRNum++;
						}
						place = PosRNum;
					}
					float[] posrOffsetX = { 0, -70, -128, -188 };

					Vector3 pos2 = getChildObject( posItemTopR ).transform.localPosition;
					pos2.x = posrOffsetX[place];
					getChildObject( posItemTopR ).transform.localPosition = pos2;
					// The "no item" marker shows when no rare item was gained.
					getChildObject( (int)eObject.ITEM_NONE ).SetActive( place == 0 );

					for ( int i = 0; i < PuzzleGame.PuzzleResultSave.ItemList.Count; i++ )
					{
						if ( PuzzleGame.PuzzleResultSave.ItemList[i].Kind.Substring( 3, 2 ) == "sr" )
						{
							GameObject itemObj = UnityEngine.Object.Instantiate( itemOrg ) as GameObject;
							itemObj.transform.parent = getChildObject( posItemTopSR ).transform;
							itemObj.transform.localScale = Vector3.one;
							itemObj.transform.localRotation = Quaternion.Euler( 0f, 0f, 0f );
							itemObj.transform.localPosition = Vector3.zero;
							itemObj.SetActive( true );

							int possetionItemNum = GetPossetionItemNum( itemList[posItemList.Count] );
							string iconName = GetPossetionItemImage( itemList[posItemList.Count] );
							ItemInfo posItem = new ItemInfo( itemObj, ItemAtlas_, possetionItemNum, iconName, iconBoardDepth );
							Vector3 pos = Vector3.zero;
							pos.y += costOffsetY;
							posItem.ImageObject.transform.localPosition = pos;
							pos = Vector3.one * costScale;
							posItem.ImageObject.transform.localScale = pos;

							SetPossetionItemNum( itemList[posItemList.Count], possetionItemNum + itemList[posItemList.Count].Num_ );
							posItemList.Add( posItem );
							break;
						}
					}
				}

				GetGoldLabel_.text = string.Format( "{0:#,0}", PuzzleGame.PuzzleResultSave.Gold );
			}
			else
			{
				GetBonusGoldLabel_.text = string.Format( "{0:#,0}", PuzzleGame.PuzzleResultSave.BonusGold );
			}

			if ( initType == 0 )
			{
				GetGachaLabel_.text = string.Format( "{0:#,0}", UserInfo.GachaP - PuzzleGame.PuzzleResultSave.GachaPoint );
			}

			PossetionGoldLabel_.text = string.Format( "{0:#,0}", UserInfo.Gold_Disp );

			// The owned gacha display starts from the saved pre-result value, and CountGachaP
			// raises it.
			GachaP_Display_ = PuzzleGame.PuzzleResultSave.GachaPoint;
			PossetionGachaLabel_.text = string.Format( "{0:#,0}", GachaP_Display_ );
			if ( initType == 0 )
			{
				// The bonus pass walks the same colour sets and the same ItemList, so
				// GetBonusItemList_ gets the same length and order as GetItemList_. That lets the
				// bonus phase reuse PossetionItemList_ by index.
				if ( PuzzleGame.PuzzleResultSave.BonusItemList.Count > 0 )
				{
					CreateNomalItemList( itemOrg, 1 );
				}
			}
		}

		int GachaP_Display_;

		/// <summary>
		/// Places at most one icon per colour. The bit for shift is tested and set, so repeat
		/// colours are skipped. For shift 3 on an empty mask it sets 0b1000, places the icon at x =
		/// n * val with kind "it_n03" for the normal tier, and increments n.
		/// </summary>
		private void SetItemName( GameObject itemOrg, int get_item_top, float val, int shift, string rare, ref int bit, ref int n, int initType, int boardDepth )
		{
			if ( ( bit & ( 1 << shift ) ) == 0 )
			{
				bit = bit | ( 1 << shift );
				GameObject itemObj = UnityEngine.Object.Instantiate( itemOrg ) as GameObject;
				itemObj.transform.parent = getChildObject( get_item_top ).transform;
				itemObj.transform.localScale = Vector3.one;
				itemObj.transform.localRotation = Quaternion.Euler( 0f, 0f, 0f );
				itemObj.SetActive( true );
				Vector3 pos = Vector3.zero;
				pos.x += n * val;
				itemObj.transform.localPosition = pos;
				SetItemNum( itemObj, "it_" + rare + "0" + shift, initType, boardDepth );
				n++;
			}

		}

		/// <summary>
		/// Kids lay out gained items five per row, 86 apart with rows 104 lower. Owned items go
		/// four per row, 100 apart with rows 180 lower, starting at slot i + 2. So i = 0 sits at x
		/// 200 and i = 2 wraps to x 0, y -180. Both lists grow by one per item, so
		/// GetItemList_[PossetionItemList_.Count] is the entry just added.
		/// </summary>
		void CreateKidsItemList()
		{
			GetItemList_ = new List<ItemInfo>();
			PossetionItemList_ = new List<ItemInfo>();

			float OffsetX = 86;

			GameObject prefab = Resources.Load( "Prefabs/PuzzleGetItem" ) as GameObject;

			ChangeLayer( prefab, "Cockpit" );

			for ( int i = 0; i < PuzzleGame.PuzzleResultSave.ItemList.Count; i++ )
			{
				GameObject itemObj = UnityEngine.Object.Instantiate( prefab ) as GameObject;
				itemObj.transform.parent = getChildObject( (int)eObject.KIDS_GET_ITEM_TOP ).transform;
				itemObj.transform.localScale = Vector3.one;
				itemObj.transform.localRotation = Quaternion.Euler( 0f, 0f, 0f );
				itemObj.SetActive( true );
				Vector3 pos = Vector3.zero;
				pos.x += ( i % 5 ) * OffsetX;
				pos.y += ( i / 5 ) * -104;
				itemObj.transform.localPosition = pos;
				SetItemNum( itemObj, PuzzleGame.PuzzleResultSave.ItemList[i].Kind, 0 );

				itemObj = UnityEngine.Object.Instantiate( prefab ) as GameObject;
				itemObj.transform.parent = getChildObject( (int)eObject.KIDS_POS_ITEM_TOP ).transform;
				itemObj.transform.localScale = Vector3.one;
				itemObj.transform.localRotation = Quaternion.Euler( 0f, 0f, 0f );
				itemObj.SetActive( true );
				pos = Vector3.zero;
				pos.x += ( (i + 2) % 4 ) * 100;
				pos.y += ( (i + 2 ) / 4 ) * -180;
				itemObj.transform.localPosition = pos;

				int possetionItemNum = GetPossetionItemNum( GetItemList_[PossetionItemList_.Count] );
				string iconName = GetPossetionItemImage( GetItemList_[PossetionItemList_.Count] );
				ItemInfo posItem = new ItemInfo( itemObj, ItemAtlas_, possetionItemNum, iconName, -1 );
				PossetionItemList_.Add( posItem );
			}
		}

		/// <summary>
		/// Builds the five Weekly slots for main or bonus. Each slot's kind is "pz_pi_" plus its
		/// base index plus a per-world offset, formatted to four digits. World 3 takes offset 4, so
		/// the first slot is "pz_pi_0035". The main pass also builds owned icons and then recurses
		/// once for the bonus list.
		/// </summary>
		void CreateWeekItemList( GameObject itemOrg, int initType )
		{
			ChangeLayer( itemOrg, "Cockpit" );
			if ( initType == 0 )
			{
				GetItemList_ = new List<ItemInfo>();
				PossetionItemList_ = new List<ItemInfo>();
			}
			else
			{
				GetBonusItemList_ = new List<ItemInfo>();
			}

			List<ItemInfo> itemList = ( initType == 0 ) ? GetItemList_ : GetBonusItemList_;
			List<ItemInfo> posItemList = PossetionItemList_;

			int[] getItemTopList = { (int)eObject.WEEK_GET_ITEM_N, (int)eObject.WEEK_GET_ITEM_HN, (int)eObject.WEEK_GET_ITEM_R, (int)eObject.WEEK_GET_ITEM_HR, (int)eObject.WEEK_GET_ITEM_SR };
			int[] getBonusItemTopList = { (int)eObject.WEEK_GET_BONUS_ITEM_N, (int)eObject.WEEK_GET_BONUS_ITEM_HN, (int)eObject.WEEK_GET_BONUS_ITEM_R, (int)eObject.WEEK_GET_BONUS_ITEM_HR, (int)eObject.WEEK_GET_BONUS_ITEM_SR };

			int[] getItemTopListEnable = ( initType == 0 ) ? getItemTopList : getBonusItemTopList;
			
			int[] posItemTopList = { (int)eObject.WEEK_POS_ITEM_N, (int)eObject.WEEK_POS_ITEM_HN, (int)eObject.WEEK_POS_ITEM_R, (int)eObject.WEEK_POS_ITEM_HR, (int)eObject.WEEK_POS_ITEM_SR };
			int[] baseIndexList = { 31, 37, 43, 49, 55 };
			int[] worldToStageOffsetList = { 0, 5, 4, 1, 3, 2 };

			List<PuzzleGame.GetItem> getItemList = ( initType == 0 ) ? PuzzleGame.PuzzleResultSave.ItemList : PuzzleGame.PuzzleResultSave.BonusItemList;
			for ( int i = 0; i < getItemList.Count; i++ )
			{
				// Entries whose kind does not start with "pz_pi_" get Rare set to -1 in the shared
				// save list.
				if ( getItemList[i].Kind.Substring( 0, 6 ) != "pz_pi_" )
				{
					getItemList[i].Rare = -1;
				}
			}
			int iconBoardDepth = ( initType == 0 ) ? getChildObject( (int)eObject.WEEK_ITEM_BOARD ).GetComponent<UISprite>().depth : getChildObject( (int)eObject.WEEK_BONUS_ITEM_BOARD ).GetComponent<UISprite>().depth;
			for ( int i = 0; i < getItemTopListEnable.Length; i++ )
			{
				GameObject itemObj = UnityEngine.Object.Instantiate( itemOrg ) as GameObject;
				itemObj.transform.parent = getChildObject( getItemTopListEnable[i] ).transform;
				itemObj.transform.localScale = Vector3.one;
				itemObj.transform.localRotation = Quaternion.Euler( 0f, 0f, 0f );
				itemObj.transform.localPosition = Vector3.zero;
				itemObj.SetActive( true );
				int addItemNum = SetItemNum( itemObj, "pz_pi_" + ( baseIndexList[i] + worldToStageOffsetList[UserInfo.PlayWorld - 1] ).ToString( "0000" ), initType, iconBoardDepth );

				if ( initType == 0 )
				{
					// 重なっている表示部分.
					itemObj = UnityEngine.Object.Instantiate( itemOrg ) as GameObject;
					itemObj.transform.parent = getChildObject( posItemTopList[i] ).transform;
					itemObj.transform.localScale = Vector3.one;
					itemObj.transform.localRotation = Quaternion.Euler( 0f, 0f, 0f );
					itemObj.transform.localPosition = Vector3.zero;
					itemObj.SetActive( true );

					// エラー対応.
					if ( itemList.Count <= posItemList.Count )
					{
						Debug.LogError ( " out of range " );
					}

					string kindString = "pz_pi_" + ( baseIndexList[i] + worldToStageOffsetList[UserInfo.PlayWorld - 1] ).ToString( "0000" );
					int possetionItemNum = GetPossetionItemNum( kindString );

					// The owned count already includes this play's gain, so the display starts
					// from count minus gained. Owning 7 after gaining 2 starts at 5 and counts up
					// to 7.
					ItemInfo posItem = new ItemInfo( itemObj, ItemAtlas_, possetionItemNum - addItemNum, kindString, iconBoardDepth );
					posItemList.Add( posItem );
				}
			}

			if ( initType == 0 )
			{
				GetGoldLabel_.text = string.Format( "{0:#,0}", PuzzleGame.PuzzleResultSave.Gold );
				GetGachaLabel_.text = string.Format( "{0:#,0}", GetGachaPoint_ );
			}
			else
			{
				GetBonusGoldLabel_.text = string.Format( "{0:#,0}", PuzzleGame.PuzzleResultSave.Gold );
				GetBonusGachaLabel_.text = string.Format( "{0:#,0}", GetGachaPoint_ );
			}

			PossetionGoldLabel_.text = string.Format( "{0:#,0}", UserInfo.Gold_Disp );
			GachaP_Display_ = PuzzleGame.PuzzleResultSave.GachaPoint;
			PossetionGachaLabel_.text = string.Format( "{0:#,0}", GachaP_Display_ );
			if ( initType == 0 && PuzzleGame.PuzzleResultSave.BonusItemList.Count > 0 )
			{
				CreateWeekItemList( itemOrg, 1 );
			}
		}

		/// <summary>
		/// Returns the material image for the item's database id, or null when the id is not in the
		/// database.
		/// </summary>
		string GetPossetionItemImage( ItemInfo item )
		{
			Citem_material[] mater = Common.ItemMaterialDatabase;
			for ( int i = 0; i < mater.Length; i++ )
			{
				int dbId = mater[i].id;
				if ( dbId == item.DatabaseId_ )
				{
					return mater[i].image;
				}
			}
			return null;
		}

		/// <summary>
		/// Creates the icon for sItem with the count found in the main or bonus save list and
		/// appends it to the matching list. It returns that count so callers can offset owned
		/// counts.
		/// </summary>
		int SetItemNum( GameObject obj, string sItem, int initType, int boardDepth = -1 )
		{
			List<ItemInfo> itemList = ( initType == 0 ) ? GetItemList_ : GetBonusItemList_;
			int num = SearchItem( sItem, initType );
			ItemInfo item = new ItemInfo( obj, ItemAtlas_, num, sItem, boardDepth );
			itemList.Add( item );
			return num;
		}

		/// <summary>
		/// Returns the first matching entry's count, or 0 when the kind was not gained, so
		/// unmatched slots show zero.
		/// </summary>
		int SearchItem( string sItem, int initType )
		{
			if ( initType == 0 )
			{
				for ( int n = 0; n < PuzzleGame.PuzzleResultSave.ItemList.Count; n++ )
				{
					if ( PuzzleGame.PuzzleResultSave.ItemList[n].Kind == sItem )
					{
						return PuzzleGame.PuzzleResultSave.ItemList[n].Num;
					}
				}
			}
			else
			{
				for ( int n = 0; n < PuzzleGame.PuzzleResultSave.BonusItemList.Count; n++ )
				{
					if ( PuzzleGame.PuzzleResultSave.BonusItemList[n].Kind == sItem )
					{
						return PuzzleGame.PuzzleResultSave.BonusItemList[n].Num;
					}
				}
			}
			return 0;		
		}

		/// <summary>
		/// Drops any previous achievement popup before creating a new one. Kids worlds get none, so
		/// MissionAchieveProc reports done at once.
		/// </summary>
		private void MissionAchieveInitialize()
		{
			if ( MissionAchieve_ != null )
			{
				MissionAchieve_.RemoveManage();
				MissionAchieve_ = null;
			}
			if ( UserInfo.PlayWorldType == WorldInfo.eWorldType.Kids )
			{
				return;
			}
			MissionAchieve_ = new ObjectMissionAchieve();
			MissionAchieve_.setupObject( define.eManages.DECO_MISSION_ACHIEVE, getGameObject() );
			MissionAchieve_.SetActive( true );
		}

		/// <summary>
		/// Returns true at once when no popup exists. Otherwise it frees the popup on the frame it
		/// reports finished.
		/// </summary>
		private bool MissionAchieveProc()
		{
			if ( MissionAchieve_ == null )
			{
				return true;
			}
			bool isEnd = MissionAchieve_.isEnd();
			if ( isEnd )
			{
				MissionAchieve_.RemoveManage();
				MissionAchieve_ = null;
			}
			return isEnd;
		}
		
		void Skip()
		{
		}

		/// <summary>
		/// Ids stored on the posting and list buttons through setButtonMessage and switched on in
		/// receiveButtonMessage.
		/// </summary>
		private enum eButtonId
		{
			None = -1,
			Twitter,
			Facebook,
			Line,
			Instagram,
			AchieveList,
		}
		/// <summary>
		/// Dispatches by the clicked button's GameObject name. Every exit clears the puzzle data
		/// first.
		/// </summary>
		void BtnCallback()
		{
			UIButton Button = UIButton.current;
			switch ( Button.name )
			{
			case "YesButton":
				Phase_ = ePhase.RESULT_END;
				PuzzleGame.PuzzleResultSave.Clear();
				PuzzleDataClear();
				Int32 inttime = 1;
				// Event play checks whether the event's EndDay is before the server time, and a
				// missing event counts as ended. An ended event shows a notice and leaves through
				// EventDialogWait. Otherwise the scene goes to stage select.
				if( UserInfo.PlayWorldType == WorldInfo.eWorldType.Event )
				{
					EventInfo info = EventListMng.GetEventInfo( UserInfo.PlayEvent, false );
					if( info != null ){
						inttime = info.EndDay.CompareTo( Common.nowServerTime );
					}
					else
					{
						inttime = -1;
					}
				}
				if ( inttime < 0 )
				{
					string messageString = Message.Instance.getMessage( "eventui", 14 );
					CreateCommonDialog( messageString );
					Phase_ = ePhase.EVENT_END_DIALOG;
				}
				else
				{
					SystemRoot.SceneManagerScript.sendMessage( SceneManager.eSendMessage.ChangeScene, define.eScenes.StageSelect );
				}
				break;
			case "NoButton":
				PuzzleDataClear();
				SystemRoot.SceneManagerScript.sendMessage( SceneManager.eSendMessage.ChangeScene, define.eScenes.Decoration );
				Phase_ = ePhase.RESULT_END;
				break;
			case "NoButton2":
				PuzzleDataClear();
				SystemRoot.SceneManagerScript.sendMessage( SceneManager.eSendMessage.ChangeScene, define.eScenes.Decoration );
				Common.Flag.Set( Common.eFlag.FurnitureTutorial );
				Common.Flag.Set( Common.eFlag.RoomManageMove );
				// Furniture events also store the event id as the move target for the decoration
				// scene.
				if( UserInfo.PlayEvent > 0 )
				{
					EventInfo info = EventListMng.GetEventInfo( UserInfo.PlayEvent, false );
					if( info != null && info.IsFurnitureEvent() ){
						Common.ForceMoveID = (int)UserInfo.PlayEvent;
					}
				}
				Phase_ = ePhase.RESULT_END;
				break;
			case "NoButton3":
				PuzzleDataClear();
				SystemRoot.SceneManagerScript.sendMessage( SceneManager.eSendMessage.ChangeScene, define.eScenes.PickelManage );
				Phase_ = ePhase.RESULT_END;
				AdjustManager.Instance.ResultGoPickelBtn();
				break;
			case "NoButton4":
				PuzzleDataClear();
				SystemRoot.SceneManagerScript.sendMessage( SceneManager.eSendMessage.ChangeScene, define.eScenes.Friend );
				Phase_ = ePhase.RESULT_END;
				Common.Flag.Set(Common.eFlag.FriendGoBack);
				AdjustManager.Instance.ResultGoFrinedBtn();
				break;
			}
		}

		/// <summary>
		/// Sets the Present flag before leaving for Decoration, so that scene can act on it.
		/// </summary>
		private void OnClickTuffyExchange()
		{
			Common.Flag.Set(Common.eFlag.Present);
			PuzzleDataClear();
			SystemRoot.SceneManagerScript.sendMessage( SceneManager.eSendMessage.ChangeScene, define.eScenes.Decoration );
			Phase_ = ePhase.RESULT_END;
		}

		void setButtonMessage(GameObject go, int btnId, int subId = -1)
		{
			ButtonMessage.Attach(go, btnId, subId, (int)define.eScenes.GameResult);
		}

		/// <summary>
		/// Posting buttons open the post window for their service and enter SNS_LOOP. The list
		/// button only redirects the event sub-machine to its achievement-list steps.
		/// </summary>
		public override void receiveButtonMessage(int sceneId, int buttonId, int subId)
		{
			switch (buttonId)
			{
			case (int)eButtonId.Twitter:
				postWindow_.SetActive(GameCommon.eSnsType.eTwitter, getGameObject(),false);
				Phase_ = ePhase.SNS_LOOP;
				break;
			case (int)eButtonId.Facebook:
				postWindow_.SetActive(GameCommon.eSnsType.eFaceBook, getGameObject(),false);
				Phase_ = ePhase.SNS_LOOP;
				break;
			case (int)eButtonId.Line:
				postWindow_.SetActive(GameCommon.eSnsType.eLine, getGameObject(),false);
				Phase_ = ePhase.SNS_LOOP;
				break;
			case (int)eButtonId.Instagram:
				postWindow_.SetActive(GameCommon.eSnsType.eInstagram, getGameObject(),false);
				Phase_ = ePhase.SNS_LOOP;
				break;
			case (int)eButtonId.AchieveList:
				Debug.Log("達成一覧");
				EventPhase_ = eEventPhase.eAchieveListInit;
				break;
			}
		}
		public override bool isEnd()
		{
			return base.isEnd();
		}

		public override void release()
		{
			base.release();
		}

		/// <summary>
		/// The Facebook button is forced off whenever IsFacebookPost is false, whatever bActive
		/// says.
		/// </summary>
		void SetActiveSnsButton( bool bActive )
		{
			getChildObject( (int)eObject.TWITTER_BTN ).SetActive( bActive );
			getChildObject( (int)eObject.LINE_BTN ).SetActive( bActive );
			if ( GameCommon.IsFacebookPost )
			{
				getChildObject( (int)eObject.FACEBOOK_BTN ).SetActive( bActive );
			}
			else
			{
				getChildObject( (int)eObject.FACEBOOK_BTN ).SetActive( false );
			}
			getChildObject( (int)eObject.INSTA_BTN ).SetActive( bActive );
		}

		/// <summary>
		/// ダイアログ生成
		/// </summary>
		void CreateCommonDialog( string mes )
		{
			if ( Dialog_ != null )
			{
				Dialog_.Destroy();
			}
			Dialog_ = GameCommon.CreateCommonDialogClose( string.Empty, mes, getGameObject(), true, getGameObject().layer );
		}

		/// <summary>
		/// ダイアログ生成
		/// </summary>
		void CreateCommonDialog( string param1, string param2, string mes )
		{
			if ( Dialog_ != null )
			{
				Dialog_.Destroy();
			}
			GameObject dialogRoot = NGUITools.AddChild( getGameObject(), UnityEngine.Resources.Load( "Prefabs/common_dialog/common_dialog" ) as GameObject );
			Transform[] transables = dialogRoot.GetComponentsInChildren<Transform>( true );
			foreach ( Transform tr in transables )
			{
				tr.gameObject.layer = getGameObject().layer;
			}
			Dialog_ = dialogRoot.GetComponent<CommonDialog>( );
			Dialog_.Init( string.Empty, mes, param1, param2, string.Empty, true );
			Dialog_.Type = CommonDialog.eType.TWO_SELECT;
		}

		/// <summary>
		/// Any result other than NON closes the excess-item notice and resumes the star phase, or
		/// the Kids wait in Kids worlds.
		/// </summary>
		void ExcItemDialogProc( )
		{
			if ( Dialog_ != null )
			{
				if ( Dialog_.Result != CommonDialog.eResult.NON )
				{
					Dialog_.Destroy();
					Dialog_ = null;
					if ( UserInfo.PlayWorldType != WorldInfo.eWorldType.Kids )
					{
						Phase_ = ePhase.RESULT_STAR;
					}
					else
					{
						Phase_ = ePhase.RESULT_KIDS_WAIT;
					}
				}
			}
		}

		/// <summary>
		/// Lists up to five unlocked furniture names, one per line. With 8 unlocks it shows five
		/// names and passes 3 to the overflow message. The result goes into the template as world
		/// name, star count and list.
		/// </summary>
		void MakeNewFurnitureDialog( eStarKind eStar )
		{
			List<int> idList = null;
			switch( eStar )
			{
				case eStarKind.Special:
					idList = NewOpenFurnitureID_Sp_;
					break;
				case eStarKind.Normal:
				default:
					idList = NewOpenFurnitureID_Normal_;
					break;
			}
			
			int exNum = idList.Count > 5 ? idList.Count - 5 : 0;
			// メッセージを作成
			string message = string.Empty;
			switch( eStar )
			{
				case eStarKind.Special:
					message = Message.Instance.getMessage( "decoration", 202 );
					break;
				case eStarKind.Normal:
				default:
					message = Message.Instance.getMessage( "decoration", 154 );
					break;
			}
			string place = string.Empty;
			for( int i = 0; i < idList.Count; ++i )
			{
				if( i >= 5 )
				{
					break;
				}
				DecorationData cData = DecorationDataList.Instance.getDecorationData( idList[i] );
				place += Message.Instance.getMessage( "furniturename", cData.furniturename) + "\n";
			}
			
			if( exNum > 0 )
			{
				string exMessage = Message.Instance.getMessage( "decoration", 170 );
				if ( !string.IsNullOrEmpty ( exMessage ) )
				{
					place += string.Format( exMessage, exNum );
				}
			}
			
			string worldName = UserInfo.GetWorldName(UserInfo.PlayWorld, UserInfo.PlayWorldType, UserInfo.PlayEvent);
			int starNum = 0;
			switch( eStar )
			{
				case eStarKind.Special:
					starNum = UserInfo.SearchPlayStarInfo().SpNum;
					break;
				case eStarKind.Normal:
				default:
					starNum = UserInfo.SearchPlayStarInfo().Num;
					break;
			}
			
			message = string.Format( message, worldName, starNum, place );
			CreateCommonDialog( message );
			ResizeDialog();
		}
		
		/// <summary>
		/// A null dialog counts as finished, so the furniture loop cannot stall without a dialog.
		/// </summary>
		bool NewFurnitureDialogProc()
		{
			if( Dialog_ != null )
			{
				if ( Dialog_.Result != CommonDialog.eResult.NON )
				{
					Dialog_.Destroy();
					Dialog_ = null;
					return true;
				}
			}
			else if( Dialog_ == null )
			{
				return true;
			}
			return false;
		}

		/// <summary>
		/// Stores the normal star count only when it is higher than the saved one. The whole
		/// special-star array is written when at least one flag is newly true.
		/// </summary>
		void UpdateStarNum()
		{
			if ( UserInfo.PossetionNormalStar( UserInfo.PlayWorld, UserInfo.PlayWorldType, UserInfo.PlayStage - 1, UserInfo.PlayEvent, 0 ) < StarNum_ )
			{
				UserInfo.PossetionNormalStar( UserInfo.PlayWorld, UserInfo.PlayWorldType, UserInfo.PlayStage - 1, UserInfo.PlayEvent, StarNum_ );
			}
			bool bSave = false;
			bool[] result = UserInfo.PossetionSpecialStarArray( UserInfo.PlayWorld, UserInfo.PlayWorldType, UserInfo.PlayStage - 1, UserInfo.PlayEvent );
			for ( int i = 0; i < 2; i ++ )
			{
				if ( result[i] == false &&
					 SpStar_[i] == true )
				{
					bSave = true;
					break;
				}
			}
			if ( bSave == true )
			{
				UserInfo.PossetionSpecialStarArray( UserInfo.PlayWorld, UserInfo.PlayWorldType, UserInfo.PlayStage - 1, UserInfo.PlayEvent, SpStar_ );
			}
		}
		
		/// <summary>
		/// Releases messages, the "PUZZLE_JSON" data (including the rank table) and the saved
		/// result. Callers run it as they leave the result flow.
		/// </summary>
		private void PuzzleDataClear()
		{
			Message.Instance.ClearAll();
			JsonLoad.RemoveAll( "PUZZLE_JSON" );
			PuzzleGame.PuzzleResultSave.Clear();
		}
		
		/// <summary>
		/// Skips the prompt when the review has been played or the response has no review URL. Kids
		/// worlds get no dialog, which ReviewDialogLoop sends to the forced stage select.
		/// </summary>
		private void ReviewDialogInit()
		{
			string rewi_page_uri = string.Empty;

			if ( SystemRoot.Network_Ctrl_.paramReceivePuzzleGoal != null )
			{
				if ( SystemRoot.Network_Ctrl_.paramReceivePuzzleGoal.user != null )
				{
					rewi_page_uri = SystemRoot.Network_Ctrl_.paramReceivePuzzleGoal.user.review_page;
				}
			}
			if ( Common.Flag.Get( Common.eFlag.ReviewPlayed )
				|| string.IsNullOrEmpty( rewi_page_uri ) )
			{
				Phase_ = ePhase.RESULT_REVIEW_LOOP;
				return;
			}
			if ( UserInfo.PlayWorldType != WorldInfo.eWorldType.Kids )
			{
				review_ = new ReviewDialog ( getChildObject( (int)eObject.REVIEW_DIALOG ) );
			}
			Phase_ = ePhase.RESULT_REVIEW_LOOP;
		}
		
		/// <summary>
		/// Waits for a result and for the dialog to close. OK sends the review call, and any other
		/// result moves to the follow-up step.
		/// </summary>
		private void ReviewDialogLoop()
		{
			if ( review_ != null )
			{
				if ( review_.Result == ReviewDialog.eResult.NONE )
				{
					return;
				}
				if ( review_.IsOpen() == true )
				{
					return;
				}
				if ( review_.Result == ReviewDialog.eResult.OK )
				{
					Phase_ = ePhase.RESULT_REVIEW_GIVE_NET_INIT;
				}
				else
				{
					Phase_ = ePhase.RESULT_SWITCH_FURNITURE_FRIEND;
				}
			}
			else if ( UserInfo.PlayWorldType != WorldInfo.eWorldType.Kids )
			{
				Phase_ = ePhase.RESULT_SWITCH_FURNITURE_FRIEND;
			}
			else
			{
				Phase_ = ePhase.FORCE_STAGE_SELECT_NET_INIT;
			}
		}
		
		private void ReviewPage()
		{
			Debug.Log( "review_page:" + SystemRoot.Network_Ctrl_.paramReceivePuzzleGoal.user.review_page );
			Application.OpenURL( SystemRoot.Network_Ctrl_.paramReceivePuzzleGoal.user.review_page );
		}
		
		/// <summary>
		/// Enlarges and lowers the message label for the rank-up text after saving its original
		/// size, position and font size for RankUpMessageClose.
		/// </summary>
		private void RankUpMessageOpen()
		{
			//ランクアップしていたときとその時のダイアログがNULLの場合
			if ( IsRanUp_ == true && Dialog_ == null )
			{
				string message = string.Format( Message.Instance.getMessage( "puzzle", 0 ), UserInfo.CalcScoreBonusRank() );
				CreateCommonDialog( message );
				CommonMessagePos_ = Dialog_.MainLabel.gameObject.transform.localPosition;
				CommonMessageSize_ = Dialog_.MainLabel.localSize;
				CommonMessageFontsize_ = Dialog_.MainLabel.fontSize;

				Dialog_.MainLabel.SetDimensions( 534, 300 );
				Dialog_.MainLabel.gameObject.transform.localPosition = new Vector3( CommonMessagePos_.x, CommonMessagePos_.y - 68, 0 );
				Dialog_.MainLabel.fontSize = 30;
			}
		}
		
		private void RankUpMessageClose()
		{
			if ( Dialog_ != null )
			{
				Dialog_.MainLabel.fontSize = CommonMessageFontsize_;
				Dialog_.MainLabel.gameObject.transform.localPosition = CommonMessagePos_;
				Dialog_.MainLabel.SetDimensions( (int)CommonMessageSize_.x, (int)CommonMessageSize_.y );
				Dialog_.Destroy();
				Dialog_ = null;
			}
		}
		
		/// <summary>
		/// Shows the world-unlocked message once. The flag is removed and the next world is marked
		/// new.
		/// </summary>
		private void OpenWorldMessageOpen()
		{
			if ( Common.Flag.Get( Common.eFlag.WorldUp ) == true )
			{
				Common.Flag.Remove( Common.eFlag.WorldUp );
				WorldInfo nextWInfo = UserInfo.GetWorldInfo( (int)UserInfo.PlayWorld + 1, UserInfo.PlayWorldType, UserInfo.PlayEvent );
				string messageString = Message.Instance.getMessage( "puzzle", 1 );
				messageString = string.Format( messageString, nextWInfo.WorldName );
				nextWInfo.IsNew = true;
				CreateCommonDialog( messageString );
				ResizeDialog();
			}
		}
		
		/// <summary>
		/// Gives the dialog's main label a taller box and a smaller font, for longer messages.
		/// </summary>
		private void ResizeDialog()
		{
			if ( Dialog_ == null )
			{
				return;
			}
			Vector3 pos2 = Dialog_.MainLabel.transform.localPosition;
			pos2.y = 29;
			Dialog_.MainLabel.transform.localPosition = pos2;
			Dialog_.MainLabel.SetDimensions( 534, 330 );
			Dialog_.MainLabel.fontSize = 26;
		}

		/// <summary>
		/// Applies the layer to obj and, recursively, to every descendant.
		/// </summary>
		private void ChangeLayer( GameObject obj, string layername )
		{
			if ( obj != null )
			{
				obj.layer = LayerMask.NameToLayer( layername );
				foreach ( Transform child in obj.transform )
				{
					ChangeLayer( child.gameObject, layername );
				}
			}
		}

		/// <summary>
		/// Only a CLOSE result changes the scene. For any other result the dialog is destroyed and
		/// the phase is left unchanged.
		/// </summary>
		void EventDialogWait()
		{
			if ( Dialog_ != null )
			{
				if ( Dialog_.isOpen() == false )
				{
					if ( Dialog_.Result == CommonDialog.eResult.CLOSE )
					{
						SystemRoot.SceneManagerScript.sendMessage( SceneManager.eSendMessage.ChangeScene, define.eScenes.Decoration );
						Phase_ = ePhase.RESULT_END;
					}
					Dialog_.Destroy();
					Dialog_ = null;
				}
			}
		}

		/// <summary>
		/// Like EventDialogWait, only CLOSE continues, here to the get-material tutorial.
		/// </summary>
		void WeekMaterialOverDialogWait()
		{
			if ( Dialog_ != null )
			{
				if ( Dialog_.isOpen() == false )
				{
					if ( Dialog_.Result == CommonDialog.eResult.CLOSE )
					{
						Phase_ = ePhase.RESULT_TUTORIAL_INIT;
					}
					Dialog_.Destroy();
					Dialog_ = null;
				}
			}
		}

		/// <summary>
		/// false hides both extra stars and their conditions, and also their bases when the stage
		/// has none. true lights each star whose clear flag is set and records it in SpStar_, so
		/// SpStar_ must exist beforehand.
		/// </summary>
		void SetExStar( bool bActive )
		{
			if ( bActive == false )
			{
				getChildObject( (int)eObject.EX_STAR1 ).SetActive( false );
				getChildObject( (int)eObject.EX_STAR1_CONDITIONS ).SetActive( false );
				getChildObject( (int)eObject.EX_STAR2 ).SetActive( false );
				getChildObject( (int)eObject.EX_STAR2_CONDITIONS ).SetActive( false );
				if ( StageDataBase_.IsExStar() == false )
				{
					getChildObject( (int)eObject.EX_STAR1_BASE ).SetActive( false );
					getChildObject( (int)eObject.EX_STAR2_BASE ).SetActive( false );
				}
			}
			else
			{
				if ( StageDataBase_.IsExStar() == true )
				{
					if ( AnotherStarManager.IsClearStype1 == true )
					{
						getChildObject( (int)eObject.EX_STAR1 ).SetActive( true );
						getChildObject( (int)eObject.EX_STAR1_CONDITIONS ).SetActive( true );
						SpStar_[(int)Database.ExStarCondition.eStarType.type1] = true;
					}
					if ( AnotherStarManager.IsClearStype2 == true )
					{
						getChildObject( (int)eObject.EX_STAR2 ).SetActive( true );
						getChildObject( (int)eObject.EX_STAR2_CONDITIONS ).SetActive( true );
						SpStar_[(int)Database.ExStarCondition.eStarType.type2] = true;
					}
				}
			}
		}

		#region Ranking Event

		private static Dictionary<string, int> keyTable_;

		/// <summary>
		/// The sub-machine shared by RankingEventResultProc and GiftEventResultProc. ResultLoopProc
		/// chooses its starting value, and each method handles only the values it lists.
		/// </summary>
		private enum eEventPhase
		{
			eInit,
			eAssetDL_Init,
			eAssetDL_Wait,
			eFadeIn,
			eWait,
			eScoreAnim_Bonus_Wait,
			eScoreAnim_Bonus_TouchWait,
			eScoreAnim,
			eAchieveListInit,
			eAchieveListWait,
			eAchieveListMain,
			eTeamGradeIconInit,
			eTeamGradeIconWait,
			eMain,
			eGetRewardInit,
			eGetRewardWait,
			eRankingPopupInit,
			eRankingPopupWait,
			eRewardPopupInit,
			eRewardPopupWait,
			eCompanyInit,
			eCompanyAssetDL_Wait,
			eCompanyWait,
			eEventTutorialInit,
			eEventTutorialWait,
			eEnd,
		}
		
		/// <summary>
		/// Indexes the three point arrays and labels: points earned this play, running total, and
		/// points to the next reward.
		/// </summary>
		private enum eRankPoint
		{
			eNow = 0,	// プレイ中にもらえたポイント.
			eTotal,		// 合計（設定後から加算。）
			eNext,		// 次のランクまで（設定後から減算。）

			eMax,
		}

		private GameObject RankingPointWindow_;

		private PuzzleResult_RewardGetDialog RewardPopup_;

		private GameObject GiftWindow_;

		private UnityEngine.Animator RankingWindowAnim_;

		private float WaitTime_;
		
		/// <summary>
		/// 今回獲得したボーナスポイント.
		/// </summary>
		private int pointBonus_diff_;

		/// <summary>
		/// 影響された次報酬までの保持値.
		/// </summary>
		private float prevNextDif_;

		/// <summary>
		/// スコアアニメの最大時間.
		/// </summary>
		private float scoreMaxTimer_;

		/// <summary>
		/// スコアアニメの現在時間.
		/// </summary>
		private float scoreTimer_;

		private RankBoard RankingBoard_;

		eEventPhase EventPhase_;

		private EventMainUI_SubWindow_GetReward GetEventRewardPopup_;

		private EventMainUI_SubWindow_Base EventRankingPopup_;

		private string[] strNextRewardAssetName_;

		private IList<EventReward> AchieveRewardList_;

		private EventInfo nowRankingEvInfo;

		private EventMainUI_TeamGradeDialog teamGradeDialog;

		/// <summary>
		/// Running total for the event kind: the team sum for team events, the selected company's
		/// total for company events, and the player's own total otherwise.
		/// </summary>
		private int RankingTotalPointNow_;

		private eTutorialLabel eventTutorialLabel;

		private PuzzleResult_PointExchangeDialog pointExchangeDialog;

		private EventCharaTeamBelong eventCharaTeamBelong;

		/// <summary>
		/// 
		/// </summary>
		/// <returns>終了の場合は true を返す。</returns>
		private bool RankingEventResultProc()
		{
			// ランキングイベントが終了する場合 true を返す
			var ret = false;	

			switch (EventPhase_)
			{
			case eEventPhase.eCompanyInit: {
				// 所属企業を表示するパターン
				{
					// Only company ranking shows the company step. It loads the "chara_team_icon"
					// bundle if absent and waits for it. Any other kind goes straight to eInit.
					nowRankingEvInfo = EventListMng.GetRankingEvent_OnlyOne(true);
					if ( (nowRankingEvInfo == null) || 
					     (nowRankingEvInfo.EventKind != eEventKind.CompanyRanking)) {
						// 所属表示がないパターンの場合処理終了
						EventPhase_ = eEventPhase.eInit;
						break;
					}
					else {
						getChildObject( (int)eObject.NEXT_BUTTON ).SetActive( false );
						getChildObject( (int)eObject.NORMAL_ITEM_BOARD ).SetActive( false );
						getChildObject( (int)eObject.NORMAL_BONUS_ITEM_BOARD ).SetActive( false );
						getChildObject( (int)eObject.KIDS_ITEM_BOARD ).SetActive( false );
						getChildObject( (int)eObject.WEEK_ITEM_BOARD ).SetActive( false );
						
						getChildObject ( (int)eObject.EVENT_SCORE_ROOT ).SetActive ( true );
						getChildObject ( (int)eObject.RANKING_STAGEBONUS_ROOT ).SetActive ( false );
						getChildObject ( (int)eObject.RANKING_PICKELBONUS_ROOT ).SetActive ( false );
						getChildObject ( (int)eObject.TEAM_GRADE_ICON ).SetActive ( false );// 会社が出てるのでチーム等級は表示しない
						getChildObject ( (int)eObject.CHARA_TEAM_ICON ).SetActive ( false );
						getChildObject ( (int)eObject.EVENT_CHARA_TEAM_BELONG ).SetActive ( false );
						
						// バナー用画像が未ロード時はロード開始
						string assetName = "chara_team_icon";
						if ( !SystemRoot.AssetManagerScript.IsAssetLoaded ( assetName ) ) {
							SystemRoot.AssetManagerScript.AssetBandleDataLoad ( assetName, false, true );
							SystemRoot.SetLoadingObjectActive ( true );
						}
						
						EventPhase_ = eEventPhase.eCompanyAssetDL_Wait;
					}
				}
				break;
			}
			case eEventPhase.eCompanyAssetDL_Wait:
				if ( SystemRoot.AssetManagerScript.IsRequestEndAll () ) {
					SystemRoot.SetLoadingObjectActive ( false );
					EventPhase_ = eEventPhase.eCompanyWait;
					
					// 所属している会社が前回と違う場合は演出を出す
					if ( nowRankingEvInfo.RankingEventInfo != null && 
					    GameCommon.MyCompanyIdBeforePuzzleStart != nowRankingEvInfo.RankingEventInfo.MyCompanyId ) {
						// 会社(team)を表示
						getChildObject ( (int)eObject.EVENT_CHARA_TEAM_BELONG ).SetActive ( true );
						eventCharaTeamBelong = getChildObject ( (int)eObject.EVENT_CHARA_TEAM_BELONG ).GetComponent<EventCharaTeamBelong> ();
						eventCharaTeamBelong.Init ( nowRankingEvInfo.RankingEventInfo.MyCompanyId, nowRankingEvInfo.Companies );
					}
				}
				break;
			case eEventPhase.eCompanyWait:
				// A null or finished belong animation moves on to the common init.
				if ( eventCharaTeamBelong == null || eventCharaTeamBelong.IsFinished ) {
					EventPhase_ = eEventPhase.eInit;
				}
				break;
			case eEventPhase.eInit:
				{
					// 共通で使う
					getChildObject ( (int)eObject.NEXT_BUTTON ).SetActive ( false );
					getChildObject ( (int)eObject.NORMAL_ITEM_BOARD ).SetActive ( false );
					getChildObject ( (int)eObject.NORMAL_BONUS_ITEM_BOARD ).SetActive ( false );
					getChildObject ( (int)eObject.KIDS_ITEM_BOARD ).SetActive ( false );
					getChildObject ( (int)eObject.WEEK_ITEM_BOARD ).SetActive ( false );
					
					getChildObject ( (int)eObject.EVENT_SCORE_ROOT ).SetActive ( true );
					getChildObject ( (int)eObject.RANKING_STAGEBONUS_ROOT ).SetActive ( false );
					getChildObject ( (int)eObject.RANKING_PICKELBONUS_ROOT ).SetActive ( false );
					getChildObject ( (int)eObject.TEAM_GRADE_ICON ).SetActive ( false );
					getChildObject ( (int)eObject.CHARA_TEAM_ICON ).SetActive ( false );
					
					// 今回のスコアを表示
					UILabel label = getChildObject((int)eObject.EVENT_SCORE_LABEL).GetComponent<UILabel>();
					label.text = PuzzleGame.PuzzleResultSave.Score.ToString ( "N0" );
					//ポイント項目の値・Next報酬項目の設定値 変更処理
					
					nowRankingEvInfo = EventListMng.GetRankingEvent_OnlyOne(true);
					GameCommon.EventUIRankingType = (nowRankingEvInfo.EventKind == eEventKind.CompanyRanking)
						? EventInfo.eRankingType.CompanyPoint
							: EventInfo.eRankingType.TotalPoint;
					GameCommon.EventUISequence = nowRankingEvInfo.GetNowSequence();
					AchieveRewardList_ = nowRankingEvInfo.GetAcheiveRewardList();
					
					// イベントイベント・チームのイベント計算
					switch(nowRankingEvInfo.EventKind)
					{
					case eEventKind.TeamRanking:
						RankingTotalPointNow_ = UserInfo_Event.EventTotalPointSum_Team;	//チーム戦の場合、チーム戦の累計が必要
						break;
					case eEventKind.CompanyRanking:
						// 企業戦の場合には、表示対象企業の累計が必要
						RankingTotalPointNow_ = UserInfo_Event.GetRankingStatusSpecify( nowRankingEvInfo.GetNowSequence() , UserInfo_Event.eRankingStatus.TotalPoint );
						break;
					default:
						RankingTotalPointNow_ = UserInfo_Event.EventTotalPoint;			//それ以外の場合はイベントポイントの累計
						break;
					}
					
					string iconName = EventInfo.GetRankingIconSpriteName( EventInfo.eRankingType.TotalPoint, nowRankingEvInfo.EventKind ); 
					GameObject go1 = getChildObject ( (int)eObject.RANKING_POINT_SPRITE );
					go1.GetComponent<UISprite>().spriteName = iconName;
					GameObject go2 = getChildObject ( (int)eObject.RANKING_POINT_SPRITE2 );
					go2.GetComponent<UISprite>().spriteName = iconName;
					GameObject go3 = getChildObject ( (int)eObject.RANKING_POINT_SPRITE3 );
					go3.GetComponent<UISprite>().spriteName = iconName;
					

					// 表示するイベントポイントの値を設定する
					prevRankPoint_[(int)eRankPoint.eNow] = UserInfo_Event.EventPoint;							//ポイントの値
					prevRankPoint_[(int)eRankPoint.eTotal] = RankingTotalPointNow_ - UserInfo_Event.EventPoint;	//前回プレイまでの累計
					if ( AchieveRewardList_ != null )
					{
						prevRankPoint_[(int)eRankPoint.eNext] = UserInfo_Event.GetNeedPoint_NextReward( AchieveRewardList_, RankingTotalPointNow_ - UserInfo_Event.EventPoint );	//Next報酬までの長さ
					}
					else
					{
						prevRankPoint_[(int)eRankPoint.eNext] = 0;
					}
					newRankPoint_[(int)eRankPoint.eNow] = 0;
					newRankPoint_[(int)eRankPoint.eTotal] = (prevRankPoint_[(int)eRankPoint.eTotal] + prevRankPoint_[(int)eRankPoint.eNow]);	//今回プレイしての累計
					if ( AchieveRewardList_ != null )
					{
						newRankPoint_[(int)eRankPoint.eNext] = UserInfo_Event.GetNeedPoint_NextReward( AchieveRewardList_, RankingTotalPointNow_ - UserInfo_Event.EventPoint ) - UserInfo_Event.EventPoint;
					}
					else
					{
						newRankPoint_[(int)eRankPoint.eNext] = 0;
					}
					
					dispRankPoint_[(int)eRankPoint.eNow] = prevRankPoint_[(int)eRankPoint.eNow];
					dispRankPoint_[(int)eRankPoint.eTotal] = prevRankPoint_[(int)eRankPoint.eTotal];
					dispRankPoint_[(int)eRankPoint.eNext] = prevRankPoint_[(int)eRankPoint.eNext];
					
					rankLable_[(int)eRankPoint.eNow] = RankingPointWindow_.transform.FindChild( "Label_eventpoint_get_bar/Label_eventpoint_get" ).GetComponent<UILabel>();
					rankLable_[(int)eRankPoint.eNow].text = UserInfo_Event.GetPointText( UserInfo_Event.EventPoint_NoBonus );
					rankLable_[(int)eRankPoint.eTotal] = RankingPointWindow_.transform.FindChild( "Label_eventpoint_total_bar/Label_eventpoint_total" ).GetComponent<UILabel>();
					rankLable_[(int)eRankPoint.eTotal].text = UserInfo_Event.GetPointText( dispRankPoint_[(int)eRankPoint.eTotal] );
					rankLable_[(int)eRankPoint.eNext] = RankingPointWindow_.transform.FindChild( "eventpoint_reward_next_border/Label_eventpoint_next_border_bar/Label_gacha_get_jerry" ).GetComponent<UILabel>();
					rankLable_[(int)eRankPoint.eNext].text = UserInfo_Event.GetPointText( dispRankPoint_[(int)eRankPoint.eNext] );
					
					
					if ( AchieveRewardList_ != null )
					{
						// Reward icons whose bundles are not loaded are fetched first. Otherwise
						// the panel opens directly, with the next-reward item for the pre-play
						// total.
						strNextRewardAssetName_ = EventInfo.GetAssetBundleNameList( AchieveRewardList_ ).ToArray();
						if ( ( strNextRewardAssetName_.Length > 0 ) &&
							 ( !SystemRoot.AssetManagerScript.IsAssetsLoaded( strNextRewardAssetName_ ) ) )
						{
							EventPhase_ = eEventPhase.eAssetDL_Init;
						}
						else
						{
							RankingPointWindow_.SetActive( true );
							RankingWindowAnim_ = RankingPointWindow_.GetComponent<UnityEngine.Animator>();
							
							SetNextRewardItem( RankingTotalPointNow_ - UserInfo_Event.EventPoint );
							EventPhase_ = eEventPhase.eFadeIn;
						}
					}
					else
					{
						RankingPointWindow_.SetActive( true );
						RankingWindowAnim_ = RankingPointWindow_.GetComponent<UnityEngine.Animator>();
						EventPhase_ = eEventPhase.eFadeIn;
					}
					
					// チーム表示用
					switch(nowRankingEvInfo.EventKind)
					{
					// Team ranking shows the team grade icon for the latest team point, and other
					// kinds hide it.
					case eEventKind.TeamRanking:
					{
						getChildObject ( (int)eObject.TEAM_GRADE_ICON ).SetActive ( true );
						nowRankingEvInfo.SetTeamGradeSprite ( getChildObject ( (int)eObject.TEAM_GRADE_ICON ).GetComponent<UISprite> (), UserInfo_Event.GetLatestTeamPoint ( nowRankingEvInfo.EventID ));
						break;
					}
					default:
					{
						getChildObject ( (int)eObject.TEAM_GRADE_ICON ).SetActive ( false );
						break;
					}
					}
					
					// 自分の所属企業 表示用
					if(nowRankingEvInfo.EventKind == eEventKind.CompanyRanking)
					{
						GameObject go = getChildObject ( (int)eObject.CHARA_TEAM_ICON );
						if(go != null)
						{
							go.SetActive ( true );
							UISprite sprite = go.GetComponent<UISprite>();
							if ( sprite != null )
							{
								// The player's company sprite comes from the company list. If the
								// id is missing, the sprite is disabled.
								EventInfo.CompanyInfo info = nowRankingEvInfo.Companies.Find ( p => p.CompanyId == nowRankingEvInfo.RankingEventInfo.MyCompanyId );
								if ( info != null)
									info.SetSprite ( sprite, false, false );
								else
									sprite.enabled = false;
							}
						}
					}
				}
				break;
			case eEventPhase.eAssetDL_Init:
				SystemRoot.AssetManagerScript.AssetBandleDataLoad( strNextRewardAssetName_, false, true );
				SystemRoot.SetLoadingObjectActive( true );
				EventPhase_ = eEventPhase.eAssetDL_Wait;
				break;
			case eEventPhase.eAssetDL_Wait:
				if( SystemRoot.AssetManagerScript.IsRequestEndAll() )
				{
					RankingPointWindow_.SetActive( true );
					RankingWindowAnim_ = RankingPointWindow_.GetComponent<UnityEngine.Animator>();
					
					SetNextRewardItem( RankingTotalPointNow_ - UserInfo_Event.EventPoint );
					SystemRoot.SetLoadingObjectActive( false );
					EventPhase_ = eEventPhase.eFadeIn;
				}
				break;
			case eEventPhase.eFadeIn:
			{
				// The panel's animator finishing state 0 ends the fade. A released touch plays the
				// remaining animation at speed 100 and continues at once.
				AnimatorStateInfo stateInfo = RankingWindowAnim_.GetCurrentAnimatorStateInfo( 0 );
				if ( stateInfo.normalizedTime >= 1.0f )
				{
					EventPhase_ = eEventPhase.eWait;
					getChildObject( (int)eObject.NEXT_BUTTON ).SetActive( true );
					scoreTimer_ = 0f;
				}
				else if( InputManager.isTouch() && InputManager.Phase() == InputManager.ePhase.Ended )
				{
					RankingWindowAnim_.StartPlayback();
					RankingWindowAnim_.speed = 100f;
					EventPhase_ = eEventPhase.eWait;
					getChildObject( (int)eObject.NEXT_BUTTON ).SetActive( true );
					scoreTimer_ = 0f;
				}
				break;
			}
			case eEventPhase.eWait:
				if( InputManager.isTouch() )
				{
					getChildObject( (int)eObject.NEXT_BUTTON ).SetActive( false );
					// A positive bonus is counted first at SCORE_TIME_DEF per point, so 40 points
					// take 0.4 s. Otherwise the earned points count directly.
					this.pointBonus_diff_ = UserInfo_Event.EventPoint - UserInfo_Event.EventPoint_NoBonus;
					if ( pointBonus_diff_ > 0 ) {
						// ボーナスポイントがあれば計算アニメ処理に移行.
						this.scoreMaxTimer_ = SCORE_TIME_DEF * pointBonus_diff_;
						EventPhase_ = eEventPhase.eScoreAnim_Bonus_Wait;

						// イベントボーナスの表示.
						if ( StageDataBase_ != null ) {
							// The stage multiplier shows only when it differs from 1 by more than
							// SCORE_TIME_DEF. rp_ratio 150 displays "×1.5".
							float eventBare = StageDataBase_.rp_ratio / 100.0f;
							if ( Mathf.Abs ( eventBare - 1.0f ) > SCORE_TIME_DEF ) {
								getChildObject ( (int)eObject.RANKING_STAGEBONUS_ROOT ).SetActive ( true );
								getChildObject ( (int)eObject.RANKING_STAGEBONUS_TEXT ).GetComponent<UILabel>().text = "×" + eventBare;
							}
						}
						
						// ピックルボーナスの表示.
						int pickelBonus = PuzzleGame.PuzzleResultSave.BonusEventPointRaito;
						if ( pickelBonus > 0 ) {
							getChildObject ( (int)eObject.RANKING_PICKELBONUS_ROOT ).SetActive ( true );
							getChildObject ( (int)eObject.RANKING_PICKELBONUS_TEXT ).GetComponent<UILabel>().text = "+" + pickelBonus + "％";
						}
					}
					else {
						this.scoreMaxTimer_ = SCORE_TIME_DEF * prevRankPoint_[(int)eRankPoint.eNow];
						EventPhase_ = eEventPhase.eScoreAnim;
					}
					this.scoreTimer_ = 0f;
				}
				
				break;
				
		case eEventPhase.eScoreAnim_Bonus_Wait:
		{
			// スコア計算アニメ中.

			var isFinish = false;

			this.scoreTimer_ += Time.deltaTime;
			// Interpolates the bonus by elapsed time and completes when the whole bonus is reached
			// or on a released touch.
			float eventPointBonusDis = pointBonus_diff_ * scoreTimer_ / scoreMaxTimer_;
			
			// タッチ又は時間経過で飛ばす.
			if ( ( int ) eventPointBonusDis >= pointBonus_diff_ ) {
				eventPointBonusDis = pointBonus_diff_;
				isFinish = true;
			}
			else if( InputManager.isTouch() && InputManager.Phase() == InputManager.ePhase.Ended )
			{
				eventPointBonusDis = pointBonus_diff_;
				isFinish = true;
			}
			
			this.rankLable_[(int)eRankPoint.eNow].text = UserInfo_Event.GetPointText( UserInfo_Event.EventPoint_NoBonus + (int)eventPointBonusDis );
			
			if ( isFinish == true ) {
				EventPhase_ = eEventPhase.eScoreAnim_Bonus_TouchWait;
				this.getChildObject( (int)eObject.NEXT_BUTTON ).SetActive( true );
			}
			break;			
		}

		case eEventPhase.eScoreAnim_Bonus_TouchWait:
			
			if ( InputManager.isTouch() ) {
				getChildObject( (int)eObject.NEXT_BUTTON ).SetActive( false );
				EventPhase_ = eEventPhase.eScoreAnim;
				this.scoreMaxTimer_ = SCORE_TIME_DEF * prevRankPoint_[(int)eRankPoint.eNow];
				this.scoreTimer_ = 0f;
			}
			break;
		
		case eEventPhase.eScoreAnim:
			{	//通常のスコア表示.
				// スコア計算アニメ中.
				
				var isFinish = false;
				
				this.scoreTimer_ += Time.deltaTime;
				// Moves points from the now row to the total over scoreMaxTimer_. A zero timer
				// skips the division, and with 0 earned points the animation finishes on its first
				// frame.
				float eventPointDis = this.prevRankPoint_[(int)eRankPoint.eNow] * scoreTimer_;
				if ( Mathf.Abs( scoreMaxTimer_ ) > Mathf.Epsilon )
				{
					eventPointDis /= this.scoreMaxTimer_;
				}
				
				// タッチ又は時間経過で飛ばす.
				if ( ( int )eventPointDis >= prevRankPoint_[(int)eRankPoint.eNow] ) {
					eventPointDis = prevRankPoint_[(int)eRankPoint.eNow];
					isFinish = true;
				}
				else if( InputManager.isTouch() && InputManager.Phase() == InputManager.ePhase.Ended )
				{
					eventPointDis = prevRankPoint_[(int)eRankPoint.eNow];
					isFinish = true;
				}
				
				this.dispRankPoint_[(int)eRankPoint.eNow] = prevRankPoint_[(int)eRankPoint.eNow] - (int)eventPointDis;
				this.dispRankPoint_[(int)eRankPoint.eTotal] = prevRankPoint_[(int)eRankPoint.eTotal] + (int)eventPointDis;
				dispRankPoint_[(int)eRankPoint.eNext] = prevRankPoint_[(int)eRankPoint.eNext] - (int)eventPointDis + (int)prevNextDif_;
				// A negative next value means a reward was crossed. At the end the value is
				// recomputed from the final total. Before that, the next requirement is added to
				// prevNextDif_ so counting continues toward the following reward, and a
				// non-positive requirement pins the display at 0.
				if ( dispRankPoint_[(int)eRankPoint.eNext] < 0 ) {
					if ( AchieveRewardList_ != null )
					{
						int now = 0;
						if ( isFinish ) {
							now = RankingTotalPointNow_;
							dispRankPoint_[(int)eRankPoint.eNext] = UserInfo_Event.GetNeedPoint_NextReward( AchieveRewardList_, now );
						}
						else {
							now = RankingTotalPointNow_ - UserInfo_Event.EventPoint + prevRankPoint_[(int)eRankPoint.eNext] + (int)prevNextDif_;
							int nextAddPoint = UserInfo_Event.GetNeedPoint_NextReward( AchieveRewardList_, now );
							if ( nextAddPoint <= 0 )
							{
								dispRankPoint_[(int)eRankPoint.eNext] = 0;
							}
							else
							{
								prevNextDif_ += nextAddPoint;
							}
						}
						SetNextRewardItem( now );
					}
					else
					{
						prevNextDif_ = eventPointDis;
					}
				}
				
				rankLable_[(int)eRankPoint.eNow].text = UserInfo_Event.GetPointText( dispRankPoint_[(int)eRankPoint.eNow] );
				rankLable_[(int)eRankPoint.eTotal].text = UserInfo_Event.GetPointText( dispRankPoint_[(int)eRankPoint.eTotal] );
				rankLable_[(int)eRankPoint.eNext].text =  UserInfo_Event.GetPointText( dispRankPoint_[(int)eRankPoint.eNext] );
				
				if ( isFinish == true ) {
					// Team ranking shows the grade dialog before the main wait. Other kinds reveal
					// the next arrow.
					switch ( nowRankingEvInfo.EventKind ) {
					case eEventKind.TeamRanking:
						EventPhase_ = eEventPhase.eTeamGradeIconInit;
						break;
					default:
						EventPhase_ = eEventPhase.eMain;
						getChildObject( (int)eObject.NEXT_BUTTON ).SetActive( true );
						break;
					}
				}
			}
			break;
		case eEventPhase.eTeamGradeIconInit:
			{
				// The grade dialog is added to a fresh child object. The wait below continues once
				// teamGradeDialog compares equal to null after the dialog object is gone.
				GameObject obj = NGUITools.AddChild( getGameObject() );
				teamGradeDialog = obj.AddComponent<EventMainUI_TeamGradeDialog> ();
				teamGradeDialog.SetInfo ( nowRankingEvInfo, UserInfo_Event.GetLatestTeamPoint ( nowRankingEvInfo.EventID ), UserInfo_Event.EventTotalPointSum_Team, UserInfo_Event.EventTotalPoint, getChildObject ( (int)eObject.TEAM_GRADE_ICON ).GetComponent<UISprite> () );
				EventPhase_ = eEventPhase.eTeamGradeIconWait;
			}
			break;
		case eEventPhase.eTeamGradeIconWait:
			if ( null == teamGradeDialog ) {
				EventPhase_ = eEventPhase.eMain;
				getChildObject( (int)eObject.NEXT_BUTTON ).SetActive( true );
			}
			break;
		case eEventPhase.eMain:
			if( InputManager.isTouch() && InputManager.Phase() == InputManager.ePhase.Ended )
			{
				// Rewards earned this play are shown before the event tutorial. With none, it goes
				// straight to the tutorial step.
				if ( UserInfo_Event.EventRewardGetList == null || UserInfo_Event.EventRewardGetList.Count <= 0 )
				{
					EventPhase_ = eEventPhase.eEventTutorialInit;
				}
				else
				{
					EventPhase_ = eEventPhase.eGetRewardInit;
				}
				getChildObject( (int)eObject.NEXT_BUTTON ).SetActive( false );
			}
			break;
		case eEventPhase.eGetRewardInit:
			{
				GameObject pop = NGUITools.AddChild(getGameObject(),Resources.Load("Prefabs/event/reward_get_dialog") as GameObject);
				if ( pop ) {
					GetEventRewardPopup_ = pop.GetComponent<EventMainUI_SubWindow_GetReward> ();
				}
				if ( GetEventRewardPopup_ ) {
					GetEventRewardPopup_.SetGetReward(UserInfo_Event.EventRewardGetList, nowRankingEvInfo.EventKind);
				}
				EventPhase_ = eEventPhase.eGetRewardWait;
			}
			break;
		case eEventPhase.eGetRewardWait:
			if ( null == GetEventRewardPopup_ ) {
				EventPhase_ = eEventPhase.eEventTutorialInit;
			}
			else {
				if( GetEventRewardPopup_.IsEnd() ){
					UnityEngine.Object.Destroy(GetEventRewardPopup_.gameObject);
					EventPhase_ = eEventPhase.eEventTutorialInit;
				}
			}
			break;
		case eEventPhase.eEventTutorialInit:
			{
				EventPhase_ = eEventPhase.eRankingPopupInit;
				
				// The stage's event tutorial runs once per event. Its seen flag is saved after it
				// closes.
				eventTutorialLabel = nowRankingEvInfo.GetTutorialLabel( UserInfo.PlayStage );
				if( ( eventTutorialLabel != eTutorialLabel.EnumMax ) &&
					( TutorialManager.IsSeeEvent( nowRankingEvInfo.EventID, eventTutorialLabel ) == false ) ){
					EventPhase_ = eEventPhase.eEventTutorialWait;
					TutorialManager.SetReqDialog( eventTutorialLabel, true, false, false );
				}
			}
			break;
		case eEventPhase.eEventTutorialWait:
			if( !TutorialManager.IsExecAny() ){
				EventPhase_ = eEventPhase.eRankingPopupInit;
				TutorialManager.SaveFlagEvent( nowRankingEvInfo.EventID, eventTutorialLabel );
			}
			break;
		case eEventPhase.eRankingPopupInit:
			{
				// Loads the ranking board prefab for the event kind. Choosing the reward button
				// opens the reward list, and the two popups can alternate until another choice
				// ends the flow.
				if ( null != nowRankingEvInfo ) {
					string filename = "Prefabs/event/";
					switch( nowRankingEvInfo.EventKind ) {
						case eEventKind.Ranking:
							{
								filename += "event_rankboard_root";
								break;
							}
						case eEventKind.GroupRanking:
							{
								filename += "event_rankboard_root2";
								break;
							}
						case eEventKind.TeamRanking:
							{
								filename += "event_rankboard_root3";
								break;
							}
						case eEventKind.CompanyRanking:
							{
								filename += "event_rankboard_root4";
								break;
							}
					}
					
					GameObject pop = NGUITools.AddChild( getGameObject(), Resources.Load( filename ) as GameObject );
					if ( pop ) {
						EventRankingPopup_ = pop.GetComponent<EventMainUI_SubWindow_Ranking_Base>();
					}
					if ( EventRankingPopup_ ) {
						(EventRankingPopup_ as EventMainUI_SubWindow_Ranking_Base).SetEnableGoFriendRoom( false );
						
						EventRankingPopup_.SetEventInfo( nowRankingEvInfo );
					}
				}
				EventPhase_ = eEventPhase.eRankingPopupWait;
			}
			break;
		case eEventPhase.eRankingPopupWait:
			if ( null == EventRankingPopup_ ) {
				EventPhase_ = eEventPhase.eEnd;
			}
			else {
				if( EventRankingPopup_.IsEnd() ){
					switch( EventRankingPopup_.GetButtonKind() ) {
						case EventMainUI_SubWindow_Base.eButtonKind.GoRankingReward:
							{
								EventPhase_ = eEventPhase.eRewardPopupInit;
								break;
							}
						default:
							{
								EventPhase_ = eEventPhase.eEnd;
								break;
							}
					}
					UnityEngine.Object.Destroy(EventRankingPopup_.gameObject);
				}
			}
			break;
		case eEventPhase.eRewardPopupInit:
			{
				if ( null != nowRankingEvInfo ) {
					string filename = "Prefabs/event/";
					switch( nowRankingEvInfo.EventKind ) {
					case eEventKind.Ranking:
						filename += "rankreward_list_dialog";
						break;
					case eEventKind.GroupRanking:
						filename += "rankreward_list_dialog2";
						break;
					case eEventKind.TeamRanking:
						filename += "rankreward_list_dialog3";
						break;
					case eEventKind.CompanyRanking:
						filename += "rankreward_list_dialog4";
						break;
					}
					
					GameObject pop = NGUITools.AddChild( getGameObject(), Resources.Load( filename ) as GameObject );
					if ( pop ) {
						EventRankingPopup_ = pop.GetComponent<EventMainUI_SubWindow_Reward_Ranking_Base>();
					}
					if ( EventRankingPopup_ ) {
						EventRankingPopup_.SetEventInfo( nowRankingEvInfo );
					}
				}
				EventPhase_ = eEventPhase.eRewardPopupWait;
			}
			break;
		case eEventPhase.eRewardPopupWait:
			if ( null == EventRankingPopup_ ) {
				EventPhase_ = eEventPhase.eEnd;
			}
			else {
				if( EventRankingPopup_.IsEnd() ){
					switch( EventRankingPopup_.GetButtonKind() ) {
					case EventMainUI_SubWindow_Base.eButtonKind.GoRanking:
						{
							EventPhase_ = eEventPhase.eRankingPopupInit;
							break;
						}
					default:
						{
							EventPhase_ = eEventPhase.eEnd;
							break;
						}
					}
					UnityEngine.Object.Destroy(EventRankingPopup_.gameObject);
				}
			}
			break;
		case eEventPhase.eAchieveListInit:
			EventPhase_ = eEventPhase.eAchieveListWait;
			break;
		case eEventPhase.eAchieveListWait:
			EventPhase_ = eEventPhase.eAchieveListMain;
			break;
		case eEventPhase.eAchieveListMain:
			EventPhase_ = eEventPhase.eMain;
			break;
		case eEventPhase.eEnd:
			// Hides the points window and reports completion, so update moves to achievements.
			RankingPointWindow_.SetActive( false );
			ret = true;
			break;
		}

		return ret;
	}

	/// <summary>
	/// 次のポイントＵＩを設定する
	/// </summary>
	/// <param name="iPoint"></param>
	private void SetNextRewardItem( int iPoint )
	{
		EventReward.EventRewardItem nextItem = UserInfo_Event.GetNextRewardItem( AchieveRewardList_, iPoint );
		if ( nextItem != null )
		{
			getChildObject( (int)eObject.EVENT_NEXTREWARD ).SetActive( true );
			EventUI_RewardBase reward_item_ui = getChildObject( (int)eObject.EVENT_NEXTREWARD ).GetComponent<EventUI_RewardBase>();

			reward_item_ui.SetItem( nextItem );
		}
		else
		{
			getChildObject( (int)eObject.EVENT_NEXTREWARD ).SetActive( false );
		}
	}


	/// <summary>
	/// Runs one frame of the gift-event panel. It starts the total at held gifts minus this play's
	/// gifts, counts this play's gifts into it, runs the event tutorial, and returns true at eEnd.
	/// </summary>
	bool GiftEventResultProc()
	{
		var ret = false;	

		switch (EventPhase_)
		{
		case eEventPhase.eInit:
		{

			prevRankPoint_[(int)eRankPoint.eNow] = UserInfo_Event.EventPoint;//ポイントの値
			prevRankPoint_[(int)eRankPoint.eTotal] = UserInfo_Event.HaveGiftNum - UserInfo_Event.EventPoint;//ポイントの値
			
			newRankPoint_[(int)eRankPoint.eNow] = 0;
			newRankPoint_[(int)eRankPoint.eTotal] = UserInfo_Event.HaveGiftNum;

			dispRankPoint_[(int)eRankPoint.eNow] = prevRankPoint_[(int)eRankPoint.eNow];
			dispRankPoint_[(int)eRankPoint.eTotal] = prevRankPoint_[(int)eRankPoint.eTotal];

			getChildObject( (int)eObject.NEXT_BUTTON ).SetActive( false );
			getChildObject( (int)eObject.NORMAL_ITEM_BOARD ).SetActive( false );
			getChildObject( (int)eObject.NORMAL_BONUS_ITEM_BOARD ).SetActive( false );
			getChildObject( (int)eObject.KIDS_ITEM_BOARD ).SetActive( false );
			getChildObject( (int)eObject.WEEK_ITEM_BOARD ).SetActive( false );
			GiftWindow_.SetActive( true );
			RankingWindowAnim_ = GiftWindow_.GetComponent<UnityEngine.Animator>();
			nowRankingEvInfo = EventListMng.GetGiftEvent_OnlyOne(true);
			rankLable_[(int)eRankPoint.eNow] = GiftWindow_.transform.FindChild( "Label_eventgift_get_bar/Label_eventgift_get" ).GetComponent<UILabel>();
			if ( nowRankingEvInfo != null )
			{
				nowRankingEvInfo.SetTexture( EventInfo.eTextureKind.Gift, GiftWindow_.transform.FindChild( "Label_eventgift_get_bar/item_icon_texture" ).GetComponent<UITexture>() );
			}
			rankLable_[(int)eRankPoint.eNow].text = prevRankPoint_[(int)eRankPoint.eNow].ToString( "N0" );
			rankLable_[(int)eRankPoint.eTotal] = GiftWindow_.transform.FindChild( "Label_eventgift_total_bar/Label_eventgift_total" ).GetComponent<UILabel>();
			if ( nowRankingEvInfo != null )
			{
				nowRankingEvInfo.SetTexture( EventInfo.eTextureKind.Gift, GiftWindow_.transform.FindChild( "Label_eventgift_total_bar/item_icon_texture" ).GetComponent<UITexture>() );
			}
			rankLable_[(int)eRankPoint.eTotal].text = prevRankPoint_[(int)eRankPoint.eTotal].ToString( "N0" );

			scoreMaxTimer_ = SCORE_TIME_DEF * prevRankPoint_[(int)eRankPoint.eNow];
			EventPhase_ = eEventPhase.eFadeIn;
		}
			break;
		case eEventPhase.eFadeIn:
			
			AnimatorStateInfo stateInfo = RankingWindowAnim_.GetCurrentAnimatorStateInfo( 0 );
			if ( stateInfo.normalizedTime >= 1.0f )
			{
				EventPhase_ = eEventPhase.eWait;
				WaitTime_ = 0.0f;
			}
			else if( InputManager.isTouch() && InputManager.Phase() == InputManager.ePhase.Ended)
			{
				// アニメーションの途中でタッチされたら
				EventPhase_ = eEventPhase.eWait;
				WaitTime_ = 0.0f;
			}
			break;
		case eEventPhase.eWait:
			WaitTime_ += Time.deltaTime;
			// Continues after one second or on any touch.
			if ( ( WaitTime_ > 1f) ||  InputManager.isTouch() )
			{
				EventPhase_ = eEventPhase.eScoreAnim;
				scoreTimer_ = 0.0f;
			}
			break;

		case eEventPhase.eScoreAnim:
			{
				var isFinish = false;
				
				this.scoreTimer_ += Time.deltaTime;
				// The same timed count as the ranking panel. With SCORE_TIME_DEF 0.01, 120 gifts
				// take 1.2 s, and a released touch completes it.
				float eventPointDis = this.prevRankPoint_[(int)eRankPoint.eNow] * scoreTimer_;
				if ( Mathf.Abs( scoreMaxTimer_ ) > Mathf.Epsilon )
				{
					eventPointDis /= this.scoreMaxTimer_;
				}
				
				// タッチ又は時間経過で飛ばす.
				if( ( int )eventPointDis >= prevRankPoint_[(int)eRankPoint.eNow] )
				{
					eventPointDis = prevRankPoint_[(int)eRankPoint.eNow];
					isFinish = true;
				}
				else if( InputManager.isTouch() && InputManager.Phase() == InputManager.ePhase.Ended )
				{
					eventPointDis = prevRankPoint_[(int)eRankPoint.eNow];
					isFinish = true;
				}
				
				this.dispRankPoint_[(int)eRankPoint.eNow] = prevRankPoint_[(int)eRankPoint.eNow] - (int)eventPointDis;
				this.dispRankPoint_[(int)eRankPoint.eTotal] = prevRankPoint_[(int)eRankPoint.eTotal] + (int)eventPointDis;
				if ( dispRankPoint_[(int)eRankPoint.eNext] < 0 ) 
				{
					prevNextDif_ = eventPointDis;
				}
				
				rankLable_[(int)eRankPoint.eNow].text = dispRankPoint_[(int)eRankPoint.eNow].ToString("N0");
				rankLable_[(int)eRankPoint.eTotal].text = dispRankPoint_[(int)eRankPoint.eTotal].ToString("N0");
				
				if ( isFinish ) 
				{
					EventPhase_ = eEventPhase.eMain;
				}
				break;
			}
		case eEventPhase.eMain:
			if( InputManager.isTouch() )
			{
				EventPhase_ = eEventPhase.eEventTutorialInit;
			}
			break;
		case eEventPhase.eEventTutorialInit:
			{
				var isTutorial = false;

				// If the event tutorial is not needed, the window hides and the flow ends
				// immediately. Otherwise it closes after the tutorial and saves its seen flag.
				eventTutorialLabel = nowRankingEvInfo.GetTutorialLabel( UserInfo.PlayStage );
				if( ( eventTutorialLabel != eTutorialLabel.EnumMax ) &&
					( TutorialManager.IsSeeEvent( nowRankingEvInfo.EventID, eventTutorialLabel ) == false ) ){
					isTutorial = true;
					TutorialManager.SetReqDialog( eventTutorialLabel, true, false, false );
				}

				if( isTutorial ){
					EventPhase_ = eEventPhase.eEventTutorialWait;
				}
				else {
					GiftWindow_.SetActive( false );
					EventPhase_ = eEventPhase.eEnd;
				}
			}
			break;
		case eEventPhase.eEventTutorialWait:
			if( !TutorialManager.IsExecAny() ){
				GiftWindow_.SetActive( false );
				EventPhase_ = eEventPhase.eEnd;
				TutorialManager.SaveFlagEvent( nowRankingEvInfo.EventID, eventTutorialLabel );
			}
			break;
		case eEventPhase.eEnd:
			ret = true;
			break;
		}
		return ret;
	}
		#endregion	//Ranking Event

	}
}

// ---------------------------------------------------------------
/*! @file SceneDecoration.cs
 *  @version 0.0.1
 *  @brief デコ画面クラス
 */
// ---------------------------------------------------------------

using System.Net.Mail;
using UnityEngine;
using System.Security.Cryptography;
using Ionic.Zip;


public partial class SceneDecoration : ManageObject
{
		// ---------------------------------------------------------------

		public enum eButtonIdHome {
				/// <summary>
				/// Members without an explicit value count on from the one before, so WORLD_SELECT
				/// through WORLD_SELECT_ARROW_RIGHT take the values 1 to 6.
				/// </summary>
				None					= 0,
				WORLD_SELECT			,	//!< 中央ワールド選択
				WORLD_SELECT_BACK		,	//!< ワールド選択戻るボタン
				WORLD_SELECT_NORMAL		,	//!< ノーマルワールド選択ボタン
				WORLD_SELECT_EVENT		,	//!< イベントワールド選択ボタン
				WORLD_SELECT_ARROW_LEFT	,	//!< 矢印左ボタン
				WORLD_SELECT_ARROW_RIGHT,	//!< 矢印右ボタン
				/// <summary>
				/// Starts a new group at 1000, so CURSOR_OK is 1001, CURSOR_MOVE 1002 and
				/// CURSOR_REMOVE 1003. Inserting a member inside a group shifts every later id in
				/// that group by one.
				/// </summary>
				CURSOR_ROT	= 1000		,	//!< Cursor用の並行移動ボタン
				CURSOR_OK					,	//!< Cursor用の削除ボタン
				CURSOR_MOVE					,
				CURSOR_REMOVE				,
				/// <summary>
				/// Stands alone at 2000. The next member restarts at 3000, so this enum defines no
				/// ids from 2001 to 2999.
				/// </summary>
				STAMINA_WINDOW = 2000		,	//!< スタミナwindow
				/// <summary>
				/// SCALE_PLUS is 3000 and SCALE_MINUS is 3001.
				/// </summary>
				SCALE_PLUS = 3000			, //壁紙のスケールから除外するため
				SCALE_MINUS					, //壁紙のスケールから除外するため
				/// <summary>
				/// The home menu group starts here at 12000, and each following member is one
				/// higher, up to WORLD_SELECT_TUFFY_BTN at 12019.
				/// </summary>
				FURNITURE = 12000			,	//!< 家具
				PICKEL						,	//!< 宝物区
				COMMUNITY					,	//!< コミュニティー
				GACHA						,	//!< ガチャ
				ETC							,	//!< 未実装
				BOOK						,	//!< 図鑑
				BANNER						,	//!< バナー
				POST						,	//!< ポスト
				KIDS_BOOK					,	//!< キッズ図鑑
				/// <summary>
				/// TV is 12009 and EVENT_BOOK is 12010. Both follow on from KIDS_BOOK at 12008.
				/// </summary>
				TV							,
				EVENT_BOOK					,
				COLLABO_ICON				,	//!< コラボアイコン
				FURNITURESCORE_REWARD		,	//!< 家具設置ポイント報酬リストボタン
				EVENT_CONTEST_WEBVIEW		,	//!< コンテスト：ブラウザ押下
				EVENT_CONTEST_REWARD		,	//!< コンテスト：報酬確認の押下
				FRIENDROOM					,	//!< フレンドルーム
				/// <summary>
				/// PICKUP_BANNER is 12016. The leading-comma lines after it add DECO_GIFT at 12017,
				/// DECO_CLAP at 12018 and WORLD_SELECT_TUFFY_BTN at 12019. That last one lands in
				/// this group, not beside the other world select ids at 1 to 6.
				/// </summary>
				PICKUP_BANNER					//!< ピックアップバナー
				, DECO_GIFT
				, DECO_CLAP
				, WORLD_SELECT_TUFFY_BTN	//!< タフィーワールド選択ボタン
		};

		// ===========================================================

		private enum ePhase
		{
				/// <summary>
				/// Values start at 0 in declaration order. The ten network Init/Wait pairs fill 0
				/// to 19, and NetInit is also the default value of a field of this type.
				/// </summary>
				NetInit,
				NetWait,
				NetHomeIntegrateInit,
				NetHomeIntegrateWait,
				NetEventList_Init,
				NetEventList_Wait,
				NetDmListInit,
				NetDmListWait,
				NetClListInit,
				NetClListWait,
				NetFriendListAllInit,	//!< フレンド情報を取得
				NetFriendListAllWait,
				NetLoginBonusInit,
				NetLoginBonusWait,
				NetEventLoginBonusInit,
				NetEventLoginBonusWait,
				NetEventIsRewardInit,	//!< イベントが点いてるか？
				NetEventIsRewardWait,	//!< イベントが点いてるか？
				NetHomeStatusAllInit,
				NetHomeStatusAllWait,
				/// <summary>
				/// AssetInit is 20 and AssetWait is 21. In this enum each Init member is directly
				/// followed by its Wait, one higher.
				/// </summary>
				AssetInit,
				AssetWait,
				/// <summary>
				/// Main is 22. The members from Furniture on are single entries rather than
				/// Init/Wait pairs, and End is 35.
				/// </summary>
				Main,
				Furniture,
				Pickel,
				Community,
				FriendRoom,	//!< フレンドルーム
				Gacha,
				Etc,
				Post,
				Book,
				StageSelect,
				Movie,	//!< 動画
				Event,
				Questionnaire,	//!< アンケート
				End,
		};

		// ---------------------------------------------------------------

		private enum eObject
		{
				/// <summary>
				/// The 96 members run from CAMERA at 0 to TutorialNaviButton at 95. Inserting a
				/// member anywhere changes the value of every member after it.
				/// </summary>
				CAMERA,
				DECORATION_CAMERA,
				CAMERA_BG,
				CAMERA_CAP,
				DECORATION_MAIN,
				FLOOR_BASE,
				LEFT_WALL_BASE,
				RIGHT_WALL_BASE,
				FURNITURE_SELL,
				FURNITURE_COM,
				FURNITURE_SETTING,
				DECORATION_HOME_MENU,
				FURNITURE_SET_FLOOR_BASE,
				FURNITURE_SET_LEFT_WALL_BASE,
				FURNITURE_SET_RIGHT_WALL_BASE,
				DECORATION_COL,
				DECO_BG_TONEDOWN,
				DECORATION_FLOOR_PANEL,	//!< 一番下にあるCollider
				DECO_EVENT_TOP,	//!< イベント家具置き場
				DECO_EVENT_BANNER,	//!< イベント家具置き場
				DECO_EVENT_BAR,	//!< イベント家具置き場
				DECO_EVENT_SELECT,	//!< イベント家具置き場
				DECO_EVENT_SCROLLVIEW,	//!< イベント家具置き場
				DECO_EVENT_SCROLLGRID,	//!< イベント家具置き場
				DECO_EVENT_BANNER_TEXTURE,	//!< イベント家具置き場
				WORLD_SELECT,	//!< 中央ワールド選択
				WORLD_SELECT_TOM_ANIM,	//!< 中央ワールド選択
				WORLD_SELECT_JERRY_ANIM,	//!< 中央ワールド選択
				WORLD_SELECT_BOOK_BASE,	//!< 中央ワールド選択
				WORLD_SELECT_BOOK_LIST,	//!< 中央ワールド選択
				BTN_WORLD_SELECT_NORMAL,	//!< トムとジェリーボタン
				BTN_WORLD_SELECT_EVENT,	//!< イベントボタン
				BTN_WORLD_SELECT_BACK,	//!< 戻るボタン
				BTN_WORLD_SELECT_ARROW_LEFT	,	//!< 矢印 左	
				BTN_WORLD_SELECT_ARROW_RIGHT,	//!< 矢印 右
				WORLD_SELECT_SWIPE_COL		,	//!< 中央ワールド選択
				HOME_WINDOW_PARENT,	//!< ホーム画面のスタミナ親
				HOME_WINDOW_ICON,	//!< ホーム画面のアイコン
				HOME_COLLABO_ICON,	//!< ホーム画面のコラボボタン
				HOME_POST_BADGE,           //!< ホーム画面のポストバッジ
				CURSOR,	//!< カーソル
				CURSOR_MAIN,	//!< カーソル
				CURSOR_CIRCLE,	//!< カーソル
				/// <summary>
				/// CURSOR_ROT_BTN through CURSOR_REMOVE_BTN (43 to 46) are declared in the same
				/// order as CURSOR_ROT through CURSOR_REMOVE (1000 to 1003) in eButtonIdHome.
				/// </summary>
				CURSOR_ROT_BTN,	//!< カーソルの並行移動ボタン
				CURSOR_OK_BTN,	//!< カーソルのOKボタン
				CURSOR_MOVE_BTN,	//!< カーソルの移動ボタン
				CURSOR_REMOVE_BTN,	//!< カーソルの家具削除ボタン
				CURSOR_SUB,
				SCALE_BUTTON_PARENT,	//!< 大きさ変更用
				BTN_SCALE_PLUS,	//!< 大きさ変更用
				BTN_SCALE_MINUS,	//!< 大きさ変更用
				DECO_HOME_MENU_COL_PARENT,	//!< ボタンの親
				PICKAL_BTN_PARENT,	//!< 宝物区ボタン
				GACHA_BTN_PARENT,	//!< ガチャボタン
				FURNITURE_BTN_PARENT,	//!< 家具
				POST_BTN_PARENT,	//!< ポストボタン
				BANNER_PARENT,	//!< バナー
				/// <summary>
				/// The collider members repeat the order of the parent members five places earlier.
				/// For example, PICKAL_BTN_PARENT is 52 and PICKAL_BTN_COL is 57, and BANNER_PARENT
				/// is 56 while BANNER_BTN_COL is 61.
				/// </summary>
				PICKAL_BTN_COL,	//!< 宝物区ボタン
				GACHA_BTN_COL,	//!< ガチャボタン
				FURNITURE_BTN_COL,	//!< 家具
				POST_BTN_COL,	//!< ダイアリーのボタン
				BANNER_BTN_COL,	//!< ダイアリーのボタン
				BG,	//!< 背景(色の変わるやつ
				RETURNSTAGE_BTN,	//!< ステージ選択へ戻るボタン
				CURSOR__CONTEST_KAGU_POINT,
				CURSOR__CONTEST_KAGU_POINT_ROOT,
				THICKNESS_PARENT,	//!< DECO厚さ
				THICKNESS_RIGHT,
				THICKNESS_LEFT,
				THICKNESS_PARTS,
				DECO_LAYOUT,                            //!< デココンテストレイアウト
				DECO_LAYOUT_BAR,                        //!< デココンテストレイアウト外枠
				DECO_LAYOUT__CONTEST_TITLE_LABEL,       //!< コンテスト開催中テキスト
				DECO_LAYOUT__CONTEST_POINT_LABEL,       //!< つくったかぐのテキスト
				DECO_LAYOUT__CONTEST_INFO_BTN,          //!< 説明ボタン
				DECO_LAYOUT__CONTEST_STAR_ICON_TEXTURE, //!< XX +ICON
				DECO_LAYOUT__CONTEST_KAGU_POINT,        //!< ゲームビュー中央のポイント取得テキスト
				DECO_LAYOUT__CONTEST_ROOT,              //!< 上記共通親
				MAS_MANAGE,
				MAS_MANAGE_PARTS,
				KIDS_WORLD_SELECT,
				HOME_CONTINUEDIALOG,
				HOME_CONTINUEDIALOG_ROOT,
				FUNITURE_BADGE_ROOT,
				GACHA_BADGE_ROOT,
				GACHA_TIMESALE_ICON,				//!< ガチャtimesale
				PICKUP_BANNER,						//!< ピックアップバナー
				PICKUP_BANNER_ROOT,				//!< ピックアップバナーのルートオブジェクト
				DECO_UI_SUB,						//!< サブボタンを配置するオブジェクト
				DECO_GIFTICON,					//!< ギフトアイコン
				DECO_CLAPICON,					//!< のぶのぶアイコン
				DECO_CLAPICON_BADGE,				//!< のぶのぶアイコンバッジ
				WORLD_SELECT_TUFFY_BTN,			//!< タフィーワールド選択ボタン
				DECO_HOME_POST_NEW	,				//!< ホーム画面のポスト通知
				DECO_HOME_GACHA_LIMITJEM_ICON,				//!< ホーム画面のガチャの期間限定ジェムのアイコン
				TutorialNaviButton,				//!< チュートリアル誘導中は隠すボタン
		};

		// ---------------------------------------------------------------

		private enum eMainPhase
		{
				/// <summary>
				/// Init is 0 and is the default of a field of this type. The members count up one
				/// by one to End at 55.
				/// </summary>
				Init,
				Loop,
				Swipe,
				FadeInit,
				FadeWait,
				TutorialInit,
				TutorialWait,
				TutorialSendFlagWait,
				TutorialNet_Init,
				TutorialNet_Wait,
				LoginBonus_AssetDL_Init,
				LoginBonus_AssetDL_Wait,
				LoginBonusInit,
				LoginBonusWait,
				NetInfoListInit,
				NetInfoListWait,
				Event_LoginBonusInit,
				Event_LoginBonusWait,
				WorldSelectPopupInit,
				WorldSelectPopupWait,
				NetWorldInfo_Init,
				NetWorldInfo_Wait,
				AssetLoadInit,
				AssetLoadWait,
				TipsAnimWait,
				/// <summary>
				/// BookCircleEffectInit (25) has no Wait member after it, so
				/// ContinueFailedDialog_Init follows directly at 26.
				/// </summary>
				BookCircleEffectInit,
				ContinueFailedDialog_Init,
				ContinueFailedDialog_Wait,
				DMission_NetInit,	//！<  デイリーミッションのお知らせ
				DMission_NetWait,
				DMission_Init,
				DMission_Wait,
				EventInfoInit,	//！<  イベント中のお知らせ
				EventInfoDialogWait,
				/// <summary>
				/// FriendDialogWait through FurnitureScoreReward (34 to 38) are single members, not
				/// Init/Wait pairs.
				/// </summary>
				FriendDialogWait,	//!< フレンドルーム機能開放　
				RuleWait,	//!< 利用規約表示
				BannerWebview,	//!< バナーのWebview
				WebCollabo,	//!< コラボ用ブラウザ
				FurnitureScoreReward,	//!< 家具報酬リスト
				Contest_NetInit,		//!< デココンテスト
				Contest_NetWait,		//!< デココンテスト
				ContestUI_Init,		//!< デココンテスト
				ContestUI_Wait,		//!< デココンテスト
				ContestUI2_Init,		//!< デココンテスト
				ContestUI2_Wait,		//!< デココンテスト
				NetSendContestScore_Init,	//!< デココンテスト
				NetSendContestScore_Wait,	//!< デココンテスト
				NewContest_Reward_Init,
				NewContest_Reward_Wait,
				NewContest_Reward_DestroyWait,
				ReceiveGiftList_Init,
				ReceiveGiftList_Wait,
				ClapList_Init,
				ClapList_Wait,
				/// <summary>
				/// TicketList_Wait is 54 and has no matching Init member in this enum.
				/// </summary>
				TicketList_Wait,

				/// <summary>
				/// End is 55, one past TicketList_Wait; the blank line before it adds no value.
				/// </summary>
				End,
		};
		// ---------------------------------------------------------------

		private enum eCommunityPhase
		{
				/// <summary>
				/// Same member list and values as eFriendRoomPhase: Init 0, WaitFade 1, Loop 2, End
				/// 3.
				/// </summary>
				Init,
				WaitFade,
				Loop,				
				End,
		};

		// ---------------------------------------------------------------

		private enum eStageSelectPhase
		{
				/// <summary>
				/// Init2 is a separate member with value 1. The values then run NetInit 2, NetWait
				/// 3, SceneChangeWait 4, Loop 5, AssetInit 6, AssetWait 7 and End 8.
				/// </summary>
				Init,
				Init2,
				NetInit,
				NetWait,

				SceneChangeWait,
				Loop,
				
				AssetInit,
				AssetWait,
				
				End,
		};

		// ---------------------------------------------------------------

		private enum eEtcPhase
		{
				Init,
				Loop,
				End,
		};

		// ---------------------------------------------------------------

		private enum eQuestionPhase
		{
				/// <summary>
				/// The two URLScheme fade members come first, so the default value of this type is
				/// URLScheme_FadeInit and Init is 2.
				/// </summary>
				URLScheme_FadeInit,
				URLScheme_FadeWait,
				Init,
				Loop,
				End,
		};

		// ---------------------------------------------------------------

		private enum eFurniturePhase
		{
				/// <summary>
				/// Values run from Init at 0 to End at 49, with Init/Wait and Init/Loop pairs kept
				/// next to each other.
				/// </summary>
				Init,
				FurnitureSetWait,
				CheckDialogWait,
				
				FurnitureScoreEvent_NetInit,
				FurnitureScoreEvent_NetWait,

				AssetLoadLoop,

				SettingInit,
				TutorialInit,
				TutorialWait,
				SettingLoop,
				SettingMove,

				FurnitureScoreRewardList_Init,
				FurnitureScoreRewardList_Wait,

				SelectInit,
				SelectLoop,
				
				CreateInit,
				CreateLoop,
				
				RoomInit,
				RoomLoop,

				MaterialInit,
				MaterialLoop,

				SellInit,
				SellLoop,

				Home,
				
				FurnitureBackFadeInit,
				FurnitureBackFadeWait,
				
				WorldAssetLoad_Init,
				WorldAssetLoad_Wait,
				
				TipsAnimWait,

				ReturnStageSelect,
				
				/// <summary>
				/// The four Go*NetInit members (30 to 33) are followed by a single shared
				/// FurnitureUpdateNetWait at 34.
				/// </summary>
				GoHomeNetInit,
				GoSellNetInit,
				GoRoomNetInit,
				GoMaterialNetInit,
				
				FurnitureUpdateNetWait,

				ActualResults,
				SendFurnitureScore_NetInit,
				SendFurnitureScore_NetWait,

				ContestRewardDialog_Init,
				ContestRewardDialog_Wait,
				ContestRewardDestroy_Wait,

				EventSelectInit,
				EventSelectWait,		//!< URLSchemeイベントから

				UrlSchemeFadeInit,
				UrlSchemeFadeWait,
				
				ContestUI_Init,
				ContestUI_Wait,
				
				ContestUI2_Init,
				ContestUI2_Wait,

				End,
		};

		// ---------------------------------------------------------------

		private enum eFAssetLoadPhase
		{
				/// <summary>
				/// Three Init/Wait pairs take 0 to 5 in the order world, material list and asset
				/// load, and End is 6.
				/// </summary>
				WorldNetInit,
				WorldNetWait,

				MatListAllNetInit,
				MatListAllNetWait,

				SetupAssetLoad,
				AssetLoadWait,

				End,
		};

		// ---------------------------------------------------------------

		private enum eFurnitureEventUIState {
			/// <summary>
			/// Active is 0, NonActive 1, TweenIn 2 and TweenOut 3, so a field of this type defaults
			/// to Active.
			/// </summary>
			Active,	//!< 表示中
			NonActive,	//!< 非表示中
			TweenIn,	//!< アニメーションイン
			TweenOut,	//!< アニメーションアウト
		};

		// ---------------------------------------------------------------

		private enum eFurnitureEventUI
		{
			/// <summary>
			/// Same size as eFurnitureEventUIObj but a different order. Value 1 is BARBANNER here
			/// and BAR there, and value 2 is SELECT here and BANNER there.
			/// </summary>
			TOP,
			BARBANNER,
			SELECT,
		};

		// ---------------------------------------------------------------

		private enum eFurnitureEventUIObj
		{
			TOP,
			BAR,
			BANNER,
			/// <summary>
			/// EnumMax is 3, the number of members before it.
			/// </summary>
			EnumMax,
		};

		// ---------------------------------------------------------------

		private enum ePickelPhase
		{
				/// <summary>
				/// Same member list in the same order as eGachaPhase, so the two enums match value
				/// for value, ending with End at 9.
				/// </summary>
				Init,
				SceneChangeWait,
				Loop,
				AssetInit,
				AssetWait,
				NetInfoInit,
				NetInfoWait,
				NetHomeStatusAllInit,
				NetHomeStatusAllWait,

				End,
		};

		// ---------------------------------------------------------------

		private enum ePostPhase
		{
				Init,
				FadeWait,
				Loop,
				End,
		};

		// ---------------------------------------------------------------

		private enum eGachaPhase
		{
				Init,
				SceneChangeWait,
				Loop,
				AssetInit,
				AssetWait,
				NetInfoInit,
				NetInfoWait,
				NetHomeStatusAllInit,
				NetHomeStatusAllWait,
				
				End,
		};

		// ---------------------------------------------------------------

		private enum eFriendRoomPhase {
				Init,
				WaitFade,
				Loop,
				End,
		}

		// ---------------------------------------------------------------

		private enum eMoviePhase
		{
				/// <summary>
				/// Init is 10, after the selection, download, log and TV effect pairs.
				/// MovieSelectInit at 0 is therefore the default, and End is 18.
				/// </summary>
				MovieSelectInit,
				MovieSelectWait,

				MovieDLInit,
				MovieDLWait,

				NetMovieLogInit,
				NetMovieLogWait,

				TvCircleEffectInit,
				TvCircleEffectWait,
				
				TvCircleEffectFadeInit,
				TvCircleEffectFadeWait,

				Init,
				Loop,
				FadeInWait,
				
				DialogInit,
				DialogWait,
				
				WebViewWait,
				
				DLDialogErrorInit,
				DLDialogErrorWait,
				
				End,
		};		
		// ---------------------------------------------------------------

		private enum eQuestionnairePhase
		{
				Init,
				Loop,
				End,
		};

		// ---------------------------------------------------------------

		private enum eEventPhase
		{
				/// <summary>
				/// FadeWait_out is 3 and has no FadeInit_out member before it; End is 4.
				/// </summary>
				FadeInit_in,
				FadeWait_in,
				
				Loop,
				
				FadeWait_out,
				
				End,
		};

		// ---------------------------------------------------------------

		private enum eBookPhase
		{
				/// <summary>
				/// NetInit is 0 and is the default value of a field of this type.
				/// </summary>
				NetInit,
				NetWait,
				
				StageSelectBackFadeInit,
				StageSelectBackFadeWait,

				StageSelectBackNetInit,
				StageSelectBackNetWait,

				BookCircleFadeInit,
				BookCircleFadeWait,
				
				Loop,
				
				BookAnimInit,
				BookAnimWait,

				AssetLoadInit,
				AssetLoadWait,
				
				TipsAnimWait,

				BookCircleEffectInit,
				BookCircleEffectWait,

				BookCircleEffectFadeInit,
				BookCircleEffectFadeWait,
		
				/// <summary>
				/// End is 18 but is not the largest value. The kids members and TuffyHelpWait
				/// follow it, at 19 to 23.
				/// </summary>
				End,

				KidsFadeInit,
				KidsFadeWait,
				KidsInit,
				KidsLoop,

				TuffyHelpWait,//!< タフィーヘルプ中
		};

		// ---------------------------------------------------------------

		private enum eFriendDialogPhase {
				/// <summary>
				/// Init 0, Applause 1, Approval 2, Request 3, End 4.
				/// </summary>
				Init,
				Applause,
				Approval,
				Request,
				End,
		};

		// ---------------------------------------------------------------
}

using UnityEngine;

/// <summary>
/// Scene tables below are indexed by the integer value of eScenes, so entries must stay in enum
/// order.
/// </summary>
public static class define
{
	///
	/// スクリプトから触っているものたち
	///
	public enum eScenes{		//これらの順番と下記の順番は同じにすること
		/// <summary>
		/// Logo through Empty index scSceneNames and scSceneRootNames, which have 15 entries; MAX,
		/// None and Cockpit fall outside those two tables.
		/// </summary>
		Logo=0,
		Title,
		Decoration,		//デコレーションシーン
		Gacha,			//------- ガチャシーン
		PickelManage,	//------- ピクル管理(合成、売却)シーン
		Information,
		StageSelect,

		/// <summary>
		/// Puzzle and BonusStage both map to ScenePuzzle and PuzzleRoot, so the two share one Unity
		/// scene.
		/// </summary>
		Puzzle,

		BonusStage,


		GameResult,
		Movie,
		
		Friend,
		FriendRoom,		//friend vistor room

		Startup,
		Empty,

		/// <summary>
		/// MAX counts only the loadable scenes; None and Cockpit sit after it, and only the touch
		/// and ticket tables have slots for them (18 entries).
		/// </summary>
		MAX,
		None,
		Cockpit,
	};
	/// <summary>
	/// Values run from 0 in order up to BLOCK; TEMP and MAX are fixed at 10023 and 10024, so MAX is
	/// not a count of the entries above it.
	/// </summary>
	public enum eManages {
		DECO_FURNITURE_SELL = 0,	//家具売却
		DECO_HOME_MENU,				//家具配置
		DECO_FURNITURE,				//家具詳細
		DECO_FURNITURE_COM,			//家具合成
		DECO_LOGINBONUS,			//ログインボーナス
		DECO_OPTION,				//オプション
		
		PICKEL_COMBINE,				//ピクル合成
		PICKEL_SELL,				//ピクル売却
		PICKEL_LISTVIEW,			//ピクル詳細
	
		DECO_SHOP,					//ショップ
		COCKPIT_SHOP,
		
		FRIEND_ROOM,				//friend room
		FRIEND_ADMIN,				//フレンド管理
		STAMINA_WINDOW,				//スタミナ回復
		DECO_EXPAND_WINDOW,			//拡張、改築
		DECO_MISSION_PANEL,			//mission panel
		DECO_MISSION_ACHIEVE,		//mission achieve
		DECO_SCOREBONUS,			//スコアボーナス
		DECO_WEBVIEW,				//webview
		DECO_WEBVIEW_COCKPIT_SHOP,			//webviewcockpitshop
		
		WEBVIEW_SHOP,				//SLG用ショップのパネルを出すためのインスタンスとして使用
		MODELCHANGE,				//モデル着せ替え
		DECO_LOGINBONUS_EVENT,		//ログインボーナス（期間限定）

		BLOCK,						//ブロック中
		TEMP = 10023,
		MAX	 = 10024,
	};

	//名前
	static public readonly string[] scSceneNames = {					//Scene名
		"SceneLogo",	//ロゴ
		"SceneTitle",			//タイトル
		"SceneDecoration",	//補給所
		"SceneGacha",			//ガチャ画面
		"SceneCombine",			//ピクル合成
		"SceneInformation",			//おしらせ
		"SceneStageSelect",			//ワールド選択
		"ScenePuzzle",		//ゲームメイン
		"ScenePuzzle",	//ゲーム演出
		"SceneResult",		//リザルト画面
		"SceneMovie",		//ムービー画面
		"SceneFriend",		//フレンド一覧
		"SceneFriendRoom",		//ハウス訪問
		"SceneStartup",			//起動画面
		"SceneEmpty"			//何もない
	};

	//
	static public readonly string[] scSceneRootNames = {					//Scene内背景名
		"LogoRoot",	//ロゴ
		"TitleRoot",		//タイトル
		"DecorationRoot",	//補給所
		"GachaRoot",		//ガチャ画面
		"CombineRoot",		//ピクル合成
		"InformationRoot",	//おしらせ
		"StageSelectRoot",	//ワールド選択
		"PuzzleRoot",		//ゲームメイン
		"PuzzleRoot",	//ゲーム演出
		"ResultRoot",		//リザルト画面
		"MovieRoot",		//ムービー画面
		"FriendRoot",		//フレンド一覧
		"FriendRoomRoot",	//ハウス訪問
		"StartupRoot",			//起動画面
		"EmptyRoot"			//何もない
	};

	//sceneごとに鳴らす曲
	static public readonly SoundManager.eBgm[] scSceneBgmList = {
			SoundManager.eBgm.NONE,				//ロゴ(なにもならさない場合はNONE)
			SoundManager.eBgm.TITLE,				//タイトル
			SoundManager.eBgm.HOME_MORNING,		//補給所
			SoundManager.eBgm.GACHA,			//ガチャ画面
			SoundManager.eBgm.PICKEL,			//ピクル合成
			SoundManager.eBgm.NONE,				//おしらせ
			SoundManager.eBgm.WORLD,			//ワールド選択
			SoundManager.eBgm.NONE,				//ゲーム画面
			SoundManager.eBgm.NONE,				//ゲーム演出
			SoundManager.eBgm.RESULT_CLEAR,			//リザルト画面
			SoundManager.eBgm.NONE,				//ムービー画面
			SoundManager.eBgm.NONE,				//フレンド画面
			SoundManager.eBgm.NONE,				//ハウス訪問
			SoundManager.eBgm.NONE,				//起動画面
			SoundManager.eBgm.NONE				//なし
	};

	//sceneごとにマルチタッチを使うか
	static public readonly bool[] scMultiTouchEnable = {
			false,	//ロゴは使わない
			false,	//タイトルは使わない
			true,	//補給所は使う
			false,	//ガチャ画面
			false,	//ピクル合成
			false,	//おしらせ
			false,	//ワールド選択
			false,	//ゲーム画面
			false,	//ゲーム演出
			false,	//リザルト画面
			false,	//ムービー画面
			false,	//フレンド一覧
			true,	//ハウス訪問
			false,	//使わない
			false,	//何もない
			false,	//MAX
			false,	//None
			false	//Cockpit
	};

	//Sceneごとのガチャチケットボタンの有無
	static public readonly bool[] scGachaTicketButtonActive = {
			false,	//logo
			false,	//title
			true,	//home
			true,	//gacha
			false,	//pickelmanage
			false,	//info
			false,  // worldselect
			false,	// game
			false,	// gameBonus
			false,	// result
			false,	// movie
			false,	// friend
			false,	// friendroom
			false,	// startup
			false,	// empty
			false,	// max
			false,	// none
			false	// cockpit
	};

	///
	/// 以下Main側
	///

	//NGUIで想定している解像度。
	public const int	NGUI_SCREEN_WIDTH  = 640;
	/// <summary>
	/// Layout is authored for a 640x1136 portrait screen.
	/// </summary>
	public const int	NGUI_SCREEN_HEIGHT = 1136;

	//改修前Define
	public const int DEF_BTN_MSG = -1;		//リアクションオフ
}

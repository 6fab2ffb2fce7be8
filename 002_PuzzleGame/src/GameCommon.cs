/*
 * Shared static state and helpers for the puzzle game. It holds tuning constants, UI message
 * strings and enum catalogs, and translates gimmick types and kinds through one dictionary. It
 * swaps textures, sprites and atlases, loading an asset bundle on the spot or handing it to the
 * asset manager, and builds common dialogs from a prefab. It also keeps a registry of downloadable
 * movies, parses custom URL-scheme strings, captures screenshots and fills reward icons. Every
 * field is public static, so any scene can read or overwrite it. The movie lookups all read
 * MovieFileInfo and MovieID, so assign the list and select an id before calling them; ScreenShot
 * reports its progress only through two static flags that callers poll.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;


/// <summary>
/// ゲームで使う共通変数・共通メソッド
/// </summary>
public static class GameCommon
{
	//--------------------------------------------------------------------------------
	/**
	 *	const定数
	 */
	public const int		WorldStageMax			= 15;								//! ワールドステージ最大数
	public const int		PickelAlert				= 5;								//! ピッケル昇格通知をするフェーズ
	/// <summary>
	/// Matches the two main-character and nine sub-character zone names in
	/// sc_strMainCharaObjNameList and sc_strSubCharaObjNameList (2 + 9 = 11).
	/// </summary>
	public const int		sc_iCharaNum			= 11;								//! キャラクターの数


	//--------------------------------------------------------------------------------
	/**
	 *	定数
	 */
	public static int TOM_BLOCK_COLUMN_MAX			= 6;								//! 列ブロック数
	public static int JERRY_BLOCK_SCALE				= 2;								//! ジェリーサイズ
	/// <summary>
	/// Static field initializers run in declaration order, so this is computed once as 6 / 2 = 3
	/// after the two fields above are set. Assigning TOM_BLOCK_COLUMN_MAX or JERRY_BLOCK_SCALE
	/// later at run time does not update it, and integer division drops any remainder (for example
	/// 7 / 2 gives 3).
	/// </summary>
	public static int JERRY_BLOCK_COLUMN_MAX		= TOM_BLOCK_COLUMN_MAX / JERRY_BLOCK_SCALE;

	public static float		DigInterval				= 0.1f;								// 掘る準備時間

	public static int		MOTIF_ITEM_TOP			= 7;								//! モチーフの開始Ｎｏ
	public static int		ITEM_KIND_MAX			= 7;								//! アイテム×７種類を設定

	public static int		STAR_MAX_SCORE			= 200000;							// ★3つ目標

	public static int		NORMAL_STAGE_ID			= 1;								// 通常ステージＩＤ
	public static int		KIDS_STAGE_ID			= 10001;							// キッズ面ステージＩＤ
	public static int		WEEK_STAGE_ID			= 20000;							// ウィークリーステージＩＤ

	/// <summary>
	/// With six per line, 20 lines give 120 at the start and each refill of UpdateLineNum (10)
	/// lines adds 60.
	/// </summary>
	public static int		FirstCreateLineNum		= 20;								//! 最初に作成するイミの数１ライン＝６イミ
	public static int		UpdateLineNum			= 10;								//! イミを作る数１ライン＝６イミ
		
	public static int		STAMINA_RECOVERYTIME	= 600;								// スタミナ回復時間 600秒＝1回復

    public static int       ITEM_MATERIAL_MAX       = 9999;                             // 素材アイテムの最大個数
	public static int		JEM_MAX					= 999;                              // ジェムの最大値
	public static int		FREE_JEM_MAX			= 99999;							// 無償ジェムの最大値
	/// <summary>
	/// Both caps are 999,999,999, below int.MaxValue (2,147,483,647), so even the sum of two capped
	/// values (1,999,999,998) still fits in an int.
	/// </summary>
	public static int		GOLD_MAX				= 999999999;						// ゴールドの最大値
	public static int		GACHA_P_MAX				= 999999999;						// ガチャPの最大値

	//! データセーブフォルダ
	public static string	APPDATA_PATH					= Application.temporaryCachePath + "/../appdata/";

	public static string	NORMAL_MAIL_ADRESS				= "info@support.example";		//! 一般用お問い合わせメールアドレス
	public static string	KAKIN_MAIL_ADRESS				= "billing@support.example";	//! 課金関連用お問い合わせメールアドレス
	public static string	CAUTION_STATEMENT				= "---------以下の内容はそのままで---------\n";		//! メール注意文

	public static string	KAKIN_PW_KEY					= "KAKIN_PW_KEY";				//! 課金関連お問い合わせ完了フラグ

	public static string	RESULT_DEFAULT_COMMENT			= "test";						// リザルト画面での日本語FB投稿コメント
	public static string	KAGU_DEFAULT_COMMENT			= "test";						// 家具購入FB投稿用日本語コメント
	public static string	FB_FRIEND_COOPERATION			= "test";						// 友達にアプリを進めようの文面

	// 通信エラーダイアログ用メッセージ初期化 ------
	public static string	NETWORK_ERROR_TITLE_MSG			= "通信エラー";					// 通信エラータイトル
	public static string 	NETWORK_ERROR_MSG				= "接続できません。\n再接続しますか？";		// 通信エラー時の初期メッセージ
	public static string 	NETWORK_ERROR_BUT_MSG			= "はい";						// 通信エラー時の初期ボタン文字列

	public static string	NETWORK_SES_ERROR_TITLE_MSG		= "通信エラー";					// セッションエラータイトル
	public static string	NETWORK_SES_ERROR_MSG			= "セッションが切れました。\nタイトルに戻ります";		// セッション切れたよメッセージ
	public static string	NETWORK_SES_ERROR_BUT_MSG		= "はい";						// セッション切れたよダイアログのボタン文字列

	public static string	MAINTENANCE_BUT_MSG				= "閉じる";						// ゲームに戻る画面遷移ボタンメッセージ

	public static string	APPUPDATE_BUT_MSG				= "閉じる";						//! バージョンアップボタンメッセージ

	public static string	NETWORK_DB_DL_ERROR_TITLE_MSG	= "通信エラー";					//! DB取得失敗タイトルメッセージ
	public static string	NETWORK_DB_DL_ERROR_MSG			= "データのダウンロードに\n失敗しました。\n再起動します。";		//! DBダウンロード失敗メッセージ
	public static string	NETWORK_DB_DL_WRITE_ERROR_MSG	= "データの保存に\n失敗しました。\n再起動します。";				//! DB保存失敗メッセージ
	public static string	NETWORK_DB_DL_ERROR_CLOSE_MSG	= "閉じる";						//! DB取得失敗ボタンメッセージ

	public static string	NETWORK_UNKNOWN_ERROR_TITLE_MSG	= "通信エラー";					//! エラーダイアログタイトルメッセージ
	public static string	NETWORK_UNKNOWN_ERROR_MSG		= "問題が発生しました。\nタイトルに戻ります。";			//! エラーダイアログメッセージ

	//! ホームバッヂ
	public static int[]		Home_Badge_Num			= new int[ (int)eHomeBadgeKind.EnumMax ];	//! 各種バッヂの表示数

	public static bool		Home_Post_Badge_Active	= false;							//! 投稿用件数バッヂ

	public static int	Home_Gacha_Badge_Cost	= 100;						//! ガチャ回すコスト
	//! FacebookPOST許可
	public static bool		IsFacebookPost			= true;								//! Facebook投稿可・不可


	//! 必ず行くワールドのメニューを作成する
	public static bool		m_bMustWorld			= false;							//! 必ずワールドマップへ

	// 拡張したピッケル棚の数と家具棚の数
	public static int		ExtendPickelNumCount	= 1;

	public static int		ExtendFurnitureNumCount	= 1;

	// セーフモードフラグ
	public static int		SAFE_OFF				= 0;

	public static int		SAFE_ON					= 1;

	// セーフパスワードの桁数
	public static int		SAFE_PW_LENGTH			= 4;

	//! オフラインステージプレイ用
	public static int		MyCompanyIdBeforePuzzleStart { get; set; }
	/// <summary>
	/// Both auto-properties keep their defaults (0 and null) until some caller assigns them.
	/// </summary>
	public static CParamUserStartLogin.CParamSystem.CParamInfo PurchaseReturnInfo { get; set; }

	// イベントUIランキングタイプ
	public static EventInfo.eRankingType EventUIRankingType	= EventInfo.eRankingType.TotalPoint;

	// イベントUIシーケンス
	public static int		EventUISequence			= 1;

	//! 購入停止中判定
	public static bool		IsPurchaseStop			= false;

	//! サービス終了中判定
	public static bool		IsServiceEnd			= false;

	//! サービス終了日(デフォルト値 : サーバーから取得した値を表示する際などで、なんらかの事情で値を取得出来なかった場合に代替表示する)
	public static DateTime	DefaultServerRemovalDate = new DateTime(2017, 8, 1, 0, 0, 0);

	//! サービス終了日(サーバーから取得した値あり)
	public static DateTime	ServerRemovalDate {
		// Reads the stored text on every access and does not cache it, so a value saved through
		// the setter is visible right away.
		get {
			string str = PlayerPrefs.GetString("KEY_SERVER_REMOVAL_DATE", string.Empty);
			if (!string.IsNullOrEmpty(str)) {
				// The parse pattern must stay identical to the one the setter writes; the default
				// date is passed along as the fallback value.
				return Common.ConvertToDateTime(str, DefaultServerRemovalDate, "yyyy-MM-dd HH:mm:ss");
			} else {
				return DefaultServerRemovalDate;
			}
		}
		// Writes the date in the same fixed pattern the getter parses, so seconds survive a round
		// trip but fractions of a second do not.
		set {
			try {
				string str = value.ToString("yyyy-MM-dd HH:mm:ss");
				// Any exception from formatting or storing is swallowed, so a failed write leaves
				// the previously stored value in place.
				PlayerPrefs.SetString("KEY_SERVER_REMOVAL_DATE", str);
			} catch {
			}
		}
	}

	// サービスタイプ
	public static eServiceType ServiceType {
		// Checks are ordered: server removal wins over the service-end flag, and Normal is
		// returned only when both are off. The value is recomputed on every read.
		get {
			if (Network_Ctrl.IsServerRemoval) {
				return GameCommon.eServiceType.ServerRemoval;
			} else if (IsServiceEnd) {
				return GameCommon.eServiceType.RepaymentPeriod;
			} else
			{
				return GameCommon.eServiceType.Normal;
			}
		}
	}

	//! ギミックタイプ⇔ギミックキーの紐付け用テーブル
	private static Dictionary<EGimmickType, eGimmickKind> gimmickKindTable = new Dictionary<EGimmickType, eGimmickKind>
	{
		{ EGimmickType.eBomb, eGimmickKind.GIMMICK_BOM },
		{ EGimmickType.eBall, eGimmickKind.GIMMICK_BALL },
		{ EGimmickType.ePaint, eGimmickKind.GIMMICK_PAINT },
		{ EGimmickType.eRecommendFirst, eGimmickKind.GIMMICK_CRAB },
		{ EGimmickType.eCream, eGimmickKind.GIMMICK_CREAM },
		{ EGimmickType.eLaser, eGimmickKind.GIMMICK_LASER },
		{ EGimmickType.eIcicle, eGimmickKind.GIMMICK_TURARA },
		{ EGimmickType.eSpark, eGimmickKind.GIMMICK_SPARK },
		{ EGimmickType.eCannon, eGimmickKind.GIMMICK_CANNON },
		{ EGimmickType.eRainbow, eGimmickKind.GIMMICK_RAINBOW },
		{ EGimmickType.eGorilla, eGimmickKind.GIMMICK_GORILLA },
		{ EGimmickType.eFossil, eGimmickKind.GIMMICK_FOSSIL },
		{ EGimmickType.eAllSpriteChangeGimmickFirst, eGimmickKind.GIMMICK_COMMET },
		{ EGimmickType.eWhirlingTides, eGimmickKind.GIMMICK_WHIRLINGTIDES },
		{ EGimmickType.eHarvestOfAutumn, eGimmickKind.GIMMICK_HARVESTOFAUTUMN },
		{ EGimmickType.eGhost, eGimmickKind.GIMMICK_GHOST },
		{ EGimmickType.eBombFlask, eGimmickKind.GIMMICK_BOMBFLASK },
		{ EGimmickType.eJingleBell, eGimmickKind.GIMMICK_JINGLEBELL },
		{ EGimmickType.eBattleDore, eGimmickKind.GIMMICK_BATTLEDORE },
		{ EGimmickType.ePegasus, eGimmickKind.GIMMICK_PEGASUS },
		{ EGimmickType.eFriends, eGimmickKind.GIMMICK_FRIENDS },
		{ EGimmickType.eAngel, eGimmickKind.GIMMICK_ANGEL }
	};

	/// <summary>
	/// ギミックタイプからギミックキーを割り出す
	/// </summary>
	public static eGimmickKind GimmickType2Kind(EGimmickType type)
	{
		// ContainsKey followed by the indexer does two hash lookups; both see the same static
		// table, which is never modified after initialization.
		if (gimmickKindTable.ContainsKey(type))
		{
			return gimmickKindTable[type];
		}

		// Any type with no entry maps to GIMMICK_MAX (31), which is one past the last named
		// gimmick, so callers can treat it as "no kind".
		return eGimmickKind.GIMMICK_MAX;
	}

	/// <summary>
	/// ギミックキーからギミックタイプを割り出す
	/// </summary>
	public static EGimmickType GimmickKind2Type(eGimmickKind kind)
	{
		// Reverse lookup is a linear scan over the 22 entries. Every value in the table is
		// distinct, so at most one pair can match.
		if (gimmickKindTable.ContainsValue(kind))
		{
			// ContainsValue already proved that a match exists, so First cannot throw here.
			return gimmickKindTable.First(p => p.Value == kind).Key;
		}

		// Kinds absent from the table, such as GIMMICK_TRUCK, GIMMICK_5, GIMMICK_6,
		// GIMMICK_TOOLBOX, GIMMICK_CLOCK, GIMMICK_9, GIMMICK_DRINK and GIMMICK_MOVE, fall through
		// to eNone.
		return EGimmickType.eNone;
	}

	public enum eUrlParam2Type
	{
		eNormal											= 0,							//! 通常
		eEvent,																			//! イベント
		eWeek,																			//! ウィーク
	}

	public enum eStageDifficulty
	{
		None											= 0,							//! なし
		VeryEasy,																		//! 超Easy
		Easy,																			//! Easy
		Normal,																			//! Normal
		Hard,																			//! Hard
		VeryHard																		//! VeryHard
	}
	
	public enum eCharaCategory															//! キャラクターの種類
	{
		Main											= 0,							//! メイン
		Sub												= 1,							//! サブ

		EnumMax											= 2
	}

	public enum eDecoCharaMain
	{
		Tom												= 0,							//!トム
		Jerry											= 1,							//!ジェリー

		EnumMax
	}

	public enum eDecoCharaSub
	{
		Spike											= 0,							//!スパイク
		Butch											= 1,							//!ブッチー
		One												= 2,							//!ONE
		Little											= 3,							//!Little
		Tuffy											= 4,							//!Tuffy
		Tyke											= 5,							//!Tyke
		Bot												= 6,							//!Bot
		Toodles											= 7,							//!Toodles
		Napoleon										= 8,							//!Napoleon

		EnumMax
	}

	/// <summary>
	/// The values are grouped in bands: plain colors 0–6, rainbow colors 10–16, motifs 20–29 and
	/// gimmicks 30–59, with unused gaps between the bands.
	/// </summary>
	public enum eBlockColor																//! ブロックタイプ
	{
		RED												= 0,							//! 赤ブロック
		ORANGE											= 1,							//! オレンジ
		YELLOW											= 2,							//! 黄色
		GREEN											= 3,							//! ミドリ
		WATER											= 4,							//! ミズ
		BLUE											= 5,							//! アオ
		PURPLE											= 6,							//! ムラサキ

		/// <summary>
		/// Each rainbow value is its plain color plus 10, for example RAINBOW_BLUE 15 = BLUE 5 +
		/// 10.
		/// </summary>
		RAINBOW_RED										= 10,							//! 虹プレフィックス
		RAINBOW_ORANGE									= 11,							//! 虹プレフィックス
		RAINBOW_YELLOW									= 12,							//! 虹プレフィックス
		RAINBOW_GREEN									= 13,							//! 虹プレフィックス
		RAINBOW_WATER									= 14,							//! 虹プレフィックス
		RAINBOW_BLUE									= 15,							//! 虹プレフィックス
		RAINBOW_PURPLE									= 16,							//! 虹プレフィックス

		MOTIF_A											= 20,							//! モチーフ
		MOTIF_B											= 21,							//! モチーフ
		MOTIF_C											= 22,							//! モチーフ
		MOTIF_D											= 23,							//! モチーフ
		MOTIF_E											= 24,							//! モチーフ
		MOTIF_F											= 25,							//! モチーフ
		MOTIF_G											= 26,							//! モチーフ
		MOTIF_H											= 27,							//! モチーフ
		MOTIF_I											= 28,							//! モチーフ
		MOTIF_J											= 29,							//! モチーフ
		/// <summary>
		/// MOTIF_MAX and GIMMICK_BOM share the value 30. Converting 30 back with ToString or
		/// Enum.GetName may therefore yield either name, and a switch cannot list both as cases.
		/// </summary>
		MOTIF_MAX										= 30,

		/// <summary>
		/// Each gimmick here equals the eGimmickKind of the same name plus 29. For example,
		/// GIMMICK_CREAM is 41 here and 12 in eGimmickKind, and GIMMICK_ANGEL is 59 and 30.
		/// </summary>
		GIMMICK_BOM										= 30,							//! ギミック爆弾
		GIMMICK_BALL									= 31,							//! ギミック球
		GIMMICK_TRUCK									= 32,							//! ギミック消しゴム
		GIMMICK_PAINT									= 33,							//! ギミックペイント
		GIMMICK_E										= 34,							//! ギミック不使用(E)
		GIMMICK_F										= 35,							//! ギミック不使用(F)
		GIMMICK_TOOLBOX									= 36,							//! ギミック不使用(OnTime)
		GIMMICK_CLOCK									= 37,							//! ギミック不使用(OnUse)
		GIMMICK_I										= 38,							//! ギミック不使用(I)
		GIMMICK_DRINK									= 39,							//! ギミック不使用(Drink)
		GIMMICK_MOVE									= 40,							//! ギミック不使用(Move)
		GIMMICK_CREAM									= 41,							//! クリームギミック
		GIMMICK_LASER									= 42,							//! レーザー
		GIMMICK_TURARA									= 43,							//! つらら
		GIMMICK_CRAB									= 44,							//! 蟹
		GIMMICK_RAINBOW									= 45,							//! 虹
		GIMMICK_SPARK									= 46,							//! スパーク
		GIMMICK_GORILLA									= 47,							//! ゴリラ
		GIMMICK_CANNON									= 48,							//! キャノン
		GIMMICK_FOSSIL									= 49,							//! 化石
		GIMMICK_COMMET									= 50,							//! スペースギミック
		GIMMICK_WHIRLINGTIDES							= 51,							//! 渦潮
		GIMMICK_HARVESTOFAUTUMN							= 52,							//! 秋
		GIMMICK_GHOST									= 53,							//! ゴースト
		GIMMICK_BOMBFLASK								= 54,							//! ボトル爆弾
		GIMMICK_JINGLEBELL								= 55,							//! 鈴
		GIMMICK_BATTLEDORE								= 56,							//! 羽子板
		GIMMICK_PEGASUS									= 57,							//! ペガサス
		GIMMICK_FRIENDS									= 58,							//! フレンズ
		GIMMICK_ANGEL									= 59,							//! 天使

		/// <summary>
		/// 60 equals eGimmickKind.GIMMICK_MAX (31) plus the same offset of 29.
		/// </summary>
		MAX												= 60							//! ブロック数
	}

	/// <summary>
	/// The eight directions step clockwise in 45-degree turns starting from Back. EnumMax (8)
	/// equals the length of sc_v2DeltaVector_RoomDirection.
	/// </summary>
	public enum eRoomDirection															//! 部屋からの方向
	{
		Back											= 0,							//! 上
		RightBack										= 1,							//! 上→右
		Right											= 2,							//! 右
		RightFront										= 3,							//! 下→右
		Front											= 4,							//! 下
		LeftFront										= 5,							//! 下→左
		Left											= 6,							//! 左
		LeftBack										= 7,							//! 上→左

		EnumMax											= 8
	}

	public enum eMatItemRare
	{
		NORMAL											= 0,							//! ノーマル
		HI_NORMAL										= 1,							//! ハイノーマル
		RARE											= 2,							//! レア
		HI_RARE											= 3,							//! ハイレア
		S_RARE											= 4,							//! ハイパーレア
		MAX,
	}

	public enum eServiceType
	{
		Normal											= 0,							//! 通常
		RepaymentPeriod									= 1,							//! 返金対応中
		ServerRemoval									= 2,							//! サーバー切り捨て中
	}

	public enum eHomeBadgeKind
	{
		Info											= 0,							//! おしらせ
		Friend											= 1,							//! フレンド

		EnumMax
	}

	/// <summary>
	/// Tool rank (UserInfo.UnlockToolRank) from which an option menu entry opens: rank 4 is the one
	/// at which the home opens all its tools.
	/// </summary>
	public enum eRankUnlockId
	{
		/// <summary>
		/// All three members share the value 4. Comparisons therefore cannot tell them apart, and a
		/// switch that listed two of them as cases would not compile.
		/// </summary>
		APP_TOOL										= 4,							//! ツール・実績
		CREDIT											= 4,							//! クレジット表記
		SHOP_BUTTON										= 4,							//! ショップメニュー
	}

	public enum eConsumeItem
	{
		None											= 0,							//! なんもなし
		Jem												= 1,							//!宝石
		Drop											= 2,							//!しずく
		Gold											= 3,							//!金
		GachaP											= 4,							//!ガチャP
		Ring											= 5,							//!ステージリング

	}

	public enum eExtCoopID
	{
		NONE											= 0,							//! なし
		Facebook										= 1,							//! Facebook
		GooglePlus										= 2,							//! GooglePlus
		Twitter											= 3,							//! Twitter
		Line											= 4,							//! Line
		Instagram										= 5,							//! Instagram
	}

	public enum eExtCoopStatus
	{
		Disable											= 0,							//! 未アクティブ
		Enable											= 1,							//! アクティブ
	}

	public enum eExtCoopLocation
	{
		NONE											= 0,							//! なし
		PuzzleGoal										= 1,							//! パズルゴール
		ArrangementRecord										= 2,							//! コレクション達成
	}

	public enum eDialogSizeType
	{
		Default											= 0,
		Type1											= 1,
	}

	//! 獲得物の種類
	public enum eGoodType
	{
		eNONE											= 0,							//! なし
		eGold											= 1,							//! ゴールド
		eStone											= 2,							//! 宝石
		eDROP											= 3,							//! しずく
		ePickel											= 4,							//! ピッケル
		eFurniture										= 5,							//! 家具
		eRoom											= 6,							//! 部屋
		eFrined											= 7,							//! フレンド
		ePickelMaterial									= 8,							//! ピッケル素材
		eTicket											= 9,							//! チケット
	}

	// サイズ小
	public static void ResizeDialog(CommonDialog dialog, eDialogSizeType type = eDialogSizeType.Default)
	{
		if (dialog == null)
		{
			return;
		}

		// ラベルの位置とサイズを調整
		Vector3 pos = dialog.MainLabel.transform.localPosition;
		// The label position and size are fixed values, applied before the font-size choice, and
		// the same for both size types.
		pos.y = 29;
		dialog.MainLabel.transform.localPosition = pos;

		dialog.MainLabel.SetDimensions(534, 330);

		// A type value other than the two handled cases leaves the prefab's font size unchanged.
		switch(type)
		{
			case eDialogSizeType.Default:
			{
				dialog.MainLabel.fontSize = 26;
				break;
			}
			case eDialogSizeType.Type1:
			{
				dialog.MainLabel.fontSize = 23;
				break;
			}
		}
	}

	//各画像種類の設定
	public static void ChangeAtlas(GameObject top, string atlasName, string orgName)
	{
		// Returning early when the names match avoids instantiating an atlas that would replace
		// sprites with the same atlas name.
		if(atlasName == orgName )
		{
			return;
		}

		//! 置き換える側のアトラス
		var newAtlas = (GameObject)GameObject.Instantiate(Common.resourceLoad(atlasName));
		// The replacement atlas is a new scene instance created from the loaded resource, and only
		// its UIAtlas component is assigned to the sprites.
		if(newAtlas == null)
		{
			return;
		}

		// UIAtlasコンポーネントのみ置き換える
		var tmpAtlas = newAtlas.GetComponent<UIAtlas>();
		// Passing true includes inactive children, so sprites that are hidden now still get the
		// new atlas.
		foreach (Transform child in top.GetComponentsInChildren<Transform>(true))
		{
			//! 使っているアトラスを変更
			var sprite = child.gameObject.GetComponent<UISprite>();
			// Only sprites whose current atlas name equals orgName are switched; sprites using any
			// other atlas are left untouched.
			if (sprite != null && sprite.atlas.name == orgName)
			{
				sprite.atlas = tmpAtlas;
			}
		}
	}

	//! 花畑、遊園地用共通マット
	public static string GetWeekMaterialName(int itemRare)
	{
		// 各レアの基礎番号
		int[]	rareAry		= new int[]{ 31, 37, 43, 49, 55 };
		// 各ワールドのブロックの色で割り振られる番号
		int[]	blockNo		= new int[]{ 0, 5, 4, 1, 3, 2 };	// { Red, Blue, Water, Orange, Green, Yellow }


		// Worked example: itemRare 1 and PlayWorld 2 give 37 + blockNo[1] 5 = 42, so the name is
		// "pz_pi_0042". itemRare must be 0–4 and PlayWorld 1–6, or the array index throws.
		string matName = "pz_pi_" + (rareAry[itemRare] +blockNo[UserInfo.PlayWorld-1] ).ToString( "0000" );

		return matName;
	}

	//! ピッケルデータから画像を設定
	public static void ChangePickelImage(UITexture textureObject, UserPickel picData, AssetManager.ePicType type = AssetManager.ePicType.Small, bool autoSet = true)
	{
		// Overload chain: picData resolves to its id, the id resolves to bundle and texture names,
		// and the string overload does the actual swap.
		ChangePickelImage(textureObject, picData.PickelId, type, autoSet);
	}

	//! ピッケルIDから画像を設定
	public static void ChangePickelImage(UITexture textureObject, int picId, AssetManager.ePicType type = AssetManager.ePicType.Small, bool autoSet = true)
	{
		// Ids are zero-padded to four digits, so id 12 becomes "0012". The bundle name separates
		// the base and the id with "_", while the texture name appends the id directly.
		string bundleName = SystemRoot.AssetManagerScript.getPickelBundleName(type) + "_" + picId.ToString("0000");
		string textureName = SystemRoot.AssetManagerScript.getPickelTextureName(type) + picId.ToString("0000");

		ChangePickelImage(textureObject, bundleName, textureName, autoSet);
	}

	//! それ以外
	public static void ChangePickelImage(UITexture textureObject, string bundleName, string textureName, bool autoSet = true)
	{
		// bundleName must be at least 8 characters long, or Substring throws. Its first 8
		// characters become the folder name inside "pickel/".
		string assetName = "pickel/" + bundleName.Substring(0, 8) + "/" + textureName;
		// Comparing the current texture name against textureName skips reloading when the same
		// image is already shown.
		if ((textureObject.mainTexture == null) || (!textureObject.mainTexture.name.Equals(textureName)))	// 現在のTextureと違う場合のみ実行
		{
			// With autoSet, loading goes through ChangeTexture_Async, which may finish later.
			// Otherwise the asset is read right now, and a result that is not a Texture leaves the
			// old image.
			if (true == autoSet)	// autoSetにて処置するか？
			{

				ChangeTexture_Async(textureObject, bundleName, assetName);
			}
			else
			{
				object obj = Common.resourceLoad_Asset(bundleName, assetName, Common.eExtension.PNG);
				Texture funObj = obj as Texture;
				if (funObj != null)
				{
					textureObject.mainTexture = funObj;

					SystemRoot.AssetManagerScript.checkAutoSetTexture(textureObject, bundleName);
				}
			}
		}
	}

	/// <summary>
	/// テクスチャを差し替える。アセットのロードが必要な場合は非同期で設定する
	/// </summary>
	/// <param name="scrTexture">対象テクスチャ</param>
	/// <param name="strBundleName">バンドル名</param>
	/// <param name="strFilePath">ファイルパス</param>
	public static void ChangeTexture_Async(UITexture scrTexture, string strBundleName, string strFilePath)
	{
		if (null == scrTexture)
		{
			return;
		}

		// Two paths: if the bundle still has to be loaded, the load is queued and the asset
		// manager assigns the texture later; otherwise the asset is read and assigned immediately.
		if (AssetManager.IsNecessaryLoadAsset(strBundleName))		// 必要かどうか？
		{
			// Clearing the texture first keeps the previous image from showing while the bundle
			// loads.
			scrTexture.mainTexture	= null;		// 取得前に空しておく
			SystemRoot.AssetManagerScript.AssetBandleDataLoad(strBundleName,false,true);
			SystemRoot.AssetManagerScript.autoSetTexture(scrTexture, strBundleName, strFilePath);		//　非同期ロード
		}
		else
		{
			// On this path a failed load or a non-Texture asset assigns null, which clears the
			// widget.
			object obj = Common.resourceLoad_Asset( strBundleName, strFilePath, Common.eExtension.PNG );
			Texture	texture	= obj as Texture;
            scrTexture.mainTexture = texture;
            SystemRoot.AssetManagerScript.checkAutoSetTexture(scrTexture, strBundleName);
		}
	}

	/// <summary>
	/// スプライトバンドルからアトラスを取得してスプライトを設定
	/// </summary>
	/// <param name="scrSprite">対象スプライト</param>
	/// <param name="strBundleName">バンドル名</param>
	/// <param name="strFilePath">ファイルパス</param>
	/// <param name="strSpriteName">スプライト名</param>
	public static void ChangeSprite_Async(UISprite scrSprite, string strBundleName, string strFilePath, string strSpriteName)
	{
		if (null == scrSprite)
		{
			return;
		}

		// Same two-path scheme as ChangeTexture_Async, but the loaded asset supplies a UIAtlas and
		// the sprite name is applied together with it.
		if (AssetManager.IsNecessaryLoadAsset(strBundleName))		// 必要かどうか？
		{
			// Clearing the atlas first keeps the old sprite from showing while the bundle loads.
			scrSprite.atlas = null;		// 取得前に空しておく
			SystemRoot.AssetManagerScript.AssetBandleDataLoad(strBundleName, false, true);
			SystemRoot.AssetManagerScript.autoSetSprite(scrSprite, strBundleName, strFilePath, strSpriteName);		//　非同期ロード
		}
		else
		{
			var obj = Common.resourceLoad_Asset(strBundleName, strFilePath);
			if (null != obj)
			{
				// If the loaded object has no UIAtlas, the atlas becomes null while the sprite
				// name is still set.
				var atlas = obj.GetComponent<UIAtlas>();

				//! 使っているアトラスを変更
				scrSprite.atlas = atlas;
				scrSprite.spriteName = strSpriteName;
				SystemRoot.AssetManagerScript.checkAutoSetSprite(scrSprite, strBundleName);
			}
		}
	}

	//-----------------------------
	// ダイアログ作成関数(ダイアログのプレハブが分からない所で生成できるようにする)
	//-----------------------------
	public static CommonDialog CreateCommonDialog(string title, string mes,
												  string ok, string ng, GameObject parent,
												  bool isSkip,
												  int layer = -1)
	{
		// The prefab is loaded through Resources and instantiated under parent on each call, and
		// the caller owns the returned dialog.
		var		addObj		= NGUITools.AddChild(parent, Resources.Load("Prefabs/common_dialog/common_dialog") as GameObject);

		// With the default of -1, the prefab keeps its own layers; any value of 0 or more is
		// applied to every child, including inactive ones.
		if (layer > -1)
		{
			// ダイアログのプレハブのレイヤーを調整する
			foreach (Transform child in addObj.GetComponentsInChildren<Transform>(true))
			{
				child.gameObject.layer = layer;
			}
		}

		CommonDialog	dialog		= addObj.GetComponent<CommonDialog>();
		// Entry 4 of the "common" message table is passed as the close-button text.
		dialog.Init(title, mes, ok, ng, Message.Instance.getMessage( "common", 4 ), isSkip);
		// The type is set after Init, so it overrides whatever type Init may have chosen.
		dialog.Type = CommonDialog.eType.TWO_SELECT_AND_CLOSE;

		return dialog;
	}

	public static CommonDialog CreateCommonDialogClose(string title,	// ダイアログ作成メソッド
											string mes,
											GameObject parent,
											bool isSkip,
											int layer = -1)	// レイヤーを調整する場合は指定する
	{
		var		addObj		= NGUITools.AddChild(parent, Resources.Load("Prefabs/common_dialog/common_dialog") as GameObject);

		if (layer > -1)
		{
			// ダイアログのプレハブのレイヤーを調整する
			foreach (Transform child in addObj.GetComponentsInChildren<Transform>(true))
			{
				child.gameObject.layer = layer;
			}
		}

		CommonDialog	dialog		= addObj.GetComponent<CommonDialog>();
		// Both select buttons get empty text, and unlike CreateCommonDialog no Type is assigned
		// after Init, so the dialog keeps what Init sets.
		dialog.Init(title, mes, string.Empty, string.Empty,
					Message.Instance.getMessage("common", 4), // 閉じる
					isSkip);
		return dialog;
	}

    //--------------------------------------------------------------------------------
    //! 記録色見本の動画をまとめるクラス
	public class MovieInfo
	{
		public int id;				// ムービーの識別ＩＤ
		public string fileName;		// ファイル名
		public string webviewURL;	// Webviewで参照するUrl
		/// <summary>
		/// MovieBadgeActive treats any value of 0 or less as unchecked.
		/// </summary>
		public int isCheck;			// 確認フラグ ０：未確認　１：確認済
		public string title;		// タイトル
	}
	private static string movieURLBase_ = string.Empty;		//! 記録色見本動画用ベースURL
	private static MovieInfo[] movieFileInfo_ = null;	// 記録色見本動画用ファイル名配列
	/// <summary>
	/// Never returns null: reading it after MovieClear or before any assignment yields a
	/// one-element array holding a default MovieInfo (id 0, isCheck 0, null strings).
	/// </summary>
	public static MovieInfo[] MovieFileInfo					//! 管理クラスの参照
	{
		get
		{
			// The placeholder is created only once and is kept until MovieClear or an assignment
			// replaces it.
			if (movieFileInfo_ == null) {
				// 空で仮設定
				movieFileInfo_ = new MovieInfo[] {
					new MovieInfo()
				};
			}
			return movieFileInfo_;
		}
		set
		{
			movieFileInfo_ = value;
		}
	}
	private static int MovieId_ = 0;									// 選択時のMovie-ID
	public static string MovieURLBase									//! ムービーダウンロードベースURLへのアクセッサ
	{
		get
		{
			return movieURLBase_;
		}
		set
		{
			movieURLBase_ = value;
		}
	}

	/// <summary>
	/// Returns the isCheck of the entry whose id equals MovieID, or 0 when none matches, so 0
	/// covers both "unchecked" and "not found".
	/// </summary>
	public static int MovieNew()
	{
		int ret = 0;

		for (int i = 0; i < GameCommon.MovieFileInfo.Length; i++)
		{
			if (GameCommon.MovieFileInfo[i].id == GameCommon.MovieID)
			{
				// Hitした
				ret = GameCommon.MovieFileInfo [i].isCheck;
				break;
			}
		}
		return ret;
	}

	/// <summary>
	/// True as soon as any entry is unchecked. The default placeholder has isCheck 0, so after
	/// MovieClear this returns true until a real list is assigned.
	/// </summary>
	public static bool MovieBadgeActive()
	{
		bool ret = false;

		for (int i = 0; i < GameCommon.MovieFileInfo.Length; i++)
		{
			if (GameCommon.MovieFileInfo[i].isCheck <= 0 )
			{
				ret = true;
				break;
			}
		}
		return ret;
	}

	/// <summary>
	/// Returns the first entry with the given id, or null when none matches.
	/// </summary>
	public static MovieInfo GetMovieInfo( int iMovieID )
	{
		for (int i = 0; i < GameCommon.MovieFileInfo.Length; i++)
		{
			if (GameCommon.MovieFileInfo[i].id == iMovieID )
			{
				return GameCommon.MovieFileInfo [i];
			}
		}
		return null;
	}
	//! 記録色見本ファイルディレクトリ
	public static string MovieDirectory()
	{
		// Each call rebuilds this path from persistentDataPath.
		return Application.persistentDataPath + "/movie";
	}

	//! 記録色見本ムービー管理用へのアクセッサ
	public static int MovieID
	{
        get
        {
			return MovieId_;
        }
        set
        {
			MovieId_ = value;
        }
	}

	/// <summary>
	/// 記録色見本情報取得
	/// </summary>
	public static MovieInfo NowMovieInfo()
	{
		// MovieID starts at 0 and MovieClear resets it to 0, matching the placeholder's id 0, so
		// after a clear this returns the placeholder rather than null.
		MovieInfo ret = null;
		for (int i = 0; i < GameCommon.MovieFileInfo.Length; i++) {
			if (GameCommon.MovieFileInfo [i].id == GameCommon.MovieID) {
				// Hitした
				ret = GameCommon.MovieFileInfo [i];
				break;
			}
		}
		return ret;
	}

	//! 記録色見本選択中ファイルのURLを取得
	public static string MovieWebURL()
	{
		// Returns an empty string when no entry matches MovieID; a match returns its webviewURL,
		// which may be null.
		string ret = string.Empty;

		for (int i = 0; i < GameCommon.MovieFileInfo.Length; i++)
		{
			if (GameCommon.MovieFileInfo[i].id == GameCommon.MovieID)
			{
				// Hitした
				ret = GameCommon.MovieFileInfo [i].webviewURL;
				break;
			}
		}
		return ret;
	}
	//! 情報クリーン
	public static void MovieClear()
	{
		// Resets all three backing fields; the next read of MovieFileInfo recreates the
		// placeholder.
		MovieId_ = 0;
		movieURLBase_ = string.Empty;

		movieFileInfo_ = null;
	}

	//! 記録色見本ファイル名取得
	public static string MovieFileName()
	{
		string ret = string.Empty;

		for (int i = 0; i < GameCommon.MovieFileInfo.Length; i++)
		{
			if (GameCommon.MovieFileInfo[i].id == GameCommon.MovieID)
			{
				// Hitした
				ret = GameCommon.MovieFileInfo [i].fileName;
				break;
			}

		}
		return ret;
	}

	//! 記録色見本ファイルパス(Directory + "/" + FileName)
	public static string MovieFullPath()
	{
		// When no entry matches MovieID, the file name is empty and the result is the directory
		// followed by "/".
		string fname = GameCommon.MovieFileName();
		return MovieDirectory () + "/" + fname;
	}

	/// <summary>
	/// 記録色見本ダウンロードファイルの有無を確認
	/// </summary>
	/// <param name="path">対象ファイルPATH</param>
	public static bool IsMovieFile(string path)
	{
		// Takes any path, not just paths built by MovieFullPath, and returns false for a directory
		// or a null path.
		return File.Exists(path);
	}

	// URL SCHEME遷移用オプション
	public enum URL_SCHEME_TYPE{
		/// <summary>
		/// Values 0–2 index URL_SCHEME_ACT, and eNone (3) equals that array's length, which
		/// GetUrlSchemeType uses as its loop bound.
		/// </summary>
		eSerial		= 0,		// serial_campaignの場合
		eScene		= 1,		// シーン遷移
		eBrowser	= 2,		// ブラウザを起動して、指定URLを開く
		eNone	= 3,
	}
	public static readonly string[] URL_SCHEME_ACT = { "act=serial_campaign", "act=scene_change", "act=browser" };

	public enum URL_SCHEME_SCENE{
		eStage,
		eEvent,
		eKagu,
		eGacha,
		eQuestuinnaire,
	};
	/// <summary>
	/// Entries follow the order of URL_SCHEME_SCENE, so (int)URL_SCHEME_SCENE.eKagu indexes "kagu".
	/// </summary>
	public static readonly string[] URL_SCHEME_SCENE_STR= { "stage", "event", "kagu", "gacha", "question" };
	public static string URL_SCHEME = "taj.zakutore";

	public static URL_SCHEME_TYPE GetUrlSchemeType( string urlscheme )
	{
		URL_SCHEME_TYPE ret = URL_SCHEME_TYPE.eNone;
		// Every action is tested without breaking, so when the string contains more than one
		// action tag the last one in URL_SCHEME_ACT wins; for example, serial plus browser yields
		// eBrowser.
		for (int i = 0; i < (int)URL_SCHEME_TYPE.eNone; i++) 
		{
			// The tag may appear anywhere in the string; it is not required to follow "?".
			if (urlscheme.IndexOf (URL_SCHEME_ACT [i]) >= 0) 
			{
				ret = (URL_SCHEME_TYPE)i;
			}
		}
		return ret;
	}

	public static string GetBrowserURL_urlScheme( string urlscheme )
	{
		// taj.zakutore://?act=browser&url=http://www.yahoo.co.jp/&blank=1
		// &url=　には、表示するページ
		string ret = string.Empty;
		// The page address runs from just after the 5-character "&url=" tag to the end of the
		// string, so that parameter must come last for the result to hold only the address.
		int sPos = urlscheme.IndexOf ("&url=") + 5;
		int ePos = urlscheme.Length;
		int len = ePos - sPos;
		ret = urlscheme.Substring (sPos, len);

		return ret;
	}
	public static void GetScene_urlScheme( string urlschme, ref string sceneName, ref string param1, ref string param2 )
	{
		// s://?act=scene_change&scene=XXXXX&param1=YYYYY&param2=ZZZZZ
		// taj.zakutore://?act=scene_change&scene=Back&param1=gaku&param2=1
		// taj.zakutore://?act=scene_change&scene=Stage_Jump&param1=1&param2=1
		// taj.zakutore://?act=scene_change&scene=EventWeb&param1=6&param2=1
		// taj.zakutore://?act=scene_change&scene=EventWeb&param1=6&param2=10
		// taj.zakutore://?act=scene_change&scene=EventWeb&param1=6
		// taj.zakutore://?act=scene_change&scene=EventWeb
		int sPos = urlschme.IndexOf ("&scene=") + 7;
		int ePos;
		int len;

		// The scene name starts 7 characters after "&scene=", and its end depends on whether
		// "&param1=" is present.
		int sPosParam1 = urlschme.IndexOf ("&param1=");
		// Every path that returns normally assigns all three ref outputs, so values the caller
		// passed in are never kept.
		if (sPosParam1 >= 0) {
			ePos = sPosParam1;
			len = ePos - sPos;
			// Trace with "...&scene=EventWeb&param1=6&param2=10": the scene is the text between
			// the two tags, "EventWeb".
			sceneName = urlschme.Substring (sPos, len);

			sPos = sPosParam1 + 8;
			// param1 ends at "&param2=", so the order must be scene, param1, param2; a param2
			// placed before param1 gives a negative length and Substring throws.
			ePos = urlschme.IndexOf ("&param2=");
			if (ePos < 0) {
				// param2なし
				param1 = urlschme.Substring (sPos);
				param2 = string.Empty;
				return;
			}

			len = ePos - sPos;
			param1 = urlschme.Substring (sPos, len);

			// This searches for "&param2=" again instead of reusing ePos; both give the same
			// index, so param2 runs from just after the 8-character tag to the end of the string.
			sPos = urlschme.IndexOf ("&param2=") + 8;
			ePos = urlschme.Length;
			len = ePos - sPos;
			param2 = urlschme.Substring (sPos, len);
		} else {
			// With no "&param1=" tag, the scene name runs to the end, so "...&scene=EventWeb"
			// yields "EventWeb" and both params come back empty.
			ePos = urlschme.Length;
			len = ePos - sPos;
			sceneName = urlschme.Substring (sPos, len);

			param1 = string.Empty;
			param2 = string.Empty;
		}
	}

	public static void GetSerial_urlScheme( string urlscheme, ref string campainID, ref string serial )
	{
		// s://?act=serial_campaign&cid=ZZZZZ&scd=XXXXX

		int sPos = urlscheme.IndexOf ("&cid=") + 5;
		// The campaign id lies between "&cid=" and "&scd=", so cid must come first. For example,
		// "&cid=12&scd=AB" gives campainID "12" and serial "AB".
		int ePos = urlscheme.IndexOf ("&scd=");
		int len = ePos - sPos;
		campainID = urlscheme.Substring (sPos, len);

		// The serial runs from just after "&scd=" to the end of the string.
		sPos = urlscheme.IndexOf ("&scd=") + 5;
		ePos = urlscheme.Length;
		len = ePos - sPos;
		serial = urlscheme.Substring (sPos, len);
	}

	public static bool IsUrlEvent( string param2 )
	{
		bool ret = false;
		// param2の数値にて、通常、イベント、ウィークを判断する
		// ０の場合通常
		int iVal = int.Parse(param2);
		// "0" gives false, while any other integer, including negatives, gives true. int.Parse
		// throws for empty or non-numeric text.
		if (iVal != 0) 
		{
			ret = true;
		}
		return ret;
	}

    //--------------------------------------------------------------------------------
    //! 各SNS投稿
    public enum eSnsType
	{
		/// <summary>
		/// eError (4) sits after the four services; only the first two have an entry in
		/// DEFAULT_TITLE, at indexes 0 and 1.
		/// </summary>
		eTwitter		= 0,	//! Twitter投稿の場合
		eFaceBook		= 1,	//! FaceBookの場合
		eLine			= 2,	//! Line投稿
		eInstagram		= 3,	//! Instagram投稿
		eError			= 4,
	}
	static public string SCREEN_SHOT_NAME = "taj.png";		//! スクリーンショット画像名

	//! TwitterFBの投稿文でデフォルト使用される文字列
	public static readonly string[] DEFAULT_TITLE = new string[] {
		"Twitter投稿",
		"Facebook投稿",
	};

	/// <summary>
	/// ScreenShot resets these two flags when it starts and sets bEndScreenShot only when it is
	/// done, so pollers should wait for bEndScreenShot before reading bSuccessScreenShot.
	/// </summary>
	public static bool bEndScreenShot = false;				//! スクリーンショットの作成が終了したか
	static public bool bSuccessScreenShot = true;			//! スクリーンショットの書き込みに成功したか

	static public string SNS_STAGE_NAME = string.Empty;		//! SNS投稿するステージNo

	//! スクリーンショットパス
	static public string GetScreenShotPath()
	{
		string ret = string.Empty;
		// Every capture overwrites this single file.
		ret = Application.persistentDataPath + "/" + GameCommon.SCREEN_SHOT_NAME;
		return ret;
	}

	//! ギミックの種類
	public enum eGimmickKind
	{
		GIMMICK_BOM										= 1,							//! ギミック爆弾
		GIMMICK_BALL									= 2,							//! ギミック球
		GIMMICK_TRUCK									= 3,							//! ギミック消しゴム
		GIMMICK_PAINT									= 4,							//! ギミックペイント
		GIMMICK_5										= 5,							//! ギミック不使用(E)
		GIMMICK_6										= 6,							//! ギミック不使用(F)
		GIMMICK_TOOLBOX									= 7,							//! ギミック不使用(OnTime)
		GIMMICK_CLOCK									= 8,							//! ギミック不使用(OnUse)
		GIMMICK_9										= 9,							//! ギミック不使用(I)
		GIMMICK_DRINK									= 10,							//! ギミック不使用(Drink)
		GIMMICK_MOVE									= 11,							//! ギミック不使用(Move)
		GIMMICK_CREAM									= 12,							//! クリームギミック
		GIMMICK_LASER									= 13,							//! レーザー
		GIMMICK_TURARA									= 14,							//! つらら
		GIMMICK_CRAB									= 15,							//! 蟹
		GIMMICK_RAINBOW									= 16,							//! 虹
		GIMMICK_SPARK									= 17,							//! スパーク
		GIMMICK_GORILLA									= 18,							//! ゴリラ
		GIMMICK_CANNON									= 19,							//! キャノン
		GIMMICK_FOSSIL									= 20,							//! 化石
		GIMMICK_COMMET									= 21,							//! スペースギミック
		GIMMICK_WHIRLINGTIDES							= 22,							//! 渦潮
		GIMMICK_HARVESTOFAUTUMN							= 23,							//! 秋
		GIMMICK_GHOST									= 24,							//! ゴースト
		GIMMICK_BOMBFLASK								= 25,							//! ボトル爆弾
		GIMMICK_JINGLEBELL								= 26,							//! 鈴
		GIMMICK_BATTLEDORE								= 27,							//! 羽子板
		GIMMICK_PEGASUS									= 28,							//! ペガサス
		GIMMICK_FRIENDS									= 29,							//! フレンズ
		GIMMICK_ANGEL									= 30,							//! 天使

		/// <summary>
		/// Resolves to 31, one past GIMMICK_ANGEL; GimmickType2Kind returns it for unmapped types.
		/// </summary>
		GIMMICK_MAX										= ( GIMMICK_ANGEL + 1 )			//! ギミック最大数
	}

	//! スクリーンショット作成
	public static IEnumerator ScreenShot(string imageName)
	{
		// Resetting both flags before the first yield lets pollers see the capture as running from
		// the moment the coroutine is started.
		GameCommon.bEndScreenShot = false;							// 作成が終了したか
		GameCommon.bSuccessScreenShot = true;						// スクリーンショットの書き込みに成功したか

		// The size is read before the yield, so a resolution change during that frame would
		// mismatch the read area.
		int width = Screen.width;
		int height = Screen.height;
		//スクリーンショットに利用するテクスチャ2Dを生成
		Texture2D tex = new Texture2D(width, height, TextureFormat.RGB24, false);
		//レンダリングが完了するまで待機するコルーチン
		yield return new WaitForEndOfFrame();
		//Rectで指定された範囲をピクセルを読み込む(Rect(x,y,width,height),DestX,DestY)
		tex.ReadPixels(new Rect(0, 0, width, height), 0, 0);
		//テクスチャを適用
		tex.Apply();
		//テクスチャをPNG形式でエンコードしバイト配列に格納
		byte[] pngData = tex.EncodeToPNG();
		//生成したテクスチャ2Dを破棄(メモリを解放)
		UnityEngine.Object.Destroy(tex);
		//スクリーンショットを保存
		string screenShotPath = ((GameCommon.GetScreenShotPath()));
		// Only the file write is guarded; an exception there marks failure but still lets the end
		// flag be set below.
		try {
			File.WriteAllBytes(screenShotPath, pngData);
		} catch {
			GameCommon.bSuccessScreenShot = false;
		}

		// Set on both success and failure, so this flag means only "finished".
		GameCommon.bEndScreenShot = true;	// 作成が終了したか
	}

	//! FacebookアイコンのURL
	public static string GetFacebookIconUrl(string facebookID)
	{
		// The id is concatenated as given, with no escaping.
		return "https://graph.facebook.com/" + facebookID + "/picture";
	}

	//! 獲得物のアイコンと名前を設定
	public static void SetItemIcon(eGoodType goodType, int itemId, int num, UILabel labelName, UISprite spriteIcon, UITexture texIcon, UISprite spriteRarity)
	{
		// Each case raises the flags for the widgets it fills; after the switch, every non-null
		// widget is shown only if its flag is set.
		bool isSpriteIcon = false;		// スプライトアイコン表示
		bool isTexIcon = false;			// テクスチャアイコン表示
		bool isRarity = false;			// レアリティ表示
		string name = string.Empty;

		switch (goodType)
		{
			case eGoodType.eGold:
			{
				// Gold formats num into the message text, while the other kinds append " x " and
				// num, for example "name x 3".
				name = string.Format(Message.GetMessage(message.e_decoration.LB_UI_DIALOG_MSG_1), num);
				if (spriteIcon != null)
				{
					spriteIcon.spriteName = "item_gold";
					isSpriteIcon = true;
				}
				break;
			}
			case eGoodType.eStone:
			{
				name = Message.GetMessage(message.e_decoration.LB_UI_DIALOG_MSG_2) + " x " + num;
				if (spriteIcon != null)
				{
					spriteIcon.spriteName = "item_stone";
					isSpriteIcon = true;
				}
				break;
			}
			case eGoodType.eDROP:
			{
				name = Message.GetMessage(message.e_decoration.LB_UI_DIALOG_MSG_3) + " x " + num;
				if (spriteIcon != null)
				{
					spriteIcon.spriteName = "item_shizuku";
					isSpriteIcon = true;
				}
				break;
			}
			case eGoodType.ePickel:
			case eGoodType.ePickelMaterial:
			{
				// Builds a temporary UserPickel only to read its name, image and rarity sprite;
				// pickel materials use the same path.
				UserPickel pickel = new UserPickel(0u, itemId, 1, false);
				name = pickel.Name + " x " + num;
				ChangePickelImage(texIcon, pickel, AssetManager.ePicType.Small, true);
				isTexIcon = true;
				if (spriteRarity != null)
				{
					spriteRarity.spriteName = pickel.getRareSpriteName();
					isRarity = true;
				}
				break;
			}
			case eGoodType.eFurniture:
			{
				DecorationData decoData = DecorationDataList.Instance.getDecorationData(itemId);
				if (decoData == null)
				{
					// With no decoration data for itemId, the name stays empty and every widget is
					// hidden.
					break;
				}
				name = decoData.GetFurnitureName() + " x " + num;
				if (spriteRarity != null)
				{
					spriteRarity.spriteName = decoData.GetRarity();
					isRarity = true;
				}
				if (texIcon != null)
				{
					texIcon.mainTexture = null;
					decoData.SetIconTexture(texIcon);
					isTexIcon = true;
				}
				break;
			}
			case eGoodType.eTicket:
			{
				// An unknown ticket id leaves the label empty and hides the icon.
				TicketInfo ticket = TicketListMng.GetTicketInfo(itemId);
				if (ticket != null)
				{
					name = ticket.strName + " x " + num;
					if (spriteIcon != null)
					{
						spriteIcon.spriteName = "item_coupon";
						isSpriteIcon = true;
					}
				}
				break;
			}
		}

		// Kinds with no case, such as eNONE, eRoom and eFrined, reach this point with an empty
		// name and all flags false, so the label is blanked and every widget is hidden.
		if (labelName != null)
		{
			labelName.text = name;
		}
		if (spriteIcon != null)
		{
			spriteIcon.gameObject.SetActive(isSpriteIcon);
		}
		if (texIcon != null)
		{
			texIcon.gameObject.SetActive(isTexIcon);
		}
		if (spriteRarity != null)
		{
			spriteRarity.gameObject.SetActive(isRarity);
		}
	}

	//キャラクター来訪箇所
	public static readonly string[] sc_strMainCharaObjNameList =
	{
		"dc_ch_tom",					// トム君来訪ゾーン
		"dc_ch_jery",					// ジェリー君来訪ゾーン
	};
	/// <summary>
	/// Nine entries, one per eDecoCharaSub value before EnumMax, in the same order.
	/// </summary>
	public static readonly string[] sc_strSubCharaObjNameList =
	{
		"dc_ch_spike",					// スパイク君来訪ゾーン
		"dc_ch_butch",					// ブッチー君来訪ゾーン
		"dc_ch_one",					// ONE君来訪ゾーン
		"dc_ch_little",					// Little君来訪ゾーン
		"dc_ch_tuffy",					// Tuffy君来訪ゾーン
		"dc_ch_tyke",					// Tyke君来訪ゾーン
		"dc_ch_bot",					// Bot君来訪ゾーン
		"dc_ch_toodles",				// Toodles君来訪ゾーン
		"dc_ch_napoleon",				// Napoleon君来訪ゾーン
	};

	/// <summary>
	/// Eight entries, the same count as eRoomDirection.EnumMax. In order, each vector turns 45
	/// degrees clockwise from (-1, -1): left, up-left, up, and so on back round to down.
	/// </summary>
	public static readonly Vector2[] sc_v2DeltaVector_RoomDirection = {
		(Vector2.left + Vector2.down),
		(Vector2.left),
		(Vector2.left + Vector2.up),
		(Vector2.up),
		(Vector2.right + Vector2.up),
		(Vector2.right),
		(Vector2.right + Vector2.down),
		(Vector2.down),
	};
}

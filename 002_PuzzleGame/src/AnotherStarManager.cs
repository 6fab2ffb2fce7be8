/*
 * Decides whether a puzzle stage's two extra stars are earned, from conditions that come either
 * from a Cworld1 record (stype, val and t_val per slot) or from ExStarCondition master rows
 * referenced by a WorldStage. IsExStar reads BrokenBlock lists, GimmickCnt counters and an
 * AnotherStarCheck built for the same stage, runs IsClear for each slot not yet cleared, and
 * latches cleared stars in static state. IsClear also writes a per-slot progress count string and
 * a show-progress flag that the static UI properties read. Because all of that state is static,
 * Init must run before a new stage or stars and progress from the previous one carry over. Helpers
 * also derive score borders and condition titles for display.
 */
using System.Collections.Generic;
using Database;

public class AnotherStarManager
{
	//--------------------------------------------------------------------------
	//! @brief 別でシス条件
	public enum eType
	{
		/// <summary>
		/// Values are compared as ints with stype_1/stype_2 and ExStarCondition.type, so each
		/// member's position, counting from eNone as 0, is its stored code; inserting or reordering
		/// members changes which condition existing data selects.
		/// </summary>
		eNone,                  //なし
		eScoreOver,             // Scoreをこえる
		eTypeSpecificBlockBroken, // 指定文字ブロックを○个消滅させる
		eTypeSpecificBlockBrokenUnder,//指定文字ブロックを$个以下に消滅させる
		eTypeMotifBlockBroken,    //指定モチーフブロックを○个消滅させる
		eTypeMotifBlockBrokenUnder, //指定モチーフブロックを$个以下に消滅させる
		eTypeAllMotifBlockBroken,	// モチーフブロックの個数を○个消滅させる
		eTypeAllMotifBlockAnotherBlockBrokenUnder, // モチーフブロック以外の個数を$个以下に消滅させる
		eTypeAllMotifBlockBrokenUnder,	// モチーフブロックの個数を$个以下に消滅させる	
		eTypeChain,            // 連鎖を起こす
		eTypeDigUnder,         // 残り#ブロックで○マスで進行
		eTypeDigRestNumOver,	// 残り＠マス以内で進行
		eTypeBombBlockBroken,  // 爆弾ブロックを○个消滅させる
		eTypeBallBlockBroken,  // ボールブロックを○个消滅させる
		eTypePaintBlock,       // ペンキブロックを○回塗る
		eTypeClabBlockBroken,  // クラブブロックを○个消滅させる
		eTypePieBlock,         // パイツブネイルを○回叩く
		eTypeLaserBlockBroken,  // レーザーブロックを○个消滅させる
		eTypeTuraraBlockBroken, // 折りたたみブロックを○个消滅させる
		eTypeSparkBlockBroken, // スパークブロックを○个消滅させる
		eTypeCanonBlockBroken, // 大砲ブロックを○个消滅させる
		eTypeRainbowBlockBroken, // ★ブロックを○个消滅させる
		eTypeGoriraBlockBroken, // ゴリラロックを○个消滅させる
		eTypeFossileBlockBroken, // ★ブロックを○个消滅させる
		eTypeToolGetUnder,		// ピッケルを使わず○回掘る
		eTypeToolGet,			// 道具を○回手に入れる
		eTypeTreasureGoldGet,	// 金財宝を○回手に入れる
		eTypeGetNormalMaterial, // Ｎマテリアルを○个手に入れる 
		eTypeGetHNormalMaterial,// ＨＮマテリアルを○个手に入れる 
		eTypeGetRareMaterial, // Ｒマテリアルを○个手に入れる 
		eTypeGetSrareMaterial,// ＳＲＭ↑のマテリアルを○个手に入れる 
		eTypeCommetBlockBroken,		// コメットブロックを○个消滅させる
		eTypeWhirlingTidesBlockBroken,	// うずしおブロックを○个消滅させる
		eTypeHarvestOfAutumnBlockBroken,// 実りの秋ブロックを○个消滅させる
		eTypeGhostBlockBroken,			// ゴーストブロックを○个消滅させる
		eTypeBombFlaskBlockBroken,		// ボトルブロックを○个消滅させる
		eTypeJingleBellBlockBroken,		// ジングルベルブロックを○个消滅させる
		eTypeBattledoreBlockBroken,		// 羽子板ブロックを○个消滅させる
		eTypePegasusBlockBroken,		// ペガサスブロックを○个消滅させる
		eTypeFriendsBlockBroken,		// フレンズロックを○个消滅させる
		eTypeAngelBlockBroken,			// エンジェルブロックを○个消滅させる
	};

	/// <summary>
	/// Cleared flag per star slot, index 0 for the first and 1 for the second; IsExStar sets it and
	/// keeps a true value on later calls, and only Init clears it.
	/// </summary>
	private static bool[] m_IsClear = new bool[2];
	public static bool IsClearStype1{get { return m_IsClear[0]; }}
	public static bool IsClearStype2{get { return m_IsClear[1]; }}

	/// <summary>
	/// Break tally for one kind of block: a colour plus a material id, where -1 marks a non-motif
	/// block and any other id a motif block; the count starts at 1 because an entry is made at its
	/// first break.
	/// </summary>
	public class BrokenBlock
	{
		GameCommon.eBlockColor m_Color;
		int m_MaterialId;
		int m_BrokenNum;

		public BrokenBlock( int color, int materialId )
		{
			m_Color		   = (GameCommon.eBlockColor)color;
			m_MaterialId   = materialId;
			m_BrokenNum	   = 1;
		}
		public GameCommon.eBlockColor Color { get { return m_Color; } }
		public int   MaterialId { get { return m_MaterialId; } }
		public bool  IsMotif { get { return m_MaterialId == -1 ? false : true; } }
		public int   BrokenNum { get { return m_BrokenNum; } }

		/// <summary>
		/// Adds cnt to the running total that IsClear reads through BrokenNum.
		/// </summary>
		public void AddBrokenNum( int cnt )
		{
			m_BrokenNum += cnt;
		}
	}

	/// <summary>
	/// Per-stage counters of gimmick blocks broken or hit; IsClear compares the one field matching
	/// the condition type with val, e.g. BombBrokenNum 4 against val 3 clears eTypeBombBlockBroken.
	/// </summary>
	public class GimmickCnt
	{
		public int BombBrokenNum;
		public int BallBrokenNum;
		public int PaintNum;
		public int ClabBrokenNum;
		public int PieNum;
		public int LaserBlockenNum;
		public int TuraraBlockenNum;
		public int SparkBlokenNum;
		public int CanonBlokenNum;
		public int RainbowBlockenNum;
		public int GolliraBlockenNum;
		public int FossileBlockenNum;
		public int CommetBlockenNum;
		public int WhirlingTidesBlockenNum;
		public int HarvestOfAutumnBlockenNum;
		public int GhostBlockenNum;
		public int BombFlaskBlockenNum;
		public int JingleBellBlockenNum;
		public int BattledoreBlockenNum;
		public int PegasusBlockenNum;
		public int FriendsBlockenNum;
		public int AngelBlockenNum;

		/// <summary>
		/// Every counter starts at zero, so a new instance means nothing has been counted yet.
		/// </summary>
		public GimmickCnt() 
		{
			BombBrokenNum = 0;
			BallBrokenNum = 0;
			PaintNum = 0;
			ClabBrokenNum = 0;
			PieNum = 0;
			LaserBlockenNum = 0;
			TuraraBlockenNum = 0;
			SparkBlokenNum = 0;
			CanonBlokenNum = 0;
			RainbowBlockenNum = 0;
			GolliraBlockenNum = 0;
			FossileBlockenNum = 0;
			CommetBlockenNum = 0;
			WhirlingTidesBlockenNum = 0;
			HarvestOfAutumnBlockenNum = 0;
			GhostBlockenNum = 0;
			BombFlaskBlockenNum = 0;
			JingleBellBlockenNum = 0;
			BattledoreBlockenNum = 0;
			PegasusBlockenNum = 0;
			FriendsBlockenNum = 0;
			AngelBlockenNum = 0;
		}
	}

	/// <summary>
	/// Running state for conditions that are observed during play rather than read from totals:
	/// chain lengths, dig counts, the remaining-dig latch, and tool and gold-treasure counts. Each
	/// two-element array holds one entry per star slot.
	/// </summary>
	public class AnotherStarCheck
	{
		/// <summary>
		/// Minimum chain length per slot, -1 when that slot has no chain condition so CheckChain
		/// skips it.
		/// </summary>
		private int[] ChainBorder = new int[2]{-1,-1};
		/// <summary>
		/// Required number of qualifying chains per slot; IsClear compares ChainClearNum with it.
		/// </summary>
		public int[] ChainNumBorder = new int[2]{-1,-1};
		public int[] ChainClearNum  = new int[2];
		public int DigAllCnt;
		/// <summary>
		/// -1 means the slot has no remaining-dig condition; IsClearDigRest starts true only for
		/// slots that have one and can later latch false.
		/// </summary>
		public int[] DigRestBorder = new int[2]{-1,-1};
		public bool[] IsClearDigRest = new bool[2];
		/// <summary>
		/// Set by CheckRestDigBorder; IsClear reports a remaining-dig result only while this is
		/// true.
		/// </summary>
		public bool IsCheck;
		public int ToolGetCnt;
		public int TreasureGoaldCnt;

		public AnotherStarCheck() {}

		/// <summary>
		/// Null input keeps every border at -1, so neither chain nor remaining-dig tracking is
		/// active. Slot 0 takes the _1 fields and slot 1 the _2 fields; for a chain condition val
		/// is the chain length and t_val the number of chains needed.
		/// </summary>
		public AnotherStarCheck(Cworld1 worldInfo)
		{
			if (worldInfo == null)
				return;

			for( int i = 0 ; i < 2 ; i++ )
			{
				int type = i == 0 ? worldInfo.stype_1 : worldInfo.stype_2;
				int val   = i == 0 ? worldInfo.val_1   : worldInfo.val_2;
				int t_val = i == 0 ? worldInfo.t_val_1 : worldInfo.t_val_2;

				switch( type )
				{
					case  (int)eType.eTypeChain:
						ChainBorder[i] = val;
						ChainNumBorder[i] = t_val;
						break;
					case (int)eType.eTypeDigRestNumOver :
						IsClearDigRest[i] = true;
						DigRestBorder[i] = val;
						break;
				}
			}
		}

		/// <summary>
		/// Same as the Cworld1 form but reads type, value1 and value2 from the ExStarCondition rows
		/// named in ex_star; a stage without extra stars keeps the -1 borders.
		/// </summary>
		public AnotherStarCheck(Database.WorldStage worldInfo )
		{
			if( worldInfo == null )
				return;
			if( !worldInfo.IsExStar() )
				return;

			for (int i = 0; i < 2; i++)
			{
				// 拡張スターの条件を取得
				ExStarCondition exCondition = null;
				if (i == 0)
				{
					exCondition = MasterData.ExStar.Find(worldInfo.ex_star[0]);
				}else{
					exCondition = MasterData.ExStar.Find(worldInfo.ex_star[1]);
				}

				int type = exCondition.type;
				int val = exCondition.value1;
				int t_val = exCondition.value2;

				switch (type)
				{
					case (int)eType.eTypeChain:
						ChainBorder[i] = val;
						ChainNumBorder[i] = t_val;
						break;
					case (int)eType.eTypeDigRestNumOver:
						IsClearDigRest[i] = true;
						DigRestBorder[i] = val;
						break;
				}
			}
		}

		/// <summary>
		/// Counts chains long enough for each active slot. Example: ChainBorder 5 and
		/// ChainNumBorder 3; calls with 6, 4 and 5 leave ChainClearNum at 2, one short of clearing.
		/// </summary>
		public void CheckChain( int chainNum )
		{
			for( int i = 0 ; i < 2 ; i++ )
			{
				if( ChainBorder[i] == -1 )
					continue;

				if( chainNum >= ChainBorder[i] )
					ChainClearNum[i]++;
			}
		}

		/// <summary>
		/// A slot is updated only while it is still cleared, so one report below the border fails
		/// it for good. Example: border 10; restNum 12 keeps true, 8 turns it false, and a later 15
		/// leaves it false.
		/// </summary>
		public void CheckRestDigBorder( int restNum, bool bCheck = false )
		{
			IsCheck = bCheck;
			for( int i = 0 ; i < 2 ; i++ )
			{
				if( DigRestBorder[i] == -1 )
					continue;

				if( IsClearDigRest[i] )
					IsClearDigRest[i] = restNum >= DigRestBorder[i] ? true : false;
			}
		}
	}

	/// <summary>
	/// Whether the UI should show a progress count per slot; IsClear turns it off for score and
	/// remaining-dig conditions, and Init turns it back on.
	/// </summary>
	private static bool[] m_bDispProgress		= new bool[2]{ true, true };
	/// <summary>
	/// Last count IsClear produced per slot as text, possibly prefixed with a highlight tag.
	/// </summary>
	private static string[] m_ProgressNumStr    = new string[2]{string.Empty,string.Empty};
	public static bool IsDispProgress1			{get { return m_bDispProgress[0]; }}
	public static bool IsDispProgress2			{get { return m_bDispProgress[1]; }}
	public static string ProgressStr1			{get { return m_ProgressNumStr[0]; }}
	public static string ProgressStr2			{get { return m_ProgressNumStr[1]; }}
	
	/// <summary>
	/// Resets all static per-stage state; without this call cleared stars and progress text from
	/// the previous stage carry into the next.
	/// </summary>
	public static void Init()
	{
		m_IsClear[0] = false;
		m_IsClear[1] = false;
		m_bDispProgress[0] = true;
		m_bDispProgress[1] = true;
		m_ProgressNumStr[0] = string.Empty;
		m_ProgressNumStr[1] = string.Empty;
	}

	//クリアが必須のギミック条件
	private static bool IsClearCheck( int type )
	{
		// True for the conditions that require staying within a limit (the Under types and
		// eTypeDigRestNumOver), which a later move could still break; IsClear withholds success
		// for these until bEnd.
		bool bRet = false;
		switch( type )
		{
			case (int)eType.eTypeSpecificBlockBrokenUnder: // 指定文字ブロックを$个以下に消滅させる
			case (int)eType.eTypeMotifBlockBrokenUnder: // 指定モチーフブロックを$个以下に消滅させる
			case (int)eType.eTypeAllMotifBlockAnotherBlockBrokenUnder: // モチーフブロック以外の個数を$个以下に消滅させる
			case (int)eType.eTypeAllMotifBlockBrokenUnder: // モチーフブロックの個数を$个以下に消滅させる
			case (int)eType.eTypeDigUnder:     // 残り#ブロックで○マスで進行
			case (int)eType.eTypeDigRestNumOver: // 残り＠マス以内で進行
			case (int)eType.eTypeToolGetUnder: // ピッケルを使わず○回掘る
				bRet = true;
				break;
		}
		return bRet;
	}


	/// <summary>
	/// Evaluates both slots for a WorldStage. A slot already cleared is reported true without
	/// re-checking; the rest are checked against the ExStarCondition rows named by ex_star[0] and
	/// ex_star[1]. The results are written back, so a true slot stays latched; if the stage has no
	/// extra stars the outputs are just the previous flags.
	/// </summary>
	public static void IsExStar(Database.WorldStage worldInfo,
	                           List<PuzzleGame.GetItem> list, List<BrokenBlock> brokenList,
	                           int score, AnotherStarCheck aCheck,GimmickCnt gmCnt,bool bEnd,
	                           out bool bExStar1, out bool bExStar2)
	{
		bExStar1 = false;
		bExStar2 = false;

		//既にクリアしているなら省く
		if (m_IsClear[0])
			bExStar1 = true;
		if (m_IsClear[1])
			bExStar2 = true;

		if( worldInfo.IsExStar() )
		{
			if (!bExStar1)
			{
				Database.ExStarCondition exCondition = MasterData.ExStar.Find(worldInfo.ex_star[0]);
				bExStar1 = IsClear(eSpStarKind.First,
					exCondition.type, exCondition.value1, exCondition.value2,
					list, brokenList, score, aCheck, gmCnt, bEnd);
			}
			
			if (!bExStar2)
			{
				Database.ExStarCondition exCondition = MasterData.ExStar.Find(worldInfo.ex_star[1]);
				bExStar2 = IsClear(eSpStarKind.Second,
					exCondition.type, exCondition.value1, exCondition.value2,
					list, brokenList, score, aCheck, gmCnt, bEnd);
			}
		}

		// 今回クリアしたスターを保持
		m_IsClear[0] = bExStar1;
		m_IsClear[1] = bExStar2;
	}

	// 特定のエクストラスターの条件だけニーズにある時,これでチェックします。
	public static void IsExStar(Cworld1 worldInfo,
	                           List<PuzzleGame.GetItem> list, List<BrokenBlock> brokenList,
	                           int score, AnotherStarCheck aCheck,GimmickCnt gmCnt,bool bEnd,
	                           out bool bExStar1, out bool bExStar2 )
	{
		// Same latching as the WorldStage form, with conditions taken directly from the stype, val
		// and t_val fields of each slot and no check for whether the stage has extra stars.
		bExStar1 = false;
		bExStar2 = false;

		//既にクリアしているなら省く
		if( m_IsClear[0] )
			bExStar1 = true;
		if( m_IsClear[1] )
			bExStar2 = true;

		if( !bExStar1 )
		{
			bExStar1 = IsClear( eSpStarKind.First, 
			                   worldInfo.stype_1, worldInfo.val_1, worldInfo.t_val_1,
			                   list, brokenList, score, aCheck,gmCnt,bEnd);
		}
		
		if( !bExStar2 )
		{
			bExStar2 = IsClear( eSpStarKind.Second, 
			                   worldInfo.stype_2, worldInfo.val_2, worldInfo.t_val_2,
			                   list, brokenList, score, aCheck,gmCnt,bEnd);
		}

		m_IsClear[0] = bExStar1;
		m_IsClear[1] = bExStar2;
	}

	//拡張スターの条件によってクリア条件を満たしているかどうかを判定する
	private static bool IsClear( eSpStarKind exType, int type, int val, int t_val,
	                            List<PuzzleGame.GetItem> list, List<BrokenBlock> brokenList,
	                            int score, AnotherStarCheck aCheck, GimmickCnt gmCnt, bool bEnd)
	{
		// Computes one slot's result and the count shown as its progress: val is usually the
		// target or limit, while t_val selects a colour, material id or chain count depending on
		// type. A type with no case leaves the result false and the count 0.
		bool bRet = false;
		int num = 0;
		switch( (eType)type )
		{
		case eType.eNone:
			break;
		case eType.eScoreOver:
			m_bDispProgress[(int)exType] = false;// プログレスを表示させない
			bRet = (score >= val)? true : false;
			break;
		// 指定文字ブロックを○个消滅させる
		case eType.eTypeSpecificBlockBroken:
			// Uses only the first non-motif entry of colour t_val and needs at least val breaks;
			// with no matching entry the result stays false and the count 0.
			for( int i=0;i<brokenList.Count;i++)
			{
				if( !brokenList[i].IsMotif &&
				    (int)brokenList[i].Color == t_val )
				{
					num = brokenList[i].BrokenNum; // カウントを保持
					bRet = ( brokenList[i].BrokenNum >= val ) ? true : false;
					break;
				}
			}
			break;
		// 指定文字ブロックを$个以下に消滅させる
		case eType.eTypeSpecificBlockBrokenUnder:
			// Sums every matching entry, so a colour never broken gives 0 and passes the limit;
			// success still waits for bEnd.
			int num2 = 0;
			for( int i = 0 ; i < brokenList.Count ; i++ )
			{
				// This counts non-motif blocks whose colour matches t_val, that is, the specified
				// one, and requires that total to be at most val.
				if( !brokenList[i].IsMotif &&
				    (int)brokenList[i].Color == t_val )
				{
					num2 += brokenList[i].BrokenNum;
				}
			}
			num = num2; // カウントを保持
			bRet = (num2 <= val) ? true : false;
			break;
		// 指定モチーフブロックを○个消滅させる
		case eType.eTypeMotifBlockBroken:
			// Motif entries are matched by MaterialId against t_val, and only the first match is
			// checked.
			for( int i = 0 ; i < brokenList.Count ; i++ )
			{
				if (brokenList[i].IsMotif &&
					brokenList[i].MaterialId == t_val)
				{
					num = brokenList[i].BrokenNum;// カウントを保持
					bRet = ( brokenList[i].BrokenNum >= val ) ? true : false;
					break;
				}
			}
			break;
		//指定モチーフブロックを$个以下に消滅させる
		case eType.eTypeMotifBlockBrokenUnder:
			// Starts true so a motif never broken counts as 0 breaks and passes the limit.
			bRet = true;
			for( int i = 0 ; i < brokenList.Count ; i++ )
			{
				if( brokenList[i].IsMotif &&
				    brokenList[i].MaterialId == t_val )
				{
					num = brokenList[i].BrokenNum;// カウントを保持
					bRet = (brokenList[i].BrokenNum <= val) ? true : false;
					break;
				}
			}
			break;
		// モチーフブロックの個数を○个消滅させる
		case eType.eTypeAllMotifBlockBroken:
			// Sums all motif breaks regardless of material id, needing at least val.
			int num3 = 0;
			for( int i = 0 ; i < brokenList.Count ; i++ )
			{
				if( brokenList[i].IsMotif )
				{
					num3 += brokenList[i].BrokenNum;
				}
			}
			num = num3;// カウントを保持
			bRet = (num3 >= val) ? true : false;
			break;
		//モチーフブロック以外の個数を$个以下に消滅させる
		case eType.eTypeAllMotifBlockAnotherBlockBrokenUnder:
			// Sums all non-motif breaks of any colour, which must stay at or below val.
			int num4 = 0;
			for( int i = 0 ; i < brokenList.Count ; i++ )
			{
				if( !brokenList[i].IsMotif )
				{
					num4 += brokenList[i].BrokenNum;
				}
			}
			num = num4;// カウントを保持
			bRet = (num4 <= val) ? true : false;
			break;
		//モチーフブロックの個数を$个以下に消滅させる
		case eType.eTypeAllMotifBlockBrokenUnder:
			int num5 = 0;
			for( int i = 0 ; i < brokenList.Count ; i++ )
			{
				if( brokenList[i].IsMotif )
				{
					num5 += brokenList[i].BrokenNum;
				}
			}
			num = num5;// カウントを保持
			bRet = (num5 <= val) ? true : false;
			break;
		// 連鎖を起こす
		case eType.eTypeChain:
			// Example: ChainClearNum 3 against ChainNumBorder 3 clears; val is not read here
			// because AnotherStarCheck already applied it as the chain length.
			num = aCheck.ChainClearNum[(int)exType]; // カウントを保持
			bRet = (aCheck.ChainClearNum[(int)exType] >= aCheck.ChainNumBorder[(int)exType])? true : false;
			break;
		// 残り#ブロックで○マスで進行
		case eType.eTypeDigUnder:
			// DigAllCnt must not exceed val; success waits for bEnd.
			num = aCheck.DigAllCnt; // カウントを保持
			bRet = (aCheck.DigAllCnt <= val) ? true : false;
			break;
		//残り＠マス以内で進行
		case eType.eTypeDigRestNumOver:
			m_bDispProgress[(int)exType] = false; // プログレスを表示させない
			// Until CheckRestDigBorder has run with bCheck true the result stays false, and the
			// count remains 0.
			if( aCheck.IsCheck )
				bRet = aCheck.IsClearDigRest[(int)exType];
			break;
		// 爆弾ブロックを○个消滅させる
		case eType.eTypeBombBlockBroken:
			num = gmCnt.BombBrokenNum; // カウントを保持
			bRet = ( gmCnt.BombBrokenNum >= val ) ? true : false;
			break;
		// ボールブロックを○个消滅させる		
		case eType.eTypeBallBlockBroken:
			num = gmCnt.BallBrokenNum; // カウントを保持
			bRet = ( gmCnt.BallBrokenNum >= val ) ? true : false;
			break;
		// ペンキブロックを○回塗る
		case eType.eTypePaintBlock:
			num = gmCnt.PaintNum; // カウントを保持
			bRet = ( gmCnt.PaintNum >= val ) ? true : false;
			break;
		// クラブブロックを○个消滅させる
		case eType.eTypeClabBlockBroken:
			num = gmCnt.ClabBrokenNum; // カウントを保持
			bRet = ( gmCnt.ClabBrokenNum >= val ) ? true : false;
			break;
		// パイツブネイルを○回叩く
		case eType.eTypePieBlock:
			num = gmCnt.PieNum; // カウントを保持
			bRet = ( gmCnt.PieNum >= val ) ? true : false;
			break;	
		// レーザーブロックを○个消滅させる
		case eType.eTypeLaserBlockBroken:
			num = gmCnt.LaserBlockenNum; // カウントを保持
			bRet = ( gmCnt.LaserBlockenNum >= val ) ? true : false;
			break;
		// 折りたたみブロックを○个消滅させる
		case eType.eTypeTuraraBlockBroken:
			num = gmCnt.TuraraBlockenNum; // カウントを保持
			bRet = ( gmCnt.TuraraBlockenNum >= val ) ? true : false;
			break;
		// スパークブロックを○个消滅させる
		case eType.eTypeSparkBlockBroken:
			num = gmCnt.SparkBlokenNum; // カウントを保持
			bRet = ( gmCnt.SparkBlokenNum >= val ) ? true : false;
			break;
		// 大砲ブロックを○个消滅させる
		case eType.eTypeCanonBlockBroken:
			num = gmCnt.CanonBlokenNum; // カウントを保持
			bRet = ( gmCnt.CanonBlokenNum >= val ) ? true : false;
			break;
		// ★ブロックを○个消滅させる
		case eType.eTypeRainbowBlockBroken:
			num = gmCnt.RainbowBlockenNum; // カウントを保持
			bRet = ( gmCnt.RainbowBlockenNum >= val ) ? true : false;
			break;
		// ゴリラロックを○个消滅させる
		case eType.eTypeGoriraBlockBroken:
			num = gmCnt.GolliraBlockenNum; // カウントを保持
			bRet = ( gmCnt.GolliraBlockenNum >= val ) ? true : false;
			break;
		// ★ブロックを○个消滅させる
		case eType.eTypeFossileBlockBroken:
			num = gmCnt.FossileBlockenNum; // カウントを保持
			bRet = ( gmCnt.FossileBlockenNum >= val ) ? true : false;
			break;
		// ピッケルを使わず○回掘る
		case eType.eTypeToolGetUnder:
			// Reads the same counter as eTypeToolGet below, but as an upper limit.
			num = aCheck.ToolGetCnt; // カウントを保持
			bRet = (aCheck.ToolGetCnt <= val) ? true : false;
			break;
		// 道具を○回手に入れる
		case eType.eTypeToolGet:
			num = aCheck.ToolGetCnt; // カウントを保持
			bRet = (aCheck.ToolGetCnt >= val) ? true : false;
			break;
		// 金財宝を○回手に入れる
		case eType.eTypeTreasureGoldGet:
			num = aCheck.TreasureGoaldCnt; // カウントを保持
			bRet = (aCheck.TreasureGoaldCnt >= val) ? true : false;
			break;
		// Ｎマテリアルを○个手に入れる 
		case eType.eTypeGetNormalMaterial:
			// t_val -1 sums every material with Rare 0; otherwise only the first material with
			// DatabaseId t_val and Rare 0 counts. Example: with t_val -1, Rare 0 entries holding 2
			// and 3 give 5, which clears val 5.
			int num6 = 0;
			if(t_val == -1)
			{
				for( int i = 0 ; i < list.Count ; i++ )
				{
					if( list[i].IsMaterial &&
					    list[i].Rare == 0 )
					{
						num6 += list[i].Num;
					}
				}
			}else{
				for( int i = 0 ; i < list.Count ; i++ )
				{
					if( list[i].IsMaterial &&
					    list[i].DatabaseId == t_val &&
					    list[i].Rare == 0)
					{
						num6 = list[i].Num;
						break;
					}
				}
			}
			num = num6; // カウントを保持
			bRet = (num6 >= val) ? true : false;
			break;
		// ＨＮマテリアルを○个手に入れる
		case eType.eTypeGetHNormalMaterial:
			// Same rule as above, for materials with Rare 1.
			int num7 = 0;
			if(t_val == -1)
			{
				for( int i = 0 ; i < list.Count ; i++ )
				{
					if( list[i].IsMaterial &&
					    list[i].Rare == 1 )
					{
						num7 += list[i].Num;
					}
				}
			}
			else
			{
				for( int i = 0 ; i < list.Count ; i++ )
				{
					if( list[i].IsMaterial &&
					    list[i].DatabaseId == t_val &&
					    list[i].Rare == 1 )
					{
						num7 = list[i].Num;
						break;
					}
				}
			}
			num = num7; // カウントを保持
			bRet = (num7 >= val) ? true : false;
			break;
		// Ｒマテリアルを○个手に入れる
		case eType.eTypeGetRareMaterial:// Ｒマテリアルを○个手に入れる 
			int num8 = 0;
			if( t_val == -1)
			{
				for( int i = 0 ; i < list.Count ; i++ )
				{
					if( list[i].IsMaterial &&
					    list[i].Rare == 2 )
					{
						num8 += list[i].Num;
					}
				}
			}
			else
			{
				for( int i = 0 ; i < list.Count ; i++ )
				{
					if( list[i].IsMaterial &&
					    list[i].DatabaseId == t_val &&
					    list[i].Rare == 2 )
					{
						num8 = list[i].Num;
						break;
					}
				}
			}
			num = num8; // カウントを保持
			bRet = (num8 >= val) ? true : false;
			break;
		// ＳＲＭ↑のマテリアルを○个手に入れる
		case eType.eTypeGetSrareMaterial: 
			// Rare 3 and Rare 4 both count here. With a specific t_val the loop passes over a
			// matching id of another rarity and stops at the first one with Rare 3 or 4.
			int num9 = 0;
			if( t_val == -1)
			{
				for( int i = 0 ; i < list.Count ; i++ )
				{
					if( list[i].IsMaterial )
					{
						if( list[i].Rare == 3 ||
						    list[i].Rare == 4 )
						{
							num9 += list[i].Num;
						}
					}
				}
			}
			else
			{
				for( int i = 0 ; i < list.Count ; i++ )
				{
					if( list[i].IsMaterial &&
					    list[i].DatabaseId == t_val )
					{
						if( list[i].Rare == 3 ||
						    list[i].Rare == 4 )
						{
							num9 = list[i].Num;
							break;
						}
					}
				}
			}
			num = num9; // カウントを保持
			bRet = (num9 >= val) ? true : false;
			break;
		//コメットブロックを○个消滅させる	
		case eType.eTypeCommetBlockBroken:
			num = gmCnt.CommetBlockenNum; // カウントを保持
			bRet = ( gmCnt.CommetBlockenNum >= val ) ? true : false;
			break;
		//うずしおブロックを○个消滅させる	
		case eType.eTypeWhirlingTidesBlockBroken:
			num = gmCnt.WhirlingTidesBlockenNum; // カウントを保持
			bRet = ( gmCnt.WhirlingTidesBlockenNum >= val ) ? true : false;
			break;
		//実りの秋ブロックを○个消滅させる	
		case eType.eTypeHarvestOfAutumnBlockBroken:
			num = gmCnt.HarvestOfAutumnBlockenNum; // カウントを保持
			bRet = ( gmCnt.HarvestOfAutumnBlockenNum >= val ) ? true : false;
			break;
		//ゴーストブロックを○个消滅させる	
		case eType.eTypeGhostBlockBroken:
			num = gmCnt.GhostBlockenNum; // カウントを保持
			bRet = ( gmCnt.GhostBlockenNum >= val ) ? true : false;
			break;
		//ボトルブロックを○个消滅させる	
		case eType.eTypeBombFlaskBlockBroken:
			num = gmCnt.BombFlaskBlockenNum; // カウントを保持
			bRet = ( gmCnt.BombFlaskBlockenNum >= val ) ? true : false;
			break;
		//ジングルベルブロックを○个消滅させる	
		case eType.eTypeJingleBellBlockBroken:
			num = gmCnt.JingleBellBlockenNum; // カウントを保持
			bRet = ( gmCnt.JingleBellBlockenNum >= val ) ? true : false;
			break;
		// 羽子板ブロックを○个消滅させる
		case eType.eTypeBattledoreBlockBroken:
			num = gmCnt.BattledoreBlockenNum; // カウントを保持
			bRet = ( gmCnt.BattledoreBlockenNum >= val ) ? true : false;
			break;
		// ペガサスブロックを○个消滅させる
		case eType.eTypePegasusBlockBroken:
			num = gmCnt.PegasusBlockenNum; // カウントを保持
			bRet = ( gmCnt.PegasusBlockenNum >= val ) ? true : false;
			break;
		// フレンズロックを○个消滅させる
		case eType.eTypeFriendsBlockBroken:
			num = gmCnt.FriendsBlockenNum; // カウントを保持
			bRet = ( gmCnt.FriendsBlockenNum >= val ) ? true : false;
			break;
		// エンジェルブロックを○个消滅させる
		case eType.eTypeAngelBlockBroken:
			num = gmCnt.AngelBlockenNum; // カウントを保持
			bRet = ( gmCnt.AngelBlockenNum >= val ) ? true : false;
			break;
		}
		// The count is written on every call, including for types whose progress is hidden.
		m_ProgressNumStr[(int)exType] = num.ToString();

		// 先クリアが必須のギミック条件
		if( IsClearCheck((int)type) && !bEnd )
		{
			// Before the stage ends a limit condition never reports success, and an unmet one gets
			// its count prefixed with "[FF8383]". Example: eTypeDigUnder, val 20, DigAllCnt 25
			// gives "[FF8383]25" and false; with 15 the text is "15", still false until bEnd.
			if( !bRet )
				m_ProgressNumStr[(int)exType] = "[FF8383]" + num.ToString();
			return false;
		}

		return bRet;
	}
	
	//--------------------------------------------------------------------------
	//! @brief 入手した別スターボーダーを取得
	//! @param info ワールド情報
	public static void getExStarBorder( Cworld1 info, out int exStar1Score, out int exStar2Score )
	{
		// Both slots default to the stage's scoreborder, and a slot whose condition is eScoreOver
		// uses its val instead. Example: scoreborder 10000, slot 1 eScoreOver with val_1 15000
		// gives 15000 and 10000.
		exStar1Score = info.scoreborder;
		exStar2Score = info.scoreborder;
		
		if( info.stype_1 == (int)eType.eScoreOver ) 
			exStar1Score = info.val_1;
		if( info.stype_2 == (int)eType.eScoreOver )
			exStar2Score = info.val_2;
	}

	//--------------------------------------------------------------------------
	//! @brief 入手した別スターボーダーを取得 ※スコア達成条件でなければデフォルトで取得できる
	//! @param info ワールド情報
	public static int[] getExStarBorder(Database.WorldStage info)
	{
		// Same idea for a WorldStage, where index j of the rows returned for ex_star stands for
		// slot j; it does not check IsExStar first.
		int[] exScore = new int[2];
		for (int i = 0; i < exScore.Length; i++)
		{
			exScore[i] = info.scoreBorder;
		}
		Database.ExStarCondition[] dbExStars = MasterData.ExStar.Find(info.ex_star);
		for (int j = 0; j < dbExStars.Length; j++)
		{
			if (dbExStars[j].type == (int)eType.eScoreOver)
			{
				exScore[j] = dbExStars[j].value1;
			}
		}
		return exScore;
	}
	
	//--------------------------------------------------------------------------
	//! @brief 拡張スターの文字を取得
	//! @param Cworld1 ワールド情報
	//! @return string 拡張スターの条件に置き換えた文字
	public static string getExTitle1( Cworld1 info )
	{
		// Placeholders are filled from the unchanged ex_title1: {0} alone takes val_1, and {1}
		// takes val_1 and t_val_1; a title with neither is returned as is. Example: "Break {0}
		// blocks" with val_1 30 gives "Break 30 blocks".
		string strRet = string.Empty;
		strRet = info.ex_title1;
		if( 0 <= strRet.IndexOf("{0}") && strRet.IndexOf("{1}") < 0 )
			strRet = string.Format( info.ex_title1,info.val_1 );

		if( 0 <= strRet.IndexOf("{1}") )
			strRet = string.Format( info.ex_title1,info.val_1,info.t_val_1 );

		return strRet;
	}

	//--------------------------------------------------------------------------
	//! @brief 拡張スターの文字を取得
	//! @param Cworld1 ワールド情報
	//! @return string 拡張スターの条件に置き換えた文字
	public static string getExTitle2( Cworld1 info )
	{
		// Same as getExTitle1, using ex_title2, val_2 and t_val_2.
		string strRet = string.Empty;
		strRet = info.ex_title2;
		if( 0 <= strRet.IndexOf("{0}") && strRet.IndexOf("{1}") < 0 )
			strRet = string.Format( info.ex_title2,info.val_2 );

		if( 0 <= strRet.IndexOf("{1}") )
			strRet = string.Format( info.ex_title2,info.val_2,info.t_val_2 );

		return strRet;
	}
}

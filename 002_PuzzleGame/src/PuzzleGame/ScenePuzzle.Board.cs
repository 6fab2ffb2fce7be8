/*
 * Builds the puzzle board. InitData creates the empty board lists and reads the campaign rates.
 * The atlas loaders pick the world, gimmick, weekly and kids assets. The Create methods build each
 * block's visual layers and its gimmicks, treasure boxes and trucks, adding them to the board
 * lists. SetDigFlag walks through empty cells to find the blocks that can be dug. The item methods
 * fly item sprites from a fixed pool and count what was collected in GetItemList_. Most methods
 * look up StageParam_.BlockList by block index, so CreateBlockBase must run for a block before the
 * methods that read its baseTransform.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace PuzzleGame
{
	//---------------------------------------------------------------------------------------------
	// 盤面(ブロック・ギミック・宝箱・トロッコ)の作成とアトラス、取得アイテム
	//---------------------------------------------------------------------------------------------
	public partial class ScenePuzzle : ManageObject
	{
		/// <summary>
		/// ギミックの種類(GameCommon.eGimmickKind)ごとの元オブジェクト(eObject). 0は元が無い
		/// </summary>
		static readonly int[] GimmickObjectNo_ =
		{
			0,
			(int)eObject.GIMMICK_BOM,
			(int)eObject.GIMMICK_BALL,
			(int)eObject.GIMMICK_TRUCK,
			(int)eObject.GIMMICK_PAINT,
			0,
			0,
			(int)eObject.GIMMICK_TOOLBOX,
			(int)eObject.GIMMICK_CLOCK,
			0,
			(int)eObject.GIMMICK_DRINK,
			(int)eObject.GIMMICK_MOVE,
		};

		//=========================================================================================
		// データ初期化
		//=========================================================================================
		private void InitData()
		{
			Camera_		= getChildObject( (int)eObject.CAMERA ).GetComponent<Camera>();
			ZoomCamera_	= getChildObject( (int)eObject.ZOOM_CAMERA ).GetComponent<Camera>();

			// Every board list is created new here, so InitData has to run before any Create
			// method adds to these lists.
			BlockList_				= new List<GameObject>();
			BlockLastLine_			= new List<GameObject>();
			BgList_					= new List<GameObject>();
			GoalList_				= new List<GoalDoor>();
			FlyItemList_			= new List<FlyItem>();
			GoalIdx_				= new List<int>();
			RainbowList_			= new List<RainbowBlockInfo>();
			MainCharaMoveIdx_		= new List<int>();
			JerryMoveIdx_			= new List<int>();
			MoveTargetList_			= new List<MoveTargetIndex>();
			TreasureList_			= new List<TreasureInfo>();
			GetItemList_			= new List<GetItem>();
			JerryInList_			= new List<JerryStageDoor>();
			GimmickList_			= new List<PuzzleGimmick>();
			GoalFireList_			= new List<GoalFire>();
			HitGimmickList_			= new List<HitGimmick>();
			CannonList_				= new List<GimmickCannon>();
			LaserList_				= new List<GimmickLaser>();
			JingleBellBlockList_	= new List<JingleBellBlock>();
			TruckList_				= new List<GimmickTruck>();
			MoveTruck_				= new List<GimmickTruck>();
			TruckAnmList_			= new List<GimmickTruck>();
			MoveBlockList_			= new List<RailGimmick>();
			KidsJudgment_			= new List<GameObject>();
			ChangePickel_			= new List<UITexture>();
			PicCountEffect_			= new List<PickelCountUpEffect>();
			JerryTargetItemList_	= new List<int>();
			JerryGetItemInfoList_	= new List<JerryGetItemInfo>();
			BlockScore_				= new List<ScoreType>();
			MotifProductList_		= new List<GameObject>();
			BlockShake_				= new List<BlockShake>();
			RailList_				= new Dictionary<int, int>();
			AddDigList2_			= new Dictionary<int, DigBlock>();
			BlockBreakLocalPosList_	= new Dictionary<int, Vector3>();
			PeriodLine_				= new List<PeriodLine>();
			SignBoard_				= new List<PeriodSignboad>();
			DigList_				= new List<DigBlock>();
			BomList_				= new List<BomEffect>();
			BomList2_				= new List<BomEffect>();
			DigSearchList_			= new List<int>();

			// ブロックの種類(StageParam.BlockType)ごとの連鎖数
			ChainCount_				= new int[ ScoreCount ];

			// 軽量設定ではアイテムの同時表示数を減らす
			ItemPoolMax_ = ( UserInfo.EffectSetting == 0 ) ? ItemPoolMax50 : ItemPoolMax10;

			// キャンペーン. 素材は加算数、経験値は倍率(無ければ負の値)
			EventAddItemNum_	= EventListMng.GetCampaignRate( eCampaignKind.MaterialUp, UserInfo.PlayWorldType, UserInfo.PlayWorld, UserInfo.PlayStage, UserInfo.PlayEvent );
			// GetCreateItemNum adds EventAddItemNum_ only when it is above zero, so the negative
			// no-campaign value leaves each block at one item.
			EventAddExpRatio_	= EventListMng.GetCampaignRate( eCampaignKind.ExpUp, UserInfo.PlayWorldType, UserInfo.PlayWorld, UserInfo.PlayStage, UserInfo.PlayEvent );
		}

		//=========================================================================================
		// アトラス
		//=========================================================================================
		/// <summary>
		/// ワールドのブロック(通常・モチーフ・虹)と背景に切り替える
		/// </summary>
		private void ChangeAtlas()
		{
			// World, world type and event together choose the asset name and resource path used
			// for every world prefab below.
			string assetName	= M_WorldMasterManager.GetAssetName( UserInfo.PlayWorld, UserInfo.PlayWorldType, UserInfo.PlayEvent );
			string resPath		= M_WorldMasterManager.GetResPath( UserInfo.PlayWorld, UserInfo.PlayWorldType, UserInfo.PlayEvent );

			normalBlockOrg_		= Common.resourceLoad_Asset( assetName, resPath + "prefab/pz_normal_block" );
			motifBlockOrg_		= Common.resourceLoad_Asset( assetName, resPath + "prefab/pz_motif_block" );
			rainbowBlockOrg_	= Common.resourceLoad_Asset( assetName, resPath + "prefab/pz_rainbow_block" );

			// アイテムはモチーフブロックのアトラス(キッズ、ウィークリーは後で差し替える)
			if( motifBlockOrg_ != null )
			{
				// The motif prefab must have a child named base with a UISprite. If the prefab
				// fails to load, ItemAtlas_ keeps its previous value.
				ItemAtlas_		= motifBlockOrg_.transform.Find( "base" ).GetComponent<UISprite>().atlas;
			}

			// The background is created under the scroll view, so it moves with the board content.
			StageBg_			= NGUITools.AddChild( getChildObject( (int)eObject.SCROLL_VIEW ), Common.resourceLoad_Asset( assetName, resPath + "prefab/puzzle_bg" ) );
		}

		/// <summary>
		/// 通常版が使えないギミックがあるワールドでは、代わりのギミックのアトラスを読む
		/// </summary>
		private void ChangeGimmickAtlas()
		{
			// In a world with no special gimmicks, both special atlas fields are left as they
			// were.
			if( M_WorldMasterManager.GetSpecialGimmickList( UserInfo.PlayWorld, UserInfo.PlayWorldType, UserInfo.PlayEvent ).Count == 0 )
			{
				return;
			}
			string assetName	= M_WorldMasterManager.GetAssetName( UserInfo.PlayWorld, UserInfo.PlayWorldType, UserInfo.PlayEvent );
			string resPath		= M_WorldMasterManager.GetResPath( UserInfo.PlayWorld, UserInfo.PlayWorldType, UserInfo.PlayEvent );

			specialGimmickAtlas_		= Common.resourceLoad_Asset( assetName, resPath + "prefab/pz_special_gimmick" ).GetComponent<UIAtlas>();
			// SetGimmickAtlas swaps sprites that use CommonAtlas_ to this common atlas, so
			// LoadCommonAtlas must also have run for the two atlases to be told apart.
			specialGimmickCommonAtlas_	= Common.resourceLoad( "world_data/common/prefab/pz_special_gimmick_common" ).GetComponent<UIAtlas>();
		}

		private void LoadCommonAtlas()
		{
			CommonAtlas_ = Common.resourceLoad( "world_data/common/prefab/pz_common_atlas" ).GetComponent<UIAtlas>();
		}

		/// <summary>
		/// ウィークリーの素材のアトラス
		/// </summary>
		private void LoadWeekItemAtlas()
		{
			string assetName	= M_WorldMasterManager.GetAssetName( UserInfo.PlayWorld, UserInfo.PlayWorldType, UserInfo.PlayEvent );
			string resPath		= M_WorldMasterManager.GetResPath( UserInfo.PlayWorld, UserInfo.PlayWorldType, UserInfo.PlayEvent );
			// This replaces the motif atlas chosen in ChangeAtlas, so it only takes effect when
			// called after ChangeAtlas.
			ItemAtlas_ = Common.resourceLoad_Asset( assetName, resPath + "atlas/pz_week_item" ).GetComponent<UIAtlas>();
		}

		/// <summary>
		/// ウィークリーチャレンジもウィークリーの素材(ワールドごとのアトラス)
		/// </summary>
		private void LoadWeeklyChallengeItemAtlas()
		{
			LoadWeekItemAtlas();
		}

		/// <summary>
		/// キッズの問題ボードと正解・不正解の演出
		/// </summary>
		private void LoadKidsStage()
		{
			// The question board goes under the cockpit top. The hit and out prefabs are only
			// loaded here as templates.
			QuestionBoard_	= NGUITools.AddChild( getChildObject( (int)eObject.COCKPIT_TOP ), Common.resourceLoad( "Prefabs/kids/question_board" ) );
			QuestionLabel_	= QuestionBoard_.GetComponentInChildren<UILabel>( true );

			KidsHitOrg_		= Common.resourceLoad( "Prefabs/kids/kids_hit" );
			KidsOutOrg_		= Common.resourceLoad( "Prefabs/kids/kids_out" );
		}

		/// <summary>
		/// スコア表示の元と、表示中のスコアの置き場
		/// </summary>
		private void CreateBlockScore()
		{
			BlockScoreOrg_ = getChildObject( (int)eObject.BLOCK_SCORE );
			BlockScoreOrg_.SetActive( false );
			// Every slot starts null, and the template object stays hidden.
			BlockScoreList_ = new BlockScoreInfo[ BlockScorePoolMax ];
		}

		//=========================================================================================
		// ブロック
		//=========================================================================================
		/// <summary>
		/// ブロックの見た目の土台(ブロック、白マスク、固さの数字、特効の光)
		/// </summary>
		private void CreateBlockBase( int idx, GameObject root, GameObject org, GameObject motifCount, GameObject light )
		{
			// The transforms recorded on param here are what the later Create methods read back by
			// block index.
			BlockParam param = StageParam_.BlockList[ idx ];

			// Only the template's base child is copied, not the whole prefab.
			GameObject baseObj	= NGUITools.AddChild( root, org.transform.Find( "base" ).gameObject );
			baseObj.name		= "base";
			param.baseTransform	= baseObj.transform;

			// 掘る対象になったときの白マスク
			UISprite baseSp		= baseObj.GetComponent<UISprite>();
			// The mask copies the base sprite's atlas, sprite and size and is drawn one depth
			// above it in white, so when it is shown it covers the block exactly.
			GameObject mask		= NGUITools.AddChild( root );
			mask.name			= "mask";
			UISprite maskSp		= mask.AddComponent<UISprite>();
			maskSp.atlas		= baseSp.atlas;
			maskSp.spriteName	= baseSp.spriteName;
			maskSp.SetDimensions( baseSp.width, baseSp.height );
			maskSp.depth		= baseSp.depth + 1;
			maskSp.color		= Color.white;
			mask.SetActive( false );
			param.maskTransform	= mask.transform;

			// 固さの数字(モチーフブロックで表示する)
			if( motifCount != null )
			{
				GameObject count	= NGUITools.AddChild( root, motifCount );
				count.name			= "moti_count";
				count.SetActive( false );
				param.countTransform	= count.transform;
				param.countSprite		= count.GetComponent<UISprite>();
				param.countLabel		= count.GetComponentInChildren<UILabel>( true );
				// The label starts from the block's current DigCount and stays hidden until
				// CreateMotif shows it.
				param.countLabel.text	= param.DigCount.ToString();
			}

			// 特効の光
			if( light != null )
			{
				GameObject eff		= NGUITools.AddChild( root, light );
				eff.name			= "pz_light";
				eff.SetActive( false );
				param.effTransform		= eff.transform;
				param.tokkoEffObj		= eff;
				param.tokkoEffSprite	= eff.GetComponent<UISprite>();
			}

			// ジェリーの洞窟. ブロックを掘ると扉が出る
			if( param.JerryIn )
			{
				// Doors go under JerryInDoorTop_ at the block root's position and start hidden.
				// JerryInList_ remembers the block index of each door.
				GameObject door = NGUITools.AddChild( JerryInDoorTop_, getChildObject( (int)eObject.JERRY_DOOR ) );
				// A block index of 7 gives the name JerryDoor0007.
				door.name = "JerryDoor" + idx.ToString( "0000" );
				door.transform.localPosition = root.transform.localPosition;
				door.SetActive( false );
				JerryInList_.Add( new JerryStageDoor( idx, door ) );
			}
		}

		/// <summary>
		/// 通常・虹色・動くブロック
		/// </summary>
		private void CreateBlock( int idx, GameObject root )
		{
			BlockParam param	= StageParam_.BlockList[ idx ];
			UISprite sp			= param.baseTransform.GetComponent<UISprite>();
			// param.color is a string. It goes into the sprite name as it is, and for rainbow
			// blocks it is also parsed as a number, so it must be numeric text or int.Parse
			// throws.
			sp.spriteName		= "pz_st00_" + param.color;

			if( param.type == StageParam.BlockType.BlockTypeRainbow )
			{
				GameObject frame	= NGUITools.AddChild( root, rainbowBlockOrg_.transform.Find( "notice_frame" ).gameObject );
				frame.name			= "notice_frame";
				GameObject anm		= NGUITools.AddChild( root, rainbowBlockOrg_.transform.Find( "notice_anm" ).gameObject );
				anm.name			= "notice_anm";

				// 虹色は色+10. 今の色がグループの何番目の色か
				int color = int.Parse( param.color ) - 10;
				// Example: color "13" becomes 3, and its position in the group's color list is
				// stored (1 for a list [1, 3, 5]). IndexOf gives -1 when the color is not in the
				// group.
				RainbowList_.Add( new RainbowBlockInfo( idx, sp,
					frame.transform.Find( "notice_l" ).GetComponent<UISprite>(),
					frame.transform.Find( "notice_c" ).GetComponent<UISprite>(),
					frame.transform.Find( "notice_r" ).GetComponent<UISprite>(),
					StageParam_.ColorGroup( param.group ).IndexOf( color ),
					anm.GetComponent<UISpriteAnimation>() ) );
			}
		}

		/// <summary>
		/// 色違い(モチーフ)ブロック. 固さを表示する
		/// </summary>
		private void CreateMotif( int idx, GameObject root )
		{
			BlockParam param = StageParam_.BlockList[ idx ];
			// Without MotifInfo, the base keeps the sprite it got from the template.
			if( param.MotifInfo != null )
			{
				param.baseTransform.GetComponent<UISprite>().spriteName = param.MotifInfo.sprite;
			}
			if( param.countTransform != null )
			{
				param.countTransform.gameObject.SetActive( true );
			}
		}

		/// <summary>
		/// 硬いブロック
		/// </summary>
		private void CreateHardBlock( int idx, GameObject root )
		{
			StageParam_.BlockList[ idx ].baseTransform.GetComponent<UISprite>().spriteName = "pz_hard_block";
		}

		/// <summary>
		/// ステージの底. 最後のラインの下に空きと床の2ラインを作り、BlockLastLine_に取っておく
		/// </summary>
		/// <returns>床のラインの位置(Y)</returns>
		private float AddStageEndBlock( GameObject baseBlockObject )
		{
			// BlockAllNum is used as the first index after the board, so the extra cells continue
			// the same row-by-row numbering.
			int start = StageParam_.BlockAllNum;
			for( int i = start; i < start + BlockColumn_ * 2; i++ )
			{
				GameObject root = new GameObject( "end_block" + i.ToString( "0000" ) );
				root.transform.parent			= getChildObject( (int)eObject.BLOCK_TOP ).transform;
				// Any scene other than Puzzle scales the cells by JERRY_BLOCK_SCALE.
				root.transform.localScale		= ( CurrentScene_ == define.eScenes.Puzzle ) ? Vector3.one : Vector3.one * GameCommon.JERRY_BLOCK_SCALE;
				// Example: with 7 columns, a block size of 100 and start 70, cell 73 sits at x
				// 300, y -1000. y goes down as the row number grows.
				root.transform.localPosition	= new Vector3( i % BlockColumn_ * BlockSize_, -( i / BlockColumn_ * BlockSize_ ), 0 );
				NGUITools.AddChild( root, baseBlockObject ).name = "base";
				BlockLastLine_.Add( root );
			}

			// ギミックが使う盤面の大きさ
			PuzzleGimmick.BlockColumn	= BlockColumn_;
			// Integer division counts only the real rows; the two added rows are not included.
			PuzzleGimmick.BlockRow		= start / BlockColumn_;
			PuzzleGimmick.BlockSize		= BlockSize_;

			// Example: with start 70, 7 columns and a size of 100, this gives -(10 + 1) * 100 =
			// -1100, the y of the second added row, which is the floor.
			return -( ( start / BlockColumn_ + 1 ) * BlockSize_ );
		}

		/// <summary>
		/// 掘れるブロックに印(コライダー)を付ける. idxから空いているマスをたどり、隣の表示中のブロックに付ける
		/// </summary>
		/// <param name="idx">空いているマス</param>
		/// <param name="prevIdx">たどってきたマス(無ければ-1)</param>
		/// <param name="bRecursive">たどっている途中か</param>
		private void SetDigFlag( int idx, int prevIdx, bool bRecursive )
		{
			if( !bRecursive )
			{
				// Only the outermost call clears the visited list, so one flood fill shares that
				// list through all its recursive calls.
				DigSearchList_.Clear();
			}
			DigSearchList_.Add( idx );

			foreach( int n in AroundIdx( idx ) )
			{
				// prevIdx skips the cell the search just came from, and DigSearchList_ stops any
				// other revisit, so each empty cell is walked once.
				if( n < 0 || n == prevIdx || n >= BlockList_.Count || BlockList_[ n ] == null )
				{
					continue;
				}
				// An inactive block is an empty cell, and the search continues through it. An
				// active block borders the empty area, so it gets a collider.
				if( !BlockList_[ n ].activeSelf )
				{
					if( !DigSearchList_.Contains( n ) )
					{
						SetDigFlag( n, idx, true );
					}
				}
				else if( n < StageParam_.BlockList.Count )
				{
					// Cells past the stage's own block list never get a collider, even when they
					// are active.
					BlockAddCollider( n );
				}
			}
		}

		/// <summary>
		/// 化石ブロックにする
		/// </summary>
		private void SetFossil( int idx, GameObject block )
		{
			int kind		= (int)GameCommon.eGimmickKind.GIMMICK_FOSSIL;
			GameObject obj	= NGUITools.AddChild( getChildObject( (int)eObject.GIMMICK_TOP ), getChildObject( (int)eObject.GIMMICK_FOSSIL ) );
			obj.name		= "fossil" + idx.ToString( "0000" );
			obj.transform.localPosition = block.transform.localPosition;
			obj.SetActive( true );
			SetGimmickAtlas( obj, kind );

			// The gimmick table is indexed by kind minus one, so its first entry belongs to kind
			// 1.
			GimmickList_.Add( new GimmickFossil( obj, kind, idx, GimmickDataBase_.list[ kind - 1 ].parameter1 ) );
			StageParam_.BlockList[ idx ].fossil = kind;
		}

		/// <summary>
		/// ギミックボックス. 取るアイテム(道具箱・時計・ドリンク)とそれ以外のギミックを置く
		/// </summary>
		private void CreateGimmickBox( int idx, GameObject block )
		{
			BlockParam param = StageParam_.BlockList[ idx ];
			int kind = param.gimmick;
			// The box block shows its plain color sprite, and the gimmick sits on top of it as a
			// separate object.
			param.baseTransform.GetComponent<UISprite>().spriteName = "pz_st00_" + param.color;

			// Kinds inside the table map directly. Kinds past the table are mapped by their offset
			// from GIMMICK_CREAM, so their eObject values must follow GIMMICK_CREAM in the same
			// order as the kinds. Example: kind GIMMICK_CREAM + 2 uses object GIMMICK_CREAM + 2.
			int objNo = ( kind < GimmickObjectNo_.Length ) ? GimmickObjectNo_[ kind ] : (int)eObject.GIMMICK_CREAM + kind - (int)GameCommon.eGimmickKind.GIMMICK_CREAM;
			// A 0 from the table means that kind has no object, so only the block sprite is set.
			if( objNo == 0 )
			{
				return;
			}

			GameCommon.eGimmickKind gimmickKind = (GameCommon.eGimmickKind)kind;
			bool isItem = ( gimmickKind == GameCommon.eGimmickKind.GIMMICK_TOOLBOX
						 || gimmickKind == GameCommon.eGimmickKind.GIMMICK_CLOCK
						 || gimmickKind == GameCommon.eGimmickKind.GIMMICK_DRINK );

			// Items go under HitGimmickRoot_ and are tracked as HitGimmick, not as PuzzleGimmick,
			// and they are added as targets for Jerry.
			GameObject obj	= NGUITools.AddChild( isItem ? HitGimmickRoot_ : getChildObject( (int)eObject.GIMMICK_TOP ), getChildObject( objNo ) );
			obj.name		= "gimmick" + kind.ToString( "00" ) + "_" + idx.ToString( "0000" );
			obj.transform.localPosition = block.transform.localPosition;
			obj.SetActive( true );
			SetGimmickAtlas( obj, kind );

			if( isItem )
			{
				HitGimmickList_.Add( new HitGimmick( idx, obj, kind, obj.GetComponentInChildren<UISprite>(), getChildObject( (int)eObject.GIMMICK_MOVE ) ) );
				JerryTargetItemList_.Add( idx );
				return;
			}

			// ペンキとクリームはグループの色のどれか
			List<int> colors = StageParam_.ColorGroup( param.group );
			// A color is picked for every non-item gimmick but is only passed to paint and cream.
			// The block's color group must not be empty. The "0000" format turns color 3 into
			// "0003".
			string col = colors[ UnityEngine.Random.Range( 0, colors.Count ) ].ToString( "0000" );

			PuzzleGimmick gimmick = null;
			switch( gimmickKind )
			{
			case GameCommon.eGimmickKind.GIMMICK_BOM:				gimmick = new GimmickBom( obj, kind, idx );					break;
			case GameCommon.eGimmickKind.GIMMICK_BALL:				gimmick = new GimmickBowling( obj, kind, idx );				break;
			case GameCommon.eGimmickKind.GIMMICK_PAINT:				gimmick = new GimmickPaint( obj, kind, idx, col );			break;
			case GameCommon.eGimmickKind.GIMMICK_CREAM:				gimmick = new GimmickCream( obj, kind, idx, col );			break;
			case GameCommon.eGimmickKind.GIMMICK_LASER:				gimmick = new GimmickLaser( obj, kind, idx );				break;
			case GameCommon.eGimmickKind.GIMMICK_TURARA:			gimmick = new GimmickTurara( obj, kind, idx );				break;
			case GameCommon.eGimmickKind.GIMMICK_CRAB:				gimmick = new GimmickCrab( obj, kind, idx );				break;
			case GameCommon.eGimmickKind.GIMMICK_RAINBOW:			gimmick = new GimmickRainbow( obj, kind, idx, BlockColumn_ );	break;
			case GameCommon.eGimmickKind.GIMMICK_SPARK:				gimmick = new GimmickSpark( obj, kind, idx );				break;
			case GameCommon.eGimmickKind.GIMMICK_GORILLA:			gimmick = new GimmickGorilla( obj, kind, idx );				break;
			case GameCommon.eGimmickKind.GIMMICK_CANNON:			gimmick = new GimmickCannon( obj, kind, idx );				break;
			case GameCommon.eGimmickKind.GIMMICK_FOSSIL:			gimmick = new GimmickFossil( obj, kind, idx, GimmickDataBase_.list[ kind - 1 ].parameter1 );	break;
			case GameCommon.eGimmickKind.GIMMICK_COMMET:			gimmick = new GimmickCommet( obj, kind, idx );				break;
			case GameCommon.eGimmickKind.GIMMICK_WHIRLINGTIDES:		gimmick = new GimmickWhirlingTides( obj, kind, idx );		break;
			case GameCommon.eGimmickKind.GIMMICK_HARVESTOFAUTUMN:	gimmick = new GimmickHarvestOfAutumn( obj, kind, idx );		break;
			case GameCommon.eGimmickKind.GIMMICK_GHOST:				gimmick = new GimmickGhost( obj, kind, idx );				break;
			case GameCommon.eGimmickKind.GIMMICK_BOMBFLASK:			gimmick = new GimmickBombFlask( obj, kind, idx );			break;
			case GameCommon.eGimmickKind.GIMMICK_JINGLEBELL:		gimmick = new GimmickJingleBell( obj, kind, idx );			break;
			case GameCommon.eGimmickKind.GIMMICK_BATTLEDORE:		gimmick = new GimmickBattledore( obj, kind, idx );			break;
			case GameCommon.eGimmickKind.GIMMICK_PEGASUS:			gimmick = new GimmickPegasus( obj, kind, idx );				break;
			case GameCommon.eGimmickKind.GIMMICK_FRIENDS:			gimmick = new GimmickFriends( obj, kind, idx );				break;
			case GameCommon.eGimmickKind.GIMMICK_ANGEL:				gimmick = new GimmickAngel( obj, kind, idx );				break;
			}
			// Kinds that have an object but no class in the switch, such as truck and move, have
			// their object destroyed at once.
			if( gimmick == null )
			{
				GameObject.DestroyImmediate( obj );
				return;
			}
			GimmickList_.Add( gimmick );

			// 鈴は叩くたびに絵が変わるブロックを置く
			if( gimmickKind == GameCommon.eGimmickKind.GIMMICK_JINGLEBELL )
			{
				// The bell gets a second copy of its object as a child of the block itself, in
				// addition to the gimmick under GIMMICK_TOP.
				GameObject bellObj = NGUITools.AddChild( block, getChildObject( objNo ) );
				bellObj.name = "jinglebell";
				bellObj.SetActive( true );
				JingleBellBlock bell = bellObj.AddComponent<JingleBellBlock>();
				bell.Init( idx );
				JingleBellBlockList_.Add( bell );
			}
		}

		/// <summary>
		/// 通常版が無効なギミックは代わりのアトラスにする(共通アトラスの絵は代わりの共通アトラスへ)
		/// </summary>
		private void SetGimmickAtlas( GameObject obj, int kind )
		{
			if( !IsChangeGimmickAtlas( kind ) )
			{
				return;
			}
			foreach( UISprite sp in obj.GetComponentsInChildren<UISprite>( true ) )
			{
				// Every sprite under obj is switched, inactive children included.
				sp.atlas = ( sp.atlas == CommonAtlas_ ) ? specialGimmickCommonAtlas_ : specialGimmickAtlas_;
			}
		}

		//=========================================================================================
		// 宝箱
		//=========================================================================================
		/// <summary>
		/// 宝箱を置く
		/// </summary>
		/// <param name="boxNo">箱の元オブジェクト(金銀銅). 負なら出現率で決める</param>
		/// <returns>宝箱</returns>
		private GameObject CreateTreasure( int idx, GameObject block, int boxNo )
		{
			// 金・銀・銅の順
			if( boxNo < 0 )
			{
				// RandomTableIndex returns 0, 1 or 2 for gold, silver or bronze. Example: a table
				// of [1, 3, 6] gives a gold box 10% of the time.
				boxNo = (int)eObject.TREASURE_BOX_G + RandomTableIndex( TreasureBoxRate_.list[ 0 ].table );
			}
			GameObject obj = NGUITools.AddChild( TreasureRoot_, getChildObject( boxNo ) );
			obj.name = "Treasure" + idx.ToString( "0000" );
			obj.transform.localPosition = block.transform.localPosition;
			obj.SetActive( true );

			// 中身. 箱ごとの表はレア度ごとの出現率
			Cns_bronzList rate = TreasureItemRateB_;
			// Any box other than gold or silver uses the bronze table, including a box number
			// passed in by the caller.
			if( boxNo == (int)eObject.TREASURE_BOX_G )		rate = TreasureItemRateG_;
			else if( boxNo == (int)eObject.TREASURE_BOX_S )	rate = TreasureItemRateS_;

			GameObject item = NGUITools.AddChild( TreasureRoot_, getChildObject( (int)eObject.ITEM ) );
			item.name = "TreasureItem" + idx.ToString( "0000" );
			item.transform.localPosition = obj.transform.localPosition;
			item.SetActive( false );
			UISprite sp = item.GetComponent<UISprite>();
			sp.atlas		= ItemAtlas_;
			// The table index drawn here is the rarity passed to GetTreasureItemName.
			sp.spriteName	= GetTreasureItemName( RandomTableIndex( rate.list[ 0 ].table ) );

			TreasureInfo info	= new TreasureInfo();
			info.idx_			= idx;
			info.treasure_		= obj;
			info.item_			= item;
			info.sprt_			= sp;
			TreasureList_.Add( info );

			// 空いている所の宝箱はジェリーも取りに行く
			if( StageParam_.BlockList[ idx ].type == StageParam.BlockType.BlockTypeTreasure )
			{
				// Only boxes on blocks of type BlockTypeTreasure are added; boxes on other block
				// types are not.
				JerryTargetItemList_.Add( idx );
			}
			return obj;
		}

		/// <summary>
		/// 重みの表から1つ選ぶ
		/// </summary>
		private int RandomTableIndex( int[] table )
		{
			int total = 0;
			foreach( int n in table )
			{
				total += n;
			}
			// Example: the table [5, 3, 2] gives a total of 10. r values 0 to 4 return 0, 5 to 7
			// return 1, and 8 to 9 return 2.
			int r = UnityEngine.Random.Range( 0, total );
			for( int i = 0; i < table.Length; i++ )
			{
				r -= table[ i ];
				if( r < 0 )
				{
					return i;
				}
			}
			// When every weight is zero, r stays 0 and the last index is returned. An empty table
			// gives -1.
			return table.Length - 1;
		}

		/// <summary>
		/// レア度(GameCommon.eMatItemRare)の素材の絵. 通常はこのワールドの素材から選ぶ(そのレア度が無ければ全部から)
		/// </summary>
		private string GetTreasureItemName( int rare )
		{
			if( UserInfo.PlayMode == ePlayMode.Weekly )
			{
				return GameCommon.GetWeekMaterialName( rare );
			}
			List<string> all = new List<string>();
			List<string> names = new List<string>();
			if( m_WorldMaterialList != null )
			{
				foreach( Cmaterial_world world in m_WorldMaterialList )
				{
					Citem_material material = Common.GetItemMaterial( world.material_id );
					if( material == null )
					{
						continue;
					}
					all.Add( material.image );
					// material.rare is one higher than the rarity index, so index 0 picks
					// materials whose rare is 1.
					if( material.rare - 1 == rare )
					{
						names.Add( material.image );
					}
				}
			}
			if( names.Count == 0 )
			{
				names = all;
			}
			// The name is empty when the world has no materials at all.
			return ( names.Count > 0 ) ? names[ UnityEngine.Random.Range( 0, names.Count ) ] : string.Empty;
		}

		//=========================================================================================
		// トロッコ
		//=========================================================================================
		private void CreateTruck()
		{
			// Scans every block starting from index 0.
			CreateTruckMain( 0 );
		}

		/// <summary>
		/// トロッコに乗ったブロックを作る. 台車にはブロックの絵を載せる
		/// </summary>
		private void CreateTruckMain( int startIdx )
		{
			for( int i = startIdx; i < StageParam_.BlockList.Count; i++ )
			{
				BlockParam param = StageParam_.BlockList[ i ];
				// A negative truckId means the block has no truck.
				if( param.truckId < 0 )
				{
					continue;
				}
				GameObject truckObj	= NGUITools.AddChild( BlockList_[ i ], getChildObject( (int)eObject.GIMMICK_TRUCK ) );
				truckObj.name		= "Truck";
				truckObj.SetActive( true );
				GimmickTruck truck	= new GimmickTruck( i, BlockList_[ i ], CurrentScene_ );

				UISprite sp = param.baseTransform.GetComponent<UISprite>();
				truck.itemSprt.atlas		= sp.atlas;
				truck.itemSprt.spriteName	= sp.spriteName;

				// 動くときはブロックと同じ並びの位置で動かす
				truckObj.transform.parent			= TruckRoot_.transform;
				truckObj.transform.localPosition	= BlockList_[ i ].transform.localPosition;
				param.truckTransform = truckObj.transform;
				TruckList_.Add( truck );
			}
		}

		//=========================================================================================
		// 取得アイテム
		//=========================================================================================
		/// <summary>
		/// モチーフブロック1個から出るアイテムの数. 素材アップキャンペーン中は加算
		/// </summary>
		private int GetCreateItemNum( int idx )
		{
			int num = 1;
			// Example: a campaign rate of 2 gives 3 items per motif block, and a rate of 1.5 gives
			// 2 because the cast drops the fraction.
			if( EventAddItemNum_ > 0f )
			{
				num += (int)EventAddItemNum_;
			}
			return num;
		}

		/// <summary>
		/// モチーフブロックのアイテムを飛ばす. 飛び出せないものはその場で取得
		/// </summary>
		private IEnumerator CreateItem( int idx )
		{
			// Motif 3 gives the sprite name "it_r03".
			string spriteName = "it_r0" + StageParam_.BlockList[ idx ].Motif;
			int num = GetCreateItemNum( idx );
			for( int i = 0; i < num; ++i )
			{
				// The pool cursor wraps around, so pool slots are reused in turn. With a pool of
				// 10, the eleventh item takes slot 0 again.
				ItemPoolCnt_ = ItemPoolCnt_ % ItemPoolMax_;
				// If that slot is still in flight, or the block is gone, the item is counted at
				// once with no animation, and the cursor does not move.
				if( ItemPool_[ ItemPoolCnt_ ].activeSelf || BlockList_[ idx ] == null )
				{
					GetItemUpdate( spriteName );
					continue;
				}

				GameObject item = ItemPool_[ ItemPoolCnt_++ ];
				item.transform.localPosition	= BlockList_[ idx ].transform.localPosition;
				item.transform.localScale		= Vector3.one * item_scale_;
				item.name						= "item" + idx.ToString( "0000" ) + i.ToString( "00" );
				item.SetActive( true );

				UISprite sprite		= item.GetComponent<UISprite>();
				sprite.depth		= 54;
				sprite.atlas		= ItemAtlas_;
				sprite.spriteName	= spriteName;
				AddRigidBody( item, item_gravity_ );

				// The sprite name is stored with the flying item so it can be counted later
				// through GetItemUpdate(FlyItem).
				FlyItemList_.Add( new FlyItem( item, spriteName ) );

				// The short wait spreads the items over several frames instead of spawning them
				// all at once.
				yield return new WaitForSeconds( 0.01f );
			}
		}

		/// <summary>
		/// 取得アイテムの一覧に加える(画面下の表示があれば表示する)
		/// </summary>
		private void AddGetItemList( string name, int num, GameObject obj )
		{
			// New entries always have NORMAL rarity and use the current ItemAtlas_.
			GetItemList_.Add( new GetItem( obj, num, name, ItemAtlas_, GameCommon.eMatItemRare.NORMAL, PickelDataBase_ ) );
		}

		/// <summary>
		/// 飛んでいったアイテムを取得. 石は出したときに数えてある
		/// </summary>
		private void GetItemUpdate( FlyItem item )
		{
			if( item.Kind_ == StoneSpriteName )
			{
				return;
			}
			GetItemUpdate( item.Kind_ );
		}

		private void GetItemUpdate( string kind )
		{
			// Entries are looked up by sprite name, so each kind has one entry.
			GetItem getItem = GetItemList_.Find( p => p.Kind == kind );
			if( getItem == null )
			{
				// A new kind starts at a count of 1 with no on-screen object.
				AddGetItemList( kind, 1, null );
			}
			else if( getItem.Object == null )
			{
				// 画面下の表示がないので数だけ数える
				getItem.Num += 1;
			}
			else
			{
				// Entries that have an on-screen object go through AddItem with the current scene
				// instead of a plain increment.
				getItem.AddItem( 1, CurrentScene_ );
			}
		}
	}
}

/*
 * Builds an isometric room out of three grids of cloned tile objects (floor, left wall and right
 * wall) and tracks which furniture covers which tiles. DecoBase is the centre: its constructor
 * clones the templates into arrays sized from the room dimensions. Callers then test, place,
 * search for and remove pieces by tile index. A multi-tile piece shares one DecoOnObject across
 * every tile it covers, and each non-anchor tile stores the anchor's index. Tile art is picked per
 * index from the tile data's pattern, and changeRoomGrade regrows the grids while remapping
 * existing floor indices. Extra state records traps, food-dish tiles and which furniture each
 * character is acting on, which is used to pick free floor tiles.
 */
using System.Collections.Generic;
using UnityEngine;


public class DecorationObjectData
{
	//家具本体
	public class DecoParts
	{
		public int id;
		public GameObject gObj;
		public int rot;

		public DecoOnObject baseOnObj; //自分が置かれている本体
		public DecoOnObject AcceObj; //自分が置かれているアクセ

		/// <summary>
		/// Stays -1 on uncovered tiles and on a piece's anchor tile. setObject writes the anchor's
		/// index here on every other tile the piece covers, and removeObject resets it to -1.
		/// </summary>
		public int subObj; //自分が置いてある本体のindex
		public int acceSubObj; //自分が置いてあるアクセのindex

		/// <summary>
		/// Set to the tile's own index when the tile is created.
		/// </summary>
		public int depth;

		/// <summary>
		/// Destroys the tile object and any furniture and accessory objects referenced from this
		/// tile. A piece spanning several tiles is reached through each of them, so the same object
		/// can be passed to Destroy more than once.
		/// </summary>
		public void deleteObjects()
		{
			if(gObj!=null){
				GameObject.Destroy(gObj);
			}
			if(baseOnObj!=null && baseOnObj.gObj!=null){
				GameObject.Destroy(baseOnObj.gObj);
			}
			if(AcceObj!=null && AcceObj.gObj!=null){
				GameObject.Destroy(AcceObj.gObj);
			}
		}
	}

	//PartssがOnしてるやつ
	public class DecoOnObject
	{
		/// <summary>
		/// Player-side identifier of the placed piece. GetFurnitureObjectData compares it across
		/// tiles to find every tile of one piece.
		/// </summary>
		public int uniqueId;
		public int id;
		public GameObject gObj;
		public int rot;

		FurnitureObjectData foData_;

		/// <summary>
		/// Negative ids give null without a lookup. Other ids are looked up in DecorationDataList
		/// on every access, and the result is not cached.
		/// </summary>
		public DecorationData DecoData
		{
			get
			{
				if(id<0){
					return null;
				}
				return DecorationDataList.Instance.getDecorationData(id);
			}
		}
		/// <summary>
		/// Calls GetComponent on gObj each time it is read, and gives null while no object is
		/// attached.
		/// </summary>
		public FurnitureObjectData FoData
		{
			get
			{
				if(gObj==null){
					return null;
				}
				FurnitureObjectData foData = gObj.GetComponent<FurnitureObjectData>();
				return foData;
			}
		}

		/// <summary>
		/// Goes through FoData, so it is null whenever gObj is null or carries no
		/// FurnitureObjectData.
		/// </summary>
		public FurnitureObjectData.cOnObjctData[] OnObjectList
		{
			get
			{
				if(FoData==null){
					return null;
				}
				return FoData.OnObjectDataList;
			}
		}
	}

	//床の位置
	private class ThicknessList
	{
		/// <summary>
		/// The four Org fields are the templates passed at construction and are not destroyed by
		/// clear.
		/// </summary>
		private GameObject parent_;

		private GameObject right_;
		private GameObject left_;
		private GameObject parts_;

		/// <summary>
		/// These four hold the containers that resetThickness creates for the current room size,
		/// and clear destroys them.
		/// </summary>
		public GameObject parentFloorRight;
		public GameObject parentFloorLeft;
		public GameObject parentWallRight;
		public GameObject parentWallLeft;

		public ThicknessList(GameObject parent, GameObject left, GameObject right, GameObject parts)
		{
			parent_ = parent;
			right_ = right;
			left_ = left;
			parts_ = parts;
		}

		public GameObject OrgParent
		{
			get
			{
				return parent_;
			}
		}
		public GameObject OrgRight
		{
			get
			{
				return right_;
			}
		}
		public GameObject OrgLeft
		{
			get
			{
				return left_;
			}
		}
		public GameObject OrgParts
		{
			get
			{
				return parts_;
			}
		}

		/// <summary>
		/// Uses DestroyImmediate, so the old containers are gone before resetThickness adds new
		/// ones in the same frame. The fields are then nulled so a second clear does nothing.
		/// </summary>
		public void clear()
		{
			if(parentFloorRight!=null){
				GameObject.DestroyImmediate(parentFloorRight);
			}
			if(parentFloorLeft!=null){
				GameObject.DestroyImmediate(parentFloorLeft);
			}
			if(parentWallRight!=null){
				GameObject.DestroyImmediate(parentWallRight);
			}
			if(parentWallLeft!=null){
				GameObject.DestroyImmediate(parentWallLeft);
			}
			parentFloorRight = null;
			parentFloorLeft = null;
			parentWallRight = null;
			parentWallLeft = null;
		}
	}

	//全体
	public class DecoBase
	{
		/// <summary>
		/// Matches the five categories the IndelibleCount switches map onto slots 0 to 4.
		/// </summary>
		public const int INDELIBLE_COUNT_MAX = 5;

		private const int DEFAULT_FLOOR_ID = 7;
		private const int DEFAULT_WALL_ID = 8;

		private const int ADD_ROOMSIZE = 4;	//ルームサイズを上げるときのグレードの加算値

		/// <summary>
		/// Only x and z feed the grade formula, e.g. grade 2 gives 18 + 4*2 = 26 tiles per side.
		/// The y value is not read by the shown code.
		/// </summary>
		private static readonly Vector3 DEFAULT_ROOM_SIZE = new Vector3(18, 7, 18);
		/// <summary>
		/// These Vector3 literals are assigned to Vector2 fields, so z is dropped. FR_ONE_SIZE (64,
		/// 32) is the step between neighbouring floor tiles and also sizes the furniture-top
		/// colliders.
		/// </summary>
		public static readonly Vector2 LW_ONE_SIZE = new Vector3(-64, 64);
		public static readonly Vector2 RW_ONE_SIZE = new Vector3(64, 64);
		public static readonly Vector2 FR_ONE_SIZE = new Vector3(64, 32);
		public static readonly Vector3 LW_BASE_POS = new Vector3(-32, 48);
		public static readonly Vector3 RW_BASE_POS = new Vector3(32, 48);

		/// <summary>
		/// The values index baseObj_, and MAX gives that array its length.
		/// </summary>
		public enum BaseType
		{
			Floor = 0,
			LeftWall,
			RightWall,

			MAX,
		}

		public enum eWallType
		{
			RightBack = 0,
			RightFront,
			LeftBack,
			LeftFront,

			EnumMax,		//最大数
		}

		/// <summary>
		/// Template objects per BaseType. createObject clones them, and the clones share the
		/// template's parent.
		/// </summary>
		private GameObject[] baseObj_;
		private int roomGrade_;
		/// <summary>
		/// sizeZ_ is the width of a floor row (floor index = row*sizeZ_ + column), and sizeX_ is
		/// the number of rows. sizeY_ is the wall height: wall index = column*sizeY_ + height.
		/// </summary>
		private int sizeX_;
		private int sizeY_;
		private int sizeZ_;

		/// <summary>
		/// Built once in createMesh. They are shared by every tile collider, and the floor mesh is
		/// also shared by the furniture-top colliders.
		/// </summary>
		private Mesh floorMesh_;
		private Mesh leftWallMesh_;
		private Mesh rightWallMesh_;
		private DecorationObjectData.ThicknessList thicknessList_;

		//床
		public int FloorId;
		//壁
		public int WallId;

		//気付くチェック用
		public DecoParts[] floorList;
		public DecoParts[] leftWallList;
		public DecoParts[] rightWallList;

		/// <summary>
		/// Five counters, one per category that the IndelibleCount methods accept.
		/// </summary>
		private int[] indelibleCount_;

		//空床リスト
		public int[] floorEmptyList;

		//なげトラ置く位置
		public JerryTrap[] trapList;

		//なげトラゲット
		public bool isCaughtTrap;

		/// <summary>
		/// Set only by caughtTrap. initTrap does not reset it.
		/// </summary>
		public int lastCaughtIndex;

		/// <summary>家具IDが無効であることを表す値</summary>
		private static readonly int sc_iDisableDecoPartsIndex = -1;

		//ごはん皿を指定するインデックスリスト(メインかサブかの２つ、どちらも無ければ-1で無効)
		private int[] charaToMoveIndex;

		//家具に対して誰かがアクションしているかを記録する配列
		private ActionTarget[][] charaActionTarget;

		/// <summary>
		/// One slot per character. A default instance holds -1 in all three fields and serves as
		/// the empty slot.
		/// </summary>
		private class ActionTarget
		{
			public int	iUniqueId = -1;
			public int	iFloorIndex = sc_iDisableDecoPartsIndex;
			public int	iActionCategory = -1;

			public ActionTarget()
			{}

			public ActionTarget(int iUniqueId, int iFloorIndex, int iActionCategory)
			{
				this.iUniqueId = iUniqueId;
				this.iFloorIndex = iFloorIndex;
				this.iActionCategory = iActionCategory;
			}

			/// <summary>
			/// A slot matches only when the unique id, floor index and action category are all
			/// equal.
			/// </summary>
			public bool IsMatch(int iUniqueId, int iFloorIndex, int iActionCategory)
			{
				return (iUniqueId == this.iUniqueId && iFloorIndex == this.iFloorIndex && iActionCategory == this.iActionCategory);
			}
		}

		//床タイルの数
		public static int nowRoomSize(int grade)
		{
			// Tiles per side for a grade, e.g. grade 1 gives 18 + 4*1 = 22.
			return (int)DEFAULT_ROOM_SIZE.z + ADD_ROOMSIZE * grade;
		}

		/// <summary>
		/// roomGrade_ starts at 0 whatever x and z are passed. When isRightWall is false,
		/// rightWallList stays null, and later methods either check for that or turn accessories
		/// into ordinary pieces. The meshes and tiles are built before the traps.
		/// </summary>
		public DecoBase(GameObject fBase, GameObject lwBase, GameObject rwBase, int x, int y, int z, int floorId = DEFAULT_FLOOR_ID, int wallId = DEFAULT_WALL_ID, bool isRightWall = true)
		{
			roomGrade_ = 0;
			baseObj_ = new GameObject[(int)BaseType.MAX];
			baseObj_[(int)BaseType.Floor] = fBase;
			baseObj_[(int)BaseType.LeftWall] = lwBase;
			baseObj_[(int)BaseType.RightWall] = rwBase;
			FloorId = floorId;
			WallId = wallId;
			setupList(x, y, z, isRightWall);

			indelibleCount_ = new int[INDELIBLE_COUNT_MAX];

			//なげトラ
			initTrap();
		}

		/// <summary>
		/// Changed only through changeRoomGrade. The room size properties below return the current
		/// sizes.
		/// </summary>
		public int roomGrade{
			get{
				return roomGrade_;
			}
		}
		public int roomSizeX{
			get{
				return sizeX_;
			}
		}
		public int roomSizeY{
			get{
				return sizeY_;
			}
		}
		public int roomSizeZ{
			get{
				return sizeZ_;
			}
		}

		/// <summary>いつでもおける家具のRemainCountを返す</summary>
		/// <param name="cat">チェックする家具のカテゴリ</param>
		public int IndelibleCount( int cat ){
			// Casts the int to the category enum. Any category outside the five gives 0.
			return IndelibleCount((DecorationData.eCategory)cat);
		}
		
		public int IndelibleCount( DecorationData.eCategory cat ){
			// Door, BookShelf, PC, TV and Kids map to slots 0 to 4 in that order, and
			// IndelibleCount_Add below uses the same order.
			switch(cat){
			case DecorationData.eCategory.Door:		return indelibleCount_[0];			
			case DecorationData.eCategory.BookShelf:return indelibleCount_[1];		
			case DecorationData.eCategory.PC:		return indelibleCount_[2];			
			case DecorationData.eCategory.TV:		return indelibleCount_[3];			
			case DecorationData.eCategory.Kids:		return indelibleCount_[4];
			default:									return 0;
			}
		}
	
		
		public void IndelibleCount_Add(int cat, int num)
        {
			IndelibleCount_Add((DecorationData.eCategory)cat, num);
		}

		public void IndelibleCount_Add(DecorationData.eCategory cat, int num)
        {
			// Categories outside the five are ignored. num may be negative, and nothing clamps the
			// result.
			switch(cat){
			case DecorationData.eCategory.Door:		indelibleCount_[0]+= num;			break;
			case DecorationData.eCategory.BookShelf:indelibleCount_[1]+= num;		break;
			case DecorationData.eCategory.PC:		indelibleCount_[2]+= num;			break;
			case DecorationData.eCategory.TV:		indelibleCount_[3]+= num;			break;
			case DecorationData.eCategory.Kids:		indelibleCount_[4]+= num;			break;
			}		
		}
		
		/// <summary>
		/// RoomImageでBoxやりなおす前にカウントリセット
		/// </summary>
		public void IndelibleCount_Reset()
        {
			// Guards against use before the constructor has allocated the array.
			if(indelibleCount_ == null){
				return;
			}
			
			for(int i = 0; i < INDELIBLE_COUNT_MAX; i++){
				indelibleCount_[i] = 0;
			}
		}
		
		//ルームサイズのグレード変更
		public void changeRoomGrade(int grade)
		{
			// Negative or unchanged grades do nothing. Otherwise only X and Z are recomputed from
			// the defaults, and the wall height sizeY_ stays as it was.
			if(grade<0 || roomGrade_==grade){
				return;
			}

			roomGrade_ = grade;

			// Keeps the old row width, which is needed to split old floor indices into row and
			// column.
			int onezx = sizeZ_;

			sizeX_ = (int)DEFAULT_ROOM_SIZE.x + ADD_ROOMSIZE * roomGrade_;
			sizeZ_ = (int)DEFAULT_ROOM_SIZE.z + ADD_ROOMSIZE * roomGrade_;

			// The old arrays are kept aside so their tiles can be moved into the new ones. Slots
			// that nothing fills stay null until createFloorObject and the wall builders run with
			// update set.
			DecoParts[] tbkFList = floorList;
			DecoParts[] tbkLList = leftWallList;
			DecoParts[] tbkRList = rightWallList;

			floorList = null;
			leftWallList = null;
			rightWallList = null;

			floorList = new DecoParts[sizeX_ * sizeZ_];
			leftWallList = new DecoParts[sizeX_ * sizeY_];
			rightWallList = new DecoParts[sizeY_ * sizeZ_];

			for(int i=0; i<tbkFList.Length; i++){
				// Keeps the tile's row and column while changing the row width. Going from 18 to
				// 22, old index 40 (row 2, column 4) becomes 2*22 + 4 = 48.
				int lidx = ((i / onezx) * sizeZ_) + (i % onezx);

				// When the room shrinks, tiles whose column no longer fits, or whose new index
				// lies past the new array, have their objects destroyed instead of being moved.
				if((sizeZ_<onezx && (i % onezx)>=sizeZ_) || !checkIndex(BaseType.Floor, lidx)){
					tbkFList[i].deleteObjects();
				}else{
					floorList[lidx] = tbkFList[i];
					// Renames the moved tile to the template name plus its new three-digit index,
					// matching the naming in createObject.
					floorList[lidx].gObj.name = baseObj_[(int)BaseType.Floor].name + lidx.ToString("000");

					if(floorList[lidx].baseOnObj!=null){
						// The furniture's own index and the anchor index held in subObj are
						// remapped with the same row and column formula, so multi-tile pieces
						// still point at their anchor.
						floorList[lidx].baseOnObj.FoData.Index = lidx;
						//設定してあるアイテムもindexの変更
						if(floorList[lidx].subObj >= 0){
							int cloop = floorList[lidx].subObj;
							floorList[lidx].subObj = (cloop / onezx) * sizeZ_ + (cloop % onezx);
						}
					}

					if(floorList[lidx].AcceObj!=null){
						floorList[lidx].AcceObj.FoData.Index = lidx;
						//設定してあるアイテムもindexの変更
						if(floorList[lidx].acceSubObj >= 0){
							int cloop = floorList[lidx].acceSubObj;
							floorList[lidx].acceSubObj = (cloop / onezx) * sizeZ_ + (cloop % onezx);
						}
					}
				}
			}
			// Wall tiles keep their index. A column keeps its index while sizeY_ is unchanged, so
			// only indices past the new length are dropped.
			for(int i=0; i<tbkLList.Length; i++){
				if(!checkIndex(BaseType.LeftWall, i)){
					tbkLList[i].deleteObjects();
				}else{
					leftWallList[i] = tbkLList[i];
				}
			}
			for(int i=0; i<tbkRList.Length; i++){
				if(!checkIndex(BaseType.RightWall, i)){
					tbkRList[i].deleteObjects();
				}else{
					rightWallList[i] = tbkRList[i];
				}
			}

			// With update set, these fill only the null slots, and the new tiles are skinned with
			// the current FloorId and WallId.
			createFloorObject(true);
			createLeftWallObject(true);
			createRightWallObject(true);

			// Needs setupThickness to have been called earlier, since resetThickness uses
			// thicknessList_ unchecked.
			resetThickness();

			updateFloorEmptyList();
		}

		//有効なインデックスかチェック
		public bool checkIndex(BaseType type, int idx)
		{
			// A plain bounds check on the chosen list. Any other type returns false.
			switch(type){
				case BaseType.Floor:
					return (idx < floorList.Length && idx >= 0);
				case BaseType.LeftWall:
					return (idx < leftWallList.Length && idx >= 0);
				case BaseType.RightWall:
					return (idx < rightWallList.Length && idx >= 0);
			}
			return false;
		}

		public Transform getParentPanel(BaseType bt)
		{
			// The parent of the template, which is also the parent of every cloned tile.
			return baseObj_[(int)bt].transform.parent;
		}

		//タイル下側に出す横っちょ生成
		public void setupThickness(GameObject parent, GameObject left, GameObject right, GameObject parts)
		{
			// The templates passed on the first call are kept. Later calls ignore their arguments
			// and only rebuild.
			if(thicknessList_==null){
				thicknessList_ = new ThicknessList(parent, left, right, parts);
			}

			resetThickness();
		}
		public void resetThickness()
		{
			// The old containers are removed first, so calling this again replaces the edge strips
			// instead of stacking them.
			thicknessList_.clear();

			// The template is switched on while it is cloned and off again at the end, so the
			// clones start active.
			thicknessList_.OrgParts.SetActive(true);

			int i, o;

			var pos = Vector3.zero;
			//右下
			var pRightBottom = NGUITools.AddChild(thicknessList_.OrgParent);
			pRightBottom.name = thicknessList_.OrgParts.name + "_right_bottom";
			// This one UISprite on the template is given a new sprite name before each strip. The
			// clones made in that loop copy it.
			var uiSpR = thicknessList_.OrgParts.GetComponent<UISprite>();
			uiSpR.spriteName = "de_wall_r_sita";
			uiSpR.MakePixelPerfect();
			// Visits the last column of each floor row (sizeZ_-1, 2*sizeZ_-1, and so on; with
			// width 18 that is 17, 35, 53...) and places a piece offset (32, -18) from each tile.
			for (i = sizeZ_ - 1, o = 0; i < floorList.Length; i += sizeZ_, ++o){
				pos = floorList[i].gObj.transform.localPosition;
				var p = NGUITools.AddChild(pRightBottom, thicknessList_.OrgParts);
				p.name = thicknessList_.OrgParts.name + "_rb" + o;
				p.transform.localPosition = pos + new Vector3( 32, -18 );
			}

			//左下
			var pLeftBottom = NGUITools.AddChild(thicknessList_.OrgParent);
			pLeftBottom.name = thicknessList_.OrgParts.name + "_left_bottom";
			uiSpR.spriteName = "de_wall_l_sita";
			uiSpR.MakePixelPerfect();
			// Visits the last floor row, e.g. indices 306 to 323 for an 18 by 18 room. Each piece
			// is offset (-32, -18).
			for (i = sizeZ_ * sizeX_ - sizeZ_, o = 0; i < floorList.Length; ++i, ++o) {
				pos = floorList[i].gObj.transform.localPosition;
				var p = NGUITools.AddChild(pLeftBottom, thicknessList_.OrgParts);
				p.name = thicknessList_.OrgParts.name + "_lb" + o;
				p.transform.localPosition = pos + new Vector3( -32, -18 );
			}

			// OrgLeft is placed relative to the last left-wall tile, and OrgRight likewise to the
			// last right-wall tile further down.
			pos = leftWallList[leftWallList.Length-1].gObj.transform.localPosition;
			thicknessList_.OrgLeft.transform.localPosition = pos + new Vector3(-44, -222);
			var pLeftTop = NGUITools.AddChild(thicknessList_.OrgParent);
			pLeftTop.name = thicknessList_.OrgParts.name + "_left_top";
			uiSpR.spriteName = "de_wall_l_ue";
			uiSpR.MakePixelPerfect();
			// Visits the top tile of each wall column (sizeY_-1 in steps of sizeY_; with height 7
			// that is 6, 13, 20...) and places a piece 66 units above it.
			for (i = sizeY_ - 1, o = 0; i < leftWallList.Length; i += sizeY_, ++o){
				pos = leftWallList[i].gObj.transform.localPosition;
				var p = NGUITools.AddChild(pLeftTop, thicknessList_.OrgParts);
				p.name = thicknessList_.OrgParts.name + "_lt" + o;
				p.transform.localPosition = pos + new Vector3( 0, 66 );
			}

			pos = rightWallList[rightWallList.Length-1].gObj.transform.localPosition;
			thicknessList_.OrgRight.transform.localPosition = pos + new Vector3(44, -222);
			var pRightTop = NGUITools.AddChild(thicknessList_.OrgParent);
			pRightTop.name = thicknessList_.OrgParts.name + "_right_top";
			uiSpR.spriteName = "de_wall_r_ue";
			uiSpR.MakePixelPerfect();
			for (i = sizeY_ - 1, o = 0; i < rightWallList.Length; i += sizeY_, ++o){
				pos = rightWallList[i].gObj.transform.localPosition;
				var p = NGUITools.AddChild(pRightTop, thicknessList_.OrgParts);
				p.name = thicknessList_.OrgParts.name + "_rt" + o;
				p.transform.localPosition = pos + new Vector3( 0, 66 );
			}

			thicknessList_.OrgParts.SetActive(false);

			// Stored so the next clear can destroy exactly these containers.
			thicknessList_.parentFloorRight = pRightBottom;
			thicknessList_.parentFloorLeft = pLeftBottom;
			thicknessList_.parentWallLeft = pLeftTop;
			thicknessList_.parentWallRight = pRightTop;
		}

		private void setupList(int x, int y, int z, bool isRightWall = true)
		{
			// The sizes are stored before anything is built, because the tile builders read them.
			sizeX_ = x;
			sizeY_ = y;
			sizeZ_ = z;

			// The meshes must exist before the tiles, since each tile's collider is given one of
			// them.
			createMesh();
			createFloorObject();
			createLeftWallObject();
			if(isRightWall){
				createRightWallObject();
			}
		}
		private void createMesh()
		{
			// A diamond 128 wide and 64 tall with vertices right, bottom, left, top. The two
			// triangles (0,1,2) and (3,0,2) cover it, and the UVs place the texture corners at the
			// same points.
			floorMesh_ = new Mesh();
			floorMesh_.name = "FloorMesh";
			Vector3[] vertices = new Vector3[4]{
				new Vector3(64, 32),
				new Vector3(0, 0),
				new Vector3(-64, 32),
				new Vector3(0, 64),
			};
			int[] triangles = new int[6]{
				0, 1, 2,
				3, 0, 2,
			};
			Vector2[] uvs = new Vector2[4]{
				new Vector2(1, 0.5f),
				new Vector2(0.5f, 0),
				new Vector2(0, 0.5f),
				new Vector2(0.5f, 1),
			};
			Color[] color = new Color[4]{
				UnityEngine.Color.white,
				UnityEngine.Color.white,
				UnityEngine.Color.white,
				UnityEngine.Color.white,
			};
			floorMesh_.vertices = vertices;
			floorMesh_.triangles = triangles;
			floorMesh_.uv = uvs;
			floorMesh_.colors = color;
			floorMesh_.RecalculateNormals();

			// The wall meshes reuse the floor's triangles and UVs on 64-wide parallelograms,
			// slanted in opposite directions for the left and right walls. Only the floor mesh
			// gets vertex colours.
			leftWallMesh_ = new Mesh();
			leftWallMesh_.name = "LeftWallMesh";
			vertices = new Vector3[4]{
				new Vector3(32, 48),
				new Vector3(32, -16),
				new Vector3(-32, -48),
				new Vector3(-32, 16),
			};
			leftWallMesh_.vertices = vertices;
			leftWallMesh_.triangles = triangles;
			leftWallMesh_.uv = uvs;
			leftWallMesh_.RecalculateNormals();

			rightWallMesh_ = new Mesh();
			rightWallMesh_.name = "RightWallMesh";
			vertices = new Vector3[4]{
				new Vector3(32, 16),
				new Vector3(32, -48),
				new Vector3(-32, -16),
				new Vector3(-32, 48),
			};
			rightWallMesh_.vertices = vertices;
			rightWallMesh_.triangles = triangles;
			rightWallMesh_.uv = uvs;
			rightWallMesh_.RecalculateNormals();
		}

		private void createFloorObject(bool update=false)
		{
			// The floor's DecorationData is looked up up front but is only used on the update
			// path.
			DecorationData dData = DecorationDataList.Instance.getDecorationData(FloorId);
			// The first build allocates a fresh array and fills every slot. The update path keeps
			// the array and only fills slots that changeRoomGrade left null.
			if(!update){
				floorList = new DecoParts[sizeX_*sizeZ_];
			}
			MeshCollider mCol = null;
			for(int i=0;i<floorList.Length;++i){
				if(update && floorList[i]!=null){
					continue;
				}
				DecoParts tbk = new DecoParts();
				tbk.gObj = createObject(i, BaseType.Floor);
				tbk.gObj.transform.localPosition += getFloorPos(i);
				// The sub indices start at -1, meaning the tile is not covered by a multi-tile
				// piece.
				tbk.depth = i;
				tbk.subObj = -1;
				tbk.acceSubObj = -1;
				mCol = tbk.gObj.GetComponentInChildren<MeshCollider>();
				mCol.sharedMesh = floorMesh_;
				// Only tiles added by a resize are skinned here. On the first build, tiles keep
				// the template's sprite until setTile or setDefaultTile_Catalog runs.
				if(update){
					spriteSetting(tbk.gObj.GetComponent<UISprite>(), BaseType.Floor, dData, i);
				}
				floorList[i] = tbk;
			}
		}

		public Vector3 getFloorPos(int idx)
		{
			// The column (idx % sizeZ_) steps (+64, -32) and the row (idx / sizeZ_) steps (-64,
			// -32). With width 18, index 20 is column 2, row 1: (128, -64) + (-64, -32) = (64,
			// -96).
			return new Vector3( FR_ONE_SIZE.x * (idx % sizeZ_),  -FR_ONE_SIZE.y * (idx % sizeZ_)) +
				   new Vector3(-FR_ONE_SIZE.x, -FR_ONE_SIZE.y ) * (idx / sizeZ_);
		}

		private GameObject getChildObj(GameObject parent, string name)
		{
			// Searches the whole hierarchy, inactive children included, and returns the first
			// exact name match or null.
			Transform[] obj = parent.transform.GetComponentsInChildren<Transform>(true);

			foreach (Transform o in obj)
			{
				if (!o.name.Equals(name))
				{
					continue;
				}

				return o.gameObject;
			}
			return null;
		}

		private void createLeftWallObject(bool update=false)
		{
			DecorationData dData = DecorationDataList.Instance.getDecorationData(WallId);
			if(!update){
				leftWallList = new DecoParts[sizeX_ * sizeY_];
			}
			for(int i=0; i<leftWallList.Length; ++i){
				if(update && leftWallList[i]!=null){
					continue;
				}
				DecoParts tbk = new DecoParts();
				tbk.gObj = createObject(i, BaseType.LeftWall);
				Transform trans = tbk.gObj.transform;
				// The column (i / sizeY_) moves 64 left and 32 down, and the height (i % sizeY_)
				// moves 64 up. With height 7, i = 9 is column 1, height 2: (-32, 48) + (-64, 128 -
				// 32) = (-96, 144).
				trans.localPosition += LW_BASE_POS + new Vector3(LW_ONE_SIZE.x * (i / sizeY_),  LW_ONE_SIZE.y * (i % sizeY_) - 32 * (i / sizeY_));
				tbk.depth = i;
				tbk.subObj = -1;
				tbk.acceSubObj = -1;
				tbk.gObj.GetComponentInChildren<MeshCollider>().sharedMesh = leftWallMesh_;
				if(update){
					spriteSetting(tbk.gObj.GetComponent<UISprite>(), BaseType.LeftWall, dData, i);
				}
				leftWallList[i] = tbk;
			}
		}
		private void createRightWallObject(bool update=false)
		{
			DecorationData dData = DecorationDataList.Instance.getDecorationData(WallId);
			if(!update){
				rightWallList = new DecoParts[sizeY_ * sizeZ_];
			}
			for(int i=0; i<rightWallList.Length; ++i){
				if(update && rightWallList[i]!=null){
					continue;
				}
				DecoParts tbk = new DecoParts();
				tbk.gObj = createObject(i, BaseType.RightWall);
				Transform trans = tbk.gObj.transform;
				// Mirrors the left wall along x: with height 7, i = 9 lands at (32, 48) + (64, 96)
				// = (96, 144).
				trans.localPosition += RW_BASE_POS + new Vector3(RW_ONE_SIZE.x * (i / sizeY_),  RW_ONE_SIZE.y * (i % sizeY_) - 32 * (i / sizeY_));
				tbk.depth = i;
				tbk.subObj = -1;
				tbk.acceSubObj = -1;
				tbk.gObj.GetComponentInChildren<MeshCollider>().sharedMesh = rightWallMesh_;
				if(update){
					spriteSetting(tbk.gObj.GetComponent<UISprite>(), BaseType.RightWall, dData, i);
				}
				rightWallList[i] = tbk;
			}
		}

		private void spriteSetting(UISprite uiSp, BaseType bt, DecorationData dData, int idx)
		{
			// The atlas is reloaded only when its name differs from the data's atlas_name. The
			// asset label uses the part of atlas_name before its first '/'. If loading fails, the
			// old atlas stays, but the sprite name is still changed.
			if(!uiSp.atlas.name.Equals(dData.atlas_name)){
				string atlasLabel = "deco_atlas_" + dData.atlas_name.Split('/')[0];
				GameObject atlasPhb = Common.resourceLoad_Asset(atlasLabel, "decoration/deco_interior/" + dData.atlas_name);
				if(atlasPhb!=null){
					uiSp.atlas = atlasPhb.GetComponent<UIAtlas>();
				}
			}

			// A type outside the three leaves the name empty.
			string spriteName = string.Empty;
			switch (bt) {
			case BaseType.Floor:
				spriteName = getSpriteName_Floor(dData, idx);
				break;
			case BaseType.LeftWall:
				spriteName = getSpriteName_Left(dData, idx);
				break;
			case BaseType.RightWall:
				spriteName = getSpriteName_Right(dData, idx);
				break;
			}

			uiSp.spriteName	= spriteName;
			// The widget depth equals the tile index, so later indices draw over earlier ones.
			uiSp.depth		= idx;
		}

		public bool setTile(int id, bool friendRoom=false)
		{
			// Returns false for an unknown id or a non-Tile type. Any other category returns true
			// without changing anything.
			DecorationData dData = DecorationDataList.Instance.getDecorationData(id);
			if(dData==null){
				return false;
			}

			//タイル以外不許可
			if(dData.type != (int)DecorationData.eType.Tile)
			{
				return false;
			}

			// The stored id is updated first and then every tile on the matching side is
			// re-skinned. The right wall is skipped when it does not exist.
			switch ((DecorationData.eCategory)dData.category) {
			case DecorationData.eCategory.Floor:
				setFloorID(dData, friendRoom);
				for(int i=0;i<floorList.Length;++i){
					spriteSetting(floorList[i].gObj.GetComponent<UISprite>(), BaseType.Floor, dData, i);
				}
				break;
			case DecorationData.eCategory.Wall:
				setWallID(dData, friendRoom);
				for(int i=0;i<leftWallList.Length;++i){
					spriteSetting(leftWallList[i].gObj.GetComponent<UISprite>(), BaseType.LeftWall, dData, i);
				}
				for(int i=0;rightWallList!=null && i<rightWallList.Length;++i){
					spriteSetting(rightWallList[i].gObj.GetComponent<UISprite>(), BaseType.RightWall, dData, i);
				}
				break;
			}


			return true;
		}

		public void SetTileId(int id, bool friendRoom=false)
		{
			// Same checks and id bookkeeping as setTile, but no tile sprites are touched.
			DecorationData dData = DecorationDataList.Instance.getDecorationData(id);
			if(dData==null){
				return;
			}

			//タイル以外不許可
			if(dData.type != (int)DecorationData.eType.Tile)
			{
				return;
			}

			switch ((DecorationData.eCategory)dData.category) {
			case DecorationData.eCategory.Floor:
				setFloorID(dData, friendRoom);
				break;
			case DecorationData.eCategory.Wall:
				setWallID(dData, friendRoom);
				break;
			}
		}

		private void setFloorID(DecorationData dData, bool friendRoom)
		{
			// Choosing the current floor again changes nothing.
			if(dData.id==FloorId){
				return;
			}
			// Only outside a friend's room: the old floor data loses its set_count (only if it
			// really is a Floor entry), the new one gets 1, and the old user record's IsSet is
			// cleared. In a friend's room only FloorId changes.
			if(!friendRoom)
			{
				DecorationData ddata = DecorationDataList.Instance.getDecorationData(FloorId);
				UserFurniture uf = UserInfo.SearchFloorOrWallFurniture(FloorId);
				if(ddata != null && ddata.category == (int)DecorationData.eCategory.Floor){
					ddata.set_count = 0;
				}
				dData.set_count = 1;

				if(uf!=null){
					uf.IsSet = false;
				}
			}

			FloorId = dData.id;
		}

		private void setWallID(DecorationData dData, bool friendRoom)
		{
			// Same bookkeeping as setFloorID, applied to the wall id and the Wall category.
			if(dData.id==WallId){
				return;
			}
			if(!friendRoom)
			{
				DecorationData ddata = DecorationDataList.Instance.getDecorationData(WallId);
				UserFurniture uf = UserInfo.SearchFloorOrWallFurniture(WallId);
				if(ddata != null && ddata.category == (int)DecorationData.eCategory.Wall){
					ddata.set_count = 0;
				}
				dData.set_count = 1;

				if(uf!=null){
					uf.IsSet = false;
				}
			}

			WallId = dData.id;
		}
		// カタログで表示するタイルのみのデフォルト設定
		// ユーザーデータ作成時に行う(カタログ時には使用しない)
		public void setDefaultTile_Catalog()
		{
			// Loads one atlas and gives every tile on each side a fixed sprite name, ignoring
			// FloorId and WallId. MakePixelPerfect resizes each widget to its new sprite.
			GameObject atlasPhb = Common.resourceLoad("decoration/deco_main/catalog_mas");

			//床の設定
			{
				string spriteName = "de_mas_999_f000_0";
				for(int i = 0; i < floorList.Length; ++i){
					UISprite uiSp = floorList[i].gObj.GetComponent<UISprite>();
					uiSp.atlas = atlasPhb.GetComponent<UIAtlas>();
					uiSp.spriteName = spriteName;
					uiSp.MakePixelPerfect();
				}
			}

			//壁紙(左側)の設定
			{
				string spriteName = "de_mas_999_l000_0";
				for(int i = 0; i < leftWallList.Length; ++i){
					UISprite uiSp = leftWallList[i].gObj.GetComponent<UISprite>();
					uiSp.atlas = atlasPhb.GetComponent<UIAtlas>();
					uiSp.spriteName = spriteName;
					uiSp.MakePixelPerfect();
				}
			}

			//壁紙(右側)の設定
			{
				string spriteName = "de_mas_999_r000_0";
				// The right wall is optional here, unlike the floor and left wall.
				if( rightWallList != null ){
					for(int i = 0; i < rightWallList.Length; ++i){
						UISprite uiSp = rightWallList[i].gObj.GetComponent<UISprite>();
						uiSp.atlas = atlasPhb.GetComponent<UIAtlas>();
						uiSp.spriteName = spriteName;
						uiSp.MakePixelPerfect();
					}
				}
			}
		}

		private string getSpriteName_Floor(DecorationData data, int idx)
		{
			// The name is built as furniture_name + "f" + tileId in three digits + "_" + variant.
			// The pattern chooses the variant from the tile's position, and an unknown pattern
			// adds no suffix.
			string spriteName = data.furniture_name + "f" + data.tileId.ToString("D3");

			switch (data.pattern) {
			case 0:
				spriteName += "_0";
				break;
			case 1:
				spriteName += "_" + ((idx) % 2);
				break;
			case 2:
				// A checkerboard: adding the row number flips the parity on every row.
				spriteName += "_" + ((idx + (idx / sizeZ_)) % 2);
				break;
			case 3:
				// A 2 by 2 repeat: row parity times 2 plus column parity gives 0 to 3.
				spriteName += "_" + (((idx / sizeZ_) % 2 * 2) + ((idx % sizeZ_) % 2));
				break;
			case 4:
				// The table is read as two rows of six. Row parity picks the half and column % 6
				// picks the entry. With width 18, index 20 (row 1, column 2) reads entry 8, which
				// is 2.
				int[] patternSetting4 = new int[]{2, 2, 0, 2,
												  2, 2, 1, 2,
												  2, 2, 1, 2};

				spriteName += "_" + (patternSetting4[(((idx / sizeZ_) % 2) * (patternSetting4.Length / 2)) + ((idx % sizeZ_) % (patternSetting4.Length / 2))]);
				break;
			case 5:
				// Patterns 5 to 8 tile larger blocks: 4x4, 6 wide by 6 high, 8 wide by 6 high, and
				// 6 wide by 12 high. With width 18, pattern 5 at index 20 (row 1, column 2) gives
				// 1*4 + 2 = 6.
				spriteName += "_" + ((((idx / sizeZ_) % 4) * 4) + ((idx % sizeZ_) % 4));
				break;
			case 6:
				spriteName += "_" + ((((idx / sizeZ_) % 6) * 6) + ((idx % sizeZ_) % 6));
				break;
			case 7:
				spriteName += "_" + ((((idx / sizeZ_) % 6) * 8) + ((idx % sizeZ_) % 8));
				break;
			case 8:
				spriteName += "_" + ((((idx / sizeZ_) % 12) * 6) + ((idx % sizeZ_) % 6));
				break;
			}

			return spriteName;
		}
		private string getSpriteName_Left(DecorationData data, int idx)
		{
			// Same naming scheme as the floor with "l". Wall indices run up a column first, so
			// sizeY_ gives the column split.
			string spriteName = data.furniture_name + "l" + data.tileId.ToString("D3");
			switch (data.pattern) {
			case 0:
				spriteName += "_0";
				break;
			case 1:
				spriteName += "_" + ((idx) % 2);
				break;
			case 2:
				spriteName += "_" + ((idx + (idx / sizeZ_)) % 2);
				break;
			case 3:
				// Column parity times 2 plus height parity gives 0 to 3.
				spriteName += "_" + (((idx / sizeY_) % 2 * 2) + ((idx % sizeY_) % 2));
				break;
			case 4:
				// A 28-entry table read cyclically by raw index.
				int[] patternSetting4 = new int[]{9, 8, 8, 4, 5, 8, 8,
												  9, 8, 8, 6, 7, 8, 8,
												  9, 0, 1, 8, 8, 0, 1,
												  9, 2, 3, 8, 8, 2, 3};
				spriteName += "_" + (patternSetting4[((idx) % patternSetting4.Length)]);
				break;
			case 5:
				// Patterns 5 to 8 cycle over 6, 8, 18 and 2 whole columns. With height 7, pattern
				// 5 at index 45 gives 45 % 42 = 3.
				spriteName += "_" + ((idx) % (sizeY_ * 6));
				break;
			case 6:
				spriteName += "_" + ((idx) % (sizeY_ * 8));
				break;
			case 7:
				spriteName += "_" + ((idx) % (sizeY_ * 18));
				break;
			case 8:
				spriteName += "_" + (idx) % (sizeY_ * 2);
				break;
			}

			return spriteName;
		}
		private string getSpriteName_Right(DecorationData data, int idx)
		{
			// Same as the left wall with "r", and the pattern-4 table has its rows in a different
			// order.
			string spriteName = data.furniture_name + "r" + data.tileId.ToString("D3");
			switch (data.pattern) {
			case 0:
				spriteName += "_0";
				break;
			case 1:
				spriteName += "_" + ((idx) % 2);
				break;
			case 2:
				spriteName += "_" + ((idx + (idx / sizeZ_)) % 2);
				break;
			case 3:
				spriteName += "_" + (((idx / sizeY_) % 2 * 2) + ((idx % sizeY_) % 2));
				break;
			case 4:
				int[] patternSetting4 = new int[]{9, 2, 3, 8, 8, 2, 3,
												  9, 0, 1, 8, 8, 0, 1,
												  9, 8, 8, 6, 7, 8, 8,
												  9, 8, 8, 4, 5, 8, 8};
				spriteName += "_" + (patternSetting4[((idx) % patternSetting4.Length)]);
				break;
			case 5:
				spriteName += "_" + ((idx) % (sizeY_ * 6));
				break;
			case 6:
				spriteName += "_" + ((idx) % (sizeY_ * 8));
				break;
			case 7:
				spriteName += "_" + (idx) % (sizeY_ * 18);
				break;
			case 8:
				spriteName += "_" + (idx) % (sizeY_ * 2);
				break;
			}

			return spriteName;
		}

		//家具の回転コントロール
		public void rotationSetting(BaseType bt, GameObject gObj, DecorationData data, int rot)
		{
			// On the floor, the last two characters of furniture_name are dropped and rotation
			// suffixes are added to what remains.
			if(bt==BaseType.Floor){
				string furniture_name = data.furniture_name.Remove(data.furniture_name.Length-2);
				UIBasicSprite.Flip flip = UIBasicSprite.Flip.Nothing;
				switch (data.rot_type) {
					case 0:
						break;
					case 1:
						//左右反転設定
						if(rot % 2 != 0){
							flip = UISprite.Flip.Horizontally;
						}
						gObj.GetComponent<UISprite>().flip = flip;
						gObj.GetComponent<FurnitureObjectData>().setCoverSprite( furniture_name + "c" + "00", flip);

						break;
					case 2:
						if(rot % 2 != 0){
							// rot_type 2 uses rot/2 as the sprite number and flips on odd
							// rotations, so rot 3 gives suffix "01" flipped.
							flip = UISprite.Flip.Horizontally;
						}
						gObj.GetComponent<UISprite>().spriteName	= furniture_name + (rot / 2).ToString("00");
						gObj.GetComponent<UISprite>().flip 			= flip;
						gObj.GetComponent<FurnitureObjectData>().setCoverSprite( furniture_name + "c" + (rot / 2).ToString("00"), flip);
						break;
					case 3:
					case 4:
						// rot_type 3 and 4 have a sprite per rotation and no flip, e.g. rot 2
						// gives suffix "02".
						gObj.GetComponent<UISprite>().spriteName	= furniture_name + rot.ToString("00");
						gObj.GetComponent<FurnitureObjectData>().setCoverSprite( furniture_name + "c" + rot.ToString("00"), flip);
						break;
				}
			}else{
				// On walls, missing data or rot_type 0 means one sprite, flipped on the right wall
				// only. Other types swap to suffix "01" on the right wall and "00" on the left.
				int rotT = data==null ? 0 : data.rot_type;
				if(rotT==0){
					gObj.GetComponent<UISprite>().flip = (bt == DecorationObjectData.DecoBase.BaseType.RightWall) ? UISprite.Flip.Horizontally : UISprite.Flip.Nothing;
				}else{
					string furniture_name = data.furniture_name.Remove(data.furniture_name.Length-2);
					gObj.GetComponent<UISprite>().spriteName = (bt == DecorationObjectData.DecoBase.BaseType.RightWall) ? furniture_name + "01" : furniture_name + "00";
				}
			}
		}

		//家具置く用のコリジョン追加
		public void createFurnitureOnObjCol(int id, FurnitureObjectData foData)
		{
			// Returns quietly, adding nothing, when the component, its placement transform or its
			// data is missing, or when desktop_over is 0.
			if(foData==null){
				return;
			}

			//事前分岐
			Transform onPos = foData.getOnPosObject();
			if(onPos==null){
				return;
			}

			DecorationData dData = DecorationDataList.Instance.getDecorationData(id);
			if(dData==null){
				return;
			}
			if(dData.desktop_over == 0){
				return;
			}
			
			// One collider per on-top cell, so a 2 by 3 top gives 6 children.
			int colnum = dData.on_size_x * dData.on_size_z;
			GameObject[] goCol = new GameObject[colnum];
			for(int i=0;i<goCol.Length;++i){
				goCol[i] = NGUITools.AddChild(onPos.gameObject);
				goCol[i].name = "furniture_on_pos_col";
				Transform goColTransform = goCol[i].transform;
				// Uses the floor layout with on_size_z as the row width. With on_size_z = 2, child
				// 3 is column 1, row 1: (64, -32) + (-64, -32) = (0, -64).
				goColTransform.localPosition += new Vector3(FR_ONE_SIZE.x * (i % dData.on_size_z),  -FR_ONE_SIZE.y * (i % dData.on_size_z)) +
											   new Vector3(-FR_ONE_SIZE.x, -FR_ONE_SIZE.y ) * (i / dData.on_size_z);
				goCol[i].AddComponent<MeshCollider>().sharedMesh = floorMesh_;
			}
			// FurnitureObjectData takes over the created colliders.
			foData.setOnObjectCollision(goCol);
		}

		public void updateFurnitureOnObjCol(int rot, FurnitureObjectData foData, DecorationData dData)
		{
			// Rotation 0 uses on_size_z as the row width. Every other rotation uses on_size_x.
			foData.updateOnObjectCollision(FR_ONE_SIZE, rot==0 ? dData.on_size_z : dData.on_size_x);
		}

		//インスタンス生成
		private GameObject createObject(int num, BaseType bt)
		{
			// The clone gets the template's parent, position and scale, with its rotation reset.
			// The callers then add the tile's offset to the copied position.
			GameObject baseObj = baseObj_[(int)bt];
			GameObject g = GameObject.Instantiate(baseObj) as GameObject;
			g.transform.parent = baseObj.transform.parent;
			g.transform.localPosition = baseObj.transform.localPosition;
			g.transform.localScale = baseObj.transform.localScale;

			g.transform.localRotation = Quaternion.identity ;

			g.name = baseObj.name + num.ToString("000");
			// Activated explicitly, so the templates themselves can stay inactive.
			g.SetActive(true);
			return g;
		}

		//リスト取得
		public DecoParts[] getList(BaseType bt)
		{
			// The right-wall list may be null when the room was built without that wall.
			switch (bt) {
				case BaseType.Floor:
					return floorList;
				case BaseType.RightWall:
					return rightWallList;
				case BaseType.LeftWall:
					return leftWallList;
			}

			return null;
		}

		//座標チェック
		public bool checkPos(BaseType bt, int i, Vector3 pos, int id = 0)
		{
			// Returns true when tile i, shifted on walls by the piece's size adjustment, lies
			// within 0.25 units of pos. The floor is compared without an adjustment.
			DecoParts[] list = getList(bt);

			if(i < 0 || i >= list.Length){
				return false;
			}

			DecorationData dData = DecorationDataList.Instance.getDecorationData(id);

			Vector3 test = list[i].gObj.transform.localPosition;

			switch (bt) {
				case BaseType.LeftWall:
					if(dData!=null){
						test += furnitureAdjustPosition(true, dData);
					}
					break;
				case BaseType.RightWall:
					if(dData!=null){
						test += furnitureAdjustPosition(false, dData);
					}
					break;
			}

			float dist = Vector3.Distance(test, pos);

			return (dist < 0.25f)? true : false;
		}

		//家具を設置
		public bool setObject(GameObject gObj, BaseType bt, int idx, int id, int rot = 0, int uId = 0)
		{
			// Looks the data up by id and hands it to the overload below.
			return setObject(gObj, bt, idx, DecorationDataList.Instance.getDecorationData(id), rot, uId);
		}
		public bool setObject(GameObject gObj, BaseType bt, int idx, DecorationData data, int rot, int uId)
		{
			DecoParts[] list = getList( bt );

			// Accessories go into a separate layer (AcceObj and acceSubObj), so an accessory and a
			// piece of furniture can share tiles. Without a right wall every piece uses the main
			// layer.
			bool acce = (data.category == (int)DecorationData.eCategory.Acce);
			if(rightWallList==null){
				acce = false;
			}

			//検索起動決め打ち
			if(idx < 0 || idx >= list.Length){
				return false;
			}

			// The anchor tile must be free in the chosen layer.
			if(checkObject(list[idx], acce)){
				return false;
			}

			int intervalx = 0;
			int intervaly = 0;
			// Floor footprints grow one row back (-sizeZ_) per x step and one column left (-1) per
			// y step. Wall footprints grow one column along (+sizeY_) per x step and one tile up
			// (+1) per y step.
			switch (bt) {
			case BaseType.Floor:
				intervalx = -sizeZ_;
				intervaly = -1;
				break;
			case BaseType.LeftWall:
			case BaseType.RightWall:
				intervalx = sizeY_;
				intervaly = 1;
				break;
			}

			int loop = 0;	//テストループ数
			// Holds every covered tile except the anchor, hence the -1.
			int[] subIndex = new int[data.size_x * data.size_y - 1];
			int sizex, sizey;
			// Odd rotations swap the footprint's width and depth.
			if( rot % 2 == 0 ){
				sizex = data.size_x;
				sizey = data.size_y;
			}else{
				sizex = data.size_y;
				sizey = data.size_x;
			}

			int temp2 = 0;
			
			for( int x=0; x<sizex; ++x ){
				for( int y = 0; y < sizey; ++y ){


					// The first cell of each x line becomes the reference for the wrap check. At x
					// 0 that cell is the anchor, which was already checked.
					if(y==0){
						temp2 = idx + intervalx * x + intervaly * y;
						if(x==0){
							continue;
						}
					}

					subIndex[ loop ] = idx + intervalx * x + intervaly * y;
					if(subIndex[ loop ] < 0 || subIndex[ loop ] >= list.Length){
						return false;
					}else if(checkObject(list[ subIndex[ loop ] ], acce)){
						return false;
					}else if( y != 0 && ( subIndex[ loop ] % intervalx - temp2 % intervalx ) != intervaly ){
						return false;
					}
					temp2 = subIndex[ loop ];

					loop ++;
				}
			}

			// Every failure above returns before anything is written, so a rejected placement
			// leaves the grid and the object untouched.
			if(gObj==null){
				return false;
			}

			//家具の回転を先に決めておく
			rotationSetting(bt, gObj, data, rot);

			//セット情報
			if(acce){
				// The anchor gets a new DecoOnObject, and every other covered tile shares that
				// same reference and records the anchor's index.
				list[idx].AcceObj = new DecoOnObject();
				list[idx].AcceObj.uniqueId = uId;
				list[idx].AcceObj.id = data.id;
				list[idx].AcceObj.rot = rot;
				list[idx].AcceObj.gObj = gObj;

				for(int i=0;i<subIndex.Length;++i){
					list[subIndex[i]].AcceObj = list[idx].AcceObj;
					list[subIndex[i]].acceSubObj = idx;
				}
			}else{
				list[idx].baseOnObj = new DecoOnObject();
				list[idx].baseOnObj.uniqueId = uId;
				list[idx].baseOnObj.id = data.id;
				list[idx].baseOnObj.rot = rot;
				list[idx].baseOnObj.gObj = gObj;

				for(int i=0;i<subIndex.Length;++i){
					list[subIndex[i]].baseOnObj = list[idx].baseOnObj;
					list[subIndex[i]].subObj = idx;
				}
			}

			return true;
		}

		public bool checkSetObject(BaseType bt, int idx, DecorationData data, int rot)
		{
			// Runs the same tests as setObject, in the same order, and writes nothing.
			DecoParts[] list = getList( bt );

			bool acce = (data.category == (int)DecorationData.eCategory.Acce);
			if(rightWallList==null){
				acce = false;
			}

			//検索起動決め打ち
			if(idx < 0 || idx >= list.Length){
				return false;
			}

			if(checkObject(list[idx], acce)){
				return false;
			}

			int intervalx = 0;
			int intervaly = 0;
			switch (bt) {
			case BaseType.Floor:
				intervalx = -sizeZ_;
				intervaly = -1;
				break;
			case BaseType.LeftWall:
			case BaseType.RightWall:
				intervalx = sizeY_;
				intervaly = 1;
				break;
			}

			int loop = 0;	//テストループ数
			int subIndex = 0;
			int sizex, sizey;
			if( rot % 2 == 0 ){
				sizex = data.size_x;
				sizey = data.size_y;
			}else{
				sizex = data.size_y;
				sizey = data.size_x;
			}

			int temp2 = 0;
			
			for( int x=0; x<sizex; ++x ){
				for( int y = 0; y < sizey; ++y ){
					if(y==0){
						temp2 = idx + intervalx * x + intervaly * y;
						if(x==0){
							continue;
						}
					}

					subIndex = idx + intervalx * x + intervaly * y;
					if(subIndex < 0 || subIndex >= list.Length){
						return false;
					}else if(checkObject(list[ subIndex ], acce)){
						return false;
					}else if( y != 0 && ( subIndex % intervalx - temp2 % intervalx ) != intervaly ){
						return false;
					}
					temp2 = subIndex;

					loop ++;
				}
			}

			return true;
		}

		//家具があるかどうか
		public bool checkObject(DecoParts parts, bool acce)
		{
			// A tile counts as occupied in a layer when that layer's reference is set, whether it
			// is the anchor or a covered tile.
			DecoOnObject onobj = acce ? parts.AcceObj : parts.baseOnObj;
			return (onobj==null)? false : true;
		}
		//家具にセットされてるかどうか
		public bool checkSubObj(DecoParts parts, bool acce)
		{
			// True only for a covered non-anchor tile, because the anchor keeps -1.
			int onsubobj = acce ? parts.acceSubObj : parts.subObj;
			return (onsubobj==-1)? false : true;
		}

		//家具撤去
		public void removeObject(BaseType bt, int idx, bool acce=false)
		{
			// idx must be the piece's anchor tile, because the footprint is walked from it using
			// the sizes and rotation stored there. The piece's GameObject is not destroyed; only
			// the tile references are cleared.
			DecoParts[] list = getList(bt);

			//家具本体0,0を基準にあるのかどうかチェック
			int intervalx = 0;
			int intervaly = 0;
			switch (bt) {
			case BaseType.Floor:
				intervalx = -sizeZ_;
				intervaly = -1;
				break;
			case BaseType.LeftWall:
			case BaseType.RightWall:
				intervalx = sizeY_;
				intervaly = 1;
				break;
			}

			if(acce){
				//はってーサイズ
				DecorationData dData = list[idx].AcceObj.DecoData;
				int loopindex;
				int sizex, sizey;
				// The rotated size decides how far to walk, so it must match the size used by
				// setObject.
				if( list[idx].AcceObj.rot % 2 == 0 ){
					sizex = dData.size_x;
					sizey = dData.size_y;
				}else{
					sizex = dData.size_y;
					sizey = dData.size_x;
				}
				for(int x = 0; x < sizex; ++x ){
					for( int y = 0; y < sizey; ++y ){

						// Same stepping as setObject, so the same tiles are cleared, the anchor
						// included.
						loopindex = idx + intervalx * x + intervaly * y;

						list[loopindex].acceSubObj = -1;
						list[loopindex].AcceObj = null;
					}
				}
			}else{
				DecorationData dData = list[idx].baseOnObj.DecoData;
				int loopindex;
				int sizex, sizey;
				if( list[idx].baseOnObj.rot % 2 == 0 ){
					sizex = dData.size_x;
					sizey = dData.size_y;
				}else{
					sizex = dData.size_y;
					sizey = dData.size_x;
				}
				for(int x = 0; x < sizex; ++x ){
					for( int y = 0; y < sizey; ++y ){

						loopindex = idx + intervalx * x + intervaly * y;

						list[loopindex].subObj = -1;
						list[loopindex].baseOnObj = null;
					}
				}
			}
		}
		
		//配置できる場所を探して、行数で返す
		//大きすぎて見つからなかったら-1を返す
		public int searchSetIndex(DecorationData data, out BaseType type)
		{
			// The unrotated size is used. Floor pieces are searched in a spiral out from the
			// centre. Wall pieces are searched on the left wall first and on the right wall only
			// if that fails.
			bool isFloor = (data.type == (int)DecorationData.eType.Floor);
			bool acce = (data.category == (int)DecorationData.eCategory.Acce);
			if(rightWallList==null){
				acce = false;
			}
			
			int intervalx, intervaly;
			if(isFloor){
				intervalx = -sizeZ_;
				intervaly = -1;
			}else{
				intervalx = sizeY_;
				intervaly = 1;
			}
			
			int dataindex = -1;
			if(isFloor){
				dataindex = searchSetIndexFloor(data, intervalx, intervaly, acce);
				type = DecorationObjectData.DecoBase.BaseType.Floor;
			}else{
				// type stays LeftWall when the left search succeeds or when there is no right
				// wall, even if the result is -1.
				dataindex = searchSetIndexWall(true, data, intervalx, intervaly, acce);
				if(dataindex == -1 && rightWallList!=null){
					dataindex = searchSetIndexWall(false, data, intervalx, intervaly, acce);
					type = DecorationObjectData.DecoBase.BaseType.RightWall;
				}else{
					type = DecorationObjectData.DecoBase.BaseType.LeftWall;
				}
			}

			return dataindex;
		}

		//空いてる場所を探す
		//0スタート
		//+1で右
		//-1で左
		private int searchSetIndexFloor(DecorationData data, int interval_x, int interval_y, bool isAcce)
		{
			// Starts near the centre: with an 18 by 18 floor, 324/2 + 9 = 171 (row 9, column 9).
			int startIndex			= (floorList.Length / 2) + (sizeZ_ / 2);
			// turnCnt is the side length of the current ring, count the steps taken on the current
			// side, and checkType the direction (0 left, 1 back a row, 2 right, 3 forward a row).
			int turnCnt				= 1;
			int count				= 0;
			int checkType			= 0;
			int itemIndex			= startIndex;
			int subItemIndex		= 0;
			bool successCheck;
			int tempSubItemIndex	= 0;
			// At most floorList.Length candidates are tried.
			for(int i = 0; i < floorList.Length; ++i){
				successCheck = true;
				//検索開始
				for(int sX = 0; sX < data.size_x; ++sX){
					for(int sY = 0; sY < data.size_y; ++sY){
						if(sY == 0){
							tempSubItemIndex = itemIndex + (interval_x * sX) + (interval_y * sY);
						}

						subItemIndex = itemIndex + (interval_x * sX) + (interval_y * sY);
						// A cell is rejected when it is out of range, occupied, covered by another
						// piece, or wraps onto another row.
						if(subItemIndex < 0 || subItemIndex >= floorList.Length){
							successCheck = false;	//まだセットしてない部分が足りない
						}else if(checkObject(floorList[ subItemIndex ], isAcce)){
							successCheck = false;	//家具がある
						}else if(checkSubObj(floorList[ subItemIndex ], isAcce)){
							successCheck = false;	//家具がある上に、設置してる家具がある
						}else if(sY != 0 && (subItemIndex % interval_x - tempSubItemIndex % interval_x) != interval_y){
							successCheck = false;	//横反転してる
						}
						tempSubItemIndex = subItemIndex;

						if(!successCheck){
							break;
						}
					}

					if(!successCheck){
						break;
					}
				}

				//置いて大丈夫！
				if(successCheck){
					return itemIndex;
				}

				// From 171 with side 1 the walk goes 170, 152, 153 and back to 171.
				count ++;
				switch(checkType){
				case 0: itemIndex--;				break;
				case 1: itemIndex -= sizeZ_;		break;
				case 2: itemIndex++;				break;
				case 3: itemIndex += sizeZ_;		break;
				}

				if(count == turnCnt){
					count = 0;
					checkType = (checkType + 1) % 4;
				}

				// On returning to the start, the start moves one row forward and one column right
				// (171 becomes 190) and the side grows by 2. The next ring then runs 187, 133, 136
				// and back to 190.
				if(startIndex == itemIndex){
					startIndex += sizeZ_ + 1;
					itemIndex = startIndex;
					turnCnt += 2;
				}

				//その場所から直線でいけるとこまで行った
				if(itemIndex < 0 || itemIndex >= floorList.Length){
					break;
				}
			}

			return -1;
		}

		//土壁
		//0スタートで、縦に並んでるやつを消化していく
		private int searchSetIndexWall(bool left, DecorationData data, int interval_x, int interval_y, bool isAcce)
		{
			// The wall search scans indices upward from 0, and indices climb each column before
			// moving to the next.
			DecoParts[] list = left ? leftWallList : rightWallList;
			int itemIndex			= 0;
			int subItemIndex		= 0;
			bool successCheck;
			int tempSubItemIndex	= 0;
					
			// Stops after list.Length candidates or at the first fit.
			for(int i = 0; i < list.Length; ++i){
				successCheck = true;
				//検索開始
				for(int sX = 0; sX < data.size_x; ++sX){
					for(int sY = 0; sY < data.size_y; ++sY){
						if(sY == 0){
							tempSubItemIndex = itemIndex + (interval_x * sX) + (interval_y * sY);
						}

						subItemIndex = itemIndex + (interval_x * sX) + (interval_y * sY);
						if(subItemIndex < 0 || subItemIndex >= list.Length){
							successCheck = false;	//まだセットしてない部分が足りない
						}else if(checkObject(list[ subItemIndex ], isAcce)){
							successCheck = false;	//家具がある
						}else if(checkSubObj(list[ subItemIndex ], isAcce)){
							successCheck = false;	//家具がある上に、設置してる家具がある
						}else if(sY != 0 && (subItemIndex % interval_x - tempSubItemIndex % interval_x) != interval_y){
							successCheck = false;	//横反転してる
						}
						tempSubItemIndex = subItemIndex;

						if(!successCheck){
							break;
						}
					}

					if(!successCheck){
						break;
					}
				}

				//置いて大丈夫！
				if(successCheck){
					return itemIndex;
				}

				itemIndex++;
			}
			return -1;
		}

		//チェック用pm補正値
		public Vector3 furnitureAdjustPosition(bool left, DecorationData data)
		{
			// Gives the offset checkPos adds for a wall piece of this size. On the left wall with
			// size_x 2 and size_y 3 it is (-32, 96 - 32 - 16) = (-32, 48). The right wall mirrors
			// x.
			Vector3 adjustPosition = Vector3.zero;
			if(left){
				adjustPosition = new Vector3(-32 * (data.size_x - 1), 48 * (data.size_y - 1) - 32 * (data.size_x - 1) - (data.size_y - data.size_x) * 16);
			}else{
				adjustPosition = new Vector3(32 * (data.size_x - 1), 48 * (data.size_y - 1) - 32 * (data.size_x - 1) - (data.size_y - data.size_x) * 16);
			}
			return adjustPosition;
		}

		public FurnitureObjectData getFurnitureObjectDataForThisSide(FurnitureObjectData[] dataList)
		{
			// Null or empty input gives null, and a single entry is returned as is.
			if(dataList == null){
				return null;
			}
			
			if(dataList.Length == 0){
				return null;
			}else if(dataList.Length == 1){
				return dataList[0];
			}

			//手前を見る
			FurnitureObjectData retData = dataList[0];
			// Picks the entry whose UISprite has the highest depth. On ties the earlier entry
			// wins.
			int depth = retData.gameObject.GetComponent<UISprite>().depth;

			for(int i = 1; i < dataList.Length; ++i){
				int tDepth = dataList[i].gameObject.GetComponent<UISprite>().depth;
				if(tDepth > depth){
					depth = tDepth;
					retData = dataList[i];
				}
			}

			return retData;
		}

		public void updateFloorEmptyList()
		{
			// The list is rebuilt from scratch on each call.
			List<int> tmp = new List<int>(); ;
			for(int i = 0; i < floorList.Length; ++i){
				// Only the main layer counts, so a tile holding just an accessory is still listed
				// as empty.
				if(floorList[i].baseOnObj != null){
					continue;
				}
				tmp.Add(i);
			}

			floorEmptyList = null;
			floorEmptyList = tmp.ToArray();
		}
		//空いてるかチェック
		//sample:IsEmpty(card.floor_index, card.floor_type);
		public bool IsEmpty(int iIndex, BaseType eType = BaseType.Floor)
		{
			// Out-of-range indices count as not empty.
			if(!checkIndex(eType, iIndex)){
				return false;
			}

			DecorationObjectData.DecoParts[] decoBaseObjParts = getList(eType);
			// Accessories are ignored here as well.
			return (null == decoBaseObjParts[iIndex].baseOnObj);
		}

		//指定したルームの差分座標を取得
		public int GetDeltaIndex_RoomDirection(GameCommon.eRoomDirection eDir)
		{
			// The direction's x component counts rows and its y component counts columns, so the
			// delta is x*roomSizeZ + y.
			return (int)(GameCommon.sc_v2DeltaVector_RoomDirection[(int)eDir].x * roomSizeZ + GameCommon.sc_v2DeltaVector_RoomDirection[(int)eDir].y);
		}

		//インデックス参照タイプをFloorに変換
		public int ConvertToFloorIndex(int iIndex, BaseType eInputIndexType)
		{
			int iRet = 0;
			// iZero is the wall column. A left-wall column c maps to floor index c*roomSizeZ
			// (column 0 of row c), and a right-wall column c maps to floor index c (row 0). With
			// height 7 and width 18, wall index 15 gives 36 and 2.
			int iZero = iIndex / roomSizeY;
			switch(eInputIndexType){
				case BaseType.LeftWall:
					iRet = iZero * this.roomSizeZ;
					break;
				case BaseType.RightWall:
					iRet = iZero;
					break;
				default:
					iRet = iIndex;
					break;
			}
			return iRet;
		}

		//指定した位置に壁があるかどうかチェック（土壁前提）
		public bool IsWallSide(int iFloorIndex, eWallType eWall)
		{
			// RightBack is row 0, LeftBack is column 0, RightFront is the last column, and
			// LeftFront compares against roomSizeZ*(roomSizeX-1).
			switch(eWall){
				case eWallType.RightBack:	return (iFloorIndex < roomSizeZ);
				case eWallType.LeftBack:	return ((iFloorIndex % roomSizeZ == 0));
				case eWallType.RightFront:	return ((iFloorIndex % roomSizeZ == roomSizeZ-1));
				case eWallType.LeftFront:	return (iFloorIndex > roomSizeZ*(roomSizeX-1));
			}
			return false;
		}

		//指定したルーム番号がdiretionの向きに隣接しているかチェック（１歩先範囲を返す）
		public bool IsNeighborDirection (GameCommon.eRoomDirection eDir, int iBaseIndex, BaseType eTargetType)
		{
			//対象インデックスのDirectionがFloorでかつ
			if(checkIndex(BaseType.Floor, iBaseIndex)){
				// The base index is tested against the floor range even when the target type is a
				// wall.
				switch(eTargetType){
					case BaseType.LeftWall:
						switch(eDir){
							case GameCommon.eRoomDirection.Back:
							case GameCommon.eRoomDirection.Right:
							case GameCommon.eRoomDirection.RightFront:
							case GameCommon.eRoomDirection.Front:
							case GameCommon.eRoomDirection.Left:
							case GameCommon.eRoomDirection.LeftBack:
								//衝突検知は斜め方向GameCommon.eRoomDirection.RightBackと、GameCommon.eRoomDirection.LeftFrontのみが対象
								return false;
						}
					break;
					case BaseType.RightWall:
						switch(eDir){
							case GameCommon.eRoomDirection.Back:
							case GameCommon.eRoomDirection.RightBack:
							case GameCommon.eRoomDirection.Right:
							case GameCommon.eRoomDirection.Front:
							case GameCommon.eRoomDirection.LeftFront:
							case GameCommon.eRoomDirection.Left:
								//衝突検知は斜め方向GameCommon.eRoomDirection.RightFrontと、GameCommon.eRoomDirection.LeftBackのみが対象
								return false;
						}
					break;
					// On a floor tile next to a wall, the three directions that point into that
					// wall are refused. A corner tile runs two of these checks.
					default:
						//土壁同士の衝突検知
						if(IsWallSide(iBaseIndex, eWallType.LeftBack)){
							switch(eDir){
								case GameCommon.eRoomDirection.Left:
								case GameCommon.eRoomDirection.LeftBack:
								case GameCommon.eRoomDirection.Back:
								//衝突検知は斜め方向GameCommon.eRoomDirection.RightFrontのみが対象
								return false;
							}
						}

						if(IsWallSide(iBaseIndex, eWallType.RightBack)){
							switch(eDir){
								case GameCommon.eRoomDirection.Back:
								case GameCommon.eRoomDirection.RightBack:
								case GameCommon.eRoomDirection.Right:
								//衝突検知は斜め方向GameCommon.eRoomDirection.LeftFrontのみが対象
								return false;
							}
						}

						if(IsWallSide(iBaseIndex, eWallType.RightFront)){
							switch(eDir){
								case GameCommon.eRoomDirection.Right:
								case GameCommon.eRoomDirection.RightFront:
								case GameCommon.eRoomDirection.Front:
								//衝突検知は斜め方向GameCommon.eRoomDirection.LeftBackのみが対象
								return false;
							}
						}

						if(IsWallSide(iBaseIndex, eWallType.LeftFront)){
							switch(eDir){
								case GameCommon.eRoomDirection.Front:
								case GameCommon.eRoomDirection.LeftFront:
								case GameCommon.eRoomDirection.Left:
								//衝突検知は斜め方向GameCommon.eRoomDirection.RightBackのみが対象
								return false;
							}
						}
					break;
				}
				// A direction that passes is accepted without checking that the destination tile
				// exists. The caller checks the result through IsEmptyAndNoCharacter.
				return true;
			}
			return false;
		}

		public void caughtTrap(int fIdx)
		{
			// Records the tile and raises the flag. In the shown code only initTrap clears the
			// flag, and lastCaughtIndex is left as it was.
			isCaughtTrap = true;
			lastCaughtIndex = fIdx;
		}

		private void initTrap()
		{
			// Three trap slots, each starting free with index -1.
			trapList = new JerryTrap[3];

			for(int i=0; i < trapList.Length; ++i){
				if(trapList[i] != null){
					continue;
				}
				trapList[i] = new JerryTrap();
			}

			isCaughtTrap = false;
		}
		
		public bool isSetTrap(int fIdx)
		{
			// Returns true as soon as a slot is found that is unset and whose index differs from
			// fIdx, and false otherwise.
			for(int i=0; i < trapList.Length; ++i){
				if(trapList[i].isSet){
					continue;
				}
				if(trapList[i].index == fIdx){
					continue;
				}

				return true;
			}
			return false;
		}

		public void setTrap(GameObject obj, int fIdx)
		{
			// Fills the first free slot. When all three slots are taken, nothing is placed.
			for(int i=0; i < trapList.Length; ++i){
				if(trapList[i].isSet){
					continue;
				}
				trapList[i].index = fIdx;
				trapList[i].pos = floorList[fIdx].gObj.transform.localPosition;
				// The trap is cloned as a child of the floor tile. Its position is recorded so
				// checkTrap can compare against it.
				trapList[i].obj = NGUITools.AddChild(floorList[fIdx].gObj, obj);
				trapList[i].obj.name = "dm_jerry_trap";

				// The clone's UISpriteAnimation is removed and a fixed sprite is set in its place.
				// It draws one depth above its tile.
				GameObject.DestroyImmediate(trapList[i].obj.GetComponent<UISpriteAnimation>());
				trapList[i].obj.GetComponent<UIWidget>().depth = floorList[fIdx].gObj.GetComponent<UIWidget>().depth + 1;

				trapList[i].obj.GetComponent<UISprite>().spriteName = "de_ch_j023_item";
				break;
			}
		}

		public void removeTrap(int fIdx)
		{
			// Frees every slot holding fIdx and destroys its object at once.
			for(int i=0; i < trapList.Length; ++i){
				if(trapList[i].index != fIdx){
					continue;
				}
				trapList[i].index = -1;
				GameObject.DestroyImmediate(trapList[i].obj);
				trapList[i].obj = null;
			}
		}

		public int checkTrap(Vector3 pos)
		{
			float dist;
			// Slots are checked in order. The first whose recorded position is within 80 units of
			// pos returns its index.
			for(int i=0; i < trapList.Length; ++i){
				dist = Vector3.Distance(pos, trapList[i].pos);
				if(dist <= 80f){
					return trapList[i].index;
				}
			}

			return -1;
		}

		public void clearTrap()
		{
			// Frees every set slot. Free slots are skipped, so their null objects are not passed
			// to DestroyImmediate.
			for(int i=0; i < trapList.Length; ++i){
				if(trapList[i].index < 0){
					continue;
				}
				trapList[i].index = -1;
				GameObject.DestroyImmediate(trapList[i].obj);
				trapList[i].obj = null;
			}
		}

		public int FindAroundEmptyFloorIndex(int iBaseIndex, BaseType eType)
		{
			// For wall types the base index itself is tried first, as a floor index.
			switch(eType){
				case BaseType.LeftWall:
				case BaseType.RightWall:
					if(IsEmptyAndNoCharacter(iBaseIndex)){
						return iBaseIndex;
					}
				break;
			}

			// Directions are visited from a random start, stepping by a value from
			// GetRandomCoprime. A step coprime with the direction count reaches every direction
			// once.
			int iPatternNum = (int)GameCommon.eRoomDirection.EnumMax;
			int iRandomStart = UnityEngine.Random.Range(0, iPatternNum);
			int iRandomCoprime = Common.GetRandomCoprime(iPatternNum);
			for(int i = 0; i < (int)GameCommon.eRoomDirection.EnumMax; ++i){
				iRandomStart = (iRandomStart + iRandomCoprime) % iPatternNum;

				// The neighbour's index is the base plus GetDeltaIndex_RoomDirection, and it is
				// accepted only if empty and free of characters. -1 means no neighbour qualified.
				if(IsNeighborDirection((GameCommon.eRoomDirection)iRandomStart, iBaseIndex, eType)){
					int iReturn = iBaseIndex + GetDeltaIndex_RoomDirection((GameCommon.eRoomDirection)iRandomStart);
					if(IsEmptyAndNoCharacter(iReturn)){
						return iReturn;
					}
				}
			}
			return -1;
		}

		//主役たちのご飯置き場所のインデックスを格納
		public void SetToMoveIndex(GameCommon.eDecoCharaMain eCharaType, int iFloorIndex)
		{
			// Created on first use with every slot set to -1.
			if(null == charaToMoveIndex){
				charaToMoveIndex = new int[(int)GameCommon.eDecoCharaMain.EnumMax];
				for(int i = 0; i < charaToMoveIndex.Length; ++i){
					charaToMoveIndex[i] = sc_iDisableDecoPartsIndex;
				}
			}

			// Each main character has one slot, and a new call overwrites it.
			charaToMoveIndex[(int)eCharaType] = iFloorIndex;
		}

		//主役たちのご飯置き場所かどうかチェック
		public bool IsAnyCharaToMove(int iFloorIndex)
		{
			if(null == charaToMoveIndex){
				return false;
			}

			// True when any character's stored tile equals iFloorIndex.
			for(int i = 0; i < charaToMoveIndex.Length; ++i){
				if(iFloorIndex == charaToMoveIndex[i]){
					return true;
				}
			}
			return false;
		}

		/// <summary>キャラクターがアクションする家具を登録する</summary>
		/// <param name="iBaseIndex">床以外の場合はGetRootIndexで告知された値を使用</param>
		public void SetActionFurniture(GameCommon.eCharaCategory eCharaCategory, int iCharaType, FurnitureObjectData scrFurnitureObject, int iFloorIndex)
		{
			// Built on first use as two rows (main and sub characters), indexed by the category's
			// int value and then the character type.
			if(null == charaActionTarget){
				charaActionTarget = new ActionTarget[][]{
					new ActionTarget[(int)GameCommon.eDecoCharaMain.EnumMax],
					new ActionTarget[(int)GameCommon.eDecoCharaSub.EnumMax]
				};

				for(int i = 0; i < charaActionTarget.Length; ++i){
					for(int j = 0; j < charaActionTarget[i].Length; ++j){
						charaActionTarget[i][j] = new ActionTarget();
					}
				}
			}

			//scrFurnitureObjectがnullだったら、無効化
			if(null == scrFurnitureObject){
				// A null furniture object resets this character's slot to the empty state.
				charaActionTarget[(int)eCharaCategory][iCharaType] = new ActionTarget();
				return;
			}

			// If the furniture's data is missing, the slot keeps its previous entry.
			DecorationData scrDecorationData = DecorationDataList.Instance.getDecorationData(scrFurnitureObject.FurnitureID);
			if(null == scrDecorationData){
				//ここに来たらバグ
				return;
			}

			//家具IDがマルチアクションOKでなかったらFurnitureObjectからFloorIndexを優先で取得
			if(false == scrDecorationData.IsEnableMultiAction(eCharaCategory, iCharaType)) {
				// When the piece does not allow several users, the index comes from the furniture
				// itself, so every user of it records the same tile.
				iFloorIndex = scrFurnitureObject.GetDecoPartsIndex(roomSizeZ);
			}

			charaActionTarget[(int)eCharaCategory][iCharaType] = new ActionTarget(
				scrFurnitureObject.UniqueID,
				iFloorIndex,
				scrDecorationData.GetActionCategory(eCharaCategory, iCharaType)
			);
		}

		/// <summary>iFloorIndexに家具があって、誰かがアクション中かどうか調べる</summary>
		public bool IsAnyoneAction_Furniture(FurnitureObjectData scrFurnitureObject, int iFloorIndex, GameCommon.eCharaCategory eCharaCategory = GameCommon.eCharaCategory.EnumMax, int iCharaType = -1)
		{
			//そもそも設定がない
			if(null == charaActionTarget){
				// With no slots recorded yet, nobody can be acting.
				return false;
			}

			//家具データが無い場合はガバガバ判定
			if(null == scrFurnitureObject){
				// A null furniture object or missing data counts as occupied.
				return true;
			}

			DecorationData scrDecorationData = DecorationDataList.Instance.getDecorationData(scrFurnitureObject.FurnitureID);
			if(null == scrDecorationData){
				//家具データがとれないケースは危険。常にTrueを返す
				return true;
			}
			// The category asked about by the caller. It is used as a filter only when it is
			// greater than 0.
			int iActionCategory = scrDecorationData.GetActionCategory(eCharaCategory, iCharaType);

			for(int i = 0; i < charaActionTarget.Length; ++i){
				for(int j = 0; j < charaActionTarget[i].Length; ++j){
					//マルチアクションじゃなかったらFurnitureObjectからFloorIndexを優先で取得
					if(false == scrDecorationData.IsEnableMultiAction((GameCommon.eCharaCategory)i, j)) {
						// Each slot is compared against the index that its own character type
						// would record, so the matching follows the same rule as
						// SetActionFurniture.
						iFloorIndex = scrFurnitureObject.GetDecoPartsIndex(roomSizeZ);
					}

					//アクションインデックスがマッチしない場合は除外
					int iCheckActionCategory = scrDecorationData.GetActionCategory((GameCommon.eCharaCategory)i, j);
					if(0 < iActionCategory && iCheckActionCategory != iActionCategory){
						continue;
					}

					//実チェック
					ActionTarget scrActionTarget = charaActionTarget[i][j];
					// All three fields must match. The switch has no effect, and any match returns
					// true.
					if(scrActionTarget.IsMatch(scrFurnitureObject.UniqueID, iFloorIndex, iCheckActionCategory)){
						switch((GameCommon.eCharaCategory)i){
							case GameCommon.eCharaCategory.Main:
								break;
							case GameCommon.eCharaCategory.Sub:
								break;
						}
						return true;
					}
				}
			}

			return false;
		}

		/// <summary>iFloorIndexに誰かがアクション中かどうか調べる</summary>
		/// <remarks>どの家具か分からないです。使用用途は空床への移動選定です。</remarks>
		public bool IsAnyoneAction_Index(int iFloorIndex)
		{
			//そもそも設定がない
			if(null == charaActionTarget){
				return false;
			}

			UserFurniture scrUserFurniture = null;
			DecorationData scrDecorationData = null;

			for(int i = 0; i < charaActionTarget.Length; ++i){
				for(int j = 0; j < charaActionTarget[i].Length; ++j){
					ActionTarget scrActionTarget = charaActionTarget[i][j];

					// A slot counts only if its recorded furniture still resolves to user
					// furniture and data.
					scrUserFurniture = UserInfo.GetFurniture(scrActionTarget.iUniqueId);
					if(null == scrUserFurniture){
						continue;
					}

					scrDecorationData = DecorationDataList.Instance.getDecorationData(scrUserFurniture.FurnitureID);
					if(null == scrDecorationData){
						continue;
					}

					//アクションインデックスがマッチしない場合は除外
					if(scrDecorationData.GetActionCategory((GameCommon.eCharaCategory)i, j) != scrActionTarget.iActionCategory){
						// A slot is skipped if its recorded category no longer matches the
						// category currently given for that character.
						continue;
					}

					//実チェック
					if(scrActionTarget.iFloorIndex == iFloorIndex){
						// Any remaining slot whose recorded tile equals iFloorIndex makes the tile
						// busy, whatever furniture is involved.
						switch((GameCommon.eCharaCategory)i){
							case GameCommon.eCharaCategory.Main:
								break;
							case GameCommon.eCharaCategory.Sub:
								break;
						}
						return true;
					}
				}
			}

			return false;
		}

		/// <summary>トラップと家具が無い床か？</summary>
		public bool IsEmptyAndNoCharacter(int iFloorIndex)
		{
			//空き床かどうかは登録直前に判定する
			return (IsEmpty(iFloorIndex, DecorationObjectData.DecoBase.BaseType.Floor)
			//ご飯入れ、モジャ布団の現在位置でないか
			&& false == IsAnyCharaToMove(iFloorIndex)
			//家具にアクションしていないか
			&& false == IsAnyoneAction_Index(iFloorIndex));
		}

		/// <summary>RightWallもしくはLeftWallのFloorIndexを得る、ゲームロジック用に使用してる記録を使うので注意</summary>
		private int GetRootIndex(int idx)
		{
			int iReturn = idx;

			// Maps a covered floor tile to its piece's anchor index. The anchor and every other
			// tile return unchanged.
			if (checkIndex (DecorationObjectData.DecoBase.BaseType.Floor, idx) && floorList[idx].baseOnObj != null && floorList[idx].subObj >= 0)
			{
				iReturn = floorList[idx].subObj;
			}

			return iReturn;
		}

		/// <summary>iIndexが指すFurnitureObjectDataを取得、対流なら引数の教えるBaseType先も見る</summary>
		public FurnitureObjectData GetFurnitureObjectData(int iIndex, BaseType eBaseType)
		{
			// Returns null for empty or out-of-range tiles before reading the piece's unique id.
			if(IsEmpty(iIndex, eBaseType)){
				return null;
			}

			DecoParts[] list = getList(eBaseType);
			int iID = list[iIndex].baseOnObj.uniqueId;
			// Scans the whole list from index 0 and returns the first tile of the same piece that
			// carries a FurnitureObjectData. Covered tiles share one DecoOnObject, so this is
			// usually the lowest such tile.
			for(int i = 0; i < list.Length; ++i){
				//空き
				if(IsEmpty(i, eBaseType)){
					continue;
				}

				//IDと一致しているか
				if(list[i].baseOnObj.uniqueId != iID){
					continue;
				}

			 	if(null != list[i].baseOnObj.FoData){
					return list[i].baseOnObj.FoData;
				}
			}

			return null;
		}

		/// <summary>
		/// One trap slot: the floor index it sits on, the position recorded when it was set, and
		/// its object.
		/// </summary>
		public class JerryTrap
		{
			public int index;
			public Vector3 pos;
			public GameObject obj;

			public JerryTrap()
			{
				index = -1;
				pos = Vector3.zero;
			}

			public bool isSet
			{
				get{
					// A slot counts as set while its index is 0 or more, and -1 marks it free.
					return (index>=0);
				}
			}
		}
	}
}

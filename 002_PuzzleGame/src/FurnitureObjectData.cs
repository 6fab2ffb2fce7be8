/*
 * Holds the placement state of one furniture object in a room: master and unique IDs, grid index,
 * placement type, rotation and footprint, plus optional slots on its top where other furniture can
 * sit. setParam must be called first, after Awake has found the collider, on-pos and cover
 * children. A parent keeps one cOnObjctData per top slot. setOnObjectData claims slots and
 * reparents the child, the child's resetOnObjectData asks the parent to release them, and a change
 * of the parent's rotation remaps every slot through updateOnObjectRot. It also manages sort
 * depths, a cover sprite, sprite and tween animations and a tutorial button.
 */
using UnityEngine;
using System.Collections.Generic;

public class FurnitureObjectData : MonoBehaviour {
	
	/**
	 * 周りの上に設置できる家具のための情報
	 */
	public class cOnObjctData {
		public GameObject collision;
		public GameObject furniture = null;
		public bool isSet = false;
		public int subObj = -1;
		
		public FurnitureObjectData FoData {
			get { 
				if(furniture == null) return null;
				return furniture.GetComponent<FurnitureObjectData>(); 
			}
		}
		
		public cOnObjctData() {
			collision = null;
			furniture = null;
			isSet = false;
			subObj = -1;
		}
	}

	// 内部変数
	private int uniqueId_;							// この家具のユニークID
	private int furnitureId_;						// 家具のID
	private int index_ = 0;							// この家具がいる、置いている部分のインデックス
	private DecorationObjectData.DecoBase.BaseType type_;
														// 配置タイプ
	private int rot_ = 0;							// 回転情報
	private cOnObjctData[] onObjectDataList_ = null;
	/// <summary>
	/// The child named furniture_st_on_pos, found lazily by getOnPosObject. onPos_ caches its
	/// starting local position so updateOnObjectCollision can mirror its x.
	/// </summary>
	private GameObject onPosObj_;
	private Vector3 onPos_;
	private GameObject[] colObjectList_ = null;
	private bool isFloorAcce_ = false;
	private Tutorial_LookingButton lookingButton_ = null;	// チュートリアル中である部分だけにつけられるスクリプト
	private UISprite coverObject_ = null;
	/// <summary>
	/// Set only while this object sits on another; isOnObject, setActive_OnPosObject and
	/// getOnObjectPos depend on it.
	/// </summary>
	private DecorationObjectData.DecoOnObject parentFurnitureData_ = null;
	/// <summary>
	/// Footprint taken from the master size_x and size_y in setParam.
	/// </summary>
	private int masterSizeX_ = 0;
	private int masterSizeZ_ = 0;
	
	/// <summary>
	/// Added to the furniture sprite depth so the cover sprite sorts above it.
	/// </summary>
	public static readonly int DEPTH_COVER_ADD = 26;
	
	public bool isOnObject{
		get {
			if( parentFurnitureData_ == null ) return false;
			return true;
		}
	}
	
	public int Rot{
		// rot_ is stored unwrapped, so for example rot_ 5 reads as 1.
		get { return rot_ % (int)FurnitureObjectData.eRotType.EnumMax; }
	}
	
	public int FurnitureID{
		get { return furnitureId_; }
	}
	
	public int UniqueID{
		get { return uniqueId_; }
	}
	
	public bool IsAcce{
		get { return isFloorAcce_; }
	}
	
	public DecorationObjectData.DecoOnObject ParentDeco{
		get { return parentFurnitureData_; }
	}
	
	/// <summary>
	/// With Rot 1 or 3 the footprint axes swap. For example, master 2x3 reads as NowSizeX 3 and
	/// NowSizeZ 2.
	/// </summary>
	public int NowSizeX{
		get {
			if( Rot == 0 || Rot == 2 ) return masterSizeX_;
			return masterSizeZ_;
		}
	}
	public int NowSizeZ{
		get {
			if( Rot == 0 || Rot == 2 ) return masterSizeZ_;
			return masterSizeX_;
		}
	}
	
	public int Index{
		get { return index_; }
		set { index_ = value; }
	}
	/// <summary>
	/// Converts this child's slot index on its parent into a room grid index, with iRoomSizeZ cells
	/// per room row. A top-level object, or one whose parent or master data can't be resolved,
	/// returns Index unchanged. Otherwise the slot index is split into a position on the parent's
	/// top area, each coordinate is scaled from the child's free range onto the parent's current
	/// footprint, and the result is stepped back from the parent's Index.
	/// </summary>
	public int GetDecoPartsIndex( int iRoomSizeZ )
	{
		if( false == this.isOnObject )
		{
			return this.Index;
		}
		
		FurnitureObjectData t_parentData = this.parentFurnitureData_.FoData;
		if( null == t_parentData )
		{
			return this.Index;
		}
		
		// マスタデータを取りだす
		DecorationData t_myData = DecorationDataList.Instance.getDecorationData( this.furnitureId_ );
		DecorationData t_parentMasterData = DecorationDataList.Instance.getDecorationData( t_parentData.furnitureId_ );
		if( t_myData == null || t_parentMasterData == null ) return Index;
		
		// 親の向きを考慮した親のサイズ
		int t_iParentSizeX = ( t_parentData.Rot == 0 || t_parentData.Rot == 2 ) ? t_parentMasterData.on_size_x : t_parentMasterData.on_size_z;
		int t_iParentSizeZ = ( t_parentData.Rot == 0 || t_parentData.Rot == 2 ) ? t_parentMasterData.on_size_z : t_parentMasterData.on_size_x;
		// 親の現在配置向きを考慮した nowSize
		int t_iParentNowSizeX = t_parentData.NowSizeX;
		int t_iParentNowSizeZ = t_parentData.NowSizeZ;
		int t_iNowSizeX = this.NowSizeX;
		int t_iNowSizeZ = this.NowSizeZ;
		
		// ?_iXLength : 親の配置可能な残りの長さ
		// ?_iZLength : 親の配置可能な残りの幅
		int t_iXLength = t_iParentSizeX - ( t_iNowSizeX - 1 );
		int t_iZLength = t_iParentSizeZ - ( t_iNowSizeZ - 1 );
		
		int t_iYPos = 0;
		int t_iXPos = 0;
		// 部品index を num番目、X位置・Z位置、部品全体index へ変換する。
		int t_iOffset = ( t_iParentSizeZ * ( t_iNowSizeX - 1 ) ) + ( t_iNowSizeZ - 1 );
		t_iXPos = ( this.Index % t_iParentSizeZ ) - ( t_iNowSizeZ - 1 );
		t_iYPos = ( this.Index - t_iOffset - t_iXPos ) / t_iParentSizeZ;
		
		int ret;
		// 引く数 部品Index = ( 切り出し率 ) × インデックス数
		int t_iDownX = ( t_iXLength > 1 ) ? Mathf.RoundToInt( (float)( t_iYPos * ( t_iParentNowSizeX - 1 ) ) / (float)( t_iXLength - 1 ) ) : 0;
		int t_iDownZ = ( t_iZLength > 1 ) ? Mathf.RoundToInt( (float)( t_iXPos * ( t_iParentNowSizeZ - 1 ) ) / (float)( t_iZLength - 1 ) ) : 0;
		
		// 実際のインデックス　＝　親のインデックス　−　切り出し率分インデックス　×　一列のインデックス数	
		ret = t_parentData.Index - ( ( t_iParentNowSizeZ - 1 - t_iDownZ ) + ( ( t_iParentNowSizeX - 1 - t_iDownX ) * iRoomSizeZ ) );
		return ret;
	}
	
	// 引数に入れたdeco_部品全体index が参照すべき index に含まれる最も近い部品の index を返す
	// 部品全体index:引数に入れたIndex
	public int GetNearestVertexIndex( int iSpecifyIndex, int iRoomSizeZ )
	{
		DecorationData t_myMasterData = DecorationDataList.Instance.getDecorationData( this.furnitureId_ );
		if( t_myMasterData == null ) return this.Index;
		
		// Index x Y Zをずらす
		int Y = ( iSpecifyIndex - this.Index ) % iRoomSizeZ;
		int X = ( iSpecifyIndex - this.Index ) / iRoomSizeZ;
		
		// ZをYと X をZにする！
		int t_iXPosInArray = 0;
		int t_iYPosInArray = 0;
		// C# division truncates toward zero. With NowSizeZ 3 the threshold is -1, so a Y of -1
		// snaps to 0 and a Y of -2 snaps to -2.
		t_iYPosInArray = Y < ( -this.NowSizeZ / 2 ) ? -( this.NowSizeZ - 1 ) : 0;
		t_iXPosInArray = X < ( -this.NowSizeX / 2 ) ? -( this.NowSizeX - 1 ) : 0;
		
		// YとXで、indexを決める！
		return this.Index + ( t_iYPosInArray + ( t_iXPosInArray * iRoomSizeZ ) );
	}
	
	public DecorationObjectData.DecoBase.BaseType Type{
		get { return type_; }
	}
	
	/// <summary>
	/// 起動
	/// </summary>
	void Awake(){
		// getOnPosObject also caches onPosObj_, so onPos_ is read only when that child exists.
		if(getOnPosObject() != null) {
			onPos_ = onPosObj_.transform.localPosition;
		}
		SearchColObject();
		
		GameObject cover = Common.GetChildObject(this.gameObject, "cover_obj");
		if(cover != null) {
			coverObject_ = cover.GetComponent<UISprite>();
		}
	}
	
	/// <summary>
	/// Gathers every descendant named furniture_col, inactive ones included. Later calls return
	/// early because the array is non-null even when it is empty.
	/// </summary>
	private void SearchColObject() {
		if(colObjectList_ != null) return;			// 既に検索済
		
		List<GameObject> temp = new List<GameObject>();
		foreach(Transform n in this.transform.GetComponentsInChildren<Transform>(true)) {
			if(!n.name.Equals("furniture_col")) continue;
			temp.Add(n.gameObject);
		}
		colObjectList_ = temp.ToArray();
	}
	
	/// <summary>
	/// 最初に必ずコールしておきましょう
	/// </summary>
	public void setParam(int index, DecorationObjectData.DecoBase.BaseType bt, int rot, int fId=-1, int uId=0){
		this.index_ = index;
		this.type_ = bt;
		this.furnitureId_ = fId;
		this.uniqueId_ = uId;
		setRot(rot);
		updateOnObjects();
		
		DecorationData data = DecorationDataList.Instance.getDecorationData(this.furnitureId_);
		if(data != null) {
			// A master category of 8 sets IsAcce, and the master size_y is stored as the Z size;
			// isFloorAcce_ is never cleared afterwards.
			if(data.category == 8) {
				isFloorAcce_ = true;
			}
			masterSizeX_ = data.size_x;
			masterSizeZ_ = data.size_y;
		}
		
		if(fId == 13) {		// キッチンにはチュートリアル中であることを明示するボタンをつけておく
			this.lookingButton_ = this.gameObject.AddComponent<Tutorial_LookingButton>();
			this.lookingButton_.SetButtonID( eTutorialButtonID.Furniture_ID9 );
		}
	}
	
	/// <summary>
	/// 向きの設定
	/// </summary>
	public void setRot(DecorationObjectData.DecoBase.BaseType bt, int rot) {
		this.type_ = bt;
		setRot(rot);
	}
	/// <summary>
	/// Each furniture_col child stays active only if its local z scale, truncated to int, matches
	/// the placement: Floor needs rot_+1, LeftWall needs 1 and RightWall needs 2. For example, rot_
	/// 1 on the floor shows the collider scaled 2 in z. Other types leave the colliders as they
	/// are. Top slots are remapped only when rot_ actually changes.
	/// </summary>
	public void setRot(int rot){
		int rot_old = this.rot_;
		this.rot_ = rot;
		
		if(colObjectList_ == null) SearchColObject();
		for(int i = 0; i < colObjectList_.Length; ++i) {
			switch(type_) {
			case DecorationObjectData.DecoBase.BaseType.Floor:						// タイプ　床
				if(this.rot_+1 == (int)colObjectList_[i].transform.localScale.z) {
					colObjectList_[i].SetActive(true);
				}
				else {
					colObjectList_[i].gameObject.SetActive(false);
				}
				break;
			case DecorationObjectData.DecoBase.BaseType.LeftWall:					// タイプ　　左壁
				if((int)colObjectList_[i].transform.localScale.z == 1) {
					colObjectList_[i].SetActive(true);
				}
				else {
					colObjectList_[i].gameObject.SetActive(false);
				}
				break;
			case DecorationObjectData.DecoBase.BaseType.RightWall:					// タイプ　右壁
				if((int)colObjectList_[i].transform.localScale.z == 2) {
					colObjectList_[i].gameObject.SetActive(true);
				}
				else
				{
					colObjectList_[i].gameObject.SetActive(false);
				}
				break;
			}
		}
		
		if(this.rot_ != rot_old) {
			updateOnObjectRot();
		}
	}
	
	/// depth 変更
	public void setDepth(int depth)
	{
		// Without a UISprite nothing changes, the cover included.
		UISprite sp = this.GetComponent<UISprite>();
		if(sp == null) return;
		
		sp.depth = depth;
		if(this.coverObject_ == null) return;		// カバー画像がない
		this.coverObject_.depth = depth + FurnitureObjectData.DEPTH_COVER_ADD;
	}
	
	///////////////////////////////////////////////////////////////
	//:
	//:　自身のコライダだけではかれないところに家具を置ける場合に使用
	//:　コライダを自身で持っている。
	//:　以下コライダと呼ぶ。
	//:
	//////////////////////////////////////////////////////////////
	/// <summary>
	/// コライダ取得
	/// </summary>
	public void setOnObjectCollision(GameObject[] onObjList){
		// Builds the slot list once from the given collision objects, and later calls are ignored.
		// The remapping on rotation keeps the same slot count.
		if(onObjectDataList_ != null) return;
		onObjectDataList_ = new cOnObjctData[onObjList.Length];
		for(int i = 0; i < onObjList.Length; ++i) {
			onObjectDataList_[i] = new cOnObjctData();
			onObjectDataList_[i].collision = onObjList[i];
		}
	}
	
	/// <summary>
	/// position 変更
	/// </summary>
	public void updateOnObjectCollision(Vector2 one_size, int retNum){
		// Assumes the furniture_st_on_pos child exists; its x is mirrored unless rot_ is exactly
		// 0. Slots are laid out in rows of retNum: each step within a row moves +x and -y, and
		// each new row moves -x and -y. For example, with retNum 2, slot 3 lands at (0, -2 *
		// one_size.y).
		if(onObjectDataList_ == null) return;
		
		onPosObj_.transform.localPosition = new Vector3((rot_ == 0 ? onPos_.x : -onPos_.x), onPos_.y, onPos_.z);
		for(int i = 0; i < onObjectDataList_.Length; ++i) {
			onObjectDataList_[i].collision.transform.localPosition = new Vector3(one_size.x * (i % retNum), -one_size.y * (i % retNum)) + new Vector3(-one_size.x, -one_size.y) * (i/retNum);
		}
	}
	
	/// <summary>
	/// collision へのindex取得
	/// </summary>
	public int getOnObjectCollisionIndex(GameObject obj){
		if(onObjectDataList_ != null) {
			for(int i = 0; i < onObjectDataList_.Length; ++i) {
				if(onObjectDataList_[i].collision.Equals(obj)) return i;
			}
		}
		// 見つからなかったとき
		return -1;
	}
	
	/// <summary>
	/// CollisionData取得
	/// </summary>
	public cOnObjctData[] OnObjectDataList{
		get{ return onObjectDataList_; }
	}
		
	public Transform getOnPosObject(){													// "furniture_st_on_pos"を探す
		if(onPosObj_ != null) return onPosObj_.transform;
		
		
		foreach(Transform n in this.transform.GetComponentsInChildren<Transform>(true)) {
			if(!n.name.Equals("furniture_st_on_pos")) continue;
			onPosObj_ = n.gameObject;
			return n;
		}
		return null;
	}
	
	/// <summary>
	/// OnPosObject をアクティブ化/非アクティブ
	/// </summary>
	public void setActive_OnPosObject(bool value)
	{
		// An object that itself sits on a parent always has its on-pos child hidden, whatever
		// value is passed.
		if( onPosObj_ == null ) return;
		
		if( parentFurnitureData_ != null )
		{
			value = false;
		}
		onPosObj_.SetActive( value );
	}
	
	/// <summary>
	/// 設置可能かどうかを確認
	/// </summary>
	/// <param name="index">自分がtrue返した場所のindex</param>
	/// <param name="id">おこうとしている家具の ファニチャーid</param>
	public bool IsPuttableOn(int index, int id, int rot) {
		if(furnitureId_ == -1) return false;
		
		DecorationData onData = DecorationDataList.Instance.getDecorationData(furnitureId_);			// 自分
		if(onData == null) return false;
		DecorationData newData = DecorationDataList.Instance.getDecorationData(id);						// おこうとしている家具
		if(newData == null) return false;
		
		int retNum = newData.size_x * newData.size_y;				// 置こうとしている家具の大きさ
		int xSize;													// マス目
		int ySize;
		int start;
		int downX;
		int downY;
		
		if( rot_ % 2 == 0 ) {
			downX = - onData.on_size_z;
			start = -1;
			xSize = onData.on_size_z;
		}
		else {
			downX = - onData.on_size_x;
			start = -1;
			xSize = onData.on_size_x;
		}
		if( rot % 2 == 0 ){
			ySize = newData.size_y;
			downY = newData.size_x;
			retNum = newData.size_y;
		}
		else {
			ySize = newData.size_x;
			downY = newData.size_y;
			retNum = newData.size_x;
		}
		
		if(xSize != 0) {
			if(index/xSize+1 < downY || index%xSize+1 < retNum) return false;	// 置こうとしているインデックスに足りない箇所がある
		}
	
		// この家具の、on_sxでのコライダ内に足りない部分がないか計算
		if(onObjectDataList_ == null) return false;
		int x;
		// Cell i lies i/ySize rows back (downX per row) and i%ySize cells back. For example, with
		// xSize 3, a 2x2 item at slot 4 checks slots 4, 3, 1 and 0.
		for(int i = 0; i < ySize * downY; ++i) {
			x = index + downX * (i/ySize) + start * (i%ySize);
			if(x < 0 || x >= onObjectDataList_.Length) return false;
			if(true == onObjectDataList_[x].isSet) return false;						// もう置いてある
		}
		
		// 十分なインデックスがあることがわかった(調査する x がそのまま index になる)
		return true;
	}
	
	/// <summary>
	/// じぶんの上に物を置かれたときに必ずコールして、データを登録する
	/// </summary>
	/// <param name="index">onobject での index</param>
	/// <param name="id">置こうとしている家具の id</param>
	/// <param name="foData">子家具の FurnitureObjectData スクリプト</param>
	/// <param name="rot">置く時の回転</param>
	/// <param name="dBase">Pointer のみ。破壊してはならない。自身が仲介GameObject構造体</param>
	/// <param name="ufData">user furniture data を引っ張り出しておく</param>
	public bool setOnObjectData(int index, int id, FurnitureObjectData foData, int rot,
		DecorationObjectData.DecoBase dBase, UserFurniture ufData) {
		
		if(furnitureId_ == -1) return false;
		DecorationData onData = DecorationDataList.Instance.getDecorationData(furnitureId_);			// 自分
		DecorationData newData = DecorationDataList.Instance.getDecorationData(id);						// おこうとしている家具
		if(newData == null) return false;
		
		int retNum = newData.size_x * newData.size_y;				// 置こうとしている家具の大きさ
		int[] checkData = new int[retNum];							// 置こうとしている箇所のチェック用
		int xSize;													// マス目
		int ySize;
		int start;
		int downX;
		int downY;
		
		/// コライダインデックスを調べる
		if( rot_ % 2 == 0 ) {
			downX = - onData.on_size_z;
			start = -1;
			xSize = onData.on_size_z;
		}
		else {
			downX = - onData.on_size_x;
			start = -1;
			xSize = onData.on_size_x;
		}
		if( rot % 2 == 0 ){
			ySize = newData.size_y;
			downY = newData.size_x;
			retNum = newData.size_y;
		}
		else {
			ySize = newData.size_x;
			downY = newData.size_y;
			retNum = newData.size_x;
		}
		
		if(xSize != 0) {
			if(index/xSize+1 < downY || index%xSize+1 < retNum) return false;	// 置こうとしているインデックスに足りない箇所がある
		}
	
		// この家具の、on_sxでのコライダ内に足りない部分がないか計算
		if(onObjectDataList_ == null) return false;
		int x;
		for(int i = 0; i < checkData.Length; ++i) {
			x = index + downX * (i/ySize) + start * (i%ySize);
			checkData[i] = x;
			if(x < 0 || x >= onObjectDataList_.Length) return false;
			if(true == onObjectDataList_[x].isSet) return false;						// もう置いてある
		}
		
		/// ここからは、判定は起こらないことを念頭に置く
		// 自分のコライダに、おこうとしている家具の情報を登録
		onObjectDataList_[index].furniture = foData.gameObject;
		foData.setOnObject_Parent(dBase.floorList[index_].baseOnObj);
		for(int i = 0; i < checkData.Length; ++i) {
			onObjectDataList_[checkData[i]].subObj = index;
			onObjectDataList_[checkData[i]].isSet = true;
		}

		// 置いた家具のほうで、自分の情報を更新
		foData.gameObject.transform.parent = this.onObjectDataList_[index].collision.transform;
		foData.gameObject.transform.localPosition = Vector3.zero;
		// FoData reads the component from the furniture just assigned, so this sets the child's
		// Index to its anchor slot.
		this.onObjectDataList_[index].FoData.Index = index;

		// 回転注意点
		dBase.rotationSetting(DecorationObjectData.DecoBase.BaseType.Floor, foData.gameObject, newData, rot);
		foData.setRot(rot);
		
		// ユーザ家具情報
		if(ufData != null) {
			ufData.ParentID = dBase.floorList[index_].baseOnObj.uniqueId;
		}

		// depth 情報更新
		onObjectDataList_[index].furniture.GetComponent<UISprite>().depth = this.gameObject.GetComponent<UISprite>().depth + index;
		
		return true;
	}
	
	//子家具の FurnitureObjectData を渡している
	public void setOnObject_Parent(DecorationObjectData.DecoOnObject parent) {
		parentFurnitureData_ = parent;
	}
	
	// 家具をDecoBase から消したときに
	public void resetOnObjectData() {
		this.parentFurnitureData_.FoData.resetOnObjectData_Parent(index_);	//親に通知
		parentFurnitureData_ = null;										// おいてある精霊とはこれで切れた
	}
	// 親家具に置かれていたオブジェクトを消されたことの通知
	public void resetOnObjectData_Parent(int idx) {
		this.onObjectDataList_[idx].furniture = null;
		this.onObjectDataList_[idx].isSet = false;
		this.onObjectDataList_[idx].subObj = -1;
		
		for(int i = 0; i < this.onObjectDataList_.Length; ++i){
			if(this.onObjectDataList_[i].subObj != idx) continue;
			this.onObjectDataList_[i].subObj = -1;
			this.onObjectDataList_[i].isSet = false;
		}
	}
	
	/// <summary>
	/// Restacks the anchored children above this sprite in slot order: the first gets depth +1, the
	/// next +2, and empty slots are skipped.
	/// </summary>
	public void updateOnObjects() {
		if(this.onObjectDataList_ == null) return;
		
		int count = 1;
		for(int i = 0; i < onObjectDataList_.Length; ++i) {
			if(this.onObjectDataList_[i].furniture == null) continue;
			this.onObjectDataList_[i].furniture.GetComponent<UISprite>().depth = this.gameObject.GetComponent<UISprite>().depth + count;
			++count;
		}
	}
	
	/// <summary>
	/// Builds a fresh list that keeps only the collision objects. Each child with Rot 0 becomes Rot
	/// 1 and is flipped horizontally, and any other Rot becomes 0 and unflipped.
	/// correctRotOnObjectPosition writes the new anchor and covered slots into the fresh list,
	/// which then replaces the old one, so old and new slot data never mix.
	/// </summary>
	private void updateOnObjectRot() {
		if(this.onObjectDataList_ == null) return;
		UISprite sp;
		cOnObjctData[] tempData = new cOnObjctData[this.onObjectDataList_.Length];
		for(int i = 0; i < tempData.Length; ++i) {
			tempData[i] = new cOnObjctData();
			tempData[i].collision = this.onObjectDataList_[i].collision;
		}
		
		for(int i = 0; i < this.onObjectDataList_.Length; ++i) {
			if(this.onObjectDataList_[i].furniture == null) continue;
			sp = this.onObjectDataList_[i].furniture.GetComponent<UISprite>();
			
			if(this.onObjectDataList_[i].FoData.Rot == 0) {
				this.onObjectDataList_[i].FoData.setRot(1);
				sp.flip = UISprite.Flip.Horizontally;
			}
			else {
				this.onObjectDataList_[i].FoData.setRot(0);
				sp.flip = UISprite.Flip.Nothing;
			}
			
			
			correctRotOnObjectPosition(i, tempData);
		}
		
		this.onObjectDataList_ = null;
		this.onObjectDataList_ = tempData;
	}
	
	/// <summary>
	/// Mirrors anchor slot num into the new orientation. Counting from the end of the list, id is
	/// split by the new row length and recombined with rows of ySize. For example, on_size 2x3
	/// turned to odd parity has 6 slots: slot 1 becomes 2, slot 2 becomes 4 and slot 5 stays 5. The
	/// covered cells are then laid out from the new anchor as setOnObjectData does.
	/// </summary>
	private void correctRotOnObjectPosition(int num, cOnObjctData[] after) {
		int id = this.onObjectDataList_.Length - 1 - num;
		if(id < 0) return;
		DecorationData myData = DecorationDataList.Instance.getDecorationData(furnitureId_);
		int xSize = myData.on_size_x;
		int ySize = myData.on_size_z;
		if(this.rot_%2 == 1) {
			xSize = myData.on_size_z;
			ySize = myData.on_size_x;
		}
		
		int xPos = id / xSize;
		int yPos = id % xSize;
		int add = ySize;
		int index = this.onObjectDataList_.Length - 1 - (yPos * add + xPos);
		
		DecorationData onNewData = DecorationDataList.Instance.getDecorationData(this.onObjectDataList_[num].FoData.FurnitureID);
		int retNum = onNewData.size_x * onNewData.size_y;
		int[] checkData = new int[retNum];
		int xSize2;
		int downY;
		int downX;
		
		/// コライダインデックスを調べる
		if( rot_ % 2 == 0 ) {
			add = - myData.on_size_z;
			downX = -1;
		}
		else {
			add = - myData.on_size_x;
			downX = -1;
		}
		if(this.onObjectDataList_[num].FoData.Rot%2 == 0) {
			xSize2 = onNewData.size_y;
		}
		else {
			xSize2 = onNewData.size_x;
		}
		
		// この家具の、on_sxでのコライダ内に足りない部分がないか計算
		int x;
		for(int i = 0; i < retNum; ++i) {
			x = index + add * (i/xSize2) + downX * (i%xSize2);
			checkData[i] = x;
		}
		
		// 引数として渡されているアレに入れおく
		for(int i = 0; i < checkData.Length; ++i) {
			after[checkData[i]].subObj = index;
			after[checkData[i]].isSet = true;
		}
		
		after[index].furniture = this.onObjectDataList_[num].furniture;
		after[index].isSet = this.onObjectDataList_[num].isSet;
		after[index].subObj = -1;

		// 置いた家具のほうで、自分の情報を更新
		after[index].furniture.transform.parent = this.onObjectDataList_[index].collision.transform;
		after[index].furniture.transform.localPosition = Vector3.zero;
		after[index].FoData.Index = index;
		
		// depth 情報更新
		after[index].furniture.GetComponent<UISprite>().depth = this.gameObject.GetComponent<UISprite>().depth + index;
	}
	
	/// <summary>
	/// cover sprite を変更する
	/// </summary>
	public void setCoverSprite(string spName, UISprite.Flip flip) {
		if(this.coverObject_ == null) return;
		this.coverObject_.spriteName = spName;
		this.coverObject_.flip = flip;
	}
	
	/// <summary>
	/// OnObjectPosition
	/// </summary>
	public Vector3 getOnObjectPos(){
		return this.getOnObjectPos(index_);
	}
	/// <summary>
	/// Sums the local position of the parent object's transform parent, the parent's on-pos child
	/// and the collision of slot idx. It returns zero when there is no parent or idx is outside the
	/// parent's slot range.
	/// </summary>
	public Vector3 getOnObjectPos(int idx){
		Vector3 ret = Vector3.zero;
		
		if(parentFurnitureData_ == null) return ret;
		if(idx >= parentFurnitureData_.FoData.OnObjectDataList.Length || idx < 0) return ret;
		
		ret = parentFurnitureData_.gObj.transform.parent.localPosition;
		ret += parentFurnitureData_.FoData.getOnPosObject().localPosition;
		ret += parentFurnitureData_.FoData.OnObjectDataList[idx].collision.transform.localPosition;
		
		return ret;
	}
	
	/// <summary>
	/// すでに誰かが乗っているか確認
	/// </summary>
	public bool alreadyOnObject() {
		if(onObjectDataList_ != null) {
			for(int i = onObjectDataList_.Length - 1; i >= 0; --i) {
				if(onObjectDataList_[i].furniture != null) return true;		// さらにもう一段、階層が続いているかも
			}
		}
		return false;
	}
	
	/// <summary>
	/// Returns the first collider that setRot left active, or null. It needs colObjectList_, which
	/// Awake builds.
	/// </summary>
	public Transform getCollisionObject() {						// 他の家具の上に乗っかることがある家具のみに必要
		for(int i = 0; i < this.colObjectList_.Length; ++i) {
			if(!colObjectList_[i].activeInHierarchy) continue;
			return colObjectList_[i].transform;
		}
		
		return null;
	}
	
	
	public Transform getBottomInfoObject() {						// 現在の家具オブジェクトの名称から探すためのものだか、
		// Unlike the collider and on-pos searches, this search and the next one skip inactive
		// children.
		foreach(Transform n in this.transform.GetComponentsInChildren<Transform>()) {
			if(!n.name.Equals("furniture_b_info")) continue;
			return n;
		}
		
		return null;
	}
	
	public Transform getTopInfoObject() {						// 現在の家具オブジェクトの名称から探すためのものだか、
		foreach(Transform n in this.transform.GetComponentsInChildren<Transform>()) {
			if(!n.name.Equals("furniture_t_info")) continue;
			return n;
		}
		
		return null;
	}
	
	/// <summary>
	/// Its count of 4 bounds Rot; the size and slot logic treats 0 and 2 alike and 1 and 3 alike.
	/// </summary>
	public enum eRotType{
		Normal = 0,					// 回転なし
		ReverseH,					// 水平方向反転
		ReverseVH,					// 垂直方向、水平方向反転
		ReverseV,					// 垂直方向回転
		
		EnumMax
	}
	
	/// <summary>
	/// ユニメーション再初期化
	/// </summary>
	public void resetAnim(){							// アニメーションのリセット
		// Enables the animation only long enough to rebuild its frames and rewind, then pauses and
		// disables it again.
		UISpriteAnimation anim = this.GetComponent<UISpriteAnimation>();
		if(anim) {
			anim.enabled = true;
			anim.RebuildSpriteList();
			anim.ResetToBeginning();
			anim.Pause();
			anim.enabled = false;
		}
	}
	
	/// <summary>
	/// ユニメーション起動
	/// </summary>
	public void playAnim(bool pause=false){							// アニメーションが合った場合に実行する
		// With pause true, playback resumes from the current frame; with false, it restarts from
		// the beginning.
		UISpriteAnimation anim = this.GetComponent<UISpriteAnimation>();
		if(anim){
			anim.enabled = true;
			anim.Play();
			if(pause == false) {
				anim.ResetToBeginning();
			}
		}
	}
	
	/// <summary>
	/// 停止
	/// </summary>
	public void pauseAnim(){							// アニメーションの停止
		UISpriteAnimation anim = this.GetComponent<UISpriteAnimation>();
		if(anim){
			anim.Pause();
		}
	}
	
	// 設置アニメーション
	public void playSetAnim(bool first) {
		// On first placement the object drops in from 2000 units above its current position over
		// 0.75 seconds, and a TweenPosition is added if missing. The start point keeps x, and its
		// z is 0. Otherwise an existing TweenScale is replayed, and nothing happens without one.
		if(first) {
			TweenPosition tpos = this.GetComponent<TweenPosition>();
			if(tpos == null) tpos = this.gameObject.AddComponent<TweenPosition>();
			tpos.duration = 0.75f;
			tpos.to = this.gameObject.transform.localPosition;
			tpos.from = new Vector3(this.gameObject.transform.localPosition.x, this.gameObject.transform.localPosition.y+2000);
			tpos.ResetToBeginning();
			tpos.PlayForward();
		}
		else {
			TweenScale tpos = this.GetComponent<TweenScale>();
			if(tpos == null) return;
			tpos.ResetToBeginning();
			tpos.PlayForward();
		}
	}
	
	// 設置アニメーションの停止
	public void stopSetAnim() {
		TweenPosition tpos = this.GetComponent<TweenPosition>();
		TweenScale tscal = this.GetComponent<TweenScale>();
		if(tpos != null) tpos.enabled = false;
		if(tscal != null) tscal.enabled = false;
	}
	
	//check tutorial
	public void DecideLookingButton() {
		// Only an object given a tutorial button in setParam reacts; for others this does nothing
		// and IsDecideOK returns false.
		if( this.lookingButton_ ) this.lookingButton_.Decide();
	}
	
	public bool IsDecideOK() {
		if( this.lookingButton_ ) return this.lookingButton_.IsDecideOK();
		return false;
	}
}

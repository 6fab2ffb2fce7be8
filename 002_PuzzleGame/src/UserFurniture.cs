/*
 * Models owned furniture and turns it into room-placement data. UserFurniture holds one owned
 * item's IDs, rotation, type, slot and parent. CreateRoomFurnitureData and
 * CreateFriendRoomFurnitureData turn a placed item into a RoomFurnitureData whose ParentFurniture
 * chain follows what it is stacked on, resolving parents through UserInfo or a supplied list.
 * UserRoomSave keeps the latest UserRoomData per room ID, each holding its list of
 * RoomFurnitureData.
 */
using System.Collections.Generic;


//---------------------------------------------------
public class UserFurniture
{
	// 一意のID。インベントリの位置順が欲しければ、データベース上のArrayIdで取ること
	private int UniqueId_;

	private int FurnitureId_;
	private int Rotation_;
	private int Type_;
	private int ArrayId_;
	private int ParentUniqueId_;

	// 若干もったいないけど、bool型はクライアント側でint型に変換するので、intとして管理する
	private int IsSet_;


	/// <summary>
	/// Copies every field of data, including its UniqueID, into a new object.
	/// </summary>
	public UserFurniture(UserFurniture data)
	{
		this.UniqueId_ = data.UniqueID;
		this.FurnitureId_ = data.FurnitureID;
		this.Rotation_ = data.Rot;
		this.Type_ = data.Type;
		this.ArrayId_ = data.ArrayID;
		this.ParentUniqueId_ = data.ParentID;
		this.IsSet = data.IsSet;
	}

	
	// 所持家具を売却したときのメモリ片付け的な意味合いでの初期化。isSetはfalseとする。
	public UserFurniture(int uId, int fId)
	{
		UniqueId_ = uId;
		FurnitureId_ = fId;
		Rotation_ = 0;
		Type_ = 0;
		// ArrayId_ becomes -1 while the other numeric fields become 0.
		ArrayId_ = -1;
		ParentUniqueId_ = 0;
		IsSet = false;
	}

	public UserFurniture(int uId, int fId, int rot, int type, int arrayId, int parentUID, bool isSet)
	{
		UniqueId_ = uId;
		FurnitureId_ = fId;
		Rotation_ = rot;
		Type_ = type;
		ArrayId_ = arrayId;
		ParentUniqueId_ = parentUID;
		IsSet = isSet;
	}
	
	public int	UniqueID 	{ get { return UniqueId_; } }
	public int	FurnitureID { get { return FurnitureId_; } set { FurnitureId_ = value; } }
	public int	Rot 		{ get { return Rotation_; } set { Rotation_ = value; } }
	public int	Type		{ get { return Type_; } set { Type_ = value; } }
	public int	ArrayID		{ get { return ArrayId_; } set { ArrayId_ = value; } }
	public int	ParentID	{ get { return ParentUniqueId_; } set { ParentUniqueId_ = value; } }
	/// <summary>
	/// Stored as 1 or 0; any positive stored value reads back as true.
	/// </summary>
	public bool	IsSet 		{ get { return (IsSet_ > 0) ? true : false; } set { IsSet_ = (value == true) ? 1 : 0; } }

	public RoomFurnitureData CreateRoomFurnitureData()
	{
		// 設置されていない場合はnullで返す

		if ( IsSet == false)	return null;

		// Only a positive parent ID other than the item's own counts as stacked; the self check
		// stops an item that names itself from recursing forever.
		if (ParentUniqueId_ > 0 &&
			ParentUniqueId_ != UniqueId_) {	// 上に積まれている家具
			UserFurniture parentUF = UserInfo.GetFurniture(ParentUniqueId_);
			// Builds the parent's data recursively: item 5 on item 3 on item 1 (ParentID 0) yields
			// 5 with parent 3 with parent 1 with parent null. If the parent is not placed, its
			// call returns null and this item keeps PlaceOnTop true with no parent.
			return new RoomFurnitureData(ArrayId_, UniqueId_, FurnitureId_, Rotation_, Type_, parentUF.CreateRoomFurnitureData(), true);
		}
		else {
			return new RoomFurnitureData(ArrayId_, UniqueId_, FurnitureId_, Rotation_, Type_, null);
		}
	}

	public RoomFurnitureData CreateFriendRoomFurnitureData(List<UserFurniture> list)
	{
		// 設置されていない場合はnullで返す
		if ( IsSet == false)	return null;

		if (ParentUniqueId_ > 0) {	// 上に積まれている家具
			UserFurniture parentUF = null;
			// The parent is looked up in list, and its own chain is built from the same list.
			for (int i = 0; i < list.Count; i++) {

				// The first list entry with a matching UniqueID wins.
				if (list[i].UniqueID == ParentUniqueId_) {
					parentUF = list[i];
					break ;
				}
			}
			return new RoomFurnitureData(ArrayId_, UniqueId_, FurnitureId_, Rotation_, Type_, parentUF.CreateFriendRoomFurnitureData(list), true);
		}
		else {
			return new RoomFurnitureData(ArrayId_, UniqueId_, FurnitureId_, Rotation_, Type_, null);
		}
	}


	/// <summary>
	/// Compares every stored field except UniqueID, so two different owned items in the same state
	/// count as equal; data must not be null.
	/// </summary>
	public bool IsEqualData(UserFurniture data)
	{
		if( data.ArrayID != ArrayId_ )	return false;
		if( data.Rot != Rotation_ )	return false;
		if( data.Type != Type_ )	return false;
		if( data.ParentID != ParentUniqueId_ )	return false;
		if( data.FurnitureID != FurnitureId_ )	return false;
		if( data.IsSet != IsSet )	return false;
		
		return true;
	}
}

//---------------------------------------------------
public class RoomFurnitureData
{
	DecorationObjectData.DecoParts	Parts_;

	DecorationObjectData.DecoBase.BaseType	Type_;
	int ArrayId_;
	bool PlaceOnTop_;
	RoomFurnitureData parentFurniture_;


	// 以下インベントリHOMEとの同期用に追加
	private int uniqueId_;
	private int furnitureId_;
	private int rotation_;

	//---------------------------------
	public RoomFurnitureData(FurnitureObjectData foData, RoomFurnitureData parentFurniture = null, bool placeOnTop = false)
	{
		Type_ = foData.Type;
		ArrayId_ = foData.Index;
		PlaceOnTop_ = placeOnTop;
		uniqueId_ = foData.UniqueID;
		furnitureId_ = foData.FurnitureID;
		rotation_ = foData.Rot;
		parentFurniture_ = parentFurniture;
	}

	/// <summary>
	/// Takes the type as int and casts it to BaseType. Its argument order (index, uId, fId) differs
	/// from the overload below (uniqueId, furnitureId, index), which is chosen when the fifth
	/// argument is a BaseType, so check which overload a call resolves to.
	/// </summary>
	public RoomFurnitureData(int index, int uId, int fId, int rot, int type, RoomFurnitureData parentFurniture = null, bool placeOnTop = false)
	{
		Type_ = (DecorationObjectData.DecoBase.BaseType)type;
		ArrayId_ = index;
		PlaceOnTop_ = placeOnTop;
		uniqueId_ = uId;
		furnitureId_ = fId;
		rotation_ = rot;
		parentFurniture_ = parentFurniture;
	}

	public RoomFurnitureData(int uniqueId, int furnitureId, int index, int rot, DecorationObjectData.DecoBase.BaseType type, RoomFurnitureData parentFurniture = null, bool placeOnTop = false)
	{
		uniqueId_ = uniqueId;
		furnitureId_ = furnitureId;
		rotation_ = rot;
		Type_ = type;
		ArrayId_ = index;
		PlaceOnTop_ = placeOnTop;
		parentFurniture_ = parentFurniture;
	}

	public DecorationObjectData.DecoParts Parts { get { return Parts_; } }
	public int UniqueID { get { return uniqueId_; } }
	public int FurnitureID { get { return furnitureId_; } }
	public int Rot { get { return rotation_; } }

	public int Index { get { return ArrayId_; } }
	public DecorationObjectData.DecoBase.BaseType Type { get { return Type_; } }
	public bool PlaceOnTop { get { return PlaceOnTop_; } }
	public RoomFurnitureData ParentFurniture { get { return parentFurniture_; } }

}

//---------------------------------------------------
public class UserRoomSave
{
	/// <summary>
	/// 最新ルームデータ
	/// </summary>
	private Dictionary<int, UserRoomData> RoomList_;
	
	/// <summary>
	/// コンストラクタ
	/// </summary>
	public UserRoomSave()
	{
		RoomList_ = new Dictionary<int, UserRoomData>();
	}

	/// <summary>
	/// ルームデータの更新
	/// </summary>
	/// <param name="id">ID</param>
	/// <param name="room">ルームデータ</param>
	public void UpdateRoomData(int id, UserRoomData room)
	{
		if(RoomList_ == null)	return ;

		// Negative IDs are ignored; an existing ID has its room replaced, and a new one is added.
		if (id < 0) {
			return ;
		}

		if( !RoomList_.ContainsKey(id) )
		{
			RoomList_.Add(id, room);
		}
		else
		{
			RoomList_[id] = room;
		}
	}
	
	//------------------------------------------
	// アクセス
	//------------------------------------------
	public Dictionary<int, UserRoomData> RoomList { get { return RoomList_; } }
	
	//------------------------------------------
	// 内部クラス
	//------------------------------------------
	public class UserRoomData
	{
		private List<RoomFurnitureData> FurnitureList_;	// 配置している家具リスト
		private int grade;	// 総合評価
		private int ver;		// バージョン
		
		public UserRoomData()
		{
			// FurnitureList stays null until assigned, so readers must check it.
			FurnitureList_	= null;
		}
		
		//------------------------------------------
		// アクセス
		//------------------------------------------
		public List<RoomFurnitureData> FurnitureList	{ get { return FurnitureList_; } set { FurnitureList_ = value; } }
		public int Ver		{ get { return ver; } set { ver = value; } }
		public int Grade	{ get { return grade; } set { grade = value; } }
	}
}

/*
 * Keeps the client's copies of the friend screens' user lists and the per-user record they hold.
 * SetList clears one static list per category and refills it from a server friend response through
 * copyList, which turns each entry into a Data object. GetUserData then finds a user by id, either
 * in one list or, for eNone, across several lists in a fixed order. MoveRoomData is one shared
 * record that SetMoveRoomData overwrites before a room visit. SetDoorSprite turns a door
 * decoration id into an atlas and sprite name for an NGUI sprite.
 */
using UnityEngine;

using System;
using System.Collections.Generic;
using System.Linq;

public class FriendData
{
	// フレンドデータ
	public class Data
	{
		/// <summary>
		/// A null Facebook id or name becomes an empty string, so isSNS can compare with
		/// string.Empty; name is reset to empty and door and accessory to 1, overriding the field
		/// initialisers.
		/// </summary>
		public Data(long _user_id, int _status, string _fbId, string _fbName)
		{
			user_id = _user_id;
			status = (eFriendStatus)_status;
			rank = 1;
			name = string.Empty;
			nameFB_ = _fbName == null ? string.Empty : _fbName;
			idFB_ = _fbId == null ? string.Empty : _fbId;

			door = 1;
			accessory = 1;
			clap = false;
			room_id = 0;
			isTodayApplause = false;
			// Empties the list created by the field initialiser, which runs before this
			// constructor body.
			ClearPickel();
		}

		/// <summary>
		/// The pickel list is copied into a new List, so adding or removing entries on the copy
		/// leaves the original's list untouched, although both lists share the same entry objects.
		/// </summary>
		public Data Copy()
		{
			var newData = new Data(user_id, (int)status, idFB_, nameFB_);
			newData.name = name;
			newData.rank = rank;
			newData.door = door;
			newData.accessory = accessory;
			newData.clap = clap;
			newData.comment = comment;
			newData.lastLogin = lastLogin;
			newData.room_id = room_id;
			newData.isTodayApplause = isTodayApplause;
			newData.isTodayGift = isTodayGift;
			newData.clapTime = clapTime;
			newData.pickelList =new List<apiData_UserPickel>(pickelList);
			return newData;
		}

		/// <summary>
		/// Reads go through getFBName and may return placeholder text, while writes store the raw
		/// value.
		/// </summary>
		public string nameFB
		{
			get { return getFBName(); }
			set { nameFB_ = value; }
		}

		/// <summary>
		/// True when a Facebook id is set; an empty id means the user has no linked account.
		/// </summary>
		public bool isSNS
		{
			get
			{
				return idFB_ == string.Empty ? false : true;
			}
		}

        public void SetStatus(int _status)
        {
            status = (eFriendStatus)_status;
        }

        /// <summary>
        /// Example: idFB_ "" gives "NO SNS"; idFB_ set but nameFB_ "" gives "FB Name"; otherwise
        /// the stored name is returned.
        /// </summary>
        private string getFBName()
		{
			if (!isSNS)
			{
				return "NO SNS";
			}

			if (string.IsNullOrEmpty(nameFB_))
			{
				return "FB Name";
			}
			return nameFB_;
		}

		/// <summary>
		/// Keeps the caller's list by reference instead of copying it, so a later ClearPickel
		/// empties that caller's list too; a null argument leaves the current list in place.
		/// </summary>
		public void AddPickel(List<apiData_UserPickel> clsPickelList)
		{
			if (null == clsPickelList)
			{ return; }

			pickelList = clsPickelList;   
		}
		public List<apiData_UserPickel> GetPickelList()
		{
			return pickelList;
		}
		public void ClearPickel()
		{
			pickelList.Clear();
		}

		/// <summary>
		/// Counts both FRIEND and FRI_APPL as friends, through the static IsFriend.
		/// </summary>
		public bool IsFriend()
		{
			return FriendData.IsFriend(status);
		}

		public long user_id = 1;            // ユーザーID
		public eFriendStatus status;		// ステータス
		public string name = string.Empty;  // ユーザー名
		public string nameFB_ = "FB_NAME";  // FB名
		public int rank = 1;                // ランク
        public string comment = "よろしくお願いします！";  // ユーザーメッセージ
		public DateTime lastLogin = DateTime.Now;       // 最終アクセス時間
		public string idFB_ = string.Empty;             // FB ID
		public int door;                                // ドアID
		public int accessory;                           // アクセサリーID
		public bool clap;				                // 拍手フラグ
		public int room_id;				                // 部屋ID
		public bool isTodayApplause;                    // 本日拍手送信済み
		public bool isTodayGift;                        // 本日拍手お礼済み
		private List<apiData_UserPickel> pickelList = new List<apiData_UserPickel>();
		public DateTime clapTime = DateTime.MinValue;   // 拍手した日時
		public int ServerRoomGrade;                     // サーバー上の部屋のグレード
		public int RoomGrade;                           // 部屋のグレード
		public int RoomID;                              // 部屋のID
		/// <summary>
		/// Stays null until AddFurniture runs; ConvertRoomFurniture, getFurnitureList and
		/// getFurniture read it without a null check, so they need AddFurniture first, while
		/// ClearFurniture accepts null.
		/// </summary>
		private List<UserFurniture> FurnitureList_;		// 家具リスト
		
		/// <summary>
		/// Each furniture item builds its own room entry and receives the whole list as context;
		/// items that return null are dropped, so the array can be shorter than the list.
		/// </summary>
		public RoomFurnitureData[] ConvertRoomFurniture()
		{
			var clsList = new List<RoomFurnitureData>();
			foreach (var clsFurn in FurnitureList_)
			{
				var clsRoomFurn = clsFurn.CreateFriendRoomFurnitureData( FurnitureList_);
				if (null == clsRoomFurn)
				{ continue; }
				clsList.Add(clsRoomFurn);
			}

			return clsList.ToArray();

		}
		public void AddFurniture(int uId, int fId, int rot, int type, int arrayId, int parentUID, bool isSet)
		{
			if (null == FurnitureList_)
			{ FurnitureList_ = new List<UserFurniture>(); }

			FurnitureList_.Add(new UserFurniture(uId, fId, rot, type, arrayId, parentUID, isSet));

		}

		/// <summary>
		/// Callers get a read-only wrapper, so they cannot add or remove items, but later
		/// AddFurniture calls show through it.
		/// </summary>
		public IList<UserFurniture> getFurnitureList()
		{
			return FurnitureList_.AsReadOnly();
		}

		/// <summary>
		/// Linear search by UniqueID that returns the first match, or null when none matches.
		/// </summary>
		public UserFurniture getFurniture(int uId)
		{
			for (int i = 0; i < FurnitureList_.Count; i++)
			{
				if (FurnitureList_[i].UniqueID == uId)
				{ return FurnitureList_[i]; }
			}
			return null;
		}

		public void ClearFurniture()
		{
			if (null == FurnitureList_)
			{ return; }
			FurnitureList_.Clear();
		}
	}

	//------------------------------
	// フレンド部屋系
	// フレンド部屋から戻った際の種別
	public enum eExitRoom
	{
		NONE,
		FRIEND,
		RANDOM,
	}

	public static List<FriendData.Data> randomList_ = new List<FriendData.Data>();					// ランダム用
	public static List<FriendData.Data> friendDoorList_ = new List<FriendData.Data>();              // フレンドドア用
	public static List<FriendData.Data> friendList_ = new List<FriendData.Data>();                  // 友人
	public static List<FriendData.Data> requestList_ = new List<FriendData.Data>();     // 申請中
	public static List<FriendData.Data> agreementList_ = new List<FriendData.Data>();  // 申請が来てる
	public static List<FriendData.Data> clapList_ = new List<FriendData.Data>();        // 拍手された
	public static List<FriendData.Data> facebookList_ = new List<FriendData.Data>();    // あなたのフェイスブック

	/// <summary>
	/// Shared record reused for every room visit; SetMoveRoomData overwrites its fields in place,
	/// so anyone holding this reference sees the new user.
	/// </summary>
	public static FriendData.Data MoveRoomData = new FriendData.Data(0, 0, string.Empty,string.Empty);

	/// <summary>
	/// Only the listed fields are written; comment, lastLogin, pickels, furniture and the other
	/// fields keep whatever the previous visit left. _door defaults to 0 here, while the
	/// constructor sets door to 1.
	/// </summary>
	public static void SetMoveRoomData(long _id, string _name, string _fbId, string _fbName, int _rank, int _room_id, eFriendStatus _status, int _accessory = 1, bool _clap = false, bool _isTodayApplause = false, int _door = 0)
	{
		MoveRoomData.user_id = _id;
		MoveRoomData.name = _name;
		MoveRoomData.idFB_ = _fbId;
		// Goes through the nameFB setter, which stores the value unchanged.
		MoveRoomData.nameFB = _fbName;
		MoveRoomData.rank = _rank;
		MoveRoomData.room_id = _room_id;
		MoveRoomData.status = _status;
		MoveRoomData.accessory = _accessory;
		MoveRoomData.clap = _clap;
		MoveRoomData.door = _door;
		MoveRoomData.isTodayApplause = _isTodayApplause;
	}

	// フレンド一覧をここに格納
	public enum eType
	{
		eRandom,		// ランダム
		eFriendDoor,	// フレンドドア
		eFriendList,    // フレンドリスト
		eRequest,       // 申請中
		eAgreement,     // 申請が来てる
		eClap,          // 拍手してくれた
		eFacebook,      // Facebook一覧
        eNone,
	}

	/// <summary>
	/// Each case clears its list before copyList appends to it; copyList indexes the new entries
	/// from 0, so it relies on the list being empty. eNone changes no list.
	/// </summary>
	public static void SetList(CAPIData_Friend list, eType type)
	{
		switch (type)
		{
			case eType.eRandom:
				randomList_.Clear();
				copyList(list,randomList_);
				break;
			case eType.eFriendDoor:
				friendDoorList_.Clear();
				copyList(list, friendDoorList_);
				break;
			case eType.eFriendList:
				friendList_.Clear();
				copyList(list, friendList_);
				break;
			case eType.eRequest:
				requestList_.Clear();
				copyList(list, requestList_);
				break;
			case eType.eAgreement:
				agreementList_.Clear();
				copyList(list, agreementList_);
				break;
			case eType.eClap:
				clapList_.Clear();
				copyList(list, clapList_);
				break;
			case eType.eFacebook:
				facebookList_.Clear();
				copyList(list, facebookList_);
				break;
		}
	}

	/// <summary>
	/// A null response or a null inner list leaves use_list as it is.
	/// </summary>
	private static void copyList(CAPIData_Friend list,List<Data> use_list)
	{
		if (list != null)
		{
			if (list.list != null)
			{ 
				int len = list.list.Count;
				for (int i = 0; i < len; i++)
				{
					// The use_list[i] lines below refer to the entry just added only because
					// SetList cleared the list before this call.
					use_list.Add(new FriendData.Data((long)list.list [i].friend_id, list.list [i].status, list.list [i].facebook_id, list.list [i].facebook_name));
					use_list[i].name = list.list [i].name;
					use_list[i].comment = list.list[i].message;
					use_list[i].rank = list.list [i].rank;
					use_list[i].room_id = list.list [i].room_id;

					use_list[i].idFB_ = list.list [i].facebook_id;
					use_list[i].nameFB_ = list.list[i].facebook_name;

                    use_list[i].door = list.list[i].door_id;
					// Parsed with the invariant culture so the result does not depend on the
					// device locale; a string DateTime.Parse cannot read throws FormatException
					// and stops the fill partway through.
					use_list [i].lastLogin = DateTime.Parse(list.list [i].last_login, System.Globalization.CultureInfo.InvariantCulture);
					// The server sends these flags as integers; any value above 0 counts as true.
					use_list [i].isTodayApplause = (list.list [i].is_today_applause > 0);
					use_list [i].isTodayGift = (list.list [i].is_today_gift > 0);
					// The entry's current clapTime, DateTime.MinValue from the field initialiser,
					// is passed as the second argument to Common.ConvertToDateTime.
					use_list[i].clapTime = Common.ConvertToDateTime(list.list[i].applause_time,use_list[i].clapTime);
					
					use_list [i].AddPickel (list.list [i].used_pickel);
				}
			} 
		}
	}

	/// <summary>
	/// Only eFriendList is handled; the object is added by reference, and only when no entry with
	/// the same user_id exists, which is the case where isOverlapping stays true.
	/// </summary>
	public static void AddList(Data addInfo, eType type)
	{
		if (type == eType.eFriendList)
		{
			bool isOverlapping = true;
			for (int i = 0; i < FriendData.friendList_.Count; i++)
			{
				if (FriendData.friendList_[i].user_id == addInfo.user_id)
				{
					isOverlapping = false;
					break;
				}
			}

			if (isOverlapping) {
				FriendData.friendList_.Add (addInfo);
			}
		}
	}

	/// <summary>
	/// Returns null when no searched list holds the id; if a list holds duplicates, the first match
	/// wins.
	/// </summary>
	public static Data GetUserData(long userId, eType type)
	{
		Data result = null;

		switch (type)
		{
			case eType.eRandom:
				result = randomList_.FirstOrDefault(x => x.user_id == userId);
				break;
			case eType.eFriendDoor:
				result = friendDoorList_.FirstOrDefault(x => x.user_id == userId);
				break;
			case eType.eFriendList:
				result = friendList_.FirstOrDefault(x => x.user_id == userId);
				break;
			case eType.eRequest:
				result = requestList_.FirstOrDefault(x => x.user_id == userId);
				break;
			case eType.eAgreement:
				result = agreementList_.FirstOrDefault(x => x.user_id == userId);
				break;
			case eType.eClap:
				result = clapList_.FirstOrDefault(x => x.user_id == userId);
				break;
			case eType.eFacebook:
				result = facebookList_.FirstOrDefault(x => x.user_id == userId);
				break;
			// Searches the random, friend door, request, agreement, clap and Facebook lists in
			// that order and stops at the first hit.
			case eType.eNone:
				if (result == null)
					result = randomList_.FirstOrDefault(x => x.user_id == userId);
				if (result == null)
					result = friendDoorList_.FirstOrDefault(x => x.user_id == userId);
				if (result == null)
					result = requestList_.FirstOrDefault(x => x.user_id == userId);
				if (result == null)
					result = agreementList_.FirstOrDefault(x => x.user_id == userId);
				if (result == null)
					result = clapList_.FirstOrDefault(x => x.user_id == userId);
				if (result == null)
					result = facebookList_.FirstOrDefault(x => x.user_id == userId);
				break;
		}

		return result;
	}

    /// <summary>
    /// Example: atlas_name "a/b" gives the asset key "deco_atlas_a" and the load path
    /// "decoration/deco_interior/a/b"; without a slash, Split returns the whole name. If the prefab
    /// fails to load, the sprite keeps its old atlas but still gets the new sprite name.
    /// </summary>
    public static void SetDoorSprite(UISprite sprite, int id)
    {
        DecorationData deco_data = DecorationDataList.Instance.getDecorationData(id);
        string atlas_path = "deco_atlas_" + deco_data.atlas_name.Split('/')[0];
        string loadPath = "decoration/deco_interior/" + deco_data.atlas_name;
        GameObject prefab = Common.resourceLoad_Asset(atlas_path, loadPath);

        if (null != prefab)
        {
            sprite.atlas = prefab.GetComponent<UIAtlas>();
        }
        sprite.spriteName = deco_data.furniture_name;
    }

	/// <summary>
	/// Example: FRIEND or FRI_APPL give true; APPLY, RECEIVE and every other status give false.
	/// </summary>
	public static bool IsFriend(eFriendStatus eStatus)
	{
		switch (eStatus)
		{
			case eFriendStatus.FRIEND:
			case eFriendStatus.FRI_APPL:
				return true;
			default:
				return false;
		}
	}

	// ステータス一覧
	public enum eFriendStatus
	{
		NONE,
		APPLY,		// フレンド申請中
		FRIEND,		// フレンド
		BLOCK,		// ブロック中（非使用）
		RECEIVE,	// フレンド申請を受けている
		APPLAUSE,	// 拍手送信
		FRI_APPL,	// フレンド申請中（相手からも申請している）
	}
}

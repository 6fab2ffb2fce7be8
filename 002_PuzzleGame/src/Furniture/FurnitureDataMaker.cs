/*
 * Builds the view data for the furniture screens from the decoration master list
 * (DecorationDataList) and the user's state (UserInfo). It creates and removes the catalog UI
 * object, turns decorations into filtered FurnitureData lists, and groups them into display rows.
 * It also builds the material list and groups materials per world, answers cost, sell and
 * ownership-limit checks, and updates owned and placed counts. The instance predicates
 * (IsCategoryId, IsMat*) compare against the shared findId_ field, so callers set FindId or
 * findId_ before each List.FindAll. CreateGroupMaterial relies on that order throughout.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Furniture
{
	/// <summary>
	/// 家具データメーカー :
	/// 家具データ作成[CreateFurnitureData] /
	/// 家具グループデータ作成[CreateFurnitureGroup] /
	/// おへやコピー[CreateRoom] /
	/// 素材データ作成[CreateMaterialData]
	/// 素材グループデータ作成[CreateGroupMaterial] /
	/// カタログUI作成[CreateCatalog] /
	/// カタログUI削除[RemoveCatalog]
	/// </summary>
	public class FurnitureDataMaker
	{
		/// <summary>
		/// インスタンス
		/// </summary>
		private static FurnitureDataMaker instance_ = null;

		/// <summary>
		/// カタログUIGameObject
		/// </summary>
		private GameObject catalogUI_ = null;

		/// <summary>
		/// インスタンス
		/// </summary>
		public static FurnitureDataMaker Instance
		{
			// Lazily creates the single shared instance on first access.
			get
			{
				if (instance_ == null)
				{
					instance_ = new FurnitureDataMaker();
				}
				return instance_;
			}
		}

		#region Component

		/// <summary>
		/// カタログUI
		/// </summary>
		public GameObject catalogUI
		{
			get { return catalogUI_; }
		}

		/// <summary>
		/// 基盤
		/// </summary>
		private DecorationObjectData.DecoBase decoBase_ = null;

		/// <summary>
		/// 基盤
		/// </summary>
		public DecorationObjectData.DecoBase decoBase
		{
			get { return decoBase_; }
			set { decoBase_ = value; }
		}

		#endregion

		/// <summary>
		/// カタログUI削除
		/// </summary>
		public void RemoveCatalog()
		{
			// Uses Unity's overloaded bool test, so an object that was already destroyed counts as
			// absent.
			if (catalogUI)
			{
				// The object is detached and renamed before Destroy because Unity destroys at the
				// end of the frame. Until then, the name scan in CreateCatalog would still see a
				// "catalog_ui" under the parent and refuse to create a new one.
				catalogUI.transform.parent = null;
				catalogUI.transform.name = "destroy_catalog";
				Object.Destroy(catalogUI);
				catalogUI_ = null;
			}
			// Cleared even when no catalog existed, because the DecoBase built by CreateCatalogAll
			// belongs to that catalog.
			decoBase_ = null;
		}
		/// <summary>
		/// カタログUI生成
		/// </summary>
		/// <param name="parent">Parent.</param>
		/// <param name="objectCheck">オブジェクトチェック.</param>
		public GameObject CreateCatalog(GameObject parent, bool objectCheck = false)
		{
			if (!parent)
			{
				return null;
			}

			// With objectCheck, the scan includes inactive children. An existing "catalog_ui"
			// anywhere below the parent makes this return null and leaves catalogUI_ unchanged.
			if (objectCheck)
			{
				foreach (Transform child in parent.GetComponentsInChildren<Transform>(true))
				{
					if (child.name.Equals("catalog_ui"))
					{
						return null;
					}
				}
			}

			// The loaded prefab is instantiated into a temporary copy. NGUITools.AddChild then
			// clones that copy under the parent, and the temporary copy is destroyed.
			GameObject prefab = Object.Instantiate(Common.resourceLoad("decoration/catalog_ui")) as GameObject;
			GameObject retUI = NGUITools.AddChild(parent, prefab);
			Object.Destroy(prefab);
			
			if (retUI)
			{
				// The fixed name is what the objectCheck scan and RemoveCatalog's rename rely on.
				retUI.name = "catalog_ui";
				retUI.transform.localScale = Vector3.one;
				retUI.transform.localPosition = Vector3.zero;
			}

			catalogUI_ = retUI;
			return retUI;
		}

		/// <summary>
		/// カタログUI生成 room_script.CatalogAllCreat から作成場所変更
		/// </summary>
		public bool CreateCatalogAll(GameObject parent, bool enable)
		{
			DecorationObjectData.DecoBase decoBase = null;
			
			// Returns false both for a null parent and for a parent that already holds a catalog,
			// since objectCheck is true. This means a second call never rebuilds the DecoBase.
			GameObject catalogObj = CreateCatalog(parent, true);
			if (!catalogObj)
			{
				return false;
			}

			GameObject floorRoot = null;
			GameObject leftwallRoot = null;
			GameObject rightwallRoot = null;
			// Each matching name overwrites the previous match, so the last one found wins. A root
			// that is not found stays null and is passed to DecoBase as null.
			foreach (Transform child in parent.GetComponentsInChildren<Transform>(true))
			{
				if (child.name.Equals("f_set_dm_floor_parts"))
				{
					floorRoot = child.gameObject;
				}
				if (child.name.Equals("f_set_dm_lw_parts"))
				{
					leftwallRoot = child.gameObject;
				}
				if (child.name.Equals("f_set_dm_rw_parts"))
				{
					rightwallRoot = child.gameObject;
				}
			}
			decoBase = new DecorationObjectData.DecoBase(floorRoot, leftwallRoot, rightwallRoot, 18, 12, 12, 7, 8, false);

			decoBase.setDefaultTile_Catalog();
			catalogObj.SetActive(enable);	//カタログは非アクティブ時に生成されているので、あとで有効化する
			// Stored only after the default tiles are set, so decoBase never exposes a
			// half-initialised base.
			decoBase_ = decoBase;
			return true;
		}

		/// <summary>
		/// 家具リスト作成
		/// </summary>
		/// <returns>The furniture data.</returns>
		/// <param name="mode">Mode.</param>
		/// <param name="eventId">Event identifier.</param>
		public List<FurnitureData> CreateFurnitureData(int mode,int eventId = 0)
		{
			// Dictionary value order decides the order of the returned list and of listIndex.
			Dictionary<int,DecorationData> decorationDicList = DecorationDataList.Instance.getDecorationDataList_() ;
			List<FurnitureData> retDataList = new List<FurnitureData>();
			FurnitureData data;
			int listIndex = 0;

			//## エピソード条件があるイベント家具を非表示にする イベントIDを指定します。
			EventInfo endTerminalEventInfo = EventListMng.GetEventInfo(eventId, true);
			// Mode selects the filter. Mode 3 keeps only unlocked decorations of the world, world
			// type and event being played. Modes 4 and 5 require the event info, and with eventId
			// > 0 keep only unlocked furniture of that event. Mode 1 keeps unlocked, non-event
			// furniture whose world is 1000 or an unlocked world, and drops kids items until tool
			// rank 4. Any other mode keeps every decoration.
			foreach(var decoData in decorationDicList.Values)
			{
				if(mode == 3)//## エピソード & キッドワールド
				{
					if(decoData.world != UserInfo.PlayWorld || 	//## 大人
					   decoData.w_type != UserInfo.PlayWorldType	|| //## キッズ
					   decoData.w_event != UserInfo.PlayEvent )		//## イベント
						continue;

					if(IsLockFurniture(decoData))
						continue;
				}

				if(mode == 5 || mode == 4)//## イベント
				{
					// With no event info, modes 4 and 5 return an empty list. With eventId 0 and
					// event info present, nothing more is filtered.
					if(endTerminalEventInfo == null)
						continue;

					if(eventId > 0) 
					{
						//## 不正対策でイベントIDが付いていない家具の場合は表示しない。
						if(!endTerminalEventInfo.IsEventFurniture(decoData.id))
							continue;

						//## 解除条件を満たしていないイベント家具は作成しない
						if(IsLockFurniture_Event(decoData,endTerminalEventInfo))
							continue;
					}
				}

				if(mode == 1)//## おへや
				{
					if(decoData.world != 1000 && 
						(
							UserInfo.GetWorldInfo(decoData.world,decoData.w_type,decoData.w_event) == null 
							|| !UserInfo.GetWorldInfo(decoData.world,decoData.w_type,decoData.w_event).IsUnlock
						)
					)
						continue;

					//## イベント専用の家具は作成しない
					if(decoData.event_id > 0 )
						continue;

					if(IsLockFurniture(decoData))
						continue;

					//## キッドツールを解除していない場合はキッズアイテムを作成しない。
					if(UserInfo.UnlockToolRank < 4 && decoData.w_type == WorldInfo.eWorldType.Kids)
						continue;
				}

				data = new FurnitureData();
				// listIndex counts only entries that passed the filter, so it equals the entry's
				// position in retDataList.
				data.listIndex = listIndex++;		//## 必ずdata.furnitureId の上位にいないと 正しく動作しない!
				retDataList.Add(data);
				
				data.furnitureId = decoData.id;
				data.eventId = decoData.event_id;	//## 配置可能なイベント家具かどうか
				data.worldId = decoData.world;
				data.w_type = decoData.w_type;
				data.w_event = decoData.w_event;
				data.sellPrice = decoData.sell;
				data.rarityId = decoData.rera - 1;	//## 家具レアリティ = 床という意味で[0]スタート
				data.name = decoData.GetFurnitureName();
				data.num = decoData.count;
				// Clamped at zero. For example, count 3 with set_count 1 gives 2, while count 1
				// with set_count 2 gives 0 rather than -1.
				data.remNum = decoData.count - decoData.set_count > 0 ? decoData.count - decoData.set_count : 0;	//## 配置可能数 1/1 
				data.setCount = decoData.set_count;
				// The offset maps the master category onto eButtonIdCategory values. For example,
				// category 5 becomes 11005 for the switch below.
				data.categoryId = decoData.category + 11000;
				data.sizeX = decoData.size_x;
				data.sizeY = decoData.size_y;
				data.costGold = decoData.moneycost;
				data.starNum = decoData.unlockLevel;
				data.spStarNum = decoData.unlockSpStar;

				// isNew starts true only in modes 1 and 4. Any id listed in UnsetNewFurniture is
				// then forced back to false, whatever the mode.
				if(mode == 1 || mode== 4)//## UIから生成した時だけ
				{
					data.isNew = true;
				}

				if(UserInfo.UnsetNewFurniture.ContainsKey(data.furnitureId))
				{
					data.isNew = false;
				}

				int setting = decoData.count - decoData.set_count;
				// Marks the entry as having nothing left to place. This uses the same difference
				// as remNum.
				if(setting <= 0)
				{
					data.isSetting = true;
				}
				
				// settingType 0 marks categories whose placement count is limited and 1 marks
				// unlimited ones. A categoryId with no case keeps FurnitureData's default.
				switch ((eButtonIdCategory)data.categoryId)
				{
				//## チェア 配置数制限あり
				case eButtonIdCategory.CATEGORY_TYPE1:
					data.settingType = 0;
					break;
				case eButtonIdCategory.CATEGORY_TYPE2:	//## テーブル 配置数制限あり
					data.settingType = 0;
					break;
				case eButtonIdCategory.CATEGORY_TYPE3:	//## チャブダイ 配置数制限あり
					data.settingType = 0;
					break;
				case eButtonIdCategory.CATEGORY_TYPE4:	//## ステージ 配置数制限あり
					data.settingType = 0;
					break;
				case eButtonIdCategory.CATEGORY_TYPE5:		//## ベット 配置数制限あり
					data.settingType = 0;
					break;
				case eButtonIdCategory.CATEGORY_TYPE6:		//## フロア　配置数制限なし
					data.settingType = 1;
					break;
				case eButtonIdCategory.CATEGORY_TYPE7:		//## ウォールキーラー　配置数制限なし
					data.settingType = 1;
					break;
				case eButtonIdCategory.CATEGORY_TYPE8:		//## ペット　配置数制限あり
					data.settingType = 0;
					break;
				case eButtonIdCategory.CATEGORY_TYPE9:		//## ぬいぐるみ　配置数制限あり
					data.settingType = 0;
					break;
				case eButtonIdCategory.CATEGORY_TYPE10:	//## ラック　配置数制限あり
					data.settingType = 0;
					break;
				case eButtonIdCategory.CATEGORY_TYPE11:	//## 机周り　配置数制限あり
					data.settingType = 0;
					break;
				case eButtonIdCategory.CATEGORY_TYPE12:	//## 本棚　配置数制限あり
					data.settingType = 0;
					break;
				case eButtonIdCategory.CATEGORY_TYPE13:	//## モニュメント　配置数制限あり
					data.settingType = 0;
					break;
				case eButtonIdCategory.CATEGORY_TYPE14:	//## コンテンツ　配置数制限あり
					data.settingType = 0;
					break;
				case eButtonIdCategory.CATEGORY_TYPE15:	//## その他　配置数制限なし
					data.settingType = 1;
					break;
				case eButtonIdCategory.CATEGORY_TYPE16:	//## カーテン　配置数制限あり
					data.settingType = 0;
					break;
				case eButtonIdCategory.CATEGORY_TYPE17:	//## 壁紙　配置数制限なし
					data.settingType = 1;
					break;
				case eButtonIdCategory.CATEGORY_TYPE18:	//## 床置き　配置数制限あり
					data.settingType = 0;
					break;
				case eButtonIdCategory.CATEGORY_TYPE19:	//## OF壁掛け_ 配置数制限あり
					data.settingType = 0;
					break;
				//OF画面で使うカテゴリ
				case eButtonIdCategory.CATEGORY_TYPE20:	//## リビングボード　配置数制限あり
					data.settingType = 0;
					break;
				case eButtonIdCategory.CATEGORY_TYPE21:		//## ソファ　配置数制限あり＠秋家具
					data.settingType = 0;
					break;
				}
			}
			return retDataList;
		}

		/// <summary>
		/// 家具がロックされているか
		/// </summary>
		private bool IsLockFurniture(DecorationData dd)
		{
			// Wraps DecorationData.IsUnlock so the list filters read as lock checks.
			return !dd.IsUnlock();
		}

		/// <summary>
		/// イベント家具がロックされているか
		/// </summary>
		private bool IsLockFurniture_Event(DecorationData dd, EventInfo eventInfo)
		{
			// A missing event counts as locked. Otherwise the event furniture follows the ordinary
			// unlock rule.
			if(eventInfo == null)
				return true;

			return IsLockFurniture(dd);
		}

		/// <summary>
		/// 次のデータがあるか
		/// </summary>
		private bool isFurnitureDataNext(List<FurnitureData> dataList, int index, int next = 1)
		{
			if(dataList == null)
				return false;

			// Checks that position index + next still lies inside the list. For example, index 3
			// with next 1 on a 4-item list gives false.
			if(index + next >= dataList.Count)
				return false;

			return true;
		}

		/// <summary>
		/// 家具設定数アップデート
		/// </summary>
		/// <returns>The setting count.</returns>
		/// <param name="id">Furniture Data - ID</param>
		public int UpdateSettingCount(int id)
		{
			DecorationData decoData = DecorationDataList.Instance.getDecorationData(id);
			int retData = -1;

			if( decoData == null)
				return retData;

			// Refuses when every owned piece is already placed, returning -1.
			if(decoData.set_count >= decoData.count)
				return retData;

			// set_count is raised before AddFurniture. If AddFurniture then returns null, the
			// count stays raised and -1 is returned.
			decoData.set_count ++;

			UserFurniture tempFurniture = UserInfo.AddFurniture(0, decoData.id);
			if (tempFurniture == null)
				return retData;

			retData = tempFurniture.UniqueID;
			return retData;
		}

		/// <summary>
		/// 素材足りるか
		/// </summary>
		/// <returns>素材が足りる家具IDを返す</returns>
		/// <param name="ID">Decoration ID.</param>
		public int IsCheckDecorationMaterial(int id)
		{
			DecorationData decoData = DecorationDataList.Instance.getDecorationData(id);

			if(decoData == null ) return -1;
			// Returns the id itself on success so callers can pass it on, and -1 when the
			// decoration is unknown or short of materials.
			if(!decoData.IsEnoughMaterial()) return -1;

			return id;

		}

		/// <summary>
		/// おへや確認
		/// </summary>
		/// <returns><c>true</c> if this instance is room the specified data; otherwise, <c>false</c>.</returns>
		/// <param name="data">Data.</param>
		public bool IsRoom(List<Room.Furniture> data)
		{
			if(data == null) return false;
			if(data.Count < 1) return false;
			
			//家具 所持数確認

			Dictionary<int,int> checkFurniture = new Dictionary<int, int>() ;

			// Tallies how many times each furnitureId appears in the room layout.
			foreach(Room.Furniture f in data)
			{
				int key = f.furnitureId;
				if(!checkFurniture.ContainsKey(key))
				{
					checkFurniture.Add(key,0);
				}
				checkFurniture[key] ++ ;
			}

			foreach(KeyValuePair<int,int> checkData in checkFurniture)
			{
				DecorationData decoData = DecorationDataList.Instance.getDecorationData(checkData.Key);
				if(decoData == null) return false;
				// A layout fails if any id is unknown or used more times than owned. For example,
				// three entries of id 5 with count 2 gives false.
				if(checkData.Value > decoData.count ) return false;
			}
			
			return true;
		}

		//家具コピー [RoomFurnitureData]
		public List<RoomFurnitureData> ReplicationRoomFurniture(List<RoomFurnitureData> rfList)
		{
			RoomFurnitureData addData = null;
			List<RoomFurnitureData> rfListNew = new List<RoomFurnitureData>();
			// Builds a new RoomFurnitureData per entry from the same field values, so edits to the
			// copy's list do not touch the source list. A null rfList throws.
			for(int i = 0 ; i < rfList.Count ; i ++)
			{
				addData = new RoomFurnitureData(rfList[i].UniqueID
				    , rfList[i].FurnitureID
				    , rfList[i].Index, rfList[i].Rot
				    , rfList[i].Type
				    , rfList[i].ParentFurniture
				    , rfList[i].PlaceOnTop);
				rfListNew.Add(addData);
			}
			return rfListNew;
		}

		//おへやコピー 
		public UserRoomSave.UserRoomData CreateRoom(UserRoomSave.UserRoomData roomData)
		{
			var retData = new UserRoomSave.UserRoomData();
			// Only FurnitureList is carried over. Every other field of the copy keeps the value a
			// new UserRoomData starts with.
			retData.FurnitureList = ReplicationRoomFurniture(roomData.FurnitureList);
			return retData;
		}

		//コスト足りるか
		public bool IsCost(int id)
		{
			
			DecorationData decoData = DecorationDataList.Instance.getDecorationData(id);

			if(decoData == null ) return false;
			if(decoData.IsEnoughGold()) return true;

			return false;
		}

		/// <summary>
		/// 家具所持数を取得する
		/// </summary>
		public int FurnitureCount(int id)
		{
			DecorationData decoData = DecorationDataList.Instance.getDecorationData(id);
			
			if(decoData == null ) return 0;
			return decoData.count;
		}


		//家具上限個数確認
		public bool IsFurnitureAllNumAdd()
		{
			// The sum of all owned counts plus the one being added must not exceed the cap. For
			// example, with a cap of 100, a total of 99 allows one more but a total of 100 does
			// not.
			if((CalcFurnitureNum() + 1) <= UserInfo.FurnitureMaxNum)
			{
				return true;
			}
			return false;
		}

		/// 家具1つの所持数を制限
		//家具の個数を増やすことが出来るかどうか 確認する
		public bool IsFurnitureNumAdd(int fId)
		{
			
			// Uses the dictionary indexer, so an id missing from the list throws
			// KeyNotFoundException instead of returning false.
			DecorationData decoData = DecorationDataList.Instance.getDecorationDataList_()[fId];
			if(decoData.count >= UserInfo.FURNITURE_ONE_LIMIT)
				return false;
			
			return true;
		}

		//家具上限個数取得
		public int CalcFurnitureNum()
		{
			DecorationData[] decoDataList = DecorationDataList.Instance.getDecorationDataList();
			
			int ret = 0;
			foreach(DecorationData decoData in decoDataList)
			{
				// Sums owned counts, including placed pieces, across every decoration in the
				// master list.
				ret += decoData.count;
			}
			return ret;
		}

		//家具を増やす

		/// <summary>
		/// 家具増える
		/// </summary>
		/// <returns>家具かえらない時 0 </returns>
		/// <param name="id">Furniture ID.</param>
		public int UpdateDecoration(int id)
		{
			DecorationData decoData = DecorationDataList.Instance.getDecorationData(id);
			// The id must exist; a null decoData throws here. count is raised even when
			// AddFurniture fails, which returns 0.
			decoData.count ++;

			int retData = 0;

			//UserFurnitureアップデート
			UserFurniture tempFurniture = UserInfo.AddFurniture(0, id);
			if (tempFurniture == null)
				return retData;

			// set_count is raised only after AddFurniture succeeds, so placed and owned counts
			// both grow by one.
			decoData.set_count ++;		//## 家具のデータ開始位置だけ変わるから
			retData = tempFurniture.UniqueID;
			return retData;
		}

		//家具売却できるかどうか
		public bool IsSell(int id,int num)
		{
			DecorationData decoData = DecorationDataList.Instance.getDecorationData(id);
			
			if(decoData == null ) return false;
			
			if(num <= 0 ) return false;
			
			// Only unplaced pieces can be sold. For example, count 5 with set_count 3 allows num
			// from 1 to 2.
			int decoNum = decoData.count - decoData.set_count;
			if(num > decoNum ) return false;
			
			return true;

		}

		
		/// 売却押した後呼ぶ値を更新する
		public int UpdateSellFurniture(FurnitureData data,int num)
		{
			DecorationData decoData = DecorationDataList.Instance.getDecorationData(data.furnitureId);
			if(decoData == null) return -1;
			
			data.num = decoData.count;
			data.remNum = decoData.count - decoData.set_count > 0 ? decoData.count - decoData.set_count : 0;
			// isSetting is only ever switched to true here. An entry that still has pieces left
			// keeps its previous flag.
			bool isSetting = decoData.count - decoData.set_count ==0;
			if(isSetting)
			{
				data.isSetting = isSetting;
			}
			return data.furnitureId;
		}

		//素材売却できるかどうか
		public bool IsSellMaterialItem(int id,int sellNum)
		{
			//素材リスト
			List<ItemMaterial> userMatList = UserInfo.ItemMaterialList;
			// id is an index into the user's material list, not a material id. The checks keep it
			// in range and need at least sellNum in stock.
			if(userMatList == null) return false;
			
			if(id < 0 ) return false;
			
			if(id >= userMatList.Count ) return false;
			
			if(sellNum < 1 ) return false;
			
			if(UserInfo.ItemMaterialList[id].Num < sellNum) return false;
			
			return true;
			
		}
		
		//素材売却押した時の呼ばれる　その後 売却したデータを更新する
		public int UpdateSellMaterialItem(int id,FurnitureMaterialData matData)
		{
			//素材リスト
			List<ItemMaterial> userMatList = UserInfo.ItemMaterialList;

			// No bounds check is done here, so id must already have passed IsSellMaterialItem.
			matData.possessionNum = userMatList[id].Num;
			matData.isNew = userMatList[id].IsNew;
			return id;
		}

		//ソート値
		//FurnitureData
		//家具の個数が存在しない場合はFALSE
		#region sortData

		public static bool FurnitureNumOrder(FurnitureData data)
		{
			// Static predicate for List.FindAll or similar filters; it keeps entries with at least
			// one piece owned.
			return (data.num > 0 );
		}

		/// <summary>
		/// Rejects furniture that carries its own event id and also furniture that EventListMng
		/// lists as event furniture.
		/// </summary>
		public static bool FurnitureNotEvent(FurnitureData data)
		{
			//## イベント配置条件がある時
			if(data.eventId > 0) return false;

			//## イベント配置制限がある場合は、通常モードで表示しない。
			if(EventListMng.IsEventFurniture(data.furnitureId)) return false;

			return true;
		}

		/// <summary>
		/// Instance predicate comparing against the shared findId_. Set FindId to the wanted
		/// category before filtering.
		/// </summary>
		public bool IsCategoryId(FurnitureData data)
		{
			bool ret = false;
			if(findId_ != data.categoryId) return ret;
			ret = true;
			return ret;
		}

		/// <summary>
		/// イベント専用家具 かどうか
		/// </summary>
		/// <returns><c>true</c> if this instance is event id the specified data; otherwise, <c>false</c>.</returns>
		/// <param name="data">Data.</param>
		public bool IsEventId(FurnitureData data)
		{
			// Like the material predicates below, this reads findId_ at call time, so it gives a
			// different result each time findId_ changes.
			return(findId_ == data.eventId);
		}

		/// <summary>
		/// 素材　レアリティ
		/// </summary>
		/// <returns><c>true</c> if this instance is mat rarity identifier the specified data; otherwise, <c>false</c>.</returns>
		/// <param name="data">Data.</param>
		public bool IsMatRarityId(FurnitureMaterialData data)
		{
			return(findId_ == data.rarityId);
		}

		public bool IsMatWorldId(FurnitureMaterialData data)
		{
			return(findId_ == data.worldId);
		}

		public bool IsMatTypeId(FurnitureMaterialData data)
		{
			return(findId_ == (int)data.type);
		}

		public bool IsMatEventId(FurnitureMaterialData data)
		{
			return(findId_ == data.eventId);
		}

		/// <summary>
		/// 探すID
		/// </summary>
		/// <value>The find identifier.</value>
		private int findId_ = -1;

		/// <summary>
		/// 探すID
		/// </summary>
		/// <value>The find identifier.</value>
		public int FindId
		{
			get { return findId_; }
			set { findId_ = value; }
		}


		/// <summary>
		/// 指定のイベント中に入った時は プレイ時以外のイベント家具は非表示にする
		/// </summary>
		/// <value>The now identifier.</value>
		private List<int> nowEventIdList_ = new List<int>();

		/// <summary>
		/// 指定のイベント中に入った時は プレイ時以外のイベント家具は非表示にする
		/// </summary>
		/// <value>The now identifier.</value>
		private List<int> nowEventIdList
		{
			get { return nowEventIdList_; }
			set { nowEventIdList_ = value; }

		}
		/// <summary>
		/// 指定のイベント中に入った時は プレイ時以外のイベント家具は非表示にする
		/// </summary>
		/// <value>true</value>
		/// <c>false</c>
		private bool isEventIncluding_;

		/// <summary>
		/// 指定のイベント中に入った時は プレイ時以外のイベント家具は非表示にする
		/// </summary>
		/// <value>true</value>
		/// <c>false</c>
		public bool IsEventIncluding
		{
			get { return isEventIncluding_; }
			set { isEventIncluding_ = value; }
			
		}
		#endregion

		public int [] GetMaterialIdList(int id)
		{
			
			DecorationData decoData = DecorationDataList.Instance.getDecorationData(id);
			// Material slots are read in order 1 to 6. Entries below 1 mean an empty slot and are
			// dropped, so the array is compacted. An unknown id throws because decoData is not
			// null-checked.
			int [] tempMat = new int[]{decoData.material_1,decoData.material_2,decoData.material_3,decoData.material_4,decoData.material_5,decoData.material_6};
			
			List<int> retChk = new List<int>();

			for(int i = 0 ; i < 6 ; i++)
			{
				if(tempMat[i] < 1)
					continue;
				
				retChk.Add(tempMat[i]);
			}
			
			return retChk.ToArray();
		}

		//ワールドデータ
		public WorldKindData GetWorldKindData(int id)
		{
			
			DecorationData decoData = DecorationDataList.Instance.getDecorationData(id);

			// Returns null for an unknown id instead of an empty WorldKindData.
			if(decoData != null)
			{
				return new WorldKindData{
					worldId = decoData.world,
					worldType = decoData.w_type,
					eventId = decoData.w_event
				};
			}
			return null;
		}

		/// <summary>
		/// 家具グループ
		/// </summary>
		/// <returns>The furniture data.</returns>
		/// <param name="dataList">Data list.</param>
		//家具グループのデータを作成する
		public List<FurnitureGroupData> CreateFurnitureGroup(List<FurnitureData> dataList)
		{
			// Returns an empty list, never null, for null or empty input.
			List<FurnitureGroupData> retDataList = new List<FurnitureGroupData>();
			if( dataList == null ) return retDataList;
			if( dataList.Count <1 ) return retDataList;

			FurnitureGroupData groupData = null;
			int groupID = 0;
			int maxLoop  = 0;
			bool isDataMax = false;
			
			// Items are paired into groups of two with dispType 4, while categories TYPE16 and
			// TYPE17 each get a group of their own. For example, [A, B, X(16), C] yields group 0
			// {A,B}, group 1 {X} and group 2 {C}, with the single C flushed after the loop.
			for (int i = 0; i < dataList.Count; i++)
			{

				//ラック特別処理
				if(dataList[i].categoryId == (int)eButtonIdCategory.CATEGORY_TYPE16 ||
				   dataList[i].categoryId == (int)eButtonIdCategory.CATEGORY_TYPE17)
				{
					// A pending one-item pair is flushed first so the solo group keeps list order
					// and the next groupId.
					if(groupData != null && groupData.furnitureData.Count > 0)
					{
						retDataList.Add(groupData);
						groupID ++;
					}
					groupData = new FurnitureGroupData();
					groupData.furnitureData.Add(dataList[i]);
					groupData.groupId = groupID;					
					retDataList.Add(groupData);
					groupID ++;
					isDataMax = false;
					groupData = null;
					continue;
				}

				if(groupData == null)
				{
					groupData = new FurnitureGroupData();
					groupData.groupId = groupID;
					// maxLoop counts the slots left in the current pair. Reaching zero marks the
					// pair full so it is flushed on the same pass.
					maxLoop = 2;
					groupData.dispType = 4;		//２個表示モード
				}

				if(maxLoop > 0)
				{
					maxLoop --;
					if(maxLoop == 0)
					{
						isDataMax = true;
					}
					groupData.furnitureData.Add(dataList[i]);
				}
				
				if(isDataMax == true){
					retDataList.Add(groupData);
					groupID ++;
					isDataMax = false;
					groupData = null;
				}
			}

			if(groupData != null && groupData.furnitureData.Count > 0)
			{
				retDataList.Add(groupData);
				// The trailing partial group is given the final groupID, which is one past the
				// last flushed group.
				groupData.groupId = groupID;
			}
			
			return retDataList;	
		}


		private bool IsMaterialImageNmae(string val)
		{
			// Only image names containing "_hn" or "_n" get a colour icon; null or empty names
			// never do.
			if(string.IsNullOrEmpty(val))
				return false;
			if(val.Contains("_hn")) return true;
			if(val.Contains("_n"))  return true;

			return false;
		}

		/// <summary>
		/// 素材リスト作成
		/// </summary>
		/// <returns>The material data.</returns>
		public List<FurnitureMaterialData> CreateMaterialData()
		{
			List<FurnitureMaterialData> retData = new List<FurnitureMaterialData>();

			List<ItemMaterial> userItemMatList = UserInfo.ItemMaterialList;
			FurnitureMaterialData addData = null;
			
			int listIndex = 0;

			foreach (ItemMaterial userItemMat in userItemMatList)
			{
				addData = new FurnitureMaterialData();
				addData.possessionNum = userItemMat.Num;

				// The first entry uses ItemId as the database index, and every later entry uses
				// ItemId - 1.
				int tempId =    userItemMat.ItemId + (listIndex == 0 ? 0 : -1);  
				Citem_material matData = Common.ItemMaterialDatabase[tempId];
				addData.uniqueId = matData.id;
				addData.imageName = matData.image;
				addData.name = Message.Instance.getMessage("materialname",matData.materialname);
				addData.rarityId = matData.rare - 1;
				addData.worldId = matData.world;
				addData.type = (WorldInfo.eWorldType)matData.type;
				addData.eventId = matData.eventId;
				// The New flag is read from the user list indexed by the master id, not by the
				// loop position.
				addData.isNew = UserInfo.ItemMaterialList[addData.uniqueId].IsNew;
				addData.stageId = matData.stage;
				addData.sellPrice = matData.sell;

				///アイコン設定
				int val = 0; 
				// Removes everything but the last two characters and parses those as a number. For
				// example, "abc_n07" leaves "07", which becomes 7 and gives "de_kanri_item_col_07"
				// through D2 padding. A non-numeric tail leaves colorSpriteName unset.
				if (IsMaterialImageNmae(matData.image) && int.TryParse(addData.imageName.Replace(addData.imageName.Substring(0, addData.imageName.Length - 2), string.Empty), out val))
				{
					addData.colorSpriteName = "de_kanri_item_col_" + val.ToString("D2");
				}

				//## this Instance の機械的動作のため もう一つに追加する際には必ずIDも追加する事 MakeMaterialDataも同様
				addData.listIndex = listIndex; //## this Instance の機械的動作のため もう一つに追加する際には必ずIDも追加する事

				listIndex ++;
				retData.Add(addData);
			}
			return retData;	
		}

		//素材グループのデータを作成する
		public List<GroupMaterialData> CreateGroupMaterial(List<FurnitureMaterialData> matData)
		{
			// Returns null for null input and also when the user has no world list. The input must
			// hold at least one entry because the first one is removed.
			if(matData == null) return null;
			
			List<GroupMaterialData> retData = new List<GroupMaterialData>();

			GroupMaterialData addGroup = null;
			List<FurnitureMaterialData> addData = null;

			int groupNum = 0;
			
			//---------	Noneの素材の除外
			List<FurnitureMaterialData> noneRemove = new List<FurnitureMaterialData>(matData);
			// Works on a copy so the caller's list keeps its first entry. RemoveAt(0) throws on an
			// empty list.
			noneRemove.RemoveAt(0);

			//家具タブ
			findId_ =1;
			// The filtering predicates are bound to Instance, so the findId_ written here reaches
			// them only when this method runs on Instance. Each FindAll must follow the findId_
			// assignment it depends on.
			List<FurnitureMaterialData> FurnitureMatNone = noneRemove.FindAll(Instance.IsMatTypeId);
			
			//---------	チェック用リスト//## 大人モードのみ
			List<WorldInfo> worldList = UserInfo.WorldList;
			if(worldList == null){
				return null;
			}

			// Normal worlds form one group each, if unlocked and owning at least one material.
			// Materials are split by rarityId 0 to 3 into nData, hnData, rData and srData.
			for(int i = 0 ; i < worldList.Count ; i++)
			{
				if(worldList[i].Type != WorldInfo.eWorldType.Normal)
					continue;

				if(!worldList[i].IsUnlock)	//ロックされていたら追加しない
					continue;

				findId_ = worldList[i].WorldID;

				addGroup = addGroup == null ? new GroupMaterialData() : addGroup;

				addData = FurnitureMatNone.FindAll(Instance.IsMatWorldId);
				if(addData.Count == 0)//## ワールドに素材が一つもない場合は追加しない
				{
					addGroup = null;
					continue;
				}else{
					findId_ = 0;
					addGroup.nData = addData.FindAll(Instance.IsMatRarityId);
					findId_ = 1;
					addGroup.hnData = addData.FindAll(Instance.IsMatRarityId);
					findId_ = 2;
					addGroup.rData = addData.FindAll(Instance.IsMatRarityId);
					findId_ = 3;
					addGroup.srData = addData.FindAll(Instance.IsMatRarityId);
				}

				if(addGroup != null)
				{
					addGroup.groupId = groupNum;
					addGroup.worldId = worldList[i].WorldID;
					addGroup.worldType = worldList[i].Type;
					addGroup.eventId = worldList[i].EventID;

					groupNum ++;
					retData.Add(addGroup);
					addGroup = null;
				}
			}
			
			//ワールドが０の時は表示しないので   groupNumがずれるのでいれる
			if(addGroup != null)
			{
				addGroup.groupId = groupNum;
				retData.Add(addGroup);
				addGroup = null;
			}
			
			//キッズ
			findId_ = 2;
			FurnitureMatNone = noneRemove.FindAll(Instance.IsMatTypeId);
			int kidsIndex = 1; //グループのかたまりごとにつける番号で 110以下はキャラ以外ならN000-HN-R-SRならびでならなべる。
			int kidsLastWorldNum = 0;	//# worldのかずがこれわかる

			
			for(int i = 0 ; i < worldList.Count ; i++)
			{
				if(worldList[i].Type != WorldInfo.eWorldType.Kids)
					continue;

				if(UserInfo.UnlockToolRank < 4) 
					continue;

				if(!worldList[i].IsUnlock)		
					continue;
				
				findId_ = worldList[i].WorldID;

				addData = FurnitureMatNone.FindAll(Instance.IsMatWorldId);
				bool isSequence = false; 
				int schCount = 0; 
				// For example, 30 materials: items 0 to 27 fill one group. At item 28 srData is
				// full, so isSequence closes that group with kidsIndex 1, and items 28 and 29
				// start a new group that stays pending.
				while(addData.Count > schCount)
				{
					///## ここでケツを切ることで !nullと addGroupを無い時を避けている
					for( ; schCount < addData.Count ; schCount ++)
					{
						if(addGroup == null){
							addGroup = new GroupMaterialData();
							addGroup.kids = 1;
						}
						
						if(addGroup.nData.Count >= 7) break;
						
						addGroup.nData.Add(addData[schCount]);
					}
					
					for( ; schCount < addData.Count ; schCount ++)
					{
						if(addGroup.hnData.Count >= 7) break;
						addGroup.hnData.Add(addData[schCount]);
					}
					
					for( ; schCount < addData.Count ; schCount ++)
					{
						if(addGroup.rData.Count >= 7) break;
						addGroup.rData.Add(addData[schCount]);
					}
					
					for( ; schCount < addData.Count ; schCount ++)
					{
						// isSequence is raised only when srData is full and another item still
						// waits. A world of exactly 28 items therefore leaves its full group
						// pending rather than closing it.
						if(addGroup.srData.Count >= 7) {
							isSequence = true; 
							break;
						}
						
						addGroup.srData.Add(addData[schCount]);
					}
					
					if((addGroup != null) && isSequence){
						
						addGroup.groupId = groupNum;
						
						addGroup.kidsIndex = kidsIndex;
						
						addGroup.worldId = worldList[i].WorldID;
						addGroup.worldType = worldList[i].Type;
						addGroup.eventId = worldList[i].EventID;

						groupNum ++; 

						kidsIndex ++;

						retData.Add(addGroup);

						addGroup = null;
						
						isSequence = false;
					
						kidsLastWorldNum ++;
					}
				}
				
				if((addGroup != null) && isSequence){
					kidsLastWorldNum ++;
					
					addGroup.kidsIndex = kidsIndex;
					addGroup.groupId = groupNum;
					retData.Add(addGroup);
					addGroup = null;
				}
			}


			//ワールドが０の時は表示しないので   groupNumがずれるのでいれる
			if(addGroup != null)
			{
				addGroup.kidsIndex = kidsIndex;
				kidsLastWorldNum ++; //ワールドのかずがこれでわかる
				addGroup.groupId = groupNum;
				retData.Add(addGroup);
				addGroup = null;
			}
			
			//イベント
			findId_ = 3;
			FurnitureMatNone = noneRemove.FindAll(Instance.IsMatTypeId);
			for(int i = 0 ; i < worldList.Count ; i++)
			{
				if(worldList[i].Type != WorldInfo.eWorldType.Event)
					continue;
				
				if(!worldList[i].IsUnlock)		
					continue;
				
				findId_ = worldList[i].EventID;
				
				addGroup = addGroup == null ? new GroupMaterialData() : addGroup;
				
				addData = FurnitureMatNone.FindAll(Instance.IsMatEventId);
				if(addData.Count == 0)
				{
					addGroup = null;
				}else{
					findId_ = 0;
					addGroup.nData = addData.FindAll(Instance.IsMatRarityId);
					findId_ = 1;
					addGroup.hnData = addData.FindAll(Instance.IsMatRarityId);
					findId_ = 2;
					addGroup.rData = addData.FindAll(Instance.IsMatRarityId);
					findId_ = 3;
					addGroup.srData = addData.FindAll(Instance.IsMatRarityId);
					
					if(addGroup != null)
					{
						addGroup.groupId = groupNum;
						
						addGroup.worldId = worldList[i].WorldID;
						addGroup.worldType = worldList[i].Type;
						addGroup.eventId = worldList[i].EventID;
						
						groupNum ++;
						
						retData.Add(addGroup);
						
						addGroup = null;
					}
				}
			}

			if(addGroup != null)
			{
				addGroup.groupId = groupNum;
				retData.Add(addGroup);
				addGroup = null;
			}

			//ワールド個数のアップデート
			for(int i = 0 ; i < retData.Count ; i++)
			{
				if(retData[i].kids == 0) continue;
				retData[i].kidsWorldNum = kidsLastWorldNum;
			}

			return retData;	
		}
	}
}

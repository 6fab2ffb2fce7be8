/*
 * Plain data holders for furniture crafting: a material record with counts and display info,
 * per-group material lists split by rarity, a furniture record with ownership and placement state,
 * and a furniture group. Constructors fill unset ids with -1 or INVALID and unset strings with
 * empty text. The two instance methods look up master data, one to swap a material sprite and one
 * to list a furniture item's atlas asset.
 */
using UnityEngine;
using System.Collections.Generic;
namespace Furniture
{
	// 家具ごとに必要な情報
	public class FurnitureMaterialData
	{
		public int uniqueId;         // 素材の固有ID m_materialMaster.csvを参照
		public string imageName;     // 画像の名前
		public int rarityId;         // 素材のレアリティIDN=0/HN=1/R=2/SR=3
		public int worldId;
		public int stageId;
		public WorldInfo.eWorldType type;
		public int eventId;
		public int possessionNum;    // 所持数
		public int needNum;          // 作成に必要な数
		public int sellPrice;        // 売却額
		public int listIndex;        // リスト順
		public string name;          // 名前
		public bool isCreate;        // 作成済みフラグ
		public bool isNew;           // NEWフラグ		
		public string colorSpriteName;

		/// <summary>
		/// Unset ids are -1. Fields not assigned here, such as eventId, sellPrice and listIndex,
		/// keep 0, and type keeps the enum's zero value.
		/// </summary>
		public FurnitureMaterialData()
		{
			uniqueId = -1;
			rarityId = 0;
			worldId = -1;
			stageId = -1;
			imageName = string.Empty;
			name = string.Empty;
			possessionNum = 0;     // 所持数
			needNum = 0;           // 作成に必要な数
			isCreate = false;
			isNew = false;
			colorSpriteName = System.String.Empty;
		}

		/// <summary>
		/// The int type is cast to WorldInfo.eWorldType with no range check. stageId is -1 when
		/// omitted, and sellPrice stays 0.
		/// </summary>
		public FurnitureMaterialData(int id, string image, int rarity, int pNum, int nNum , string matName,int worldId, int type, int eventId, int stageId = -1)
		{
			uniqueId = id;
			imageName = image;
			rarityId = rarity;
			possessionNum = pNum;
			needNum = nNum;
			name = matName;
			isCreate = false;
			isNew = false;
			listIndex = 0;
			colorSpriteName = System.String.Empty;
			this.worldId = worldId;
			this.type = (WorldInfo.eWorldType)type;
			this.eventId = eventId;
			this.stageId = stageId;
		}
		
		/// <summary>
		/// 素材のスプライトを変更する
		/// </summary>
		/// <param name="scrSprite">変更するスプライト</param>
		public void SetSprite_Async(UISprite scrSprite)
		{
			// The atlas is picked from worldId, type and eventId together. Only imageName chooses
			// the sprite inside it, and the swap itself is left to GameCommon.ChangeSprite_Async.
			string atlasName = M_WorldMasterManager.GetAssetName( this.worldId, this.type, this.eventId );
			string atlasPath = M_WorldMasterManager.GetMaterialAtlasPath(this.worldId, this.type, this.eventId );
			GameCommon.ChangeSprite_Async(scrSprite, atlasName, atlasPath, this.imageName);
		}

	}

	// 家具素材をワールドごとに配列で保持しているデータ
	public class GroupMaterialData
	{
		/// <summary>
		/// There is one list per rarity, in the same order as rarityId's values.
		/// </summary>
		public List<FurnitureMaterialData> nData;	// N
		public List<FurnitureMaterialData> hnData;	// HN
		public List<FurnitureMaterialData> rData;	// R
		public List<FurnitureMaterialData> srData;	// SR
		public int groupId;                   // グループ番号：新しいファニチャは,1000からはじまり、子イベントは10-99個増えます を参照
		public int kids;                      // 子イベントがいるか -1 or 1
		public int worldId;                   // 属するワールドのID
		public int kidsWorldNum;
		public int kidsIndex;
		public int eventId;
		public WorldInfo.eWorldType worldType;

		/// <summary>
		/// Lists start empty, never null, so callers can add to them at once. groupId -1 marks a
		/// group with no number yet.
		/// </summary>
		public GroupMaterialData()
		{
			// クラス作成用
			nData = new List<FurnitureMaterialData>();
			hnData = new List<FurnitureMaterialData>();
			rData = new List<FurnitureMaterialData>();
			srData = new List<FurnitureMaterialData>();
			groupId = -1;
			kids = 0;
			kidsWorldNum = 0;
			kidsIndex = 0;
			worldId = 0;
			worldType = WorldInfo.eWorldType.None;
			eventId = 0;
		}
	}
	
	// 家具ごとに必要な情報
	public class FurnitureData
	{
		public static readonly int INVALID = -1;//無効id
		public static readonly int MATERIAL_NUM = 6;
		
		public int uniqueId;		// ユーザーデータの固有ID
		public int furnitureId;		// 家具ごとのID furniture_master.csvを参照
		public int eventId;			// イベントごとのID
		public int categoryId;		// カテゴリーID
		public int worldId;			// ワールドID
		public WorldInfo.eWorldType w_type;
		public int w_event;
		//-------------
	    public int rarityId;        // 家具のレアリティ
	    public int sellPrice;       // 売却額
	    public int costGold;        // 合成コスト
	    public int listIndex;       // GridのListIndex
	    public int sizeX;
	    public int sizeY;
		public int groupNo;
	    public string name;
	    //-------------
		public int remNum;
		public int num;
		public int setCount;        // 配置している数
		public bool isLock;         // ロックフラグ
		public bool isSetting;      // 配置済みフラグ
		public bool isNew;          // NEWフラグ
		public int starNum;         // 星の数
		public int spStarNum;       // SPの星の数
		public int settingType;		// 配置タイプ
        
        /// <summary>
        /// uniqueId, groupNo and spStarNum are not set here and stay 0, unlike the ids that start
        /// at INVALID. isNew starts true here but false for materials.
        /// </summary>
        public FurnitureData()
        {
            furnitureId = INVALID;
            categoryId = INVALID;
            eventId = INVALID;
            worldId = INVALID;
            w_type = WorldInfo.eWorldType.None;
            w_event = INVALID;
			
			rarityId = 0;
            sellPrice = 0;
            costGold = 0;
            listIndex = INVALID;
            name = "";
			
            remNum = 0;
            num = 0;
            setCount = 0;
            isLock = false;
            isSetting = false;
            isNew = true;
            starNum = 0;
            settingType = 0;
            sizeX = 0;
            sizeY = 0;
        }
        
        /// <summary>
        /// Returns an empty list when furnitureId has no decoration data. Otherwise the list holds
        /// only the atlas asset name, whatever the mode, because no case adds anything.
        /// </summary>
        public List<string> GetAssetName( FurnitureSettingSelect.eType eModeType )
        {//使用するアセットを取得。
	        List<string> cResult = new List<string>();
			DecorationData data = DecorationDataList.Instance.getDecorationData( furnitureId );//デコレーションデータ取得

			if( null == data )
			{
				return cResult;
			}
	        
            cResult.Add( data.GetAtlasAssetName() );			
			switch( eModeType )
			{
				case FurnitureSettingSelect.eType.CREATE:
				case FurnitureSettingSelect.eType.CREATE_EVENT:
					break;

				case FurnitureSettingSelect.eType.SELL:
					break;
			}
            
	        return cResult;
        }
	}
	
	// 家具ごとのグループを表す
	public class FurnitureGroupData
	{
		public int groupId;	// 1000から
		public int dispType;
		public List<FurnitureData> furnitureData;
		
		/// <summary>
		/// groupId starts at 0 here, not at -1 as in GroupMaterialData.
		/// </summary>
		public FurnitureGroupData()
		{
			groupId = 0;
			dispType = 0;
			furnitureData = new List<FurnitureData>();
		}
	}
}

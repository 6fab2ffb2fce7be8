/*
 * Loads furniture definitions from the "furniture" JSON into a singleton table keyed by id, and
 * answers catalog and ownership questions about them. The first use of Instance or initialize
 * builds the table once, and createDecorationTempData maps each JSON row into a DecorationData,
 * using getType to decide whether the size fields are real dimensions or, for floor and wall
 * types, a tile id and pattern. Lookups, the cached array and the asset and name helpers all read
 * that one dictionary. calcFurnitureSetCount, calcFurnitureNum and checkSetCount compare it
 * against the player's furniture in UserInfo.Furniture, and checkSetCount only ever raises
 * set_count.
 */
using System.Collections.Generic;

public class DecorationDataList
{
	/// <summary>
	/// Created lazily by Instance or initialize and never reset here, so the JSON is read at most
	/// once per run.
	/// </summary>
	private static DecorationDataList instance_;
	/// <summary>
	/// Filled once in the constructor; Dictionary.Add throws on a repeated key, so every id in the
	/// JSON must be unique.
	/// </summary>
	private Dictionary<int,DecorationData> dicDecoDataList;
	/// <summary>
	/// Array cache for getDecorationDataList, null until its first call.
	/// </summary>
	private DecorationData[] decoDataList;

	private DecorationDataList(){
		createDecorationTempData();
		decoDataList = null;
	}
	
	/// <summary>
	/// Fixed catalog size given to every type 2 entry instead of the JSON sizx and sizy.
	/// </summary>
	private static readonly int	CATALOG_SIZE_X = 18;
	private static readonly int	CATALOG_SIZE_Y = 7;

	public static DecorationDataList Instance
	{
		get{
			if(instance_ == null)
			{
				instance_ = new DecorationDataList();
			}
			return instance_;
		}
	}
	
	/// <summary>
	/// Does nothing when the instance already exists, so it has the same effect as reading
	/// Instance.
	/// </summary>
	public static void initialize()
	{
		if(instance_ != null)
		{
			return;
		}
		
		instance_ = new DecorationDataList();
	}
	
	private void createDecorationTempData()
	{
		//JSON
		List<Cfurniture> list = JsonLoad.Load<CfurnitureList>("furniture", string.Empty).list;

		dicDecoDataList = new Dictionary<int, DecorationData>();

		//JSON
		for(int i=0; i<list.Count; i++)
		{
			DecorationData data = new DecorationData();

			data.id = list[i].id;							//ID
			data.category = list[i].category;
            // The type must be known before the following lines, because they branch on it.
            data.type = getType(data.category);
			// For type 2 (Floor and Wall) the size is fixed at 18 by 7 with a footprint of 1, and
			// the JSON sizx and sizy are reused as tileId and pattern below; a Wall row with sizx
			// 3 and sizy 1 gives size 18x7, tileId 3 and pattern 1.
			data.size_x = data.type == 2 ? CATALOG_SIZE_X : list[i].sizx;
            data.size_y = data.type == 2 ? CATALOG_SIZE_Y : list[i].sizy;
            data.on_size_x = data.type == 2 ? 1 : list[i].on_sizx;
            data.on_size_z = data.type == 2 ? 1 : list[i].on_sizy;
			data.count = 0;
			data.set_count = 0;

			data.tileId = data.type == 2 ? list[i].sizx : 0;
			data.pattern = data.type == 2 ? list[i].sizy : 0;

			data.atlas_name = list[i].atlas_name;

			data.furniture_name = list[i].furniture_name;
			data.furniturename = list[i].furniturename;
			data.rot_type = data.type == 2 ? 0 : list[i].rot_type;

			data.event_id = list[i].eventID;

			data.rera = list[i].rera;

			data.world = list[i].world;
			data.w_type = (WorldInfo.eWorldType)list[i].w_type;
			data.w_event = list[i].w_event;
			data.sell = list[i].sell;

			// Indexing slots 0 and 1 requires DecorationData to allocate actioncategory_list with
			// at least two slots; slot 0 holds two values and slot 1 holds nine, in this order.
			data.actioncategory_list[0] = new int[2]{list[i].act_tom, list[i].act_jerry};
			data.actioncategory_list[1] = new int[9]{list[i].act_spike, list[i].act_butch, list[i].act_one, list[i].act_little,
												  list[i].act_tuffy, list[i].act_tyke, list[i].act_bot, list[i].act_toodles, list[i].act_napoleon};

			// Wall entries overwrite both slot 0 values with 5, whatever the JSON held.
			if(data.category == (int)DecorationData.eCategory.Wall)
			{
				for(int j=0; j<2 ; j++)
				{
					data.actioncategory_list[0][j] = 5;
				}
			}

			data.unlockLevel = list[i].unlockLevel;

			data.unlockSpStar = list[i].unlockSpStar;

			data.catalogpage = list[i].catalogpage;
			data.catalogX = list[i].catalogX;
			data.catalogY = list[i].catalogY;
			data.desktop_over = list[i].desktop_over;
			data.desktop = list[i].desktop;


			data.moneycost = list[i].moneycost;


			data.material_1 = list[i].material_1;
			data.material_value_1 = list[i].material_value_1;
			data.material_2 = list[i].material_2;
			data.material_value_2 = list[i].material_value_2;
			data.material_3 = list[i].material_3;
			data.material_value_3 = list[i].material_value_3;
			data.material_4 = list[i].material_4;
			data.material_value_4 = list[i].material_value_4;
			data.material_5 = list[i].material_5;
			data.material_value_5 = list[i].material_value_5;
			data.material_6 = list[i].material_6;
			data.material_value_6 = list[i].material_value_6;

			data.fun_type1 = list[i].fun_type1;
			data.fun_type2 = list[i].fun_type2;
			data.fun_type3 = list[i].fun_type3;
			data.fun_type4 = list[i].fun_type4;
			data.fun_type5 = list[i].fun_type5;
			data.fun_value1 = list[i].fun_value1;
			data.fun_value2 = list[i].fun_value2;
			data.fun_value3 = list[i].fun_value3;
			data.fun_value4 = list[i].fun_value4;
			data.fun_value5 = list[i].fun_value5;

			// Stage ids are kept in order, stage_1 through stage_15, always fifteen of them.
			data.makeStageIdList = new int[]{list[i].stage_1,
											list[i].stage_2,
											list[i].stage_3,
											list[i].stage_4,
											list[i].stage_5,
											list[i].stage_6,
											list[i].stage_7,
											list[i].stage_8,
											list[i].stage_9,
											list[i].stage_10,
											list[i].stage_11,
											list[i].stage_12,
											list[i].stage_13,
											list[i].stage_14,
											list[i].stage_15};

			dicDecoDataList.Add(data.id, data);
		}
	}

	/// <summary>
	/// Returns 0 for floor-standing categories, 1 for Door, Window and WallDeco, and 2 for Floor
	/// and Wall; any other category gives -1, which the loader treats like a non-2 type and so
	/// takes its sizes from the JSON.
	/// </summary>
	private int getType(int category)
	{
		switch(category)
		{
			case (int)DecorationData.eCategory.Chair:
			case (int)DecorationData.eCategory.Table:
			case (int)DecorationData.eCategory.Bed:
			case (int)DecorationData.eCategory.Bath:
			case (int)DecorationData.eCategory.Storage:
			case (int)DecorationData.eCategory.FloorAcce:
			case (int)DecorationData.eCategory.Kitchen:
			case (int)DecorationData.eCategory.Shelf:
			case (int)DecorationData.eCategory.Music:
			case (int)DecorationData.eCategory.ConsElec:
			case (int)DecorationData.eCategory.LargeEquip:
			case (int)DecorationData.eCategory.Acce:
			case (int)DecorationData.eCategory.BookShelf:
			case (int)DecorationData.eCategory.Kids:
			case (int)DecorationData.eCategory.PC:
			case (int)DecorationData.eCategory.TV:
				return 0;

			case (int)DecorationData.eCategory.Door:
			case (int)DecorationData.eCategory.Window:
			case (int)DecorationData.eCategory.WallDeco:
				return 1;

			case (int)DecorationData.eCategory.Floor:
			case (int)DecorationData.eCategory.Wall:
				return 2;
		}

		return -1;
	}

	/// <summary>
	/// Unknown ids return null, and every helper below turns that into an empty or null result.
	/// </summary>
	public DecorationData getDecorationData(int id)
	{
		if(dicDecoDataList.ContainsKey(id))
		{
			return dicDecoDataList[id];
		}
		
		return null;
	}

	/// <summary>
	/// Built once from the dictionary values in enumeration order; the array holds the same
	/// objects, so later field changes such as set_count show in both.
	/// </summary>
	public DecorationData[] getDecorationDataList()
	{
		if(decoDataList == null){
			List<DecorationData> tmpList = new List<DecorationData>();
			foreach(DecorationData decorationData in dicDecoDataList.Values)
			{
				tmpList.Add(decorationData);
			}
			decoDataList = tmpList.ToArray();
		}
		return decoDataList;
	}
	
	/// <summary>
	/// Returns the live dictionary rather than a copy, so changes made by callers affect every
	/// other method.
	/// </summary>
	public Dictionary<int,DecorationData> getDecorationDataList_()
	{
		return dicDecoDataList;
	}
	
	/// <summary>
	/// Counts the player's copies of this id that are placed (IsSet); three owned with two placed
	/// gives 2.
	/// </summary>
	public int calcFurnitureSetCount(int furnitureId)
	{
		int cnt = 0;
		foreach(UserFurniture furniture in UserInfo.Furniture)
		{
			if(furniture.FurnitureID != furnitureId)
			{
				continue;
			}
			if(!furniture.IsSet)
			{
				continue;
			}
			cnt++;
		}
		return cnt;
	}
	
	/// <summary>
	/// Counts every owned copy of this id whether placed or not; three owned with two placed gives
	/// 3.
	/// </summary>
	public int calcFurnitureNum(int furnitureId)
	{
		int cnt = 0;
		foreach(UserFurniture furniture in UserInfo.Furniture)
		{
			if(furniture.FurnitureID != furnitureId)
			{
				continue;
			}
			cnt++;
		}
		return cnt;
	}
	
	/// <summary>
	/// Includes only entries whose count is above zero, and loading sets every count to 0.
	/// </summary>
	public List<DecorationData> getPossessionList()
	{
		List<DecorationData> possesionList = new List<DecorationData>();
		foreach(DecorationData decorationData in dicDecoDataList.Values)
		{
			if(decorationData.count > 0)
			{
				possesionList.Add(decorationData);
			}
		}
		return possesionList;
	}
	
	/// <summary>
	/// Builds two parallel lists of placed ids and how many of each are placed, then raises each
	/// entry's set_count to that number when larger, so set_count keeps the highest placed count
	/// seen; placed ids 7, 7, 9 give lists [7, 9] and [2, 1].
	/// </summary>
	public void checkSetCount()
	{
		if(UserInfo.Furniture == null)
		{
			return;
		}
		List<int> list_furniture = new List<int>();
		List<int> list_num = new List<int>();
		for(int i=0; i<UserInfo.Furniture.Length; i++)
		{
			if(UserInfo.Furniture[i] == null)
			{
				continue;
			}
			if(!UserInfo.Furniture[i].IsSet)
			{
				continue;
			}
			if(!list_furniture.Contains(UserInfo.Furniture[i].FurnitureID))
			{
				list_furniture.Add(UserInfo.Furniture[i].FurnitureID);
				list_num.Add(1);
			}
			else
			{
				// FindIndex returns the id's position in list_furniture, which is also its slot in
				// list_num because both lists grow together.
				list_num[list_furniture.FindIndex(x => x == UserInfo.Furniture[i].FurnitureID)] += 1;
			}
		}
		if(list_furniture.Count != list_num.Count)
		{
			return;
		}
		for(int i=0; i<list_furniture.Count; i++)
		{
			// Ids the player has that are missing from the table are skipped.
			if(!dicDecoDataList.ContainsKey(list_furniture[i]))
			{
				continue;
			}
			if(dicDecoDataList[list_furniture[i]].set_count < list_num[i])
			{
				dicDecoDataList[list_furniture[i]].set_count = list_num[i];
			}
		}
	}

	/// <summary>
	/// Returns an empty string for an unknown id.
	/// </summary>
	public string GetAtlasAssetName( int iFurnitureID )
	{
		DecorationData scrData = getDecorationData( iFurnitureID );
		if( scrData == null ) return string.Empty;

		return scrData.GetAtlasAssetName();
	}

	/// <summary>
	/// A null array returns null; every id's name, including string.Empty for unknown ids, goes
	/// through AssetManager.AddAssetNameToList, which builds the result list.
	/// </summary>
	public string[] GetAtlasAssetNameList( int[] iFurnitureIDList )
	{
		if( iFurnitureIDList == null ) return null;

		List<string> scrLstAssetName = new List<string>();
		string strAssetName = string.Empty;

		for( int i=0; i<iFurnitureIDList.Length; i++ )
		{
			strAssetName = GetAtlasAssetName( iFurnitureIDList[i] );
			AssetManager.AddAssetNameToList( strAssetName, scrLstAssetName );
		}

		return scrLstAssetName.ToArray();
	}

	public string GetIconTextureAssetName( int iFurnitureID )
	{
		DecorationData scrData = getDecorationData( iFurnitureID );
		if( scrData == null ) return string.Empty;

		return scrData.GetIconTextureAssetName();
	}

	/// <summary>
	/// Works the same way as GetAtlasAssetNameList, but collects icon texture names.
	/// </summary>
	public string[] GetIconTextureAssetNameList( int[] iFurnitureIDList )
	{
		if( iFurnitureIDList == null ) return null;
		
		List<string> scrLstAssetName = new List<string>();
		string strAssetName = string.Empty;
		
		for( int i=0; i<iFurnitureIDList.Length; i++ )
		{
			strAssetName = GetIconTextureAssetName( iFurnitureIDList[i] );
			AssetManager.AddAssetNameToList( strAssetName, scrLstAssetName );
		}
		
		return scrLstAssetName.ToArray();
	}

	public UnityEngine.Texture GetIconTexture( int iFurnitureID )
	{
		DecorationData scrData = getDecorationData( iFurnitureID );
		if( scrData == null ) return null;
		
		return scrData.GetIconTexture();
	}

	/// <summary>
	/// Does nothing for an unknown id, leaving scrTexture unchanged.
	/// </summary>
	public void SetIconTexture( int iFurnitureID, UITexture scrTexture )
	{
		DecorationData scrData = getDecorationData( iFurnitureID );
		if( scrData == null ) return;
		
		scrData.SetIconTexture( scrTexture );
	}

	public string GetFurnitureName( int iFurnitureID )
	{
		DecorationData scrData = getDecorationData( iFurnitureID );
		if( scrData == null ) return string.Empty;
		
		return scrData.GetFurnitureName();
	}


	/// <summary>
	/// Sort comparison that puts entries whose IsStageAll is false before those where it is true;
	/// two entries with the same flag compare equal, so their order depends on the sort used.
	/// </summary>
	public int	Sort_ExistStageID( DecorationData scrA, DecorationData scrB )
	{
		bool bStageAllA = scrA.IsStageAll();
		bool bStageAllB = scrB.IsStageAll();

		if( !bStageAllA && bStageAllB ) return -1;
		if( bStageAllA && !bStageAllB ) return 1;

		return 0;
	}
}

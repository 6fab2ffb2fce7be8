/*
 * Represents one furniture row of master data, together with the checks screens need. These cover
 * whether it shows in the craft catalog, whether stars unlock it, whether the player has the
 * materials and gold to build it, which stages and characters it supports, and its contest score.
 * The public fields at the bottom are filled from outside, and the methods combine them with
 * player state from UserInfo, EventListMng and Common.GetItemMaterial. IsCreateEnable runs the
 * catalog, material and gold checks in that order and stops at the first failure. The thumbnail
 * name and the contest pair array are built on first use and kept on the instance, so later field
 * changes do not reach them.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Furniture;

public class DecorationData
{
    /// <summary>
    /// World id of initial-placement furniture. Once unlocked, such furniture is listed in the
    /// catalog without any world or event check.
    /// </summary>
    public static readonly int sc_iDefaultFurnitureWorldID = 1000;

    public DecorationData() { }

    /// <summary>
    /// Empty until GetIconTextureFileName fills it on first call, and reused after that.
    /// </summary>
    public string thumbnailName { get; private set; }

	/// <summary>
	/// True for the BookShelf, Kids, PC, TV and Door categories. Any other value, including one
	/// outside eCategory, gives false.
	/// </summary>
	public bool IsIndelible
	{
		get{
			switch ((DecorationData.eCategory)category)
			{
				case DecorationData.eCategory.BookShelf:
				case DecorationData.eCategory.Kids:
				case DecorationData.eCategory.PC:
				case DecorationData.eCategory.TV:
				case DecorationData.eCategory.Door:
					return true;
				default:
				break;
			}
			return false;
		}
	}

    public bool IsWallOrFloor { get { return category == (int)DecorationData.eCategory.Floor || category == (int)DecorationData.eCategory.Wall; } }

    public bool IsCollabo(int collaboId)
    {
        return collaboId == EventListMng.GetEventId_FurnitureID(id, true);
    }

	/// <summary>
	/// Builds a new array per call with the six ids in slot order. Index i pairs with
	/// GetMaterialValueList()[i].
	/// </summary>
	public int[] GetMaterialIdList()
	{
		int[] list = new int[]
		{
			material_1,
			material_2,
			material_3,
			material_4,
			material_5,
			material_6,
		};

		return list;
	}
	
	public int[] GetMaterialValueList()
	{
		int[] list = new int[]
		{
			material_value_1,
			material_value_2,
			material_value_3,
			material_value_4,
			material_value_5,
			material_value_6,
		};

		return list;
	}

    /// <summary>
    /// Keeps the positive entries of makeStageIdList in order, so 0 or negative values act as empty
    /// slots. A null makeStageIdList throws here.
    /// </summary>
    public int[] GetEnableStageIdList()
    {
        List<int> workList = new List<int>();
        for (int i = 0; i < makeStageIdList.Length; i++)
        {
            if (0 < makeStageIdList[i])
            {
                workList.Add(makeStageIdList[i]);
            }
        }

        return workList.ToArray();
    }

    /// <summary>
    /// No enabled stage means every stage. For example, {0,0} allows any stage and {3,0} allows
    /// only stage 3.
    /// </summary>
    public bool IsStageFurniture(int iStage)
    {
        int[] enableStage = GetEnableStageIdList();
        if (null == enableStage)
        {
            return false;
        }

        if (enableStage.Length <= 0)
        {
            //指定がなければ、全ステージ共通
            return true;
        }

        for (int i = 0; i < enableStage.Length; i++)
        {
            if (iStage == enableStage[i])
            {
                return true;
            }
        }

        return false;
    }

	KeyValuePair<int, int>[] contestTypeValuePair;
	/// <summary>
	/// Builds the five (fun type, fun value) pairs on the first call and sorts the same cached
	/// array again on every call. Every caller receives that one shared array.
	/// </summary>
	public KeyValuePair<int, int>[] GetContestPair_Sorted()
	{
		if (contestTypeValuePair == null)
		{
			contestTypeValuePair = new KeyValuePair<int, int>[]
			{
				new KeyValuePair<int, int>(fun_type1, fun_value1),
				new KeyValuePair<int, int>(fun_type2, fun_value2),
				new KeyValuePair<int, int>(fun_type3, fun_value3),
				new KeyValuePair<int, int>(fun_type4, fun_value4),
				new KeyValuePair<int, int>(fun_type5, fun_value5)
			};
		}

		Array.Sort<KeyValuePair<int, int>>(contestTypeValuePair, ParameterValueSort);
		
		return contestTypeValuePair;
	}

	/// <summary>
	/// Sorts by value descending, with ties broken by type descending. (1,5),(2,5),(3,9) becomes
	/// (3,9),(2,5),(1,5).
	/// </summary>
	private int ParameterValueSort(KeyValuePair<int, int> paramTypeA, KeyValuePair<int, int> paramTypeB)
	{
		int valueA = paramTypeA.Value;
		int valueB = paramTypeB.Value;

		if (valueB > valueA)
		{
			return 1;
		}
		else if (valueB < valueA)
		{
			return -1;
		}

		//値が同じだったらIDを判断
		int idA = paramTypeA.Key;
		int idB = paramTypeB.Key;

		if (idB > idA)
		{
			return 1;
		}
		else if (idA > idB)
		{
			return -1;
		}

		//IDも同じなら同列
		return 0;
	}

	/// <summary>
	/// Adds the score the current contest gives each pair's value for its type, skipping types with
	/// no rate, then rounds. With no contest event or no contest info the result is 0.
	/// </summary>
	public int GetContestScore()
	{
		float score = 0f;

		EventInfo info = EventListMng.GetContestEventInfo();
		if (info != null)
		{
			EventInfo.FurnitureContest contestInfo = info.FurnitureContestInfo;
			if (contestInfo != null)
			{
				KeyValuePair<int, int>[] contestPair = this.GetContestPair_Sorted();

				FurnitureRateInfo rateInfo = null;
				for (int i = 0 ; i < contestPair.Length ; ++i)
				{
					rateInfo = contestInfo.GetContestRateInfo(contestPair[i].Key);
					if (rateInfo != null)
					{
						score += rateInfo.GetScore(contestPair[i].Value);
					}
				}
			}
		}
		return Mathf.RoundToInt(score);
	}

    public enum eActionCategory
    {
        None = 0,
        Sleep,
        Eat,
        Sit,
        Bathing,
        View,

        OldMax,

        NewFirst = 100,
        NewMax = 200,
    }

    /// <summary>
    /// Values of the category field. Members count up from 0, so Floor is 16, Wall is 17 and
    /// BookShelf through TV are 18 to 21.
    /// </summary>
    public enum eCategory
    {
        None = 0,
        Chair,        // いす
        Table,        // テーブル
        Bed,          // ベッド
        Bath,         // バス
        Storage,      // 収納 
        Door,         // ドア
        Window,       // 窓
        FloorAcce,    // 床アクセサリー
        Kitchen,      // キッチン
        Shelf,        // ワゴン
        Music,        // 音楽
        ConsElec,     // 家電
        LargeEquip,   // 大型備品
        Acce,         // アクセサリー
        WallDeco,     // 壁飾り
        Floor,        // 床
        Wall,         // 壁
		
		BookShelf,	//本棚
		Kids,		//おもちゃ箱(子ども部屋のトロフィーディスプレイ)
		PC,			//PC
		TV			//テレビ(FULLCOURSE)
    };

    /// <summary>
    /// Values of type: 0 stands on the floor, other furniture hangs on a wall, 2 is a floor or wall tile.
    /// </summary>
    public enum eType
    {
        Floor = 0,
        Tile = 2,
    }

    /// <summary>
    /// Indexed as [character category][character type]. Both rows start null and must be assigned
    /// before GetActionCategory reads their Length.
    /// </summary>
    public int[][] actioncategory_list = new int[2][];

    public string GetFurnitureName()
    {
        return Message.Instance.getMessage("furniturename", furniturename);
    }

    /// <summary>
    /// Returns a message key, not the text. Normal gives gacha_dir_rarity_000, Rare gives _002 and
    /// SRare gives _004, and any other rarity also gives _000.
    /// </summary>
    public string GetRarity()
    {
        int mesId = 0;

        switch ((eFurnitureRarity)rera)
        {
            case eFurnitureRarity.Normal:
                mesId = 0;
                break;
            case eFurnitureRarity.Rare:
                mesId = 2;
				break;
            case eFurnitureRarity.SRare:
                mesId = 4;
                break;
        }

        string id = "gacha_dir_rarity_" + mesId.ToString("000");
        return id;
    }

    /// <summary>
    /// Uses the part of atlas_name before the first '/': "xyz/abc" gives "deco_atlas_xyz", and a
    /// name with no '/' is used whole.
    /// </summary>
    public string GetAtlasAssetName()
    {
        return "deco_atlas_"+atlas_name.Split('/')[0];
    }

    //アイコン画像の名前。サイズ違いの家具のアイコンを統一する場合もあるので、
    //名前の作り方は一緒でも、データベースに格納されている
    //データから取得する名前は異なる。そのため、データベースから
    //名前を作って保管する処理
    private string GetIconTextureFileName()
    {
        // Floor and wall items get furniture_name plus "f000" or "l000". Every other category
        // drops the last three characters, so "chair_a001" becomes "chair_a". A name shorter than
        // three characters throws in Remove.
        if (string.IsNullOrEmpty(thumbnailName))
        {
            string name = string.Empty;
            name = furniture_name;
            switch ((DecorationData.eCategory)category)
            {
                case DecorationData.eCategory.Floor:
                    name = name + "f" + 0.ToString("000");
                    break;
                case DecorationData.eCategory.Wall:
                    name = name + "l" + 0.ToString("000");
                    break;
                default:
                    name = name.Remove(furniture_name.Length - 3);
                    break;
            }
            thumbnailName = name;
        }
            return thumbnailName;
    }

    public string GetIconTexturePath()
    {
        return "decoration/deco_thumbnail/" + GetIconTextureFileName();
    }

    public string GetIconTextureAssetName()
    {
        return "deco_thumb_" + GetIconTextureFileName();
    }

    /// <summary>
    /// Loads synchronously through Common.resourceLoad_Asset: Resources first, then the deco_thumb_
    /// bundle with ".png" appended to the path.
    /// </summary>
    public Texture GetIconTexture()
    {
        return Common.resourceLoad_Asset(GetIconTextureAssetName(), GetIconTexturePath(), Common.eExtension.PNG) as Texture;
    }

    /// <summary>
    /// The asynchronous counterpart of GetIconTexture, passing the same bundle name and path to
    /// GameCommon.ChangeTexture_Async.
    /// </summary>
    public void SetIconTexture(UITexture scrTexture)
    {
        GameCommon.ChangeTexture_Async(scrTexture, GetIconTextureAssetName(), GetIconTexturePath());
    }

    public string [] GetMaterialAssetNameList()
    {
        // Collects the distinct bundle names of the worlds the material ids belong to, in
        // first-seen slot order. Ids that GetItemMaterial rejects, such as 0, are skipped.
        List<string> bundleNameList = new List<string>();
        
        string bundle = string.Empty;
        Citem_material info = null;
        int[] idList = GetMaterialIdList();
        for(int i = 0 ; i < idList.Length; ++i)
        {
            // アイテムを取得
            info = Common.GetItemMaterial(idList[i]);
            
            if (info == null)
            {
                continue;
            }
            
            bundle = M_WorldMasterManager.GetAssetName( 
                info.world, (WorldInfo.eWorldType)info.type, info.eventId);
            
            if (!bundleNameList.Contains(bundle))
            {
                bundleNameList.Add(bundle);
            }
        }

        return bundleNameList.ToArray();
    }

	/// <summary>
	/// Same rule as the empty case of IsStageFurniture: no positive stage id means every stage.
	/// </summary>
	public bool IsStageAll()
	{
		int[] stageArray = GetEnableStageIdList();
		return stageArray == null || !(stageArray.Length > 0);
	}
	/// <summary>
	/// 1 when every stage is allowed, -1 otherwise.
	/// </summary>
	public int IsStageAll_Int()
	{
		if (IsStageAll())
		{
			return 1;
		}
		return -1;
	}

    public static string GetFunName(int fun_type)
    {
        return Message.Instance.getMessage("fun_type", fun_type);
    }

    /// <summary>
    /// Uses the player's normal and special star counts for this furniture's world, or 0 and 0 when
    /// that world has no star info. Furniture without thresholds therefore stays unlocked.
    /// </summary>
    public bool IsUnlock()
    {
        int starNum = 0;
        int spNum = 0;

        var info = UserInfo.SearchStarInfo(world, w_type, w_event);

        if (null != info)
        {
            starNum = info.Num;
            spNum = info.SpNum;
        }

        return IsUnlock(starNum, spNum);
    }

    /// <summary>
    /// Both the normal and the special threshold must be met.
    /// </summary>
    public bool IsUnlock(int iNormalStar, int iSpStar)
    {
        bool bIsUnlock = true;

		bIsUnlock &= IsUnlock(iNormalStar, eStarKind.Normal);
		bIsUnlock &= IsUnlock(iSpStar, eStarKind.Special);

        return bIsUnlock;
    }

    /// <summary>
    /// A threshold of 0 or less means no requirement, and otherwise the count must reach it:
    /// unlockLevel 30 needs 30 or more normal stars. Any other star kind counts as unlocked.
    /// </summary>
    public bool IsUnlock(int iStarNum, eStarKind eStar)
    {
        bool bIsUnlock = true;

        switch (eStar)
        {
            case eStarKind.Normal:
                {
                    if (unlockLevel > 0)
                    {
                        bIsUnlock = (iStarNum >= unlockLevel);
                    }

                    break;
                }
            case eStarKind.Special:
                {
                    if (unlockSpStar > 0)
                    {
                        bIsUnlock = (iStarNum >= unlockSpStar);
                    }

                    break;
                }
        }

        return bIsUnlock;
    }

    /// <summary>
    /// 指定したキャラの方向種別を取得する
    /// </summary>
    /// <param name="eCharaCategory">対象キャラのカテゴリ</param>
    /// <param name="iCharaType">対象キャラのタイプ</param>
    /// <returns>eActionCategoryで返します</returns>
    public int GetActionCategory(GameCommon.eCharaCategory eCharaCategory, int iCharaType)
    {
        // An out-of-range category or type gives None instead of throwing.
        if ((int)eCharaCategory >= actioncategory_list.Length || (int)eCharaCategory < 0)
        {
            return (int)eActionCategory.None;
        }

        if (iCharaType >= actioncategory_list[(int)eCharaCategory].Length || iCharaType < 0)
        {
            return (int)eActionCategory.None;
        }

        return actioncategory_list[(int)eCharaCategory][iCharaType];
    }

    public bool IsExistCharaAction(GameCommon.eCharaCategory eCharaCategory, int iCharaType)
    {
        var actionType = (eActionCategory)GetActionCategory(eCharaCategory, iCharaType);

        switch (actionType)
        {
            case eActionCategory.None:
                {
                    return false;
                }
            default:
                {
                    return true;
                }
        }
    }

    /// <summary>
    /// 必須の家族の行動が設定されているか。
    /// 本編1,2の主人公の座る、食べる配置がされている事が大前提。
    /// </summary>
    /// <returns>必須の家族の行動が設定されているか。</returns>
    public bool IsExistMainCharaAction()
    {
        // Types 0 and 1 of the Main category must both have an action; either one missing returns
        // false.
        for (int i = 0; i < 2; ++i)
        {
            if (!IsExistCharaAction(GameCommon.eCharaCategory.Main, i))
            {
                return false;
            }
        }

        return true;
    }

    /// <summary>
    /// 間接的な行動をしているか
    /// </summary>
    /// <param name="eCharaCategory"></param>
    /// <param name="iCharaType"></param>
    /// <returns></returns>
    public bool IsIndirectAction(GameCommon.eCharaCategory eCharaCategory, int iCharaType)
    {
        var actionType = (eActionCategory)GetActionCategory(eCharaCategory, iCharaType);

        switch (actionType)
        {
            case eActionCategory.Eat:
            case eActionCategory.View:
                {
                    return true;
                }
            default:
                {
                    return false;
                }
        }
    }

    /// <summary>
    /// 前項倍数の家具かどうか
    /// </summary>
    public bool IsEnableMultiAction(GameCommon.eCharaCategory eCharaCategory, int iCharaType)
    {
        // Same test as IsIndirectAction: only Eat and View qualify.
        var actionType = (eActionCategory)GetActionCategory(eCharaCategory, iCharaType);

        switch (actionType)
        {
            case eActionCategory.Eat:
            case eActionCategory.View:
                {
                    return true;
                }
            default:
                {
                    return false;
                }
        }
    }

    public bool IsCreateEnable()
    {
        //カタログページに載るか
        if (!IsDisplayCreateCatalog())
        {
            return false;
        }

        //材料が足りるか
        if (!IsEnoughMaterial())
        {
            return false;
        }

        //金が足りるか
        if (!IsEnoughGold())
        {
            return false;
        }

        return true;
    }

    public bool IsDisplayCreateCatalog()
    {
        //解放されているか
        if (!IsUnlock())
        {
            return false;
        }

        // Initial-placement furniture skips the world and event checks below but still had to pass
        // IsUnlock above.
        if (sc_iDefaultFurnitureWorldID == world)
        {
            //初期配置アイテムならカタログに必ず載る
            return true;
        }

        //解放されている場合は「解除状態」表示なのでデータベースに行ってなくても
        //ワールドトータルアワードはわかる
        WorldInfo info = UserInfo.GetWorldInfo(world, w_type, w_event);

        if (null == info || !info.IsUnlock)
        {
            return false;
        }

        // Event-world furniture needs UnlockToolRank 4 or more and must appear in that event's
        // furniture list. Furniture of other world types is hidden when event_id is positive.
        switch (w_type)
        {
            case WorldInfo.eWorldType.Event:
                {
                    if (UserInfo.UnlockToolRank < 4)
                    {
                        return false;
                    }

                    EventInfo eventInfo = EventListMng.GetEventInfo(w_event, true);
                    if (eventInfo == null)
                    {
                        return false;
                    }
					if (!eventInfo.FurnitureInfoList.Exists(dat => dat.furnitureId == id))
					{
						return false;
					}
                    break;
                }
            default:
                {
                    if (0 < event_id)
                    {
                        return false;
                    }
                    break;
                }
        }
        
        return true;
    }

    public bool IsEnoughMaterial()
    {
        int[] materialIdList = GetMaterialIdList();
        int[] materialValueList = GetMaterialValueList();
        
        int materialId = 0;
        ItemMaterial materialData = null;
        Citem_material materialInfo = null;
        // Assumes MATERIAL_NUM is at most 6, the length of the id lists. Materials with unknown
        // ids are skipped, so they never block crafting.
        for (int i = 0; i < FurnitureData.MATERIAL_NUM; ++i)
        {
            materialId = materialIdList[i];

            materialData = UserInfo.SearchUserMaterialData(materialId);
            materialInfo = Common.GetItemMaterial(materialId);
            
            // Skips an unknown id, and also skips a material the player has none of when the
            // required amount is 0 or less. Requiring 3 with 2 held fails, while requiring 0 with
            // none held passes.
            if (null == materialInfo || (null == materialData && materialValueList[i] <= 0))
            {
                continue;
            }
            
            if (null == materialData || materialData.Num < materialValueList[i])
            {
                return false;
            }
        }

        return true;
    }

    public bool IsEnoughGold()
    {
        // Gold equal to the cost is enough.
        return UserInfo.Gold >= moneycost;
    }

    public bool IsMatchWorld(int iWorldId, WorldInfo.eWorldType iWorldType, int iEventId)
	{
        return (world == iWorldId && w_type == iWorldType && w_event == iEventId);
	}

	//
	// ParamData
	//
	public int id;
	public int size_x;
	public int size_y;
	public int on_size_x;
	public int on_size_z;
	/// <summary>
	/// Holds an eCategory value as int; IsIndelible, IsWallOrFloor and the icon file name depend on
	/// it.
	/// </summary>
	public int category;
	public int type;
	public int count;
	public int set_count;
	public int tileId;
	public int pattern;
	public string atlas_name;
	public string furniture_name;
	public int furniturename;
	public int rot_type;
	/// <summary>
	/// A positive value keeps furniture outside event worlds out of the catalog.
	/// </summary>
	public int event_id;
	public int rera;
	/// <summary>
	/// world, w_type and w_event name the world whose stars unlock this furniture and whose unlock
	/// state and event decide whether it shows in the catalog.
	/// </summary>
	public int world;
	public WorldInfo.eWorldType w_type;
	public int w_event;
	public int sell;
	public int unlockLevel;
    public int unlockSpStar;
	public int catalogpage;
	public int catalogX;
	public int catalogY;
	public int desktop_over;
	public int desktop;
	public int moneycost;
	/// <summary>
	/// Material ids (1-based into Common's material table), paired by slot with material_value_1 to
	/// 6 as the amounts required.
	/// </summary>
	public int material_1;
	public int material_2;
	public int material_3;
	public int material_4;
	public int material_5;
	public int material_6;
	public int material_value_1;
	public int material_value_2;
	public int material_value_3;
	public int material_value_4;
	public int material_value_5;
	public int material_value_6;
	/// <summary>
	/// Five contest parameter pairs. GetContestPair_Sorted reads them only on its first call.
	/// </summary>
	public int fun_type1;
	public int fun_value1;
	public int fun_type2;
	public int fun_value2;
	public int fun_type3;
	public int fun_value3;
	public int fun_type4;
	public int fun_value4;
	public int fun_type5;
	public int fun_value5;
	/// <summary>
	/// Stage ids for this furniture. Only positive entries count, and having none means every
	/// stage.
	/// </summary>
	public int[] makeStageIdList;
}

/*
 * Supplies comparison callbacks and filter predicates for ordering and narrowing lists of
 * FurnitureData. Each comparer returns -1, 0 or 1, with -1 putting a before b; most rank items
 * first by a yes/no test, then break ties by furnitureId. The results depend on static settings
 * shared by every caller: Order flips the id tie-break (and, for rarity and size, the whole
 * result), while FindId and Type feed the world test and the filters, so set them before sorting.
 */
using System;
using Furniture;

public class FurnitureSort
{
    public enum eOrder
    {
        NONE,
        ASC ,
        DES ,
    }
    /// <summary>
    /// Defaults to ASC; under ASC the id tie-breaks place the higher furnitureId first, and DES
    /// places the lower one first.
    /// </summary>
    static eOrder order_ = eOrder.ASC;

    /// <summary>
    /// Starts at -1 until set; it is compared against worldId, categoryId and eventId by the world
    /// test and the two filters.
    /// </summary>
    static int findId_ = -1;

    public static eOrder Order
    {
        set{ order_ = value; }
        get{ return order_; }
    }

    public static int FindId
    {
        set{ findId_ = value; }
        get{ return findId_; }
    }

    /// <summary>
    /// Compared with the item's w_type cast to int in worldParam, so it must be set together with
    /// FindId.
    /// </summary>
    static int type_;
    static int event_;

    public static int Type
    {
        set{ type_ = value; }
        get{ return type_; }		
    }

    public static int Event
    {
        set{ event_ = value; }
        get{ return event_; }		
    }

    //==================================================
    //                                   新着ファニチャのSort
    //==================================================
    public static int NewOrder(FurnitureData a, FurnitureData b)
    {
        // New items always precede old ones. For example, with a new with id 5, b new with id 3
        // and Order ASC, the result is -1, so a comes first.
        int NewA = 0;
        int NewB = 0;

        if( true == a.isNew)
        {
            NewA = 1;
        }

        if( true == b.isNew)
        {
            NewB = 1;
        }

        int ret = 0;
        if (NewA > NewB)
            ret = -1;

        if (NewA < NewB)
            ret = 1;

        if (ret == 0)
        {
            if (a.furnitureId > b.furnitureId)
                ret = -1;

            if (a.furnitureId < b.furnitureId)
                ret = 1;

            // Only the id tie-break is flipped, so DES never moves new items behind old ones.
            ret = (order_ == eOrder.DES) ? -ret : ret;
        }

        return ret;
    }


    //==================================================
    //                                   イベントファニチャのSort
    //==================================================
    public static int EventOrder(FurnitureData a, FurnitureData b)
    {
        // An item counts as an event item when its eventId is 1 or more; event items lead, and ids
        // break ties as in NewOrder.
        int eventA = 0;
        int eventB = 0;

        if(true == eventParam(a))
        {
            eventA = 1;
        }

        if(true == eventParam(b))
        {
            eventB = 1;
        }

        int ret = 0;
        if(eventA > eventB)
            ret = -1;

        if (eventA < eventB)
            ret = 1;

        if (ret == 0)
        {
            if (a.furnitureId > b.furnitureId)
                ret = -1;

            if (a.furnitureId < b.furnitureId)
                ret = 1;

            ret = (order_ == eOrder.DES) ? -ret : ret;
        }

        return ret;
    }

    //==================================================
    //                   Eventファニチャの存在しているかのFunction
    //==================================================
    private static bool eventParam(FurnitureData a)
    {
        // Zero and negative ids both mean no event.
        if( a.eventId < 1)
        {
            return false;
        }
        return true;
    }

    //==================================================
    //                                  主人Idファニチャのfunction
    //==================================================
    public static int WorldIdOrder(FurnitureData a , FurnitureData b)
    {
        // Items matching both FindId and Type lead; all other items tie on the flag and fall back
        // to the id order.
        int worldIdA = 0;
        int worldIdB = 0;

        if(true == worldParam(a))
        {
            worldIdA = 1;
        }

        if(true == worldParam(b))
        {
            worldIdB = 1;
        }

        int ret = 0;

        if(worldIdA > worldIdB)
            ret = -1;

        if (worldIdA < worldIdB)
            ret = 1;

        if (ret == 0)
        {
            if (a.furnitureId > b.furnitureId)
                ret = -1;

            if (a.furnitureId < b.furnitureId)
                ret = 1;

            ret = (order_ == eOrder.DES) ? -ret : ret;
        }

        return ret;
    }

    //==================================================
    //                      主人Idファニチャの存在しているかのFunction
    //==================================================
    private static bool worldParam(FurnitureData a)
    {
        if( findId_ != a.worldId)
        {
            return false;
        }
        
        if(type_ != (int)a.w_type)
        {
            return false;
        }

        return true;
    }

    //==================================================
    //                      制作中ファニチャのSort
    //==================================================
    public static int FurnitureCreateOrder(FurnitureData a , FurnitureData b)
    {
        int aType = 0;
        int bType = 0;

        // An item is flagged when IsCost is true and IsCheckDecorationMaterial returns anything
        // but -1; flagged items lead.
        if(true == FurnitureDataMaker.Instance.IsCost(a.furnitureId) && 
            -1 != FurnitureDataMaker.Instance.IsCheckDecorationMaterial(a.furnitureId))
        {
            aType = 1;
        }

        if(true == FurnitureDataMaker.Instance.IsCost(b.furnitureId) &&
            -1 != FurnitureDataMaker.Instance.IsCheckDecorationMaterial(b.furnitureId))  
        {
            bType = 1;
        }

        int ret = 0;
        if(aType > bType)
            ret = -1;

        if (aType < bType)
            ret = 1;

        if (ret == 0)
        {
            if (a.furnitureId > b.furnitureId)
                ret = -1;

            if (a.furnitureId < b.furnitureId)
                ret = 1;

            ret = (order_ == eOrder.DES) ? -ret : ret;
        }

        return ret;
    }

    public static int RarityOrder(FurnitureData a , FurnitureData b)
    {
        // Under ASC a higher rarityId sorts first; unlike the flag sorts, DES flips the rarity
        // step as well, so DES puts low rarity first.
        int ret = 0;
        if (a.rarityId > b.rarityId)
            ret = -1;

        if (a.rarityId < b.rarityId)
            ret = 1;

        if(ret == 0)
        {
            if (a.furnitureId > b.furnitureId)
                ret = -1;

            if (a.furnitureId < b.furnitureId)
                ret = 1;
            
            //asce of decr
            ret = (order_ == eOrder.DES) ? -ret : ret;

        }
        else
        {
            ret = (order_ == eOrder.DES) ? -ret : ret;
        }
        
        return ret;
    }

    public static int SizeOrder(FurnitureData a, FurnitureData b)
    {
        // Each item is measured by its longer side. For example, 2x3 and 3x1 both give 3, so that
        // pair falls to the id tie-break.
        int x = (a.sizeX > a.sizeY) ? a.sizeX : a.sizeY;
        int y = (b.sizeX > b.sizeY) ? b.sizeX : b.sizeY;

        int ret = 0;
        if (x > y)
            ret = -1;

        if (x < y)
            ret = 1;

        if (ret == 0)
        {
            if (a.furnitureId > b.furnitureId)
                ret = -1;

            if (a.furnitureId < b.furnitureId)
                ret = 1;

            //asce of decr
            ret = (order_ == eOrder.DES) ? -ret : ret;

        }
        else
        {
            ret = (order_ == eOrder.DES) ? -ret : ret;
        }
        
        return ret;
    }

    //
    // num = 0 を削除
    //
    public static bool FurnitureNumOrder( FurnitureData data )
    {
        // A predicate for filtering, not a comparer.
        return (data.num > 0);
    }

    //カテゴリIdで絞込
    public bool IsCategoryId(FurnitureData data)
    {
        // An instance method that reads the shared static FindId, so every instance filters by the
        // same id.
        if (findId_ == data.categoryId)
        {
            return true;
        }

        return false;
    }

    //EventIdで絞込
    public bool IsEventId(FurnitureData data)
    {
        // Uses the same static FindId as IsCategoryId; an item with eventId 0 passes only if
        // FindId was set to 0.
        if (findId_ == data.eventId)
        {
            return true;
        }

        return false;
    }
}

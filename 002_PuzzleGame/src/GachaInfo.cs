/*
 * Keeps the client-side state of one gacha. This covers the received gacha data, box prizes with
 * remaining counts, the sale window open now, open platinum schedules grouped by rarity, and up to
 * three banner images. The long constructor builds box state by subtracting per-prize draw counts
 * from master counts; the short one sets only the data and empty banners. Banners go through a
 * fixed sequence: setBannerUrl records URLs, LoadTexture starts one download coroutine per missing
 * texture, BannerTextureList exposes the results, and ReleaseTexture destroys them. Open state,
 * costs and the sale countdown text are worked out from these fields each time they are asked for.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

/// <summary>
/// ガチャ情報
/// </summary>
public class GachaInfo
{
	/// <summary>
	/// Number of banner slots. bannerInit sizes all three banner arrays with it, and setBannerUrl
	/// rejects indices outside 0 to 2.
	/// </summary>
	private const int BANNER_NUM = 3;

	/// <summary>
	/// ガチャ情報
	/// </summary>
	private apiData_Gacha netGachaData_;										// 受信したガチャ情報
	private ObjectGacha.BoxInfo boxInfo_;										// ボックス情報

	// キャンペーン関連
	bool isBanner_;
	/// <summary>
	/// An entry is true only for a slot that received a non-empty URL.
	/// </summary>
	bool[] isBannerChild_;
	/// <summary>
	/// Filled asynchronously by loadTexture. An entry stays null until its download succeeds.
	/// </summary>
	Texture[] bannerTextureList_;
	string[] bannerUrl_;

	// 販売スケジュール
	private apiData_GachaSaleSchedule[] SaleSchedule_ = null;					// 販売スケジュール
	/// <summary>
	/// Set only by the long constructor. It holds the last schedule whose window contains the
	/// current time, or null.
	/// </summary>
	private apiData_GachaSaleSchedule CurrentSale_ = null;						// 現在が販売スケジュールの時のスケジュール

	private JapaneseTimeSpan JpTs_; // Utility.JapaneseTimeSpanクラスをscene解放後に参照しようとしてクラッシュしていたのでその対策
	/// <summary>
	/// Null unless the long constructor ran for a platinum gacha. IsExistPlatinumSchedule checks
	/// for that null.
	/// </summary>
	private Dictionary<UserPickel.eRare, List<apiData_PlatinumGachaSchedule>> platinumScheduleListDic_;

	// ボックス関連
	private List<apiData_BoxMst> boxMst_ = new List<apiData_BoxMst>();
	/// <summary>
	/// Keyed by (gacha_id, box_id, prize_id), which gives each prize's draw record for this gacha.
	/// </summary>
	private Dictionary<Wellalia.Tuple<int, int, int>, apiData_BoxDraw> boxDrawDic_ = new Dictionary<Wellalia.Tuple<int, int, int>, apiData_BoxDraw>();

	//-------------------------------------------------------------------------------
	/**
	 * コンストラクタ
	*/
	public GachaInfo(apiData_Gacha netGacha, JapaneseTimeSpan JpTp)
	{
		// The short constructor leaves boxInfo_, the sale fields and the platinum dictionary null.
		boxMst_.Clear();
		boxDrawDic_.Clear();
		netGachaData_ = netGacha;

		bannerInit();

		JpTs_ = JpTp;
	}

    public GachaInfo(apiData_Gacha netGacha, List<apiData_BoxMst> netBox, List<apiData_BoxDraw> netDraw, apiData_GachaSaleSchedule[] SaleSchedule, JapaneseTimeSpan JpTp, List<apiData_PlatinumGachaSchedule> platinumScheduleList = null)
    {
        boxMst_.Clear();
        boxDrawDic_.Clear();
        netGachaData_ = netGacha;
        SaleSchedule_ = SaleSchedule;

        // Keeps only the box master rows for this gacha's box.
        boxMst_ = netBox.Where(x => x.box_id == netGacha.box_id).ToList();

        JpTs_ = JpTp;

		CurrentSale_ = null;	// リセットしておく
		if( SaleSchedule_ != null && SaleSchedule_.Length > 0 )
		{
			// Every schedule is checked, so when windows overlap the last matching entry in the
			// array wins.
			foreach( var Sale in SaleSchedule_ )
			{
				if( Common.IsStartPeriod( Sale.start_date ) && !Common.IsEndPeriod( Sale.end_date ) )
				{
					CurrentSale_ = Sale;
				}
			}
		}
		

        // 送られてこない場合はnullが来るので、生成自体を行わない。
        if (netDraw != null)
        {
            // Only draws for this gacha are indexed. Dictionary.Add throws if the feed repeats a
            // (gacha, box, prize) triple.
            List<apiData_BoxDraw> draw = netDraw.Where(x => x.gacha_id == netGacha.gacha_id).ToList();

            for (int i = 0; i < draw.Count; i++)
            {
                boxDrawDic_.Add(Wellalia.Tuple.Create(draw[i].gacha_id, draw[i].box_id, draw[i].prize_id), draw[i]);
            }
        }

		if( boxInfo_ == null ) { boxInfo_ = new ObjectGacha.BoxInfo(); }
        boxInfo_.PickelInfoList = new ObjectGacha.BoxPickelInfo[boxMst_.Count];

        // ピックル生成
        for (int i = 0; i < boxInfo_.PickelInfoList.Length; i++)
        {
            // Remaining count = possible count minus drawn count. For example, possible 5 with 2
            // drawn gives 3, while a prize with no draw record keeps 5.
            int nowNum = boxMst_[i].get_possible_count;
            if (boxDrawDic_.ContainsKey(Wellalia.Tuple.Create(netGacha.gacha_id, boxMst_[i].box_id, boxMst_[i].prize_id)))
            {
                nowNum -= boxDrawDic_[Wellalia.Tuple.Create(netGacha.gacha_id, boxMst_[i].box_id, boxMst_[i].prize_id)].get_now_count;
            }
            boxInfo_.PickelInfoList[i] =
                new ObjectGacha.BoxPickelInfo(
                    boxMst_[i].prize_id,
                    boxMst_[i].first_level,
                    nowNum,
                    boxMst_[i].get_possible_count,
                    false);
        }
        
        // Banner arrays start empty here; URLs only arrive later through setBannerUrl.
        bannerInit();
		
		// プラチナガチャ
		if( GachaData.type == 5 )
		{
			// Key:レアリティ Value:開催中のスケジュールリスト
			platinumScheduleListDic_ = new Dictionary<UserPickel.eRare, List<apiData_PlatinumGachaSchedule>>();

			// APは通信失敗などの際にnullが入っていることがあるため、nullチェックをしておく
			if( platinumScheduleList != null )
			{
				for( int i = 0; i < platinumScheduleList.Count; ++i )
				{
					// Keeps only open schedules that belong to this gacha, grouped by rarity in
					// input order. For example, two open rare-4 entries form one list of two.
					if( GachaData.gacha_id != platinumScheduleList[i].gacha_id ) { continue; }
					if( !platinumScheduleList[i].IsOpen() ) { continue; }

					if( platinumScheduleListDic_.ContainsKey( (UserPickel.eRare)platinumScheduleList[i].rarity ) )
					{
						platinumScheduleListDic_[(UserPickel.eRare)platinumScheduleList[i].rarity].Add( platinumScheduleList[i] );
					}
					else
					{
						platinumScheduleListDic_.Add( (UserPickel.eRare)platinumScheduleList[i].rarity, new List<apiData_PlatinumGachaSchedule>() );
						platinumScheduleListDic_[(UserPickel.eRare)platinumScheduleList[i].rarity].Add( platinumScheduleList[i] );
					}
				}
			}
		}
    }

	//-------------------------------------------------------------------------------
	/**
	 * データ
	*/
	public apiData_Gacha GachaData { get { return netGachaData_; } }

	/**
	 * 名前
	*/
	public string Name { get { return getGachaName(); } }

	/**
	 * ボックス
	*/
	public ObjectGacha.BoxInfo BoxData { get { return boxInfo_; } }

	/**
	 * bannerデータがあるか
	*/
	public bool isBanner { get { return isBanner_; } }

	/**
	 * bannerデータがあるか
	*/
	public bool[] isBannerChild { get { return isBannerChild_; } }

	/**
	 * URL
	*/
	public string[] BannerUrlList { get { return bannerUrl_; } }

	/**
	 * textureデータ
	*/
	public Texture[] BannerTextureList { get { return bannerTextureList_; } }

    public Dictionary<UserPickel.eRare, List<apiData_PlatinumGachaSchedule>> PlatinumScheduleListDic { get { return platinumScheduleListDic_; } }

	/**
	 * bannerの初期化
	*/
	private void bannerInit()
	{
		// Allocates fresh arrays on every call. isBanner_ is not touched here; only setBannerUrl
		// sets it.
		bannerTextureList_ = new Texture[BANNER_NUM];
		bannerUrl_ = new string[BANNER_NUM];

		isBannerChild_ = new bool[BANNER_NUM];
		for (int i = 0; i < BANNER_NUM; ++i)
		{
			isBannerChild_[i] = false;
		}
	}

	/**
	 * Bannerのデータの受け取り
	*/
	public void setBannerUrl( int idx, string url )
	{
		// Out-of-range indices and empty URLs are ignored silently. A later call with the same
		// index replaces the stored URL.
		if( idx < 0 || idx >= BANNER_NUM ) { return; }
		if( string.IsNullOrEmpty( url ) ) { return; }

		bannerUrl_[idx] = url;
		isBannerChild_[idx] = true;
		isBanner_ = true;
	}

	/**
	 * ガチャ名取得
	*/
	public string getGachaName()
	{
		// Any name value outside 1 to 5 falls back to the GACHA_NAME_0001 text.
		message.e_pickelmanage except = message.e_pickelmanage.GACHA_NAME_0001;
		
		switch( netGachaData_.name )
		{
			// ウニガチャ
			case 1: 
				except = message.e_pickelmanage.GACHA_NAME_0001;
				break;
			// ミルクガチャ
			case 2: 
				except = message.e_pickelmanage.GACHA_NAME_0002;
				break;
			// サバガチャ
			case 3:
				except = message.e_pickelmanage.GACHA_NAME_0003;
				break;
			// ブラックフンドシガチャ
			case 4:
				except = message.e_pickelmanage.GACHA_NAME_0004;
				break;
			// プラチナガチャ
			case 5:
				except = message.e_pickelmanage.GACHA_NAME_0005;
				break;
		}

        return Message.Instance.getMessage("pickelmanage", (int)except);
	}

	//-------------------------------------------------------------------------------
	/**
	 * 終了確認
	*/
	public bool isEndDate()
	{
		return Common.IsEndPeriod( netGachaData_.end_date );
	}

    //-------------------------------------------------------------------------------
    /**
     * 開始確認
    */
    public bool isStartDate()
    {
        return Common.IsStartPeriod( netGachaData_.start_date );
    }

    /// <summary>
    /// ガチャが開催中かどうか返す
    /// </summary>
    /// <returns></returns>
    public bool isOpenGacha()
    {
        // 販売スケジュールが存在しているのに、販売期間中ではなかった場合
        if( SaleSchedule_ != null && SaleSchedule_.Length > 0 && CurrentSale_ == null )
        {
            // When schedules exist but none was current at construction, the gacha counts as
            // closed even inside its own start and end dates.
            return false;
        }
        return isStartDate() && !isEndDate();
    }

	/// <summary>
	/// 販売中かどうか返す
	/// </summary>
	/// <returns></returns>
	public bool IsSale()
	{
		// The window is checked again against the current time, so this turns false once the sale
		// ends, even though CurrentSale_ is not cleared.
		if( CurrentSale_ == null ) { return false; }
		return Common.IsStartPeriod( CurrentSale_.start_date ) && !Common.IsEndPeriod( CurrentSale_.end_date );
	}

    /// <summary>
    /// 販売中のガチャの終了時間を表示するテキスト
    /// </summary>
    /// <returns></returns>
    public string GetLimitTimeText()
    {
        // 販売期間中ではなかった
        if( CurrentSale_ == null ) { return string.Empty; }

        DateTime endDateTime;
        // An end date that cannot be parsed gives empty text, the same result as having no sale.
        if( !DateTime.TryParse( CurrentSale_.end_date, System.Globalization.CultureInfo.InvariantCulture, System.Globalization.DateTimeStyles.None, out endDateTime ) ) { return string.Empty; }

        // The countdown is measured against server time, not the device clock.
        TimeSpan leftTime = endDateTime - Common.nowServerTime;

        // 終了までが週単位の時間だった時は、週に入るかどうかを考慮する
        if( JapaneseTimeSpan.GetFitTimeUnit( leftTime, eTimeUnit.EnumMax ) == eTimeUnit.Week )
        {
            // When the fitting unit is Week but the days are not a whole number of weeks, the
            // largest unit is capped at Day. For example, 10 days left shows as days down to
            // seconds, while 14 days includes weeks.
            if( leftTime.Days % JapaneseTimeSpan.sc_iDaysPerWeek != 0 )
            {
                JpTs_.SetTime_MaxMin( leftTime, eTimeUnit.Day, eTimeUnit.Second );
            }
            else
            {
                // 週ちょうどだったら普通に週を含めて表現
                JpTs_.SetTime_MaxMin( leftTime, eTimeUnit.EnumMax, eTimeUnit.Second );
            }
        }
        else
        {
            JpTs_.SetTime_MaxMin( leftTime, eTimeUnit.EnumMax, eTimeUnit.Second );
        }

        // The formatted duration is inserted into a common message template.
        return string.Format( Message.Instance.getMessage( "common", 64 ), JpTs_.GetTimeAndUnitString() );
    }

	public apiData_PlatinumGachaSchedule GetPlatinumSchedule( UserPickel.eRare eRarity )
	{
		// Returns the first open campaign schedule for the rarity. Otherwise it returns the last
		// entry of the list, because schedule is assigned before the IsOpen check. A rarity with
		// no list returns null.
		if( platinumScheduleListDic_.ContainsKey( eRarity ) )
		{
			apiData_PlatinumGachaSchedule schedule = null;
			for( int i = 0; i < platinumScheduleListDic_[eRarity].Count; ++i )
			{
				schedule = platinumScheduleListDic_[eRarity][i];
				if( !schedule.IsOpen() ) { continue; }
				if( schedule.IsCampaign() )
				{
					return schedule;
				}
			}

			return schedule;
		}
		return null;
	}

	public bool IsExistPlatinumSchedule()
	{
		// A null or empty dictionary returns false. Otherwise the result is true as soon as any
		// stored schedule is open.
		if( platinumScheduleListDic_ == null || platinumScheduleListDic_.Count <= 0 ) { return false; }

		foreach( List<apiData_PlatinumGachaSchedule> scheduleList in platinumScheduleListDic_.Values )
		{
			if( scheduleList == null ) { continue; }
			for( int i = 0; i < scheduleList.Count; ++i )
			{
				if( scheduleList[i].IsOpen() )
				{
					return true;
				}
			}

		}
		return false;
	}

    //-------------------------------------------------------------------------------
    /**
     * 金額取得(調べた)
    */
    public int GetCost_NumType( ObjectGacha.eStoneType eStone, ObjectGacha.eGachaNumType eNum )
    {
        // Without gacha data the cost is 0. Platinum gachas also return 0 here, because their
        // prices come from GetCost_Rarity instead.
        if( GachaData == null ) { return 0; }

        //プラチナ
        if( (ObjectGacha.eIronpotRank)GachaData.type == ObjectGacha.eIronpotRank.Platinum ) { return 0; }
        
		// 金額取得
        switch( eStone )
        {
            // For gems, a positive first-time cost replaces the normal price. Otherwise the result
            // is unit cost times draw count, for example 50 for a 10-draw type gives 500.
            case ObjectGacha.eStoneType.Jem:
				{
					int firstCost = GachaData.GetFirstCost( eNum );
					if( firstCost > 0 ) { return firstCost; }
				}
                break;
        }
        return GachaData.GetGachaCost_StoneType( eStone ) * ObjectGacha.GetDrawNum( eNum );
    }
    //-------------------------------------------------------------------------------
    /**
	 * コスト取得
	*/
	public int GetCost_Rarity( ObjectGacha.eStoneType eStone, UserPickel.eRare eRarity )
	{
        if( GachaData == null ) { return 0; }

        // プラチナガチャ
		switch( (ObjectGacha.eIronpotRank)GachaData.type )
		{
			// Platinum cost depends on the rarity's schedule and the stone type. A missing
			// schedule, another stone type, or a non-platinum gacha gives 0.
			case ObjectGacha.eIronpotRank.Platinum:
				{
					apiData_PlatinumGachaSchedule schedule = GetPlatinumSchedule( eRarity );
					if( schedule == null ) { return 0; }
					switch( eStone )
					{
						case ObjectGacha.eStoneType.Jem:
							return schedule.jem_cost;
						case ObjectGacha.eStoneType.FreeJem:
							return schedule.niji_cost;
					}
				}
				break;
			
			default:
                return 0;
		}

		return 0;
    }

	#region Texture処理

	/**
	 * テクスチャのロード
	*/
	public void LoadTexture()
	{
		// Slots with no URL or an already loaded texture are skipped, so repeated calls only start
		// the downloads that are still missing.
		for( int idx = 0; idx < bannerTextureList_.Length; ++idx )
		{
			// データがない、もしくは生成済みの場合は処理しない
			if( string.IsNullOrEmpty( bannerUrl_[idx] ) ) { continue; }
			if( bannerTextureList_[idx] != null ) { continue; }

			// This class is not a MonoBehaviour, so the coroutine runs on the scene manager's
			// component.
			SystemRoot.SceneManagerScript.StartCoroutine( loadTexture(idx) );
		}
	}

	/**
	 * テクスチャの読み込み
	*/
	private IEnumerator loadTexture( int num )
	{
		string textureUrl = bannerUrl_[num];
		WWW www = new WWW( textureUrl );

		yield return www;

		// On error the slot stays null, so the next LoadTexture call tries it again.
		if( string.IsNullOrEmpty( www.error ) )
		{
			bannerTextureList_[num] = www.texture;
		}

		// The downloaded texture is stored before the request is disposed.
		www.Dispose();
	}

	/**
	 * テクスチャのリリース
	*/
	public void ReleaseTexture()
	{
		if( bannerTextureList_ == null ) { return; }

		// Each loaded texture is destroyed, but the array entries themselves are not reassigned.
		for( int i = 0; i < bannerTextureList_.Length; ++i )
		{
			if( bannerTextureList_[i] == null ) { continue; }
			GameObject.Destroy( bannerTextureList_[i] );
		}
	}

	#endregion
}

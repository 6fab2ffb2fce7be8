/*
 * Holds one gacha's server data and derives what the gacha screen needs from it: the currency a
 * pull costs, its sprite, first-pull pricing, remaining pull counts, button captions, ticket use
 * and the current platinum rarity schedule. InitCostType must run after the comma-separated
 * cost_type strings are set, because every cost-type query reads only the integer lists it fills.
 * Ticket checks look up TicketListMng by ticket_id. The platinum schedule is searched in the gacha
 * data held by the shared network controller.
 */
using System;
using System.Collections.Generic;
using System.Linq;

/// <summary>
/// ガチャ機能関連のAPIレスポンス
/// </summary>

/// <summary>
/// ガチャ情報
/// </summary>
public class apiData_Gacha
{
	/// <summary>
	/// 初回課金の種類
	/// </summary>
	public enum FirstCostType
	{
		// 初回なし
		None,
		// 初回のみ
		First,
		// 毎日
		Oneday,
	}

	// ガチャID
	public int gacha_id;
	// ガチャ名テキストID
	public int name;
    // ガチャ台詞テキストID 
    public int look;
    // ガチャ種別
    /*
		0 : 競走馬ガチャ
		1 : アイドルガチャ
		2 : ピックルガチャ
		3 : プラチナガチャ(競走馬)
		4 : プラチナガチャ(アイドル)
		5 : プラチナガチャ(ピックル)
		99 : 制限付きガチャ
	 */
    public int type;
	// 初回（１回）コスト
	public int first_cost;
	// コスト
	public int cost;
	// ボックスID
	public int box_id;
	// 開始日時
	public string start_date;
	// 終了日時
	public string end_date;
	// 状態
	public int is_enable;
	// ガチャ回数
	public int gacha_count;
	// ガチャを初回引いたか
	public int gacha_first;
	// コスト払い種別リスト（カンマ区切り）
	public string cost_type;
	// ガチャ回数（単発）
	public int try_count_one;
	// ガチャ回数（5連）
	public int try_count_five;
	// ガチャ回数（11連）
	public int try_count_ten;
	// リセットフラグ
	public int reset_flg;
	// 実行した回数（単発）
	public int now_try_count_one;
	// 実行した回数（5連）
	public int now_try_count_five;
	// 実行した回数（11連）
	public int now_try_count_ten;
	// 5連ボタン表示文言
	public string gacha_five_button_title;
	// 10連ボタン表示文言
	public string gacha_ten_button_title;
	// こおり漬け減算ポイント数
	public int reduction_point;
	// こおり漬け文言
	public string reduction_point_title;
	// 蓄積減算ポイント
	public int reduction_point_total;
	// コスト払い種別リスト（カンマ区切り）（5連用）
	public string cost_type_five;
	// コスト払い種別リスト（カンマ区切り）（10回（11）連用）
	public string cost_type_ten;
	// チケットガチャ用チケットID
	public int ticket_id;
	// 所有数
	public int ticket_own_count;
	// 消費数（単発）
	public int ticket_cost_one;
	// 消費数（5連）
	public int ticket_cost_five;
	// 消費数（10連）
	public int ticket_cost_ten;
	// ジェム利用時の初回購入の指定（0：なし、1：初回のみ、2：毎日）
	public int jem_first_cost_type;
	// 初回ジェムガチャの利用可能性（0：未利用、1：利用済み）
	public int jem_once_a_day_is_execute;

	/// <summary>
	/// [NonSerialized] keeps these members out of the serialized form. The three lists start empty
	/// until InitCostType fills them.
	/// </summary>
	[NonSerialized]
	public List<int> cost_type_list = new List<int>();

	/// <summary>
	/// This class never assigns it, so GetGachaButtonTitle(eOne) returns an empty string unless
	/// other code sets it.
	/// </summary>
	[NonSerialized]
	public string gacha_one_button_title = string.Empty;

	[NonSerialized]
	public List<int> cost_type_five_list = new List<int>();

	[NonSerialized]
	public List<int> cost_type_ten_list = new List<int>();

	// しずく換算割合 X倍換算
	[NonSerialized]
	public int niji_Coefficient = 100;

	/// <summary>
	/// 初回ジェム課金指定
	/// </summary>
	public FirstCostType JemFirstCostType { get { return (FirstCostType)jem_first_cost_type; } }

	/// <summary>
	/// コスト払い種別リスト初期化
	/// </summary>
	public void InitCostType()
	{
		// The list is recreated if it was nulled, then cleared, so calling this again replaces the
		// values instead of appending duplicates.
		if(this.cost_type_list == null)
			this.cost_type_list = new List<int>();
		this.cost_type_list.Clear();

		// cost_type must not be null here, because Split on null throws. For example, "1,2" yields
		// [1,2]. A non-numeric piece such as "x", or the empty piece in "1,,2", fails TryParse and
		// is skipped.
		string[] arrayCheckCostType = cost_type.Split(new char[] { ',' });
		for (int i = 0; i < arrayCheckCostType.Length; i++)
		{
			int num = 0;
			if (int.TryParse(arrayCheckCostType[i],out num))
			{
				this.cost_type_list.Add(num);
			}
		}

		// When cost_type_five is null or empty, the five list is neither cleared nor rebuilt, so
		// any values from an earlier call remain.
		if (!string.IsNullOrEmpty (this.cost_type_five)) {
			if (this.cost_type_five_list == null)
				this.cost_type_five_list = new List<int> ();
			this.cost_type_five_list.Clear ();
			string[] array = cost_type_five.Split (new char[] { ',' });
			for (int j = 0; j < array.Length; j++) {
				int num = 0;
				if (int.TryParse (array [j], out num)) {
					this.cost_type_five_list.Add (num);
				}
			}
		}
		if (!string.IsNullOrEmpty (this.cost_type_ten)) {
			if (this.cost_type_ten_list == null)
				this.cost_type_ten_list = new List<int> ();
			this.cost_type_ten_list.Clear ();
			string[] array = cost_type_ten.Split (new char[] { ',' });
			for (int j = 0; j < array.Length; j++) {
				int num = 0;
				if (int.TryParse (array [j], out num)) {
					this.cost_type_ten_list.Add (num);
				}
			}
		}
	}

	/// <summary>
	/// eFive and eTen each use their own list. Any other value, including eOne, falls through to
	/// cost_type_list.
	/// </summary>
	public ObjectGacha.eGachaCostType GetGachaCostType(ObjectGacha.eGachaNumType type){
		List<int> checkType = cost_type_list;
		if (type == ObjectGacha.eGachaNumType.eFive)
			checkType = cost_type_five_list;
		else if (type == ObjectGacha.eGachaNumType.eTen)
			checkType = cost_type_ten_list;

		return GetGachaCostType (checkType);
	}

	public ObjectGacha.eGachaCostType GetGachaCostTypeAll() {

		List<int> checkType = cost_type_list;

		// Union merges all three lists and drops duplicates, so the result covers every currency
		// used by any pull size. For example, [1], [2] and [] merge to [1,2], which gives
		// eJemPlusNiji.
		checkType = cost_type_list.Union (cost_type_five_list).Union (cost_type_ten_list).ToList();
		
		return GetGachaCostType (checkType);
	}

	private ObjectGacha.eGachaCostType GetGachaCostType(List<int> type_list){
		// 1:ジェム 2:虹の雫 0:石
		ObjectGacha.eGachaCostType ret = ObjectGacha.eGachaCostType.eNone;
		// Checks run in priority order: 1 and 2 together, then 1, then 2, then 0. For example,
		// [0,1] returns eJem because 1 is tested before 0. A list holding none of these values,
		// including an empty list, returns eNone.
		if (type_list.Contains(1) 
			&& type_list.Contains(2))
			ret = ObjectGacha.eGachaCostType.eJemPlusNiji;
		else if (type_list.Contains(1) )
			ret = ObjectGacha.eGachaCostType.eJem;
		else if (type_list.Contains(2))
			ret = ObjectGacha.eGachaCostType.eNijinoshizuku;
		else if (type_list.Contains(0))
			ret = ObjectGacha.eGachaCostType.eStone;
		return ret;
	}

	/// <summary>
	/// 消費資源のスプライトを取得
	/// </summary>
	public string getGachaSpriteName(ObjectGacha.eGachaNumType type)
	{
		string sprite = string.Empty;
		switch(GetGachaCostType(type)){
		case ObjectGacha.eGachaCostType.eJemPlusNiji:
			sprite = "item_jemtoshizuku";
			break;
		case ObjectGacha.eGachaCostType.eJem:
			sprite = "item_jem";
			break;
		case ObjectGacha.eGachaCostType.eNijinoshizuku:
			sprite = "item_shizuku";
			break;
		case ObjectGacha.eGachaCostType.eStone:
			sprite = "item_stone";
			break;
		// eNone, or any unmatched result, leaves the sprite name empty.
		default:
			break;
		}
		return sprite;
	}

	/// <summary>
	/// ジェムガチャが初回か	
	/// </summary>
	/// <returns><c>true</c>, if first gacha, <c>false</c> otherwise.</returns>
	/// <param name="eNumType">E number type.</param>
	public bool IsFirstGacha(ObjectGacha.eGachaNumType eNumType)
	{
		// First-pull pricing applies only to single pulls whose cost type includes gems, either
		// gem alone or gem plus niji.
		if (eNumType != ObjectGacha.eGachaNumType.eOne)
			return false;
		var jemType = GetGachaCostType (eNumType);
		if (jemType != ObjectGacha.eGachaCostType.eJem && jemType != ObjectGacha.eGachaCostType.eJemPlusNiji)
			return false;
		// First counts while gacha_first is 0 or below. Oneday counts only while
		// jem_once_a_day_is_execute is exactly 0. None, or any value outside the enum, never
		// counts.
		switch (JemFirstCostType) {
		case FirstCostType.First:
			return (gacha_first <= 0);
		case FirstCostType.Oneday:
			return (jem_once_a_day_is_execute == 0);
		default:
			return false;
		}
	}

	/// <summary>
	/// 初回コストを取得（初回でなければ-1）
	/// </summary>
	public int GetFirstCost(ObjectGacha.eGachaNumType eNumType)
	{
		// -1 means there is no first-pull price. Callers must test for it rather than use it as a
		// cost.
		if (IsFirstGacha(eNumType))
			return first_cost;
		return -1;
	}

	/// <summary>
	/// ガチャのstone毎コスト
	/// </summary>
	public int GetGachaCost_StoneType(ObjectGacha.eStoneType eStone)
	{
		switch (eStone)
		{
		case ObjectGacha.eStoneType.Jem:
		case ObjectGacha.eStoneType.GachaPoint:
			return cost;
		case ObjectGacha.eStoneType.FreeJem:
			// With the default niji_Coefficient of 100, a cost of 3 gives 300. The product is
			// plain int arithmetic.
			return (cost * niji_Coefficient);
		default:
			// ここには来ない想定だが
			break;
		}
		// Unhandled stone types return int.MaxValue, so a check such as held >= cost fails for any
		// held amount below int.MaxValue.
		return int.MaxValue;
	}

	/// <summary>
	/// 回数ごとのガチャ回数を取得
	/// </summary>
	public int GetTryCount(ObjectGacha.eGachaNumType eNumType)
	{
		switch (eNumType)
		{
		case ObjectGacha.eGachaNumType.eOne:
			return try_count_one;
		case ObjectGacha.eGachaNumType.eFive:
			return try_count_five;
		case ObjectGacha.eGachaNumType.eTen:
			return try_count_ten;
		default:
			// Unknown pull types return -1, which GetRestTryCount passes through as -1 - 0.
			return -1;
		}
	}

	/// <summary>
	/// 回数ごとの実行回数を取得
	/// </summary>
	private int GetNowTryCount(ObjectGacha.eGachaNumType eNumType)
	{
		switch (eNumType)
		{
		case ObjectGacha.eGachaNumType.eOne:
			return now_try_count_one;
		case ObjectGacha.eGachaNumType.eFive:
			return now_try_count_five;
		case ObjectGacha.eGachaNumType.eTen:
			return now_try_count_ten;
		default:
			// Unknown types return 0 so that the subtraction in GetRestTryCount leaves the -1 from
			// GetTryCount unchanged.
			return 0;
		}
	}

	/// <summary>
	/// 回数ごとのリセットまでに残回数
	/// </summary>
	public int GetRestTryCount(ObjectGacha.eGachaNumType eNumType)
	{
		// For example, try_count_five 3 with now_try_count_five 1 gives 2. The result goes
		// negative if the executed count exceeds the limit.
		return GetTryCount(eNumType) - GetNowTryCount(eNumType);
	}

	/// <summary>
	/// ガチャボタンの表示文言を回数から取得
	/// </summary>
	public string GetGachaButtonTitle(ObjectGacha.eGachaNumType eNumType)
	{
		switch (eNumType)
		{
		case ObjectGacha.eGachaNumType.eOne:
			return gacha_one_button_title;
		case ObjectGacha.eGachaNumType.eFive:
			return gacha_five_button_title;
		case ObjectGacha.eGachaNumType.eTen:
			return gacha_ten_button_title;
		default:
			return string.Empty;
		}
	}

	/// <summary>
	/// 入手確率スケジュールを参照
	/// </summary>
	public apiData_PlatinumGachaSchedule GetNowSchedule_PlatinumGacha(UserPickel.eRare eRarity)
	{
		// 5 : プラチナガチャ(ピックル)
		if (this.type != 5)
		{
			// Returning here means network data is read only for type 5.
			return null;
		}

		// A missing schedule holder and a holder with a null list both end in null below.
		var platinumGachaSchedule = SystemRoot.Network_Ctrl_.paramReceiveGacha.gachaRearitySchedule;
		List<apiData_PlatinumGachaSchedule> listGachaRearitySchedule = null;
		if (platinumGachaSchedule != null)
			listGachaRearitySchedule = platinumGachaSchedule.list;

		if (listGachaRearitySchedule == null)
			return null;
		// Returns the first entry that matches this gacha_id and the requested rarity and is open
		// at the current server time. Later matches are ignored.
		for (int i = 0; i < listGachaRearitySchedule.Count; i++)
		{
			if (this.gacha_id != listGachaRearitySchedule[i].gacha_id)
				continue;
			if (eRarity != (UserPickel.eRare)listGachaRearitySchedule[i].rarity)
				continue;
			if (!listGachaRearitySchedule[i].IsOpen())
				continue;
			return listGachaRearitySchedule[i];
		}
		return null;
	}

	/// <summary>
	/// ガチャが利用しているチケット情報を取得.
	/// 利用していないならnull
	/// </summary>
	public TicketInfo GetTicketInfo()
	{
		// This result backs both IsTicketGacha and IsEnableUseTicket, which read iNum from it as
		// the ticket count held.
		return TicketListMng.GetTicketInfo(ticket_id);
	}
	/// <summary>
	/// チケットガチャか.
	/// チケット情報がない、または消費数が設定されていないならfalse
	/// </summary>
	public bool IsTicketGacha()
	{
		//チケット情報がなければ対応していないガチャ
		if(GetTicketInfo() == null){ return false; }
		//チケット単発が対応していればチケットガチャ
		if(GetTicketCost(ObjectGacha.eGachaNumType.eOne) > 0){ return true; }
		//チケット5連が対応していればチケットガチャ
		if(GetTicketCost(ObjectGacha.eGachaNumType.eFive) > 0){ return true; }
		//チケット10連が対応していればチケットガチャ
		if(GetTicketCost(ObjectGacha.eGachaNumType.eTen) > 0){ return true; }
		//どれも対応していないのでチケットガチャではない
		return false;
	}
	/// <summary>
	/// 消費チケットの数
	/// </summary>
	public int GetTicketCost(ObjectGacha.eGachaNumType eNumType)
	{
		// Unknown types cost 0 tickets, so the ticket checks treat them as not ticket-enabled.
		switch(eNumType)
		{
		case ObjectGacha.eGachaNumType.eOne:
			return ticket_cost_one;
		case ObjectGacha.eGachaNumType.eFive:
			return ticket_cost_five;
		case ObjectGacha.eGachaNumType.eTen:
			return ticket_cost_ten;
		default:
			return 0;
		}
	}
	/// <summary>
	/// チケットで回せるか.
	/// </summary>
	public bool IsEnableUseTicket(ObjectGacha.eGachaNumType eNumType)
	{
		//チケットでガチャを回す情報がないならfalse
		if(!IsTicketGacha()){ return false; }
		//消費ticket数が0以下ならfalse
		int cost = GetTicketCost(eNumType);
		if(cost <= 0){ return false; }

		//所持チケットが消費数未満ならfalse
		return GetTicketInfo().iNum >= cost;
	}
	/// <summary>
	/// チケットでガチャが回せるか.
	/// </summary>
	public bool IsEnableUseTicketAny()
	{
		//それぞれの回でチケットガチャを回せるか
		for(ObjectGacha.eGachaNumType eNumType = ObjectGacha.eGachaNumType.eNone;
			(int)eNumType < 4;
			++eNumType)
		{
			//一つでも回せたらtrue
			if(IsEnableUseTicket(eNumType)) return true;
		}
		//どのガチャも回せないのでfalse
		return false;
	}
}

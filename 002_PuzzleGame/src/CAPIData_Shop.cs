using System;
using System.Collections.Generic;

using MiniJSON;

#region CAPIData_ShopItem

/// <summary>
/// Shop用プロダクト情報API
/// </summary>
public class CAPIData_ShopItem
{
	// プロダクトID
	public string product_id;
	// 商品ID
	public int id;
	// 商品名
	public string name;
	// 価格
	public int price;
	// 基礎内容量
	public int num;
	// ボーナス加算量
	public int bonus_num;
	// 商品アイコン画像Atlas名
	public string icon_atlas;
	// 商品アイコン画像Sprite名
	public string icon_sprite;
	// 表示フラグ
	public int is_visible;
	// プレゼント種類ID
	public int present_id;
	// パラメーターID
	public int param_id;
	// プレゼント付与数
	public int present_num;
	// 0:ジェム及び虹の雫課金商品
	public int shop_count;

	// おまけ開始日
	public DateTime omake_open_date_;
	// おまけ終了日
	public DateTime omake_close_date_;

	// 開始日
	public string omake_open_date{
		get{
			return omake_open_date_.ToString ("yyyy/MM/dd");
		}
		set{
			// Parsed as "yyyy-MM-dd HH:mm:ss" but read back as "yyyy/MM/dd", so the getter drops
			// the time and returns a different format from the one it was set with.
			omake_open_date_ = Common.ConvertToDateTime (value, Common.nowServerTime, "yyyy-MM-dd HH:mm:ss");
		}
	}
	// 終了日
	public string omake_close_date{
		get{
			return omake_close_date_.ToString ("yyyy/MM/dd");
		}
		set{
			omake_close_date_ = Common.ConvertToDateTime (value, Common.nowServerTime, "yyyy-MM-dd HH:mm:ss");
		}
	}

	/// <summary>
	/// おまけ期間中か.
	/// omake_open_dateとomake_close_date内にいる時のみtrue
	/// </summary>
	public bool IsOpen(){
		DateTime now = Common.nowServerTime;
		// Uses server time. The open date is inclusive and the close date exclusive.
		return now.CompareTo (omake_open_date_) >= 0
			&& now.CompareTo (omake_close_date_) < 0;
	}

	/// <summary>
	/// おまけが開催中か
	/// </summary>
	public bool IsOmake()
	{
		// All three must hold: something is granted, shop_count is 0 or less, and now is in the
		// period. E.g. present_num 5, shop_count 0, inside the window gives true.
		return present_num > 0 && shop_count <= 0 && IsOpen();
	}
};
#endregion // CAPIData_ShopItem

#region CAPIData_Shop
/// <summary>
/// Shop購入用API
/// </summary>	
public class apiData_payment
{
	// 制限ID
	public int limit_id;
	// 制限金額
	public int limit_value;
	// 現在の毎月消費金額
	public int cur_month_value;
};
/// <summary>
/// Shop購入用API
/// </summary>	
public class CAPIData_Shop
{
	// 購入アイテムID
	public int purchase_item_id;
	// プロダクトID
	public string product_id;
	// レシート
	public string receipt;
	// 価格
	public int price;
	// 成功時サイン――ネイティブで作成する
	public string signature;
	// OS識別・・・iOS:1　Android:2
	public int platform;
	// 購入金額
	public int purchase_price;
	// プロダクトリストAPI配送データ
	public List<CAPIData_ShopItem> list;

	/// <summary>
	/// Starts null; check it before reading the limit fields.
	/// </summary>
	public apiData_payment payment = null;
};

#endregion // CAPIData_Shop

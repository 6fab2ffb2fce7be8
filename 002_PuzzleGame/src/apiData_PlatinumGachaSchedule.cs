/*
 * One rarity's schedule row for a platinum gacha. Setting a date string parses it into a DateTime
 * field, and getting it formats the field back. IsOpen compares the server clock against those
 * fields.
 */
using System;

/// <summary>
/// プラチナガチャスケジュールAPIレスポンス
/// </summary>
public class apiData_PlatinumGachaSchedule
{
	// ガチャID レスポンスには無いが解析クラスで設定する
	public int gacha_id;
	// 排出レア度
	public int rarity;
	// ジェム排出確率
	public int jem_cost;
	// 虹の雫排出確率
	public int niji_cost;
	// Pickel排出確率
	public int pickel_cost;
	// 開始日
	public DateTime StartDate;
	// 終了日
	public DateTime EndDate;
	// 是否キャンペーン
	public int campaign_flg;

	// 開始日
	public string start_date{
		get{
			// The getter formats with the same pattern the setter parses, so a round trip keeps
			// second precision.
			return StartDate.ToString ("yyyy-MM-dd HH:mm:ss");
		}
		set{
			StartDate = Common.ConvertToDateTime (value, DateTime.MinValue, "yyyy-MM-dd HH:mm:ss");
		}
	}

	// 終了日
	public string end_date{
		get{
			return EndDate.ToString ("yyyy-MM-dd HH:mm:ss");
		}
		set{
			EndDate = Common.ConvertToDateTime (value, DateTime.MinValue, "yyyy-MM-dd HH:mm:ss");
		}
	}

	/// <summary>
	/// ガチャが今開いているか.
	/// start_dateとend_date内にいる時のみtrue
	/// </summary>
	public bool IsOpen(){
		DateTime now = Common.nowServerTime;
		// The start is inclusive and the end exclusive, so at exactly EndDate the schedule counts
		// as closed.
		return now.CompareTo (this.StartDate) >= 0
			&& now.CompareTo (this.EndDate) < 0;
	}

	/// <summary>
	/// 排出率、しずく率アップキャンペーン中かどうか
	/// </summary>
	public bool IsCampaign(){
		return this.campaign_flg > 0;
	}
}

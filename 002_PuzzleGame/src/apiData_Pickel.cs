using System.Collections.Generic;

#region apiData_Pickel

/// <summary>
/// own_pickel_id names one owned copy; pickel_id is the code of its kind.
/// </summary>
public class apiData_Pickel
{
	// ピックルが所有しているID
	public int own_pickel_id;
	// ピックルのcode番号
	public int pickel_id;
	// ピックルの現在のレベル
	public int level;
	// 覚醒レベル
	public int awakening_level;
	// 経験値
	public int exp;
	// 次の経験値
	public int next_exp;
	// 売る時の値段	
	public int price;
	// 限定ピックルフラグ(0:でない、1:である、)
	public int is_event;
	// ピックルの数
	public int pickel_num;
	// 保持している階層ピックルの中で何番目か
	public int hierarchy_no;
	// 転生した回数
	public int rebirth_count;
	// 初期のレベル
	public int first_level;
	// 名前
	public string name = string.Empty;
};

/// <summary>
/// purchase_type applies to the whole list, not to each entry.
/// </summary>
public class CAPIData_Pickel 
{
	// 購入処理により手に入るピックルのタイプ
	public int purchase_type;
	// ピックルリスト
	public List<apiData_Pickel> list;
}

#endregion // apiData_Pickel

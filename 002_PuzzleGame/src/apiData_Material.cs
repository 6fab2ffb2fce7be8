using System.Collections.Generic;

using MiniJSON;

#region apiData_Material

/// <summary>
/// マテリアル情報
/// </summary>
public class apiData_Material
{
	// マテリアルID
	public int material_id;
	// マテリアルNOW(保持)数
	public int material_num;
	// 価格
	public int price;
	// NEW 0:NEWでない 1:NEW
	public int is_new;
};

/// <summary>
/// マテリアル一覧用
/// </summary>
public class CAPIData_Material
{
	// マテリアル情報
	public System.Collections.Generic.List<apiData_Material> list;
}

#endregion // apiData_Material

/*
 * A null-initialised list pairing each goods_id with an integer reduction_point value.
 */
using UnityEngine;
using System.Collections.Generic;

public class apiData_ChangeShopTradeCount
{
	public int goods_id;
	public int reduction_point;
}

public class CAPIData_ChangeShopTradeCount
{
	public List<apiData_ChangeShopTradeCount> list = null;
}

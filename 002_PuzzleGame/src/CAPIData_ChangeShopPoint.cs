/*
 * A null-initialised list pairing each consumed item id with the points owned.
 */
using UnityEngine;
using System.Collections.Generic;

public class apiData_ChangeShopPoint
{
	public int consume_item_id;
	public int own_point;
}

public class CAPIData_ChangeShopPoint
{
	public List<apiData_ChangeShopPoint> list = null;
}

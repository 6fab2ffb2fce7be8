/*
 * One trade result: the ids and count of what was received, plus a message.
 */
using UnityEngine;

public class CAPIData_ChangeShopBuy
{
	public int trade_id = 0;
	public int goods_id = 0;
	public int goods_item_type = 0;
	public int goods_item_id = 0;
	public int get_item_count = 0;
	public string get_message = null;
}

/*
 * Holds a list of trade records, each pairing the goods given with the item and count consumed;
 * the list starts null.
 */
using UnityEngine;
using System.Collections.Generic;

public class apiData_ChangeShop
{
    public int trade_id;
    public int goods_id;
    public int goods_item_type;
    public int goods_item_id;
    public int get_item_count;
    public int consume_item_id;
    public int consume_item_count;
    public int exchange_count;
    /// <summary>
    /// Start and end stay as raw strings; nothing here parses them.
    /// </summary>
    public string start_date;
    public string end_date;
    public int sort_no;
}

public class CAPIData_ChangeShop
{
    public List<apiData_ChangeShop> list = null;
}

/*
 * A list of box draw records, each with four integers; the list starts null.
 */
using UnityEngine;
using System.Collections.Generic;

public class apiData_BoxDraw {
    public int gacha_id;
    public int box_id;
    public int prize_id;
    public int get_now_count;
}

public class CAPIData_BoxDraw {
    public List<apiData_BoxDraw> list	= null;
}

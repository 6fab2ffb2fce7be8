/*
 * Holds a null-initialised list of box records, each with five integer fields keyed by box_id and
 * prize_id.
 */
using UnityEngine;
using System.Collections.Generic;

public class apiData_BoxMst {
    public int box_id;
    public int prize_id;
    public int get_possible_count;
    public int special_pickel_flg;
    public int first_level;
}

public class CAPIData_BoxMst {
    public List<apiData_BoxMst> list	= null;
}

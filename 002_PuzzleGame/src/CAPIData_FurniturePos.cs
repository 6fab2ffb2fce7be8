/*
 * Placement records for one room and door; each gives a furniture id, position index, rotation,
 * set type, parent furniture id and an is_set flag.
 */
using UnityEngine;
using System.Collections.Generic;

public class apiData_FurniturePos {
	public int room_id = 0;
	public int set_furniture_id = 0;
	public int furniture_id = 0;
	public int pos_idx = 0;
	public int rotate = 0;
	public int set_type = 0;
	public int parent_furniture_id = 0;
	public int is_set = 0;
}

public class CAPIData_FurniturePos {
	public int room_id = 0;
	public int door_id = 0;
	public List<apiData_FurniturePos> list = null;	
}

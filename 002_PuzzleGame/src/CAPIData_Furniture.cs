/*
 * Owned furniture records with counts, arranged count and price; name defaults to an empty string
 * and the list to null.
 */
using UnityEngine;
using System.Collections.Generic;

public class apiData_Furniture
{
	public int furniture_id = 0;
	public int furniture_num = 0;
	public int arrange_num = 0;
	public int price = 0;
	public string name = string.Empty;
}

public class CAPIData_Furniture
{
	public List<apiData_Furniture> list = null;
}

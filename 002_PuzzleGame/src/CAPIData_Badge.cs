/*
 * Holds a list of badge records, each with two ids, text fields and an is_check integer.
 */
using UnityEngine;
using System.Collections.Generic;

public class apiData_Badge {
	public int		attention_id;
	public int		icon_id;
	public string	param;
	public string	url;
	public int		is_check;
	public string	title;
}

public class CAPIData_Badge {
	public List<apiData_Badge> list = null;
}

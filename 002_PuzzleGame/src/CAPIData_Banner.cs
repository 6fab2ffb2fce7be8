/*
 * Holds a url string and a list of banner records; the list stays null until assigned, so readers
 * must check it.
 */
using UnityEngine;
using System.Collections.Generic;

public class apiData_Banner {
	public int		id;
	public int		type;
	public string	image;
	public string	url;
	public int		pos;
	public int		param;
	public int		view_type;
}

public class CAPIData_Banner {
	public string	url = null;
	public List< apiData_Banner >	list = null;
}

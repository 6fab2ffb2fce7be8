using System.Collections.Generic;

/// <summary>
/// Event block of an answer: ver is sent back by the next event/listAll, url is the base of the
/// event banner textures.
/// </summary>
public class CAPIData_Event
{
	public string ver;
	public string url;
	public List<apiData_Event> list;
}

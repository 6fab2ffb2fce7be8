#region CAPIData_Session

//------Session API-----------------
public class CAPIData_Session
{
	/// <summary>
	/// These fields are stored as received; nothing here validates them.
	/// </summary>
	public string id;
	public int count;
	public int status;
};

#endregion // CAPIData_Session

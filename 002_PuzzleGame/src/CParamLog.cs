// CParamLog 
public class CParamLog{
	/// <summary>
	/// Log data travels with user, session and API parts, and each starts non-null.
	/// </summary>
	public CAPIData_User user = new CAPIData_User( );
	public CAPIData_Log log = new CAPIData_Log( );
	public CAPIData_Session session = new CAPIData_Session( );
	public CAPIData_API api	= new CAPIData_API( );
}

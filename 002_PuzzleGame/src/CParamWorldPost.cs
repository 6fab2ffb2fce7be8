// CParamWorldPost
public class CParamWorldPost{
	/// <summary>
	/// Pairs world data with user, session and API parts, each created non-null on construction.
	/// </summary>
	public CAPIData_User user  		   = new CAPIData_User( );
	public apiData_World world 		   = new apiData_World( );
	public CAPIData_Session session 	= new CAPIData_Session( );
	public CAPIData_API	api	  		   = new CAPIData_API( );
}

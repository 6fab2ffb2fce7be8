// CParamFriendSearch

public class CParamFriendSearch {
	/// <summary>
	/// Friend search data goes with session and API parts only, with no user part.
	/// </summary>
	public	apiData_Friend		friend		= new apiData_Friend();
	public CAPIData_Session		session		= new CAPIData_Session( );
	public CAPIData_API			api			= new CAPIData_API( );
}

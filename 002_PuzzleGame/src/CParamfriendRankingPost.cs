// CParamFriendRankingPost
public class CParamFriendRankingPost{
	public CAPIData_User user  		   = new CAPIData_User( );
	/// <summary>
	/// The stage part uses the stage-post data type, and all four parts start non-null.
	/// </summary>
	public CAPIData_StagePost stage    = new CAPIData_StagePost( );
	public CAPIData_Session session    = new CAPIData_Session( );
	public CAPIData_API	api	  		   = new CAPIData_API( );
}

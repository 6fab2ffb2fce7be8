// CParamConfig


public class CParamConfig{
	/// <summary>
	/// Every part is created with the object, so none of the four starts null.
	/// </summary>
	public CAPIData_User 	 	user 	= new CAPIData_User( );
	public CAPIData_Config		config	= new CAPIData_Config( );
	public CAPIData_Session		session	= new CAPIData_Session( );
	public CAPIData_API			api		= new CAPIData_API( );
}

// CParamFurnitureGetPos 
public class CParamFurnitureGetPos{
	/// <summary>
	/// All five parts are built with the object, so a new instance holds no null member.
	/// </summary>
	public CAPIData_User		user		= new CAPIData_User		( );
	public CAPIData_FurniturePos		furniturePos = new CAPIData_FurniturePos( );
	public CAPIData_Room				room		= new CAPIData_Room( );
	public CAPIData_Session				session		= new CAPIData_Session( );
	public CAPIData_API					api			= new CAPIData_API		( );
}

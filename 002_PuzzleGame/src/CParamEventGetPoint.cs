/// <summary>
/// Groups event, user, session and API data, and each part is created non-null with the object.
/// </summary>
public class CParamEventGetPoint
{
	public apiData_Event event_info = new apiData_Event();
	public CAPIData_User user    = new CAPIData_User();
	public CAPIData_Session session = new CAPIData_Session();
	public CAPIData_API api     = new CAPIData_API();
}

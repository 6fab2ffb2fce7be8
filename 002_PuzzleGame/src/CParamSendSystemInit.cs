// CParamSendSystemInit


public class CParamSendSystemInit {
	/// <summary>
	/// Unlike the other parameter sets, this one carries no user or session part.
	/// </summary>
	public CAPIData_SendSystemInit	sendSystemInit = new CAPIData_SendSystemInit( );
	public CAPIData_API api	= new CAPIData_API( );
}

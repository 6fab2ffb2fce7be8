/// <summary>
/// Index into Network_Mng's server address table.
/// </summary>
public enum EServerType
{
	eServerAWS_HTTPS_PRODUCTION = 2,
}

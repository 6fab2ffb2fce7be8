/// <summary>
/// State of Network_Ctrl's last call: CONNECT while it runs, then OK or ERR.
/// </summary>
public enum ENetworkStatus
{
	OK,
	ERR,
	CONNECT,
}

/// <summary>
/// os_type sent to the server (1:iOS 2:Android).
/// </summary>
public enum PLATFORM_ID
{
	ANDROID = 2,
}

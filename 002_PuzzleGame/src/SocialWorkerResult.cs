/// <summary>
/// State of a SocialWorker post; the plug-in reports its outcome by number.
/// </summary>
public enum SocialWorkerResult
{
	None = 0,
	Connect,
}

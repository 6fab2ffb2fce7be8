/// <summary>
/// Values of the answer's session.status; CREATE carries a new session id.
/// </summary>
public class SessionData
{
	public static class SessionState
	{
		public const int CREATE = 1;
	}
}

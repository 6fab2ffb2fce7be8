// Stand-in for the Adjust SDK (com.adjust.sdk) classes the project lacks: analytics accepts the
// calls and sends nothing. (AdjustEnvironment and AdjustLogLevel are the project's own files, in
// the game's assembly, so nothing here takes them.)
namespace com.adjust.sdk
{
	public class AdjustConfig
	{
	}

	public class AdjustEvent
	{
		public AdjustEvent( string eventToken )
		{
		}
	}

	public static class Adjust
	{
		public static void trackEvent( AdjustEvent adjustEvent )
		{
		}
	}
}

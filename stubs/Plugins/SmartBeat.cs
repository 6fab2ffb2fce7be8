// Stand-in for the SmartBeat crash-reporting SDK: accepts the calls and reports nothing.
namespace SmartBeat
{
	public static class SmartBeat
	{
		public static void init( string appKey, bool enabled )
		{
		}

		public static void onPause( bool pause )
		{
		}
	}
}

// Stand-in for Prime31's Twitter plug-in: there is no Twitter account here, so the user is never
// logged in, the login dialog fails and posts answer "not signed in".
using System;

namespace Prime31
{
	public static class TwitterAndroid
	{
		public static void init( string consumerKey, string consumerSecret, string callbackUrlScheme )
		{
		}

		public static bool isLoggedIn()
		{
			return false;
		}

		public static void showLoginDialog( bool useExternalBrowser )
		{
			PluginCallbacks.Post( TwitterManager.onLoginFailed );
		}

		public static void postStatusUpdate( string status )
		{
			PluginCallbacks.Post( TwitterManager.onRequestFailed );
		}

		public static void postStatusUpdate( string status, byte[] image )
		{
			PluginCallbacks.Post( TwitterManager.onRequestFailed );
		}
	}

	public static class TwitterManager
	{
		public static event Action<string> loginSucceededEvent;
		public static event Action<string> loginFailedEvent;
		public static event Action<object> requestDidFinishEvent;
		public static event Action<string> requestDidFailEvent;

		internal static void onLoginFailed()
		{
			if( loginFailedEvent != null ) loginFailedEvent( "not signed in" );
		}

		internal static void onRequestFailed()
		{
			if( requestDidFailEvent != null ) requestDidFailEvent( "not signed in" );
		}
	}
}

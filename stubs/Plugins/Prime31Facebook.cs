// Stand-in for Prime31's Facebook plug-in: there is no Facebook account here, so the session is
// never valid, logins fail and every Graph request answers "not signed in".
using System;

namespace Prime31
{
	public static class FacebookAndroid
	{
		public static void init( bool printDebugStatements )
		{
		}

		public static bool isSessionValid()
		{
			return false;
		}

		/// <summary>
		/// Fails on the next frame without showing a dialog, where the real plug-in opens
		/// Facebook's login; sessionOpenedEvent is never raised.
		/// </summary>
		public static void loginWithReadPermissions( string[] permissions )
		{
			FacebookManager.onLoginFailed( Facebook.NOT_SIGNED_IN );
		}

		public static void loginWithPublishPermissions( string[] permissions )
		{
			FacebookManager.onLoginFailed( Facebook.NOT_SIGNED_IN );
		}

		public static void logout()
		{
		}
	}

	public static class FacebookManager
	{
		public static event Action sessionOpenedEvent;
		public static event Action<string> loginFailedEvent;

		internal static void onLoginFailed( string error )
		{
			PluginCallbacks.Post( () => { if( loginFailedEvent != null ) loginFailedEvent( error ); } );
		}
	}

	public class Facebook
	{
		internal const string NOT_SIGNED_IN = "not signed in";

		private static readonly Facebook sInstance = new Facebook();

		public static Facebook instance
		{
			get { return sInstance; }
		}

		public void postMessage( string message, Action<string, object> completionHandler )
		{
			NotSignedIn( completionHandler );
		}

		public void postImage( byte[] image, string message, Action<string, object> completionHandler )
		{
			NotSignedIn( completionHandler );
		}

		public void getMe( Action<string, object> completionHandler )
		{
			NotSignedIn( completionHandler );
		}

		public void getFriends( Action<string, object> completionHandler )
		{
			NotSignedIn( completionHandler );
		}

		private static void NotSignedIn( Action<string, object> completionHandler )
		{
			PluginCallbacks.Post( () => { if( completionHandler != null ) completionHandler( NOT_SIGNED_IN, null ); } );
		}
	}

	public class FacebookMeResult
	{
		public string id;
		public string name;
	}
}

// Stand-in for the Tapjoy Unity SDK (TapjoyUnity): no offer-wall service is reachable here, so
// connecting fails and every placement answers "no content".
using System;

namespace TapjoyUnity
{
	public static class Tapjoy
	{
		public static event Action OnConnectSuccess;
		public static event Action OnConnectFailure;
		public static event Action<string, int> OnSpendCurrencyResponse;
		public static event Action<string> OnSpendCurrencyResponseFailure;
		public static event Action<string, int> OnGetCurrencyBalanceResponse;
		public static event Action<string> OnGetCurrencyBalanceResponseFailure;
		public static event Action<string, int> OnEarnedCurrency;
		public static event Action OnVideoStart;
		public static event Action<string> OnVideoError;
		public static event Action OnVideoComplete;

		public static bool IsConnected
		{
			get { return false; }
		}

		/// <summary>
		/// Raises OnConnectFailure on the next frame for any key, and OnConnectSuccess never fires;
		/// the real SDK contacts Tapjoy's service first.
		/// </summary>
		public static void Connect( string sdkKey )
		{
			PluginCallbacks.Post( () => { if( OnConnectFailure != null ) OnConnectFailure(); } );
		}

		public static void SetUserID( string userId )
		{
		}
	}

	public class TJPlacement
	{
		public static event Action<TJPlacement> OnRequestSuccess;
		public static event Action<TJPlacement, string> OnRequestFailure;
		public static event Action<TJPlacement> OnContentReady;
		public static event Action<TJPlacement> OnContentShow;
		public static event Action<TJPlacement> OnContentDismiss;

		private readonly string mName;

		private TJPlacement( string placementName )
		{
			mName = placementName;
		}

		public static TJPlacement CreatePlacement( string placementName )
		{
			return new TJPlacement( placementName );
		}

		public string GetName()
		{
			return mName;
		}

		public void RequestContent()
		{
			PluginCallbacks.Post( () => { if( OnRequestFailure != null ) OnRequestFailure( this, "not connected" ); } );
		}

		public bool IsContentReady()
		{
			return false;
		}

		public bool IsContentAvailable()
		{
			return false;
		}

		/// <summary>
		/// Does nothing and raises no content events, unlike the real SDK, which shows the
		/// placement's content.
		/// </summary>
		public void ShowContent()
		{
		}
	}

	public abstract class TapjoyRuntimeCallbacks
	{
		public abstract string GetFyberUserId();
	}
}

namespace TapjoyUnity.Internal
{
	/// <summary>
	/// There is no native library to bind to.
	/// </summary>
	public static class ApiBindingAndroid
	{
		public static void Install()
		{
		}
	}
}

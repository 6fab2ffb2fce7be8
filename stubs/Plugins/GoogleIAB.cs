// Stand-in for Prime31's Google Play billing plug-in (GoogleIAB): there is no store here, so there
// are no products, nothing is ever paid, and purchases and consumption fail.
using System;
using System.Collections.Generic;

public static class GoogleIAB
{
	// Google Play's response code for "billing unavailable".
	private const int BILLING_UNAVAILABLE = 3;

	/// <summary>
	/// Does nothing, so neither billingSupportedEvent nor billingNotSupportedEvent is raised; the
	/// real plug-in raises one of them once it binds to the billing service.
	/// </summary>
	public static void init( string publicKey )
	{
	}

	public static void setAutoVerifySignatures( bool shouldVerify )
	{
	}

	/// <summary>
	/// Answers on the next frame with empty purchase and product lists for any skus; the real
	/// plug-in returns the owned purchases and the asked products' details.
	/// </summary>
	public static void queryInventory( string[] skus )
	{
		PluginCallbacks.Post( () => GoogleIABManager.onQueryInventorySucceeded( new List<GooglePurchase>(), new List<GoogleSkuInfo>() ) );
	}

	public static void purchaseProduct( string sku, string developerPayload )
	{
		PluginCallbacks.Post( () => GoogleIABManager.onPurchaseFailed( "billing unavailable", BILLING_UNAVAILABLE ) );
	}

	public static void consumeProduct( string sku )
	{
		PluginCallbacks.Post( () => GoogleIABManager.onConsumePurchaseFailed( "item not owned: " + sku ) );
	}

	public static void unbindService()
	{
	}
}

public static class GoogleIABManager
{
	public static event Action billingSupportedEvent;
	public static event Action<string> billingNotSupportedEvent;
	public static event Action<List<GooglePurchase>, List<GoogleSkuInfo>> queryInventorySucceededEvent;
	public static event Action<string> queryInventoryFailedEvent;
	public static event Action<string, string> purchaseCompleteAwaitingVerificationEvent;
	public static event Action<GooglePurchase> purchaseSucceededEvent;
	public static event Action<string, int> purchaseFailedEvent;
	public static event Action<GooglePurchase> consumePurchaseSucceededEvent;
	public static event Action<string> consumePurchaseFailedEvent;

	internal static void onQueryInventorySucceeded( List<GooglePurchase> purchases, List<GoogleSkuInfo> skus )
	{
		if( queryInventorySucceededEvent != null ) queryInventorySucceededEvent( purchases, skus );
	}

	internal static void onPurchaseFailed( string error, int response )
	{
		if( purchaseFailedEvent != null ) purchaseFailedEvent( error, response );
	}

	internal static void onConsumePurchaseFailed( string error )
	{
		if( consumePurchaseFailedEvent != null ) consumePurchaseFailedEvent( error );
	}
}

/// <summary>
/// A purchase as the store reports it (Google's purchase data JSON).
/// </summary>
public class GooglePurchase
{
	public enum GooglePurchaseState
	{
		Purchased = 0,
	}

	public string productId;
	public GooglePurchaseState purchaseState;
	public string signature;
	public string originalJson;

	public GooglePurchase( Dictionary<string, object> dict )
	{
		productId = dict.TryGetValue( "productId", out object v ) ? v as string : null;
		purchaseState = dict.TryGetValue( "purchaseState", out v ) ? (GooglePurchaseState)Convert.ToInt32( v ) : GooglePurchaseState.Purchased;
		signature = dict.TryGetValue( "signature", out v ) ? v as string : null;
		originalJson = dict.TryGetValue( "originalJson", out v ) ? v as string : null;
	}
}

public class GoogleSkuInfo
{
	public string productId;
	public string price;
	public string title;
	public string description;
}

/// <summary>
/// Outcome of a billing step of PurchaseManager.
/// </summary>
public enum EPurchaseResult
{
	eSUCCESS = 0,
	eFAILED,
	eCANCEL,
}

/// <summary>
/// Answer to PurchaseManager.GetList: the store's products, or null when the query failed.
/// </summary>
public delegate void ReceiveProductList( ProductInfo[] list );

/// <summary>
/// Answer to PurchaseManager.BuyStart.
/// </summary>
public delegate void ReceiveBuyProcess( EPurchaseResult result, PurchaseInfo info );

/// <summary>
/// Answer to PurchaseManager.BuyFinish (the purchase consumed).
/// </summary>
public delegate void ReceiveCloseTransaction( EPurchaseResult result, PurchaseInfo info );

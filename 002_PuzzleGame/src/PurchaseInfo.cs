/*
 アプリ内課金に関するクラス
*/
using UnityEngine;
using System.Collections.Generic;


/// <summary>
/// プロダクト情報の保持クラス
/// </summary>
public class ProductInfo {
	public ProductInfo(){}
	
	/// プロダクトID
	public string productID { get; set; }
	/// 値段テキスト
	public string priceText { get; set; }
	/// アイテム名
	public string name { get; set; }
	/// アイテム説明
	public string description { get; set; }
	/// 値段
	public int price { get; set; }
}



/// <summary>
/// 課金アイテム情報クラス
/// </summary>
public class PurchaseInfo {
	public PurchaseInfo(){
		productID = string.Empty;
		receipt = string.Empty;
		transactionID = string.Empty;
		receipt_info = string.Empty;
	}

	/// <summary>
	///  オーバーロード機能のコンストラクタ
	/// </summary>
	public PurchaseInfo( GooglePurchase info, string signature, string purchaseData ){
		// Built from a Google Play purchase: receipt holds the signature, receipt_info holds the
		// raw purchase JSON, and transactionID stays empty.
		productID = info.productId;
		receipt = signature;
		transactionID = string.Empty;
		receipt_info = purchaseData;
	}
	
	// プロダクトID
	public string productID { get; set; }
	// レセプト(signature)
	public string receipt { get; set; }
	// トランザクションID
	public string transactionID { get; set; }
	// レセプト情報(InAppPurceceat)
	public string receipt_info { get; set; }
}



/// <summary>
/// AndroidのGooglePlayベースのアプリ内課金管理を行うクラス
/// </summary>
public class PurchaseManager : MonoBehaviour {

    //////////////////// Android用、Google Play アプリ内課金 ////////////////////
    private const string ANDROID_KEY = "YOUR_GOOGLE_PLAY_LICENSE_KEY";
    /// <summary>
    /// PlayerPrefs key of the flag that marks a purchase still waiting to be consumed.
    /// </summary>
    private const string TRANSACTION_KEY = "TRANSACTION_KEY";                            /// トランザクション管理用キー

	/// <summary>
	/// Set in Awake, so it points to whichever PurchaseManager woke last.
	/// </summary>
	private static PurchaseManager instance_ = null;							/// アプリケーション内にただ１つだけのマネージャー
	
	private ReceiveProductList productListDelegate_ = null;					/// プロダクト情報受取デリゲート
	private ReceiveBuyProcess buyProcessDelegate_ = null;						/// 購入処理結果受取デリゲート
	private ReceiveCloseTransaction closeTransactionDelegate_ = null;			/// トランザクションクローズ受取デリゲート
	
	/// <summary>
	/// Kept so that PurchaseFailedEvent can report which product failed.
	/// </summary>
	private ProductInfo processesProduct_ = null;								/// 購入処理中プロダクト情報
	/// <summary>
	/// Handed back to the caller by ConsumePurchaseFailedEvent.
	/// </summary>
	private PurchaseInfo processesTransaction_ = null;							/// 処理中トランザクション情報

	/// <summary>
	/// Assumed true until the billing plugin reports otherwise.
	/// </summary>
	private bool enablePayments_ = true;										/// 課金システム有効フラグ

    /// <summary>
    /// Holds purchases that were paid but not yet consumed. It lives only in memory, unlike the
    /// TRANSACTION_KEY flag, and it is filled from inventory queries and purchase completions.
    /// </summary>
    private List<PurchaseInfo> incompleteList_ = new List<PurchaseInfo>();       /// 課金処理未完了リスト

	//------------------------------------------
	/// アプリケーション内に唯一存在するインスタンスを取得する
	private static PurchaseManager Instance {
		get {
			// Looks for an existing manager first. If there is none, it creates a GameObject and
			// adds one; AddComponent runs Awake at once, which stores the new manager in instance_
			// before it is returned.
			if( null == instance_ ) {
				instance_ = FindObjectOfType( typeof( PurchaseManager ) ) as PurchaseManager;
				if( null == instance_ ) {
					GameObject o = new GameObject( "PurchaseListener" );
					o.AddComponent<PurchaseManager>();
				}
			}
			return instance_;
		}
	}

	//------------------------------------------
	public static bool IsEnablePayments {
		get { return Instance.enablePayments_; }
	}

    /// 未処理トランザクションが存在するか？
    public static bool IsExistIncompleteItem {
        // Reads the persisted flag, so a purchase left unconsumed is still reported after a
        // restart.
        get { return 0 < PlayerPrefs.GetInt( TRANSACTION_KEY, 0 ); }
    }

    /// 課金未完了リスト取得
    public static PurchaseInfo[] GetIncompleteList() {
        // ToArray returns a new array, so callers cannot change the list itself, though the
        // entries are shared.
        return Instance.incompleteList_.ToArray();
    }

	
	//------------------------------------------
	/// プロダクト情報を取得する
	public static void GetList( string[] products, ReceiveProductList del ) {
		
		// プロダクトリストリクエストを発行する
		Instance.productListDelegate_ = del;
		// Only one pending callback is held; a second request before the answer replaces the
		// first.
		GoogleIAB.queryInventory( products );
	}
	
	//------------------------------------------
	/// 購入処理を開始する
	public static void BuyStart( ProductInfo info, ReceiveBuyProcess del ) {
		// 各種処理対象情報を控える
		Instance.processesProduct_ = info;
		// The product and callback are kept for the purchase events, and the request then carries
		// a fresh payload from GetDeveloperPayloar.
		Instance.buyProcessDelegate_ = del;
		
		// 購入リクエストを発行する
		GoogleIAB.purchaseProduct( info.productID, Instance.GetDeveloperPayloar() );
	}
	/// 購入処理を開始する
	public static void BuyStart( string productID, ReceiveBuyProcess del ) {
    	// Wraps a bare product ID; the failure path reads only productID.
    	ProductInfo product = new ProductInfo();
    	product.productID = productID;
		BuyStart( product, del );
	}

	//------------------------------------------
	/// 消費行為を完了する
	public static void BuyFinish( PurchaseInfo info, ReceiveCloseTransaction del ) {
		// 各種処理対象情報を控える
		Instance.processesTransaction_ = info;
		// The consumption result arrives later through the consume events, which read these two
		// fields.
		Instance.closeTransactionDelegate_ = del;
		
		// 消費処理するリクエストを発行する
		GoogleIAB.consumeProduct( info.productID );
	}
	
	
	//------------------------------------------
	/// 初期化
	void Awake() {
		// Registers itself as the shared instance. It then starts the billing plugin with
		// automatic signature checking and keeps the object across scene loads.
		instance_ = this;
		GoogleIAB.init( ANDROID_KEY );
		GoogleIAB.setAutoVerifySignatures( true );
		DontDestroyOnLoad( gameObject );
	}
	
	/// 各種処理の通知受取登録をします
	void OnEnable() {
		// 課金システム有効状態イベントの登録
		GoogleIABManager.billingSupportedEvent += BillingSupportedEvent;
		// Every handler added here is removed in OnDisable, so a disabled manager receives no
		// billing events.
		GoogleIABManager.billingNotSupportedEvent += BillingNotSupportedEvent;
		// プロダクトリスト取得イベントの登録
		GoogleIABManager.queryInventorySucceededEvent += QueryInventorySucceededEvent;
		GoogleIABManager.queryInventoryFailedEvent += QueryInventoryFailedEvent;
		// 購入イベントの登録
		GoogleIABManager.purchaseCompleteAwaitingVerificationEvent += PurchaseCompleteAwaitingVerificationEvent;
		GoogleIABManager.purchaseSucceededEvent += PurchaseSucceededEvent;
		GoogleIABManager.purchaseFailedEvent += PurchaseFailedEvent;
		// 消費イベントの登録
		GoogleIABManager.consumePurchaseSucceededEvent += ConsumePurchaseSucceededEvent;
		GoogleIABManager.consumePurchaseFailedEvent += ConsumePurchaseFailedEvent;
	}
	
	/// 各種処理の通知受取登録を解除します
	void OnDisable() {
		// 課金システム有効状態イベントの解除
		GoogleIABManager.billingSupportedEvent -= BillingSupportedEvent;
		GoogleIABManager.billingNotSupportedEvent -= BillingNotSupportedEvent;
		// プロダクトリスト取得イベントの解除
		GoogleIABManager.queryInventorySucceededEvent -= QueryInventorySucceededEvent;
		GoogleIABManager.queryInventoryFailedEvent -= QueryInventoryFailedEvent;
		// 購入イベントの解除
		GoogleIABManager.purchaseCompleteAwaitingVerificationEvent -= PurchaseCompleteAwaitingVerificationEvent;
		GoogleIABManager.purchaseSucceededEvent -= PurchaseSucceededEvent;
		GoogleIABManager.purchaseFailedEvent -= PurchaseFailedEvent;
		// 消費イベントの解除
		GoogleIABManager.consumePurchaseSucceededEvent -= ConsumePurchaseSucceededEvent;
		GoogleIABManager.consumePurchaseFailedEvent -= ConsumePurchaseFailedEvent;
	}
	
	//------------------------------------------
	/// 課金システムが有効になっている
	private void BillingSupportedEvent() {
		enablePayments_ = true;
	}
	
	/// 何らかの理由で、課金システムが有効になっていない
	private void BillingNotSupportedEvent( string error ) {
		enablePayments_ = false;
	}
	
	/// プロダクト情報受取成功
	private void QueryInventorySucceededEvent( List<GooglePurchase> purchases, List<GoogleSkuInfo> skus ) {
		Prime31.Utils.logObject( purchases );
		Prime31.Utils.logObject( skus );
		
		// 保密用のプロダクト型リストに変換を行う
		List<ProductInfo> list = new List<ProductInfo>();
		// Each SKU becomes a ProductInfo; priceText keeps the store text while price holds a
		// number.
		foreach( GoogleSkuInfo info in skus ) {
			ProductInfo item = new ProductInfo();
			item.productID = info.productId;
			item.priceText = info.price;
			item.name = info.title;
			item.description = info.description;
			
			// Strips backslashes, yen signs and commas before parsing, so ￥1,200 becomes 1200.
			// Text that still fails to parse gives -1.
			string pStr = info.price;
			pStr = pStr.Replace( "\\", string.Empty );
			pStr = pStr.Replace( "￥", string.Empty );
			pStr = pStr.Replace( ",", string.Empty );
			try {
				item.price = int.Parse( pStr );
			}
			catch {
				item.price = -1;
			}
			
			list.Add( item );
		}

        // 未完了のトランザクションも確認しておきましょう
        foreach( GooglePurchase gp in purchases ) {
            // Only entries in the purchased state count as unfinished and are queued for later
            // consumption.
            if( gp.purchaseState !=  GooglePurchase.GooglePurchaseState.Purchased ) {
                continue;
            }
            incompleteList_.Add( new PurchaseInfo( gp, gp.signature, gp.originalJson ) );
        }
		
		// 結果を伝える
		if( null != productListDelegate_ ) {
			// Each callback fires once and is then cleared, so a late duplicate event reports
			// nothing.
			productListDelegate_( list.ToArray() );
			productListDelegate_ = null;
		}
	}

    /// プロダクト情報受取失敗
    private void QueryInventoryFailedEvent( string error ) {
        // 失敗を伝える
        if( null != productListDelegate_ ) {
            // A null array tells the caller that the query failed.
            productListDelegate_( null );
            productListDelegate_ = null;
        }
    }
	
	/// 購入完了
	private void PurchaseCompleteAwaitingVerificationEvent( string purchaseData, string signature ) {
		// 処理結果が届く場合は、常に正常終了

		// 結果を伝える
		GooglePurchase purchase = new GooglePurchase( (Dictionary<string, object>)Prime31.JsonExtensions.dictionaryFromJson( purchaseData ) );
		// The purchase is rebuilt from its JSON so the result carries the product ID, the
		// signature and the raw data.
		PurchaseInfo info = new PurchaseInfo( purchase, signature, purchaseData );

        // Stays in the unfinished list until a consume with a matching signature succeeds.
        incompleteList_.Add( info );
        
		if( null != buyProcessDelegate_ ) {
			buyProcessDelegate_( EPurchaseResult.eSUCCESS, info );
			buyProcessDelegate_ = null;
		}
		processesProduct_ = null;

        // 未完了のトランザクションが存在することを記録
        PlayerPrefs.SetInt( TRANSACTION_KEY, 1 );
        // Saved at once so the flag set just above survives a restart; IsExistIncompleteItem reads
        // it.
        PlayerPrefs.Save();
	}

	/// 購入完了後に動作する。当面はこれは使わない
	private void PurchaseSucceededEvent( GooglePurchase purchase ) {
	}

	/// 購入失敗
	private void PurchaseFailedEvent( string error, int response ) {
		// Every response code counts as a failure except -1005, which is reported as a cancel.
		EPurchaseResult reqType = EPurchaseResult.eFAILED;
		
        // キャンセル検出
		if( -1005 == response ) {
			reqType = EPurchaseResult.eCANCEL;
		}
		
		// 結果を伝える
		if( null != buyProcessDelegate_ ) {
			PurchaseInfo oInfo = new PurchaseInfo();
			// Relies on processesProduct_ having been set by BuyStart.
			oInfo.productID = processesProduct_.productID;
			buyProcessDelegate_( reqType, oInfo );
			buyProcessDelegate_ = null;
		}
		processesProduct_ = null;
	}
	
	/// 消費行為完了（トランザクション終了）
	private void ConsumePurchaseSucceededEvent( GooglePurchase purchase ) {

        #region 未消費トランザクションのリストからも削除
        if( null != closeTransactionDelegate_ ) {
            PurchaseInfo info = new PurchaseInfo( purchase, purchase.signature, purchase.originalJson );

        // Matches by signature and removes only the first entry with the same receipt.
        for( int i = 0; i < incompleteList_.Count; ++i ) {
            if( incompleteList_[ i ].receipt.CompareTo( purchase.signature ) != 0 ) {
                continue;
            }
            incompleteList_.RemoveAt( i );
            break;
        }

            // 結果を伝える
            closeTransactionDelegate_( EPurchaseResult.eSUCCESS, info );
            closeTransactionDelegate_ = null;
        }
        #endregion

        processesTransaction_ = null;

        // 未完了のトランザクションは金輪際存在しない。これで課金完了！
        PlayerPrefs.DeleteKey( TRANSACTION_KEY );
        // Persists the removal of the flag, so IsExistIncompleteItem turns false.
        PlayerPrefs.Save();
	}
	
	/// 消費行為失敗
	private void ConsumePurchaseFailedEvent( string error ) {
		// 結果を伝える
		if( null != closeTransactionDelegate_ ) {
			// Returns the same info that was passed to BuyFinish.
			closeTransactionDelegate_( EPurchaseResult.eFAILED, processesTransaction_ );
			closeTransactionDelegate_ = null;
		}
		processesTransaction_ = null;
	}
	
	void OnApplicationQuit() {
		// Releases the billing service binding when the app quits.
		GoogleIAB.unbindService();
	}






	//------------------------------------------
	public string GetDeveloperPayloar() {
		// Counts whole seconds from the origin given here and appends them to the device
		// identifier, so calls in different seconds produce different payloads.
		System.DateTime oOriginDate = new System.DateTime( 1970, 1, 1, 9, 0, 0, System.DateTimeKind.Utc );
		long lTimeStamp = (long)System.DateTime.Now.ToUniversalTime().Subtract( oOriginDate ).TotalSeconds;
		string src = SystemInfo.deviceUniqueIdentifier + lTimeStamp.ToString();
		return ToMD5HashString( src );
	}
	
	//------------------------------------------
	public string ToMD5HashString( string src ) {
        // Hashes the UTF-8 bytes with MD5 and writes each of the 16 result bytes as two lowercase
        // hex digits, giving a 32-character string.
        System.Security.Cryptography.MD5 md5 = new System.Security.Cryptography.MD5CryptoServiceProvider();
        byte[] retVal = md5.ComputeHash( System.Text.Encoding.UTF8.GetBytes( src ) );

        System.Text.StringBuilder sb = new System.Text.StringBuilder();
        foreach( byte code in retVal ) {
            sb.Append( code.ToString( "x2" ) );
        }

        return sb.ToString();
    }
}

/*
 * Drives the Tapjoy SDK from one scene object. It connects on Start, keeps one requested placement
 * per content kind, and plays at most one placement at a time while a loading overlay is shown and
 * sound is muted. The static methods forward to the instance stored in Start, so they must not be
 * called before Start runs. Disp moves the state from eNONE to eLOADING, then to eSHOW once
 * content is ready and shown. Dismissal, request failure or missing content all go through
 * ClosePlacement and Reset, which call the caller's delegate with the result and return the state
 * to eNONE.
 */
using System.Collections.Generic;
using UnityEngine;

public class TapjoyObserver : MonoBehaviour 
{
	// Tapjoyポイント消費結果
	public delegate void UpdateCurrencyStat( bool result );

	//---------------------------------------------------------------------------------------

	public class AdjustKey
	{
		/// <summary>
		/// Token sent with the flag false when content of this kind is requested for play. uuid is
		/// sent right after it, with the flag true.
		/// </summary>
		public AnalyticsTokenList.AdjustEventTokenID id;
		public AnalyticsTokenList.AdjustEventTokenID uuid;
		public AdjustKey( AnalyticsTokenList.AdjustEventTokenID _id, AnalyticsTokenList.AdjustEventTokenID _uuid )
		{
			id = _id;
			uuid = _uuid;
		}
	}

	//---------------------------------------------------------------------------------------

	private enum EStatus
	{
		/// <summary>
		/// No content is in progress, and Disp is accepted only in this state.
		/// </summary>
		eNONE,
		/// <summary>
		/// Disp was accepted, and the placement is waiting for its content to be ready.
		/// </summary>
		eLOADING,
		/// <summary>
		/// ShowContent was called. If the play placement is cleared, Update resets from this state.
		/// </summary>
		eSHOW,
	}

	
	// シングルトン
	private static TapjoyObserver sInstance = null;
	
	/// <summary>
	/// SDK Key
	/// </summary>
	private static readonly string sSDKKey = "YOUR_TAPJOY_SDK_KEY";

	
	/// <summary>
	/// Tapjoy連携のダイアログ
	/// </summary>
	public CommonDialog m_sDialog;

	/// <summary>
	/// 再生終了時に呼ぶデリゲート
	/// </summary>
	private UpdateCurrencyStat m_sDelegate = null;
	/// <summary>
	/// フルスクリーンの読み込みを表示した
	/// </summary>
	private bool m_bDispLoading = false;

	/// <summary>
	/// 現在のステート
	/// </summary>
	private EStatus m_eStat = EStatus.eNONE;
	/// <summary>
	/// 再生中のコンテンツ
	/// </summary>
	private ETapjoyKind m_eKind = ETapjoyKind.eNONE;

	/// <summary>
	/// 再生するプレイメント
	/// </summary>
	private TapjoyUnity.TJPlacement m_sPlayPlacement;

	/// <summary>
	/// プレイメントのリスト
	/// </summary>
	private Dictionary<ETapjoyKind, TapjoyUnity.TJPlacement> m_vPlacementList = new Dictionary<ETapjoyKind, TapjoyUnity.TJPlacement>();
	
	/// <summary>
	/// プレイメントの名前<->種類 の対応テーブル
	/// コンテンツ追加時は追加してください。
	/// </summary>
	private readonly Dictionary<ETapjoyKind, string> vPlacementNameDictionary = new Dictionary<ETapjoyKind, string>()
	{
		{ ETapjoyKind.eSHOP, "shop" },
		{ ETapjoyKind.eTV, "movie" },
		{ ETapjoyKind.eGACHA, "gacha" },
		{ ETapjoyKind.eEXPAND, "expand" },
		{ ETapjoyKind.eNOT_ENOUGH_JEM, "not_enough_jem" },
		{ ETapjoyKind.eNOT_ENOUGH_FREE_JEM, "not_enough_free_jem" },
		{ ETapjoyKind.ePUZZLE_NOT_ENOUGH_JEM, "puzzle_not_enough_jem" },
		{ ETapjoyKind.ePUZZLE_NOT_ENOUGH_FREE_JEM, "puzzle_not_enough_free_jem" },
		{ ETapjoyKind.ePUZZLE, "puzzle" },
	};


	/// <summary>
	/// Message ids for the failure popup, cast to int for getMessage in the common group. A kind
	/// missing here falls back to a fixed text.
	/// </summary>
	private readonly Dictionary<ETapjoyKind, message.e_common> vDispFailedDictionary = new Dictionary<ETapjoyKind, message.e_common>()
	{
		{ ETapjoyKind.eSHOP, message.e_common.TAPJOY_FAILED_MSG_SHOP },
		{ ETapjoyKind.eTV, message.e_common.TAPJOY_FAILED_MSG_TV },
		{ ETapjoyKind.eGACHA, message.e_common.TAPJOY_FAILED_MSG_GACHA },
		{ ETapjoyKind.eEXPAND, message.e_common.TAPJOY_FAILED_MSG_EXPAND },
		{ ETapjoyKind.eNOT_ENOUGH_JEM, message.e_common.TAPJOY_FAILED_MSG_NOT_ENOUGH_JEM },
		{ ETapjoyKind.eNOT_ENOUGH_FREE_JEM, message.e_common.TAPJOY_FAILED_MSG_NOT_ENOUGH_FREE_JEM },
		{ ETapjoyKind.ePUZZLE_NOT_ENOUGH_JEM, message.e_common.TAPJOY_FAILED_MSG_PUZZLE_NOT_ENOUGH_JEM },
		{ ETapjoyKind.ePUZZLE_NOT_ENOUGH_FREE_JEM, message.e_common.TAPJOY_FAILED_MSG_PUZZLE_NOT_ENOUGH_FREE_JEM },
		{ ETapjoyKind.ePUZZLE, message.e_common.TAPJOY_FAILED_MSG_PUZZLE },
	};
	
	/// <summary>
	/// Covers the same kinds as the name table. A kind missing here plays without sending tokens.
	/// </summary>
	private readonly Dictionary< ETapjoyKind, AdjustKey > vAdjustDictionary = new Dictionary<ETapjoyKind, AdjustKey>
	{
		{ ETapjoyKind.eSHOP, new AdjustKey( AnalyticsTokenList.AdjustEventTokenID.eTapjoyShop, AnalyticsTokenList.AdjustEventTokenID.eTapjoyShopUU ) },
		{ ETapjoyKind.eTV, new AdjustKey( AnalyticsTokenList.AdjustEventTokenID.eTapjoyTv, AnalyticsTokenList.AdjustEventTokenID.eTapjoyTvUU ) },
		{ ETapjoyKind.eGACHA, new AdjustKey( AnalyticsTokenList.AdjustEventTokenID.eTapjoyGacha, AnalyticsTokenList.AdjustEventTokenID.eTapjoyGachaUU ) },
		{ ETapjoyKind.eEXPAND, new AdjustKey( AnalyticsTokenList.AdjustEventTokenID.eTapjoyExpand, AnalyticsTokenList.AdjustEventTokenID.eTapjoyExpandUU ) },
		{ ETapjoyKind.eNOT_ENOUGH_JEM, new AdjustKey( AnalyticsTokenList.AdjustEventTokenID.eTapjoyNotEnoughJem, AnalyticsTokenList.AdjustEventTokenID.eTapjoyNotEnoughJemUU ) },
		{ ETapjoyKind.eNOT_ENOUGH_FREE_JEM, new AdjustKey( AnalyticsTokenList.AdjustEventTokenID.eTapjoyNotEnoughFreeJem, AnalyticsTokenList.AdjustEventTokenID.eTapjoyNotEnoughFreeJemUU ) },
		{ ETapjoyKind.ePUZZLE_NOT_ENOUGH_JEM, new AdjustKey( AnalyticsTokenList.AdjustEventTokenID.eTapjoyPuzzleNotEnoughJem, AnalyticsTokenList.AdjustEventTokenID.eTapjoyPuzzleNotEnoughJemUU ) },
		{ ETapjoyKind.ePUZZLE_NOT_ENOUGH_FREE_JEM, new AdjustKey( AnalyticsTokenList.AdjustEventTokenID.eTapjoyPuzzleNotEnoughFreeJem, AnalyticsTokenList.AdjustEventTokenID.eTapjoyPuzzleNotEnoughFreeJemUU ) },
		{ ETapjoyKind.ePUZZLE, new AdjustKey( AnalyticsTokenList.AdjustEventTokenID.eTapjoyPuzzle, AnalyticsTokenList.AdjustEventTokenID.eTapjoyPuzzleUU ) },
	};

	//---------------------------------------------------------------------------------------

	/// <summary>
	/// 接続済みかどうかを返す
	/// </summary>
	/// <returns>true...接続済み, false...未接続</returns>
	public static bool IsConnected()
	{
		return TapjoyUnity.Tapjoy.IsConnected;
	}

	/// <summary>
	/// 接続を行う
	/// </summary>
	public static void Connection()
	{
		// Relies on sInstance, which Start sets just before calling this.
		if( TapjoyUnity.Tapjoy.IsConnected == false )
		{
			sInstance.Log( "接続開始" );
			TapjoyUnity.Tapjoy.Connect( sSDKKey );
		}
	}

	/// <summary>
	/// ユーザIDを登録する
	/// </summary>
	/// <param name="playerID">プレイヤーID</param>
	public static void SetPlayerID( int playerID )
	{
		sInstance.Log( "ユーザID登録 : " + playerID );
		// The SDK takes the id as a string, so the int is converted.
		TapjoyUnity.Tapjoy.SetUserID( playerID.ToString() );
	}
	

	/// <summary>
	/// コンテンツを読み込む
	///  ロードのプレースメントがまだ生成されていないなら生成する
	/// </summary>
	/// <param name="kind">コンテンツの種類</param>
	/// <returns>true...読み込み開始, false...ネットワーク未接続</returns>
	public static bool Load( ETapjoyKind kind )
	{
		// Unlike LoadAll, this needs a connection and returns false without one.
		if( TapjoyUnity.Tapjoy.IsConnected == false )
		{
			return false;
		}
		// Creates and requests the placement only if the kind has none cached. A cached one is
		// left as it is.
		sInstance.LoadPlacement( kind );
		return true;
	}

	/// <summary>
	/// コンテンツの再生
	/// 読み込み前に呼ばれた場合は再生されるのはロードできてからになる
	/// </summary>
	/// <param name="kind">再生するコンテンツの種類</param>
	/// <param name="del">終了時に呼ぶデリゲート</param>
	/// <returns>true...再生開始, false...ネットワーク未接続</returns>
	public static bool Disp( ETapjoyKind kind, UpdateCurrencyStat del=null )
	{
		if( TapjoyUnity.Tapjoy.IsConnected == false )
		{
			return false;
		}
		// DispContent also returns false when other content is still in progress, not only when
		// offline.
		return sInstance.DispContent( kind, del );
	}

	/// <summary>
	/// 再生中か？
	/// </summary>
	/// <returns>true...再生中, false...停止中</returns>
	public static bool IsExec()
	{
		// True from an accepted Disp until Reset clears the kind, including the time spent
		// loading.
		return( ETapjoyKind.eNONE != sInstance.m_eKind );
	}

	/// <summary>
	/// 全てのコンテンツを読み込む
	/// </summary>
	public static void LoadAll()
	{
		// Cached placements are dropped without being closed, and every kind in the name table is
		// then created and requested again. No connection check is made here.
		if( 0 < sInstance.m_vPlacementList.Count )
		{
			sInstance.Log( "古いPlacementを削除 : " + sInstance.m_vPlacementList.Count );
			sInstance.m_vPlacementList.Clear();
		}

		List<ETapjoyKind> keys = new List<ETapjoyKind>( sInstance.vPlacementNameDictionary.Keys );
		foreach( ETapjoyKind key in keys )
		{
			sInstance.LoadPlacement( key );
		}
	}


	/// <summary>
	/// 起動
	/// </summary>
	private void Start()
	{
		// Must come before Connection, which logs through sInstance.
		sInstance = this;

		Connection();
	}

	/// <summary>
	/// 更新
	/// </summary>
	private void Update()
	{
		switch( m_eStat )
		{
		case EStatus.eNONE:
			break;
		case EStatus.eLOADING:
			break;
		case EStatus.eSHOW:
			// While showing, a cleared play placement sends the observer back to eNONE, and Reset
			// passes true to the delegate.
			if( m_sPlayPlacement == null )
			{
				Reset();
			}
			break;
		}
	}

	//---------------------------------------

	/// <summary>
	/// コンテンツの再生
	/// </summary>
	private bool DispContent( ETapjoyKind kind, UpdateCurrencyStat del )
	{
		if( EStatus.eNONE != m_eStat )
		{
			Log( "現在再生中のコンテンツがある " + m_eKind  );
			return false;
		}

		// The overlay opened here is closed only by Reset, which checks m_bDispLoading first.
		NormalLoadingManager.getInstance().SetActive();
	    m_bDispLoading = true;


		m_eKind = kind;
		// LoadPlacement returns null for a kind that has no placement name, which is treated as a
		// failure below.
		m_sPlayPlacement = LoadPlacement( kind );
		m_sDelegate = del;

		// Set before the null check below. Reset returns early in eNONE, and the failure path
		// needs it to pass false to the delegate and close the overlay.
		m_eStat = EStatus.eLOADING;

		if( vAdjustDictionary.ContainsKey( kind ) )
		{
			// Tokens are sent on every accepted request, even when the placement later fails.
			AdjustManager.Instance.SendToken( vAdjustDictionary[kind].id, false );
			AdjustManager.Instance.SendToken( vAdjustDictionary[kind].uuid, true );
		}

		if( m_sPlayPlacement == null )
		{
			DispFailedPopup( kind );
			Reset( false );
		}
		else if( m_sPlayPlacement.IsContentReady() )
		{
			// Content that is already loaded is shown at once. Otherwise showing waits for
			// HandlePlacementContentReady.
			Show();
		}

		// Returns true even after the failure path, where the delegate has already received false.
		return true;
	}

	/// <summary>
	/// プレースメントを読み込む
	/// リストに登録されていればそれを使用する
	/// 登録されていない場合は新規作成して読込を開始する
	/// </summary>
	private TapjoyUnity.TJPlacement LoadPlacement( ETapjoyKind kind )
	{
		// A cached placement is returned whether or not its request has finished. The caller
		// checks whether it is ready.
		if( m_vPlacementList.ContainsKey( kind ) )
		{
			Log( "読み込み済み", m_vPlacementList[ kind ] );
			return m_vPlacementList[ kind ];
		}

		if( vPlacementNameDictionary.ContainsKey( kind ) )
		{
			TapjoyUnity.TJPlacement placement = TapjoyUnity.TJPlacement.CreatePlacement( vPlacementNameDictionary[ kind ] );
			if( placement != null )
			{
				// The request is sent before caching, and the placement stays cached until
				// ClosePlacement removes it.
				placement.RequestContent();
				m_vPlacementList.Add( kind, placement );
				Log( "読み込み開始", placement );
				return placement;
			}
		}

		// Returns null when the kind has no name (eNONE included) or the SDK created no placement.
		return null;
	}
	
	/// <summary>
	/// 失敗したことを伝えるポップアップ
	/// </summary>
	private void DispFailedPopup( string msg )
	{
		// Same dialog setup as the kind-based overload, but the text comes from the caller, such
		// as the request-failure text.
		m_sDialog.Init(
			string.Empty,
			msg,
			string.Empty,
			string.Empty,
			Message.Instance.getMessage( "common", 4 )
			);
		m_sDialog.Restart();
	}

	private void DispFailedPopup( ETapjoyKind kind )
	{
		string msg = string.Empty;
		if( vDispFailedDictionary.ContainsKey( kind ) )
		{
			// An empty message also falls through to the fixed text below.
			msg = Message.Instance.getMessage( "common", (int)vDispFailedDictionary[ kind ] );
		}
		
		if( string.IsNullOrEmpty( msg ) )
		{
			msg = "再生に失敗しました。";
		}
		
		m_sDialog.Init(
			string.Empty,
			msg,
			string.Empty,
			string.Empty,
			Message.Instance.getMessage( "common", 4 )
			);
		m_sDialog.Restart();
	}

	/// <summary>
	/// PlacementのTJPlacementから、ETapjoyKindを検索します
	/// </summary>
	private ETapjoyKind FindKind( TapjoyUnity.TJPlacement placement )
	{
		// Maps the SDK's placement name back through the name table. A name not in the table gives
		// eNONE.
		string name = placement.GetName();
		List<ETapjoyKind> keys = new List<ETapjoyKind>( vPlacementNameDictionary.Keys );

		ETapjoyKind find = ETapjoyKind.eNONE;
		foreach( ETapjoyKind key in keys )
		{
			if( 0 == vPlacementNameDictionary[ key ].CompareTo( name ) )
			{
				find = key;
				break;
			}
		}
		return find;
	}

	/// <summary>
	/// プレースメントを閉じる
	/// </summary>
	private void ClosePlacement( TapjoyUnity.TJPlacement placement, bool result, string error="" )
	{
		// Only the playing placement affects the popup, delegate and state. Other placements are
		// just dropped from the cache below.
		if( placement == m_sPlayPlacement )
		{
			if( result == false )
			{
				// An error text, as passed for request failures, replaces the kind's own message
				// in the popup.
				if( string.IsNullOrEmpty( error ) )
				{
					DispFailedPopup( m_eKind );
				}
				else
				{
					DispFailedPopup(error);
				}
			}
			m_sPlayPlacement = null;
			Reset( result );
		}

		// Runs for every placement: the kind's cache entry is removed, and on success a new
		// placement is requested. Example: dismissing the movie placement resets with true,
		// removes eTV, and calls LoadPlacement(eTV) to request new content.
		ClosePlacement( FindKind( placement ), result );
	}

	/// <summary>
	/// プレースメントを閉じる
	/// </summary>
	private void ClosePlacement( ETapjoyKind kind, bool result )
	{
		if( m_vPlacementList.ContainsKey( kind ) )
		{
			m_vPlacementList.Remove( kind );
			Log( "削除 : " + kind );
		}

		if( result )
		{
			// After a failure nothing is requested again, so the next Load or Disp creates a new
			// placement.
			LoadPlacement( kind );// 再読込する
		}
	}
	
	/// <summary>
	/// 初期化
	/// </summary>
	private void Reset( bool result=true )
	{
		// Makes Reset harmless to call twice, so the delegate fires at most once per accepted
		// Disp.
		if( EStatus.eNONE == m_eStat )
		{
			return;
		}
		
		if( m_sDelegate != null )
		{
			// Called before the kind and state are cleared. Inside the delegate IsExec still
			// returns true, and a nested Disp is rejected.
			m_sDelegate( result );
		}
		m_sDelegate = null;
		
		m_eKind = ETapjoyKind.eNONE;
		m_eStat = EStatus.eNONE;
		
		// Undoes the Mute done in Show.
		SystemRoot.SoundManagerScript.SetVolume();
		SystemRoot.SoundManagerScript.ChangeVolume();
		
		if( m_bDispLoading )
		{
			NormalLoadingManager.getInstance().Close();
			m_bDispLoading = false;
		}
		
		Log( "リセット : " + result );
	}

	/// <summary>
	/// コンテンツを表示する
	/// </summary>
	private void Show()
	{
		// Checks that content is available, not just ready, before showing it.
		if( m_sPlayPlacement.IsContentAvailable() )
		{
			Log( "開く", m_sPlayPlacement );
			m_sPlayPlacement.ShowContent();
			SystemRoot.SoundManagerScript.Mute();
			SystemRoot.SoundManagerScript.ChangeVolume();

			// Only this branch reaches eSHOW.
			m_eStat = EStatus.eSHOW;
		}
		else
		{
			Log( "ダメだった", m_sPlayPlacement );
			// Closing by placement shows the failure popup and runs Reset.
			ClosePlacement( m_sPlayPlacement, false );
		}
	}






	//---------------------------------------
	// イベント処理
	
	/// <summary>
	///　Tapjoyの非同期コールバックの登録
	/// </summary>
	void OnEnable() 
	{	
		// 全タップジョイの非同期コールバックを登録する
		// https://dev.tapjoy.com/sdk-integration/unity-plugin/apis/
		// Tjcコネクションのコールバック①
		TapjoyUnity.Tapjoy.OnConnectSuccess += HandleConnectSuccess;
		
		// Tjcコネクションのコールバック②
		TapjoyUnity.Tapjoy.OnConnectFailure += HandleConnectFailure;
		
		// プレースメントリクエストのコールバック（成功（メディアの再生が準備完了で成功）、失敗）
		TapjoyUnity.TJPlacement.OnRequestSuccess += HandlePlacementRequestSuccess;
		TapjoyUnity.TJPlacement.OnRequestFailure += HandlePlacementRequestFailure;
		
		//プレースメントコンテンツのコールバック（リクエストしたメディアのコンテンツ表示準備完了、表示開始、表示終了）
		TapjoyUnity.TJPlacement.OnContentReady += HandlePlacementContentReady;
		TapjoyUnity.TJPlacement.OnContentShow += HandlePlacementContentShow;
		TapjoyUnity.TJPlacement.OnContentDismiss += HandlePlacementContentDismiss;
		
		// カレンシー(ポイント)使用のコールバック（成功、失敗）
		TapjoyUnity.Tapjoy.OnSpendCurrencyResponse += HandleSpendCurrencyResponse;
		TapjoyUnity.Tapjoy.OnSpendCurrencyResponseFailure += HandleSpendCurrencyResponseFailure;
		
		// カレンシー(ポイント)所持チェックのコールバック（成功、失敗）
		TapjoyUnity.Tapjoy.OnGetCurrencyBalanceResponse += HandleGetCurrencyBalanceResponse;
		TapjoyUnity.Tapjoy.OnGetCurrencyBalanceResponseFailure += HandleGetCurrencyBalanceResponseFailure;
		
		// カレンシー(ポイント)獲得のコールバック
		TapjoyUnity.Tapjoy.OnEarnedCurrency += HandleEarnedCurrency;
		
		// 動画再生のコールバック（開始、失敗、完了）
		TapjoyUnity.Tapjoy.OnVideoStart += HandleVideoStart;
		TapjoyUnity.Tapjoy.OnVideoError += HandleVideoError;
		TapjoyUnity.Tapjoy.OnVideoComplete += HandleVideoComplete;
	} 
	
	/// <summary>
	///　Tapjoyの非同期コールバックの削除
	/// </summary>
	void OnDisable() 
	{
		// 全タップジョイの非同期コールバックを削除します。
		// https://dev.tapjoy.com/sdk-integration/unity-plugin/apis/

		// Tjcコネクションのコールバック①
		TapjoyUnity.Tapjoy.OnConnectSuccess -= HandleConnectSuccess;
		
		// Tjcコネクションのコールバック②
		TapjoyUnity.Tapjoy.OnConnectFailure -= HandleConnectFailure;
		
		// プレースメントリクエストのコールバック（成功（メディアの再生が準備完了で成功）、失敗）
		TapjoyUnity.TJPlacement.OnRequestSuccess -= HandlePlacementRequestSuccess;
		// Every += in OnEnable has a matching -= here. These are static SDK events, so a handler
		// left attached would keep this object referenced and still called after it is disabled.
		TapjoyUnity.TJPlacement.OnRequestFailure -= HandlePlacementRequestFailure;
		
		//プレースメントコンテンツのコールバック（リクエストしたメディアのコンテンツ表示準備完了、表示開始、表示終了）
		TapjoyUnity.TJPlacement.OnContentReady -= HandlePlacementContentReady;
		TapjoyUnity.TJPlacement.OnContentShow -= HandlePlacementContentShow;
		TapjoyUnity.TJPlacement.OnContentDismiss -= HandlePlacementContentDismiss;
		
		// カレンシー(ポイント)使用のコールバック（成功、失敗）
		TapjoyUnity.Tapjoy.OnSpendCurrencyResponse -= HandleSpendCurrencyResponse;
		TapjoyUnity.Tapjoy.OnSpendCurrencyResponseFailure -= HandleSpendCurrencyResponseFailure;
		
		// カレンシー(ポイント)所持チェックのコールバック
		TapjoyUnity.Tapjoy.OnGetCurrencyBalanceResponse -= HandleGetCurrencyBalanceResponse;
		TapjoyUnity.Tapjoy.OnGetCurrencyBalanceResponseFailure -= HandleGetCurrencyBalanceResponseFailure;
		
		// カレンシー(ポイント)獲得のコールバック
		TapjoyUnity.Tapjoy.OnEarnedCurrency -= HandleEarnedCurrency;
		
		// 動画再生のコールバック（開始、失敗、完了）
		TapjoyUnity.Tapjoy.OnVideoStart -= HandleVideoStart;
		TapjoyUnity.Tapjoy.OnVideoError -= HandleVideoError;
		TapjoyUnity.Tapjoy.OnVideoComplete -= HandleVideoComplete;
	}

	//-----------------------

	/// <summary>
	/// tjcコネクションが成功したときのイベントハンドラです。
	/// </summary>
	void HandleConnectSuccess() 
	{
		Log( "Tapjoy接続成功" );
	}
	
	/// <summary>
	/// tjcコネクションが失敗したときのイベントハンドラです。
	/// </summary>
	void HandleConnectFailure() 
	{
		Log( "Tapjoy接続失敗" );
	}
	
	/// <summary>
	/// プレースメントコンテンツ要求が成功したときのイベントハンドラ
	/// </summary>
	/// <param name="placement">placementname.</param>
	void HandlePlacementRequestSuccess( TapjoyUnity.TJPlacement placement ) 
	{
		// A request can succeed without usable content, and that case is treated as a failure. For
		// a placement that is not playing, this only removes it from the cache.
		if( placement.IsContentAvailable() == false )
		{
			Log( "無効なPlacementだった", placement );
			ClosePlacement( placement , false );
		}
		else
		{
			Log( "リクエストに成功した", placement );
		}
	}
	
	/// <summary>
	/// プレースメント要求が失敗したときのイベントハンドラです。
	/// </summary>
	/// <param name="placement">placementname.</param>
	/// <param name="error">error.</param>
	void HandlePlacementRequestFailure( TapjoyUnity.TJPlacement placement , string error ) 
	{
		Log( "リクエストに失敗した(" + error + ")", placement );
		// The fixed text is passed as the error, so the popup shows it instead of the kind's
		// message.
		ClosePlacement( placement, false, "データを取得できませんでした" );
	}
	
	
	/// <summary>
	/// プレースメントメディアがリクエストへの対応（リクエスト成功）が出来るようになったときのイベントハンドラです。
	/// </summary>
	/// <param name="placement">placementname.</param>
	void HandlePlacementContentReady( TapjoyUnity.TJPlacement placement ) 
	{
		Log( "読み込みが完了した", placement );
		// Ready events for placements loaded in the background are only logged. At Disp time,
		// readiness is checked directly through IsContentReady.
		if( placement == m_sPlayPlacement )
		{
			if( m_sPlayPlacement.IsContentReady() )
			{
				Show();
			}
			else 
			{
				Log( "ダメだった", m_sPlayPlacement );
				// This failure is routed through the placement overload, so Reset runs.
				ClosePlacement( m_sPlayPlacement, false );
			}
		}
	}
	
	/// <summary>
	/// プレースメント要求の表示状況が表示になったときのイベントハンドラです。
	/// </summary>
	/// <param name="placement">placementname.</param>
	void HandlePlacementContentShow( TapjoyUnity.TJPlacement placement ) 
	{
		Log( "再生開始", placement );
	}
	
	/// <summary>
	/// プレースメント要求の状態が表示の終了に変化したときのイベントハンドラです。
	/// </summary>
	/// <param name="placement">placementname.</param>
	void HandlePlacementContentDismiss( TapjoyUnity.TJPlacement placement ) 
	{
		Log( "再生終了", placement );
		// A normal close counts as success: the delegate gets true, and a new request for the kind
		// is sent.
		ClosePlacement( placement, true );
	}
	
	
	/// <summary>
	/// ポイント残高を取得したときのイベントハンドラです。
	/// </summary>
	/// <param name="currencyName">現在の通貨の名前。</param>
	/// <param name="balance">現在の通貨残高。</param>
	void HandleGetCurrencyBalanceResponse(string currencyName, int balance) 
	{
		Log( "残高を取得した: currencyName: " + currencyName + ", balance: " + balance );
	}
	
	/// <summary>
	/// ポイント残高の取得に失敗したときのイベントハンドラです。
	/// </summary>
	/// <param name="error">Error.</param>
	void HandleGetCurrencyBalanceResponseFailure(string error) 
	{
		Log( "残高取得に失敗: " + error );
	}
	
	/// <summary>
	/// ポイント消費応答が成功したときのイベントハンドラです。
	/// </summary>
	/// <param name="currencyName">現在の通貨の名前。</param>
	/// <param name="balance">現在の通貨残高。</param>
	void HandleSpendCurrencyResponse(string currencyName, int balance) 
	{
		Log( "ポイントの消費に成功: currencyName: " + currencyName + ", balance: " + balance );
	}
	
	/// <summary>
	/// ポイント消費の失敗したときのイベントハンドラです。
	/// </summary>
	/// <param name="error">Error.</param>
	void HandleSpendCurrencyResponseFailure(string error) 
	{
		Log( "ポイント消費に失敗 " + error );
	}
	
	/// <summary>
	/// ポイント獲得のイベントハンドラです。
	/// </summary>
	/// <param name="currencyName">Currency name.</param>
	/// <param name="amount">Amount.</param>
	void HandleEarnedCurrency(string currencyName, int amount) 
	{
		Log( "ポイント獲得: currencyName: " + currencyName + ", amount: " + amount );
	}

	/// <summary>
	/// ビデオの再生の開始イベントハンドラ
	/// </summary>
	void HandleVideoStart() 
	{
		Log( "動画の再生開始 " );
	}
	
	/// <summary>
	/// ビデオの再生時の失敗のイベントハンドラ
	/// </summary>
	void HandleVideoError(string status) 
	{
		Log( "動画の再生に失敗した: " + status );
	}
	
	/// <summary>
	/// ビデオ再生の完了のイベントハンドラ
	/// </summary>
	void HandleVideoComplete() 
	{
		Log( "動画の再生が完了した" );
	}
	
	//---------------------------------------

	/// <summary>
	///　ログ情報の作成
	/// </summary>
	private void Log( string content, TapjoyUnity.TJPlacement placement )
	{
		// Queries the placement's name and flags even though the string-only Log below writes
		// nothing.
		content += " : " + placement.GetName() + " : 準備=" + placement.IsContentReady() + " : 有効=" + placement.IsContentAvailable();
		Log( content );	
	}

	/// <summary>
	///　ログ出力（出力なし）
	/// </summary>
	private void Log( string content )
	{
	}
}

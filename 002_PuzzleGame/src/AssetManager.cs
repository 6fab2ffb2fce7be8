/*
 * Queues asset bundle requests by name and downloads them one at a time from BundleURL through
 * Unity's cache, keeping mounted bundles in a dictionary so GetData can load assets out of them.
 * Update drives the work each frame: errorProc first decides whether recovery pauses everything,
 * then pending texture and sprite assignments are applied once their bundles appear, then
 * requestDownloadProc starts a coroutine for the head of the queue if none is running. The
 * AssetBandleDataLoad overloads and AllAssetDataLoad only add names to the queue; each coroutine
 * removes its entry and clears Downloading_ so the next one can start. A failed mounted download
 * first triggers a fresh CRC list fetch and one retry, and only then may become an Error that
 * stops Update until errorRefresh is called. The manifest from initManifest backs the name checks
 * and counts; until it arrives they see no names or let every name through.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;
using System.IO;
using System.Linq;


// <summary>
// アセット管理クラス
// </summary>
public class AssetManager : MonoBehaviour {

    /// <summary>
    /// Prefix joined directly to bundle names and to the OS folder name, with no separator added
    /// between them.
    /// </summary>
    public string BundleURL = string.Empty;
	/// <summary>
	/// Cache version passed to LoadFromCacheOrDownload for every bundle; Unity reuses a cached copy
	/// only when it was stored under the same version.
	/// </summary>
	public int version = 0;

	/// <summary>
	/// Recovery state read by errorProc each frame: CRCListDL and AssetLoad_TryAgain each run one
	/// step and drop to Wait, Wait holds Update back until a coroutine sets the next phase, and
	/// Error holds it until errorRefresh.
	/// </summary>
	enum eErrorPhase{
		None=0,
		Wait,
		CRCListDL,
		AssetLoad_TryAgain,
		Error,
	}
	
	private eErrorPhase errorPhase_ = eErrorPhase.None;


	/// <summary>
	/// Category derived from a bundle name's prefix by getBundleType; ClearAsset uses it to pick
	/// what to unload, and the mounted error path uses it to decide whether a second failure is
	/// fatal.
	/// </summary>
	public enum eAssetType{
		Decoration,
		World,
		WorldSelect,
		Pickel,
		Sound,
		BGM,
		Etc
	}

	/// <summary>
	/// Size variant used to build the Pickel bundle and texture names.
	/// </summary>
	public enum ePicType{
		Small,
		Middle,
		Puzzle
	}

	/// <summary>
	/// One mounted bundle kept together with its category so the ClearAsset overloads can filter by
	/// type.
	/// </summary>
	private class refAssetbundleData {
		public refAssetbundleData( AssetBundle ab , eAssetType type ) {
			assetbundle = ab;
			Type_ = type;
		}
		public AssetBundle assetbundle{ get; private set; }
		private eAssetType Type_;
		public eAssetType Type{
			get{ return Type_; }
		}
		/// <summary>
		/// The path is resolved under assets/resources, so assetPath is relative to that folder and
		/// needs its extension, which autoSetTexture and autoSetSprite append. Returns null once
		/// Unload has run.
		/// </summary>
		public UnityEngine.Object getData( string assetPath ){

			if( assetbundle != null ){
				//始めからassetsがついているけど・・・これがパスとネームが後ろについてればいいみたい
				string fname = "assets/resources/" + assetPath;

				UnityEngine.Object o = assetbundle.LoadAsset( fname );
				return o;
			}
			return null;
		}
		/// <summary>
		/// Unload(false) releases the bundle's own data but leaves objects already loaded from it
		/// alive; clearing the reference makes a second call do nothing.
		/// </summary>
		public void Unload(){
			if( assetbundle == null )	return;

			assetbundle.Unload( false );
			assetbundle = null;
		}


	}

	//--------------------

	public UnityEngine.Object GetData( string bundleName , string fname ) {
		// A mounted bundle answers at once; otherwise the bundle is queued for a mounted download
		// and null comes back, so callers have to ask again on a later frame, as the auto-set
		// passes do.
		if( AssetbundleList_ != null && AssetbundleList_.ContainsKey( bundleName ) ) {
			return AssetbundleList_[ bundleName ].getData( fname );
		}
		
		AssetBandleDataLoad( bundleName , false , true );
		
		return null;
	}


	//abNameの登録数が取得できていない状態で取得可能かを見る場合は isRequestAlready() を併用してください。
	public bool IsAssetLoaded( string bundleName ) {

		// Queued names report false before the dictionary is checked, so a bundle reads as loaded
		// only once no request for it is pending.
		if( isRequestAlready( bundleName ) ) {
			return false;
		}
		
		if( AssetbundleList_ == null ) {
			return false;
		}
		
		return AssetbundleList_.ContainsKey( bundleName );
	}

	//abNameの登録数が取得できていない状態で取得可能かを見る場合は isRequestAlready() を併用してください。
	public bool IsAssetsLoaded( string[] bundleName ) {
		
		// An empty array gives true; the first name that is queued or not mounted gives false.
		for( int i = 0 ; i < bundleName.Length ; i++ ) {
			if( isRequestAlready( bundleName[ i ] ) ) {
				return false;
			}

			if( AssetbundleList_ == null ) {
				return false;
			}
			
			if( !AssetbundleList_.ContainsKey( bundleName[ i ] ) ) {
				return false;
			}
		}
		return true;
	}


	
	public float DLprogress{
		get{ return DLprogress_; }
	}
	
	/// <summary>
	/// An empty queue means every request was mounted, cached, skipped or cleared; it says nothing
	/// about failure, so check isError as well.
	/// </summary>
	public bool IsRequestEndAll(){
		return ( requestLoadList_.Count == 0 );
	}

	public bool isError{
		get{ return errorPhase_ == eErrorPhase.Error; }
	}
	
	
	
	//管理リストへ追加可能かをチェック（待機中も含む）
	bool requestLoad( string bundleName , bool bMount=true ){
		// Returns true only when a new entry was made, and callers count these returns to size the
		// tips display. A name already queued keeps its place but takes the latest bMount, so a
		// later call can turn a cache-only request into a mounted one and back. Nothing is queued
		// in the Error phase.
		if( isError ) {
			return false;
		}
		
		if( String.IsNullOrEmpty( bundleName ) ) {
			return false;
		}
		
		//通常かマウント済みの場合
		if( IsAssetLoaded( bundleName ) ) {
			return false;
		}
		
		//まだリストに入っていない
		RequestAssetLoad req = requestLoadList_.Find(( RequestAssetLoad x ) => { return x.bundleName.Equals( bundleName ); } );
		if( req != null ) {
			req.bMount = bMount;
			return false;
		}

		requestLoadList_.Add( new RequestAssetLoad( bundleName , bMount ) );
		
		return true;
	}
	
	/// <summary>
	/// Queue entry; bMount chooses DownloadAndCache, which keeps the bundle for GetData, or
	/// DownloadAndCache_UnMount, which only fills the disk cache.
	/// </summary>
	private class RequestAssetLoad {
		public string bundleName;
		public bool bMount;
		public RequestAssetLoad( string bn , bool bc ) {
			bundleName = bn;
			bMount = bc;
		}
	}
	
	
	//引数のリスト最大ロード数（インスタンス化してないと登録数0と同じ）
	//まだ未登録(AssetbundiList_)のものをカウント
	public int checkRequestCount( string[] bundleNameList ){

		// Counts names neither queued nor mounted; a name repeated in the array is counted each
		// time, so ["a","a","b"] with b mounted gives 2.
		int requestCount = 0;
		
		for( int i = 0 ; i < bundleNameList.Length ; i++ ) {
			
			//既に登録リストにあるアセットは無視
			if( isRequestAlready( bundleNameList[ i ] ) ) {
				continue;
			}
			
			if( IsAssetLoaded( bundleNameList[ i ] ) ) {
				continue;
			}
			
			requestCount++;
		}

		return requestCount;
	}

	//インスタンス化してないと登録数0と同じ
	public int checkRequestCountAll(){


		// Without the manifest from initManifest there are no names to count, so 0 is returned.
		if( osManifest == null ) {
			return 0;
		}


		string[] bundleNameList = osManifest.GetAllAssetBundles();

		int requestCount = 0;
		
		for( int i = 0 ; i < bundleNameList.Length ; i++ ) {
			
			//既に登録リストにあるアセットは無視
			if( isRequestAlready( bundleNameList[ i ] ) ) {
				continue;
			}
			
			if( IsAssetLoaded( bundleNameList[ i ] ) ) {
				continue;
			}
			
			requestCount++;
		}
		
		return requestCount;
	}
	
	
	//すでにロード待機中のものかを返す
	bool isRequestAlready( string bundleName ){
		
		// Linear search by exact name; IsAssetLoaded calls it, so every loaded check scans the
		// whole queue.
		RequestAssetLoad dat = requestLoadList_.Find(( RequestAssetLoad x ) => { return x.bundleName.Equals( bundleName ); } );
		
		return ( dat != null );
	}

	//----リクエストロードリセット
	public void resetRequestLoad( bool bCoroutine=false ){
		// Clearing the queue alone lets a running coroutine finish its bundle; with true it is
		// stopped too, and Downloading_ has to be cleared or requestDownloadProc would never start
		// another download.
		requestLoadList_.Clear();

		if( bCoroutine == false ){
			return;
		}

		if( coroutine_ == null ){
			return;
		}

		StopCoroutine( coroutine_ );
		// A stopped retry would leave the error wait with nothing to end it.
		errorRefresh();
		Downloading_ = false;
		
	}
	
	//引数の該当名だけ削除（特定だけビルドしなおすときなど
	public void removeRequestLoad( string bundleName ){
		// Removes every entry with this name; a coroutine already running for it still finishes
		// and then finds nothing to dequeue.
		RequestAssetLoad[] item;
		item = requestLoadList_.FindAll(( RequestAssetLoad x ) => { return x.bundleName.Equals( bundleName ); } ).ToArray();
		if( item == null ) {
			return;
		}

		if( item.Length > 0 ){
			for( int i = 0 ; i < item.Length ; i++ ){
				requestLoadList_.Remove( item[ i ] );
			}
		}
	}
	
	
	/// <summary>
	/// Sound bundles survive unless isAll is true, while BGM is its own category and is unloaded.
	/// Keys are gathered first because the dictionary cannot change while it is being enumerated.
	/// </summary>
	public void ClearAsset( bool isAll = false ){

		if( AssetbundleList_ == null ) {
			return;
		}

		List<string> erase = new List<string>();

		foreach( KeyValuePair<string, refAssetbundleData> kvp in AssetbundleList_ ) {
			if( !isAll && kvp.Value.Type == eAssetType.Sound ){
				continue;
			}

			kvp.Value.Unload();
			erase.Add( kvp.Key );
		}

		for( int i = 0 ; i < erase.Count ; i++ ) {
			AssetbundleList_.Remove( erase[ i ] );
		}
	}

	/// <summary>
	/// Unloads only bundles whose prefix-derived category equals type, using the same
	/// collect-then-remove pass.
	/// </summary>
	public void ClearAsset( eAssetType type ) {

		if( AssetbundleList_ == null ) {
			return;
		}

		List<string> erase = new List<string>();

		foreach( KeyValuePair<string, refAssetbundleData> kvp in AssetbundleList_ ) {
			if( kvp.Value.Type != type ){
				continue;
			}

			kvp.Value.Unload();
			erase.Add( kvp.Key );
		}

		for( int i = 0 ; i < erase.Count ; i++ ) {
			AssetbundleList_.Remove( erase[ i ] );
		}
	}

	//削除する時はアッセトバンドルを開放してから参照を切る
	public void ClearAsset( string assetName ) {
		// Names that are not mounted are ignored.
		if( AssetbundleList_ == null ) {
			return;
		}

		if( !AssetbundleList_.ContainsKey( assetName ) ) {
			return;
		}

		AssetbundleList_[ assetName ].Unload();
		AssetbundleList_.Remove( assetName );
	}

	
	/// <summary>
	/// Mounted bundles by name, filled by DownloadAndCache and LoadLocalData; release sets it to
	/// null.
	/// </summary>
	private Dictionary<String,refAssetbundleData> AssetbundleList_;
	/// <summary>
	/// First-in, first-out queue: only index 0 is ever downloaded, and an entry leaves only when
	/// its coroutine, resetRequestLoad, removeRequestLoad or AllAssetDataLoad takes it out.
	/// </summary>
	private List<RequestAssetLoad> requestLoadList_;
	
	private Coroutine coroutine_;
	
	/// <summary>
	/// bTips stays set while the tips screen is shown; Update stops it once the tips script's
	/// LoadCnt reaches tipsMax and its loading has ended.
	/// </summary>
	private bool bTips = false;
	private int tipsMax = 0;
	
	private float DLprogress_;
	
	/// <summary>
	/// Guards requestDownloadProc so only one coroutine runs; both download coroutines clear it on
	/// every way out.
	/// </summary>
	private bool Downloading_;
	/// <summary>
	/// Set by AllAssetDataLoad; while true a failed cache-only download becomes Error instead of
	/// being skipped, and only AllAssetDataLoadEndedFlag or Awake clears it.
	/// </summary>
	private bool isAllAssetLoading = false;
	
	/// <summary>
	/// Creates the dictionary and queue before other scripts can queue requests; the auto-set lists
	/// are created on first use.
	/// </summary>
	void Awake(){

		AssetbundleList_ = new Dictionary<String, refAssetbundleData>();
		requestLoadList_ = new List<RequestAssetLoad>();

		Downloading_ = false;
		isAllAssetLoading = false;

		errorPhase_ = eErrorPhase.None;
		DLprogress_ = 0.0f;
	}


	/// <summary>
	/// The first matching prefix wins, so sound/bgm is tested before sound: sound/bgm_title gives
	/// BGM, sound/se_tap gives Sound, and a name matching nothing gives Etc.
	/// </summary>
	eAssetType getBundleType( string name ){

		//無理やり
		if( name == "decoration" ){
			return eAssetType.Decoration;
		}
		if( checkAssetName( name , "deco_atlas" ) ){
			return eAssetType.Decoration;
		}

		if( checkAssetName( name , "pz_world" ) ){
			return eAssetType.World;
		}

		if( checkAssetName( name , "worldselect" ) ){
			return eAssetType.WorldSelect;
		}

		if( checkAssetName( name , "pickel" ) ){
			return eAssetType.Pickel;
		}

		if( checkAssetName( name , "sound/bgm" ) ){
			return eAssetType.BGM;
		}

		if( checkAssetName( name , "sound" ) ){
			return eAssetType.Sound;
		}

		return eAssetType.Etc;
	}


	/// <summary>
	/// Ordinal prefix test; the length check keeps Substring from throwing on names shorter than
	/// the prefix.
	/// </summary>
	bool checkAssetName( string name , string check ){

		if( name.Length < check.Length ){
			return false;
		}

		return( name.Substring( 0 , check.Length ) == check );
	}


	
	/// <summary>
	/// When errorProc returns true the rest is skipped, so during recovery neither the tips screen,
	/// the auto-set lists nor new downloads are serviced.
	/// </summary>
	void Update(){

		if( errorProc() ){
			return;
		}

		if( bTips ) {
			// Each finished coroutine raises LoadCnt, so the tips close after tipsMax bundles have
			// finished.
			if( SystemRoot.TipsScript.LoadCnt >= tipsMax && SystemRoot.TipsScript.IsLoadEnd() ) {
				SystemRoot.TipsScript.StopTips();
				bTips = false;
			}
		}
		
		// 自動セットテクスチャ管理
		checkRequestAutoSetTexture( );
		
		// 自動スプライト管理
		checkRequestAutoSetSprite( );
		
		//ダウンロードプロセス
		requestDownloadProc();
	}
	
	/// <summary>
	/// Starts at most one coroutine, for the head of the queue; the entry stays queued until that
	/// coroutine removes it, so a failed head is the one retried.
	/// </summary>
	void requestDownloadProc(){
		
		if( IsRequestEndAll() ) {
			return;
		}
		
		if( Downloading_ ) {
			return;
		}
		
		Downloading_ = true;

		if( requestLoadList_[ 0 ].bMount ) {
			// coroutine_ holds the running download so that the StopCoroutine calls that check it
			// can stop it.
			coroutine_ = StartCoroutine( DownloadAndCache( requestLoadList_[ 0 ].bundleName ) );
		} else {
			coroutine_ = StartCoroutine( DownloadAndCache_UnMount( requestLoadList_[ 0 ].bundleName ) );
		}
	}


	/// <summary>
	/// Queues one bundle as mounted and returns at once; the download itself starts from Update.
	/// </summary>
	public void AssetBandleDataLoad( string bundleName , bool tips , bool bg = true ) {
		
		AssetBandleDataLoad( bundleName , true , tips , bg );
	}

	public void AssetBandleDataLoad( string bundleName , bool bMount , bool tips , bool bg = true ) {

		requestLoad( bundleName , bMount );
	}

	/// <summary>
	/// Does nothing for zero requests; otherwise LoadCnt is reset so the count started here is
	/// compared against tipsMax.
	/// </summary>
	void TipsStart( bool bg , int num ) {
		
		if( num <= 0 ){
			return;
		}
			
		SystemRoot.TipsScript.StartTips( bg , num , TipsManager.eTipsKind.Normal );
		SystemRoot.TipsScript.LoadCnt = 0;
		tipsMax = num;
	}
	
	/// <summary>
	/// Counts only names newly queued, so three names with one already mounted start the tips for
	/// 2.
	/// </summary>
	public void AssetBandleDataLoad( string[] bundleName , bool tips , bool bg = true ) {
		
		
		int reqCount = 0;
		for( int i = 0 ; i < bundleName.Length ; i++ ) {
			if( requestLoad( bundleName[ i ] ) ){
				reqCount++;
			}
		}

		bTips = tips;
		
		if( bTips ) {
			TipsStart( bg , reqCount );
		}
	}

	//ゲーム内で利用しないアシストのダウンロード（先に作ってなかったのでね
	public void AssetBandleDataLoad_UnMount( string[] bundleName , bool tips , bool bg = true ) {
		// Same counting as the mounted overload but queues cache-only downloads; names already
		// queued as mounted are switched to cache-only.
		int reqCount = 0;
		for( int i = 0 ; i < bundleName.Length ; i++ ) {
			if( requestLoad( bundleName[ i ] , false ) ) {
				reqCount++;
			}
		}
		
		bTips = tips;
		
		if( bTips ) {
			TipsStart( bg , reqCount );
		}
	}


	/// <summary>
	/// Drops the pending queue and any running download, then queues every manifest bundle as
	/// cache-only. Without the manifest nothing is queued, yet isAllAssetLoading is still set.
	/// </summary>
	public void AllAssetDataLoad( bool tips = true , bool bg = false ) {
		
		requestLoadList_.Clear();
		
		if( coroutine_ != null ) {
			StopCoroutine( coroutine_ );
			errorRefresh();
		}
		
		Downloading_ = false;
		
		string[] bundleNameList = getAllAssetBundleNameList();

		int reqCount = 0;
		for( int i = 0 ; i < bundleNameList.Length ; i++ ) {
			if( requestLoad( bundleNameList[ i ] , false ) ) {
				reqCount++;
			}
		}

		bTips = tips;

		if( bTips ) {
			TipsStart( bg , reqCount );
		}

		isAllAssetLoading = true;
	}

	/// <summary>
	/// Ends the mode in which a failed cache-only download becomes Error.
	/// </summary>
	public void AllAssetDataLoadEndedFlag() {
		isAllAssetLoading = false;
	}

	string[] getAllAssetBundleNameList(){

		if( osManifest == null ) {
			return new string[ 0 ];
		}

		return osManifest.GetAllAssetBundles();
	}

	/// <summary>
	/// Filters manifest names through getBundleType, so the result follows the same prefix rules.
	/// </summary>
	public string[] getAssetNameList( eAssetType type ) {
		if( osManifest == null ) {
			return new string[ 0 ];
		}
		return osManifest.GetAllAssetBundles().Where(x => getBundleType( x ) == type).ToArray();
	}

	/// <summary>
	/// Mounts a bundle from StreamingAssets at once, outside the queue; Dictionary.Add throws if
	/// the name is already mounted.
	/// </summary>
	void LoadLocalData( String bundleName ) {

		if( AssetbundleList_ == null ) {
			AssetbundleList_ = new Dictionary<String, refAssetbundleData>();
		}
		
		string path = Application.streamingAssetsPath + "/BundleOutPut/Android/" + bundleName;
		AssetBundle assbut = AssetBundle.CreateFromFile( path );

		AssetbundleList_.Add( bundleName , new refAssetbundleData( assbut , getBundleType( bundleName ) ) );
	}

	void OnDestroy(){
		release();
	}


	/// <summary>
	/// Unloads every mounted bundle and stops the running download; the dictionary, queue and
	/// texture list are set to null rather than just emptied.
	/// </summary>
	public void release(){
		if( AssetbundleList_ != null ) {
			foreach( refAssetbundleData ab in AssetbundleList_.Values ) {
				ab.Unload();
			}
			
			AssetbundleList_.Clear();
			AssetbundleList_ = null;
		}

		if( coroutine_ != null ) {
			StopCoroutine( coroutine_ );
			coroutine_ = null;
		}

		if( requestLoadList_ != null ) {
			requestLoadList_.Clear();
			requestLoadList_ = null;
		}

		if( requestAutoTextureList_ != null ) {
			requestAutoTextureList_.Clear();
			
			requestAutoTextureList_ = null;
		}
	}

	//簡易ダイアログ生成
	public CommonDialog CreateCommonDialog( string msg ) {
		// Creates the dialog prefab under this object and moves every child, inactive ones
		// included, onto this object's layer; depth 10001 and sorting order 10 place it above
		// other panels.
		GameObject dialog = NGUITools.AddChild( this.gameObject, Resources.Load( "Prefabs/common_dialog/common_dialog" ) as GameObject );
		Transform[] ts = dialog.GetComponentsInChildren<Transform>( true );
		foreach ( Transform t in ts ) {
			t.gameObject.layer = this.gameObject.layer;           
		}
		CommonDialog script = dialog.GetComponent<CommonDialog>();
		script.GetComponent<UIPanel>().depth = 10001;
		script.SetSortingOrder( 10 );
		
		script.anmSkip = true;
		script.Init();
		
		script.mainText = msg;
		// The single-button form labels its close button with a shared common message.
		script.closeBtnText = Message.Instance.getMessage( "common", 4 );
		
		return script;
	}
	
	
	//簡易ダイアログ生成
	public CommonDialog CreateCommonDialog( string okBtn , string noBtn , string msg ) {
		// Same setup as the single-button form, but sets the OK and No labels instead of the close
		// label.
		GameObject dialog = NGUITools.AddChild( this.gameObject, Resources.Load( "Prefabs/common_dialog/common_dialog" ) as GameObject );
		Transform[] ts = dialog.GetComponentsInChildren<Transform>( true );
		foreach ( Transform t in ts ) {
			t.gameObject.layer = this.gameObject.layer;           
		}
		CommonDialog script = dialog.GetComponent<CommonDialog>();
		script.GetComponent<UIPanel>().depth = 10001;
		script.SetSortingOrder( 10 );
		
		script.anmSkip = true;
		script.Init();
		
		script.mainText = msg;
		script.okBtnText = okBtn;
		script.noBtnText = noBtn;
		
		return script;
	}

	/// <summary>
	/// Middle and Puzzle have their own bundles; Small and any other value fall to the default.
	/// </summary>
	public string getPickelBundleName( ePicType type ) {

		switch( type ) {
		case ePicType.Middle:
			return "pickel_m";
		case ePicType.Puzzle:
			return "pickel_d";
		default:
			return "pickel_s";
		}
	}

	/// <summary>
	/// Same mapping as getPickelBundleName, giving texture names instead of bundle names.
	/// </summary>
	public string getPickelTextureName( ePicType type ) {
		switch( type ) {
		case ePicType.Middle:
			return "pz_pi_m";
		case ePicType.Puzzle:
			return "pz_pi_d";
		default:
			return "pz_pi_";
		}
	}


	/// <summary>
	/// Uses the world, world type and event the player is currently set to play.
	/// </summary>
	static public string[] getPlayWorldAssetNameList( ) {
		
		return getWorldAssetNameList( UserInfo.PlayWorld, UserInfo.PlayWorldType, UserInfo.PlayEvent );
	}
	
	
	/// <summary>
	/// Builds the bundles a world needs: its own bundle first, then those of its material worlds.
	/// Each name goes through AddAssetNameToList, so names already mounted or missing from a known
	/// manifest are dropped.
	/// </summary>
	static public string[] getWorldAssetNameList( int world_id, WorldInfo.eWorldType world_type, int event_id ) {
		List<string> strAssetNameList = new List<string>();
		
		string strWorldAssetName = string.Empty;
		
		strWorldAssetName = M_WorldMasterManager.GetAssetName( world_id, world_type, event_id );

		//ないかもしれないので無効なステージかもしれないし。
		if( !string.IsNullOrEmpty( strWorldAssetName ) ) {
			AddAssetNameToList( strWorldAssetName, strAssetNameList );
		}

		// Materials are taken from the world_id that is passed. Tuples
		// already seen are skipped.
		List<Cmaterial_world> MaterialWorldList = M_MaterialWorldManager.GetMaterialWorldList( world_id );
		
		// Keyed by world, type and event so repeated material entries resolve their bundle name
		// once.
		Dictionary<Wellalia.Tuple<int, int, int>, bool> materialBundle = new Dictionary<Wellalia.Tuple<int, int, int>, bool>();

		if( MaterialWorldList != null ) {
			for( int i = 0; i < MaterialWorldList.Count; ++i ) {
				int inMaterialWorldId = MaterialWorldList[ i ].world;
				int inMaterialWorldType = MaterialWorldList[ i ].type;
				int inMaterialEvent = MaterialWorldList[ i ].eventId;

				if( materialBundle.ContainsKey( Wellalia.Tuple.Create( inMaterialWorldId, inMaterialWorldType, inMaterialEvent ) ) ) {
					continue;
				}
				materialBundle.Add( Wellalia.Tuple.Create( inMaterialWorldId, inMaterialWorldType, inMaterialEvent ), true );

				string strMaterialName = M_WorldMasterManager.GetAssetName( inMaterialWorldId, ( WorldInfo.eWorldType )inMaterialWorldType, inMaterialEvent );

				if( strAssetNameList.Contains( strMaterialName ) ) {
					continue;
				}
				if( string.IsNullOrEmpty( strMaterialName ) ) {
					continue;
				}
				// When the world has no bundle name, every material is skipped as well and the
				// result is empty.
				if( string.IsNullOrEmpty( strWorldAssetName ) ) {
					continue;
				}
				AddAssetNameToList( strMaterialName, strAssetNameList );
			}
		}

		return strAssetNameList.ToArray( );
	}
	

	/// <summary>
	/// Static copy of the manifest's bundle names, read by the static IsNecessaryLoadAsset; null
	/// until a manifest download succeeds.
	/// </summary>
	static string[] AllAssetBundleNames;
	/// <summary>
	/// 管理用マニフェスト
	/// </summary>
	AssetBundleManifest osManifest;

	/// <summary>
	/// 全ファイル情報ダウンロード処理
	/// </summary>
	public void initManifest() {
		StartCoroutine( Download_OS_Manifest() );
	}

	/// <summary>
	/// Waits for the cache, then fetches the bundle named after the OS folder, which carries the
	/// manifest. On a network error it stops and osManifest stays null. The bundle is unloaded with
	/// false so the loaded manifest object stays usable.
	/// </summary>
	IEnumerator Download_OS_Manifest() {	
		while (!Caching.ready) {
			yield return null;
		}
	
		string osName = "Android";	// ゲームの対応するOSを選択
		using (WWW www = new WWW(BundleURL + osName))
		{
			yield return www;
			if (www.error != null)
			{
				yield break;
			}
			
			osManifest = www.assetBundle.LoadAsset<AssetBundleManifest>("assetbundlemanifest");
			www.assetBundle.Unload(false);
			AllAssetBundleNames = osManifest.GetAllAssetBundles();
		}
	}

	//----------------------------------------------------------------------

	
	public void autoSetTexture( UITexture tex, string bundleName, string path ) {
		// Earlier pending requests for the same texture from other bundles are cancelled first,
		// then a new entry is always added with .png appended to path.
		if( requestAutoTextureList_ == null ) {
			requestAutoTextureList_ = new List<AutoSetTextureInfo>();
		}
		checkAutoSetTexture( tex , bundleName );
		
		requestAutoTextureList_.Add( new AutoSetTextureInfo( tex , bundleName , path + ".png" ) );
	}
	
	/// <summary>
	/// Pending texture assignments, served each frame by checkRequestAutoSetTexture.
	/// </summary>
	List<AutoSetTextureInfo> requestAutoTextureList_;
	
	/// <summary>
	/// An entry waits until its bundle is mounted, then sets mainTexture and is removed; cancelled
	/// entries and those whose UITexture has been destroyed are removed without work. A texture
	/// missing from the bundle still removes the entry, leaving mainTexture null.
	/// </summary>
	void checkRequestAutoSetTexture() {
		
		if( requestAutoTextureList_ == null ) {
			return;
		}
		
		if( requestAutoTextureList_.Count == 0 ) {
			return;
		}
		
		// Removals wait until after the loop so the indices stay valid.
		List<AutoSetTextureInfo> delItem = new List<AutoSetTextureInfo>();
		Texture texture = null;
		
		//ロード待ち中（コルーチンからは取得できない）
		for( int i = 0 ; i < requestAutoTextureList_.Count ; i++ ) {
			
			if( requestAutoTextureList_[ i ].cancel ) {
				delItem.Add( requestAutoTextureList_[ i ] );
				continue;
			}
			
			if( !IsAssetLoaded( requestAutoTextureList_[ i ].bundleName ) ) {
				continue;
			}
			
			if( requestAutoTextureList_[ i ].texture == null ) {
				delItem.Add( requestAutoTextureList_[ i ] );
				continue;
			}
			
			texture = GetData( requestAutoTextureList_[ i ].bundleName , requestAutoTextureList_[ i ].path ) as Texture;
			
			requestAutoTextureList_[ i ].texture.mainTexture = texture;
			
			//処理が終わったら削除
			delItem.Add( requestAutoTextureList_[ i ] );
		}
		
		texture = null;
		
		if( 0 < delItem.Count ) {
			
			//リストから削除
			for( int i = 0 ; i < delItem.Count ; i++ ) {
				requestAutoTextureList_.Remove( delItem[ i ] );
			}
		}
	}
	
	//アセット読みこみ前に開放されたテクスチャならキャンセルを有効にします
	public void checkAutoSetTexture( UITexture tex , string bundleName ) {
		
		// A live entry for the same texture and bundle ends the scan at once; live entries for
		// other bundles met before it are cancelled.
		if( requestAutoTextureList_ == null ) {
			return;
		}
		
		for( int i = 0 ; i < requestAutoTextureList_.Count ; i++ ) {
			if( requestAutoTextureList_[ i ].cancel ) {
				continue;
			}
			
			//同じテクスチャ
			if( requestAutoTextureList_[ i ].texture.Equals( tex ) ) {
				//アセットバンドルが違う場合のみ
				if( bundleName.Equals( requestAutoTextureList_[ i ].bundleName ) ) {
					return;
				}
				
				requestAutoTextureList_[ i ].cancel = true;
			}
		}
	}
	
	/// <summary>
	/// cancel marks an entry for removal on the next pass instead of removing it during a scan.
	/// </summary>
	class AutoSetTextureInfo {
		public AutoSetTextureInfo( UITexture tex, string abName , string fPath ) {
			texture = tex;
			bundleName = abName;
			path = fPath;
			cancel = false;
		}
		
		public UITexture texture;
		public string bundleName;
		public string path;
		public bool cancel;
	}
	
	
	
	
	
	
	/// <summary>
	/// .prefab is appended because the atlas is loaded as a prefab and its UIAtlas component is
	/// used.
	/// </summary>
	public void autoSetSprite( UISprite spr, string bundleName, string path , string spName ) {
		
		if( requestAutoSpriteList_ == null ) {
			requestAutoSpriteList_ = new List<AutoSetSpriteInfo>();
		}
		checkAutoSetSprite( spr , bundleName );
		
		requestAutoSpriteList_.Add( new AutoSetSpriteInfo( spr, bundleName, path + ".prefab", spName ) );
	}
	
	List<AutoSetSpriteInfo> requestAutoSpriteList_;
	
	/// <summary>
	/// Unlike the texture pass, an entry whose prefab cannot be loaded stays queued and is tried
	/// again every frame.
	/// </summary>
	void checkRequestAutoSetSprite() {
		
		if( requestAutoSpriteList_ == null ) {
			return;
		}
		
		if( requestAutoSpriteList_.Count == 0 ) {
			return;
		}
		
		List<AutoSetSpriteInfo> delItem = new List<AutoSetSpriteInfo>();
		
		GameObject spriteObj = null;
		UIAtlas spriteAtlas = null;
		
		//ロード待ち中（コルーチンからは取得できない）
		for( int i = 0 ; i < requestAutoSpriteList_.Count ; i++ ) {
			
			if( requestAutoSpriteList_[ i ].cancel ) {
				delItem.Add( requestAutoSpriteList_[ i ] );
				continue;
			}
			
			if( !IsAssetLoaded( requestAutoSpriteList_[ i ].bundleName ) ) {
				continue;
			}
			
			if( requestAutoSpriteList_[ i ].sprite == null ) {
				delItem.Add( requestAutoSpriteList_[ i ] );
				continue;
			}
			
			spriteObj = GetData( requestAutoSpriteList_[ i ].bundleName , requestAutoSpriteList_[ i ].path ) as GameObject;
			if( spriteObj == null ) {
				continue;
			}
			
			// A prefab without a UIAtlas gives the sprite a null atlas.
			spriteAtlas = spriteObj.GetComponent<UIAtlas>();
			
			requestAutoSpriteList_[ i ].sprite.atlas = spriteAtlas;
			requestAutoSpriteList_[ i ].sprite.spriteName = requestAutoSpriteList_[ i ].spriteName;
			
			//処理が終わったら削除
			delItem.Add( requestAutoSpriteList_[ i ] );
		}
		
		spriteObj = null;
		spriteAtlas = null;
		
		if( 0 < delItem.Count ) {
			//リストから削除
			for( int i = 0 ; i < delItem.Count ; i++ ) {
				
				requestAutoSpriteList_.Remove( delItem[ i ] );
			}
		}
	}
	
	//アセット読みこみ前に開放されたテクスチャならキャンセルを有効にします
	public void checkAutoSetSprite( UISprite spr , string bundleName ) {
		
		// Same cancel rule as checkAutoSetTexture, matched on the UISprite.
		if( requestAutoSpriteList_ == null ) {
			return;
		}
		
		for( int i = 0 ; i < requestAutoSpriteList_.Count ; i++ ) {
			if( requestAutoSpriteList_[ i ].cancel ) {
				continue;
			}
			//同じテクスチャ
			if( requestAutoSpriteList_[ i ].sprite.Equals( spr ) ) {
				//アセットバンドルが違う場合のみ
				if( bundleName.Equals( requestAutoSpriteList_[ i ].bundleName ) ) {
					return;
				}
				
				requestAutoSpriteList_[ i ].cancel = true;
			}
		}
	}
	
	class AutoSetSpriteInfo {
		public AutoSetSpriteInfo( UISprite spr, string abName , string fPath , string spName ) {
			sprite = spr;
			bundleName = abName;
			path = fPath;
			cancel = false;
			spriteName = spName;
		}
		
		public UISprite sprite;
		public string bundleName;
		public string path;
		public string spriteName;
		public bool cancel;
	}
	
	
	
	
	//----------------------------------------
	//----------------------------------------
	//----------------------------------------
	
	// 家具
	public String[] getRoomAssetNames( List< RoomFurnitureData > rfDataList ) {
		
		// Each furniture ID is looked up once, keeping first-seen order; AddAssetNameToList
		// filters the names.
		List< String > strAssetNameList = new List< String >( );
		List< int > furnitureIDCheckList = new List< int >( );
		
		for( int i = 0 ; i < rfDataList.Count ; i++ ) {
			
			if( furnitureIDCheckList.Contains( rfDataList[ i ].FurnitureID ) ) {
				continue;
			}
			furnitureIDCheckList.Add( rfDataList[ i ].FurnitureID );
			
			string strAssetName = DecorationDataList.Instance.GetAtlasAssetName( rfDataList[ i ].FurnitureID );
			AddAssetNameToList( strAssetName, strAssetNameList );
		}
		
		return strAssetNameList.ToArray( );
	}
	
	//家具（抜き取り家具を不抜き取り家具の後ろに並び替えて返す）
	public string[] getRoomAssetNamesSortDelible( List< RoomFurnitureData > rfDataList , int[] exclusions ) {
		
		// IDs in exclusions seed the seen list so they are never looked up, and IDs without
		// decoration data are dropped. Indelible items come first: IDs [5 delible, 7 indelible, 5]
		// give 7's bundle, then 5's.
		List< string > strAssetNameList = new List< string >( );
		List< int > furnitureIDCheckList = new List< int >( );
		
		List< int > userItemDelibleList = new List<int>();
		List< int > userItemIndelibleList = new List<int>();

		furnitureIDCheckList.AddRange( exclusions );

		foreach( RoomFurnitureData data in rfDataList ) {
			if( furnitureIDCheckList.Contains( data.FurnitureID ) ) {
				continue;
			}
			furnitureIDCheckList.Add( data.FurnitureID );

			DecorationData dData = DecorationDataList.Instance.getDecorationData( data.FurnitureID );
			if( dData == null ) {
				continue;
			}

			List<int> pushDataList = dData.IsIndelible ? userItemIndelibleList : userItemDelibleList;
			pushDataList.Add( data.FurnitureID );
		}

		foreach( var effData in userItemIndelibleList ) {

			string strAssetName = DecorationDataList.Instance.GetAtlasAssetName( effData );
			AddAssetNameToList( strAssetName, strAssetNameList );
		}

		foreach( var effData in userItemDelibleList ) {
			
			string strAssetName = DecorationDataList.Instance.GetAtlasAssetName( effData );
			AddAssetNameToList( strAssetName, strAssetNameList );
		}

		return strAssetNameList.ToArray( );
	}

	
	public String[] getFurnitureAssetNames( List< int > idList ) {
		
		// Same de-duplication as getRoomAssetNames, over a plain list of IDs.
		List< String > strAssetNameList = new List< String >( );
		List< int > furnitureIDCheckList = new List< int >( );
		
		for( int i = 0 ; i < idList.Count ; i++ ) {
			
			if( furnitureIDCheckList.Contains( idList[ i ] ) ) {
				continue;
			}
			
			furnitureIDCheckList.Add( idList[ i ] );

			string strAssetName = DecorationDataList.Instance.GetAtlasAssetName( idList[ i ] );
			AddAssetNameToList( strAssetName, strAssetNameList );
		}
		
		return strAssetNameList.ToArray( );
	}
	
	
	public String[] getUserFurnitureAssetNames( bool bAddMaterial = true ) {
		
		// Walks the owned decorations; with bAddMaterial each item's material bundles follow its
		// own atlas bundle.
		List< String > strAssetNameList = new List< String >( );
		
		List< DecorationData > userDecorationList = DecorationDataList.Instance.getPossessionList();
		
		for( int i = 0; i < userDecorationList.Count; i++ ) {
			if( userDecorationList[ i ] == null ) {
				continue;
			}
			
			string strAssetName = userDecorationList[ i ].GetAtlasAssetName( );
			AddAssetNameToList( strAssetName, strAssetNameList );
			
			if( bAddMaterial == true ) {
				string[] furnitureMaterials = userDecorationList[ i ].GetMaterialAssetNameList( );

				for( int ii = 0; ii < furnitureMaterials.Length; ii++ ) {
					
					AddAssetNameToList( furnitureMaterials[ ii ], strAssetNameList );
				}	
			}
		}
		
		return strAssetNameList.ToArray( );
	}
	
	/// <summary>
	/// Keeps first-seen order, skipping names already present and those IsNecessaryLoadAsset
	/// rejects.
	/// </summary>
	public static void AddAssetNameToList( string strAddAssetName, List< string > strAssetNameList ) {
		if( strAssetNameList == null ) {
			strAssetNameList = new List< string >( );
		}
		
		if( strAssetNameList.Contains( strAddAssetName ) ) {
			return;
		}
		
		if( !IsNecessaryLoadAsset( strAddAssetName ) ) {
			return;
		}
		strAssetNameList.Add( strAddAssetName );
	}
	
	public static void AddAssetNameToList( string[] strAddAssetNameList, List< string > strAssetNameList ) {
		for( int i = 0; i < strAddAssetNameList.Length; i++ ) {
			AddAssetNameToList( strAddAssetNameList[ i ], strAssetNameList );
		}
	}
	
	/// <summary>
	/// Static, so it reads the manager through SystemRoot. A name is needed when non-empty, not
	/// mounted and, once a manifest is known, listed in it; before that every non-empty unmounted
	/// name passes.
	/// </summary>
	public static bool IsNecessaryLoadAsset( string strAssetName ) {
		if( String.IsNullOrEmpty( strAssetName ) ) {
			return false;
		}
		
		if( SystemRoot.AssetManagerScript.IsAssetLoaded( strAssetName ) ) {
			return false;
		}
		
		if( AllAssetBundleNames != null && !AllAssetBundleNames.Contains( strAssetName ) ) {
			return false;
		}
		
		return true;
	}

	/// <summary>
	/// Returning to None lets Update resume after an Error.
	/// </summary>
	public void errorRefresh(){
		errorPhase_ = eErrorPhase.None;
	}
	
	/// <summary>
	/// Returns true whenever the rest of Update should be skipped. CRCListDL starts the CRC list
	/// fetch and AssetLoad_TryAgain restarts the head download, each once, then both wait until
	/// that coroutine sets the next phase.
	/// </summary>
	bool errorProc(){
		switch( errorPhase_ ) {
		case eErrorPhase.None:
			return false;
		case eErrorPhase.Error:
			return true;
		case eErrorPhase.CRCListDL:
			StartCoroutine( CRCListLoadStart() );
			errorPhase_ = eErrorPhase.Wait;
			break;
		case eErrorPhase.AssetLoad_TryAgain:
			requestDownloadProc();
			errorPhase_ = eErrorPhase.Wait;
			break;
		}
		
		return true;
	}

	//ネットワーク状態チェック
	bool checkNetworkSetting(){
		// True for mobile data or a local network, false when unreachable or for any other value.
		switch ( Application.internetReachability ){
		case NetworkReachability.NotReachable:
			return false;
			
		case NetworkReachability.ReachableViaCarrierDataNetwork:
			return true;
			
		case NetworkReachability.ReachableViaLocalAreaNetwork:
			return true;

		default:
			return false;
		}
	}

	//アセットバンドルのデータのみダウンロード＆キャッシュしてセット
	// アセットバンドルを事前にディスクにキャッシュ
	IEnumerator DownloadAndCache( string bundleName ) {

		// LoadFromCacheOrDownload needs Unity's cache to be ready, so this waits first.
		while( !Caching.ready ) {
			yield return null;
		}

		bool check = true;
		//ダウンロード元に許可しているファイルの命名になっているかをチェック
		if( osManifest != null && !osManifest.GetAllAssetBundles().Contains( bundleName ) ) {
			check = false;
		}
			
		if( check ) {
			// When the list has no line for the name the CRC is 0, and Unity then skips the CRC
			// check.
			uint crc = getCRC( bundleName );

			using( WWW www = WWW.LoadFromCacheOrDownload( BundleURL + bundleName , version , crc ) ) {
				while( !www.isDone ) {
					//エラー発生していなければ更新
					if( errorPhase_ == eErrorPhase.None ) {
						DLprogress_ = www.progress;
					}

					yield return null;
				}
				
				// A first failure sets CRCListDL; the fetch succeeds and sets AssetLoad_TryAgain,
				// the head is retried under Wait, and a second failure gives Error for Decoration,
				// World or WorldSelect, or None for other types, which drops the entry below.
				if( www.error != null ) {

					//最初の失敗時または、テーブルだと失敗
					switch (errorPhase_) {
					case eErrorPhase.None:
						errorPhase_ = eErrorPhase.CRCListDL;
						break;

					case eErrorPhase.Wait:
						switch (getBundleType (bundleName)) {
						case eAssetType.Decoration:
						case eAssetType.World:
						case eAssetType.WorldSelect:
							errorPhase_ = eErrorPhase.Error;
							break;
						default:
							//1回 common再試行してもだめだったらスキップ、タイトルだとここから失敗する。
							errorPhase_ = eErrorPhase.None;
							break;
						}
						break;
					}
					
				} else {
					errorRefresh();
					
					// Dictionary.Add throws if the name was mounted meanwhile, for example by
					// LoadLocalData.
					refAssetbundleData item = new refAssetbundleData(www.assetBundle , getBundleType( bundleName ) );
					this.AssetbundleList_.Add( bundleName , item );					
				}
			}
		}
		
		// Only a clean outcome advances the tips count and dequeues, and only while the entry is
		// still marked mounted, so one switched to cache-only stays for a cache-only pass.
		if( errorPhase_ == eErrorPhase.None ) {
			SystemRoot.TipsScript.LoadCnt++;
			RequestAssetLoad findItem = requestLoadList_.Find(( RequestAssetLoad x ) => { return x.bundleName.Equals( bundleName ); } );
			if( findItem != null && findItem.bMount ) {
				requestLoadList_.Remove( findItem );
			}
		}
		
		Downloading_ = false;
		coroutine_ = null;
	}

	/// <summary>
	/// Fills the disk cache and releases the bundle right away. There is no manifest check and no
	/// CRC refresh retry: a failure is Error during AllAssetDataLoad and otherwise passes, and
	/// either way the entry is counted and dequeued if still marked cache-only.
	/// </summary>
	IEnumerator DownloadAndCache_UnMount( string bundleName ) {

		while( !Caching.ready ) {
			yield return null;
		}
		
		uint crc = getCRC( bundleName );

		using( WWW www = WWW.LoadFromCacheOrDownload( BundleURL + bundleName , version , crc ) ) {
			yield return www;
			
			if( www.error != null ) {
				
				if( isAllAssetLoading ) {
					errorPhase_ = eErrorPhase.Error;
				}
				
			} else {
				
				errorPhase_ = eErrorPhase.None;
				
				//ダウンロードのみの場合はここで開放
				www.assetBundle.Unload(false);
			}
		}

		SystemRoot.TipsScript.LoadCnt++;
		
		//読み込んだ物は削除
		RequestAssetLoad findItem = requestLoadList_.Find(( RequestAssetLoad x ) => { return x.bundleName.Equals( bundleName ); } );	
		if( findItem != null && !findItem.bMount ) {
			requestLoadList_.Remove( findItem );
		}
		
		Downloading_ = false;
		coroutine_ = null;
	}

	//新規Crc情報をリモート取得
	IEnumerator CRCListLoadStart() {
		// The current Unix time goes on as a query string, giving each fetch a distinct URL; the
		// file is saved as crclist_Android in APPDATA_PATH, where getCRC looks first.
		DateTime targetTime = DateTime.Now;
		long unixTime = SceneStartup.GetUnixTime(targetTime);
		string dmystr = unixTime.ToString();
		string dlurl = SystemRoot.Network_Ctrl_.paramReceiveSystemStart.system.url_master_json + "/crclist_Android" ;
		WWW www = new WWW(dlurl + "?" + dmystr);
		yield return www;
		
		if( !String.IsNullOrEmpty( www.error ) ) {
			// A failed fetch ends recovery in Error.
			errorPhase_ = eErrorPhase.Error;
		} else {
			
			if( !Directory.Exists( GameCommon.APPDATA_PATH ) ) {
				Directory.CreateDirectory( GameCommon.APPDATA_PATH ) ;
			}
			
			File.WriteAllBytes( GameCommon.APPDATA_PATH + Path.GetFileName( dlurl ), www.bytes ) ;
			
			errorPhase_ = eErrorPhase.AssetLoad_TryAgain;
		}
	}

	/// <summary>
	/// The CRC comes from a comma-separated list: the downloaded copy in APPDATA_PATH first, or the
	/// one in Resources when that file is missing or empty. The first line whose first field equals
	/// the name with slashes turned to backslashes wins, so sound/bgm matches a line starting
	/// sound\bgm; short lines are skipped and a missing or unparsable value gives 0.
	/// </summary>
	uint getCRC( string bundleName ) {

		uint ret = 0;
		string strAll = string.Empty;
		string[] strLine;
		
		string fname = "crclist_Android";
		string readPath = GameCommon.APPDATA_PATH + fname;
		
		if( File.Exists( readPath ) ) {
			strAll = File.ReadAllText( readPath );
		} 
		
		if( string.IsNullOrEmpty( strAll ) ) {
			
			TextAsset asset = Resources.Load("message/" + fname) as TextAsset;
			if( asset != null ) {
				strAll = asset.text;
				Resources.UnloadAsset( asset );
			}
		}
		
		StringReader reader = new StringReader( strAll );
		
		if( reader != null ) {
			while( reader.Peek() > -1 ) {
				strLine = reader.ReadLine().Split( ',' );
				if( strLine.Length < 2 ) {
					continue;
				}
				
				if( !strLine[0].Equals( bundleName.Replace( '/' , '\\' ) ) ) {
					continue;
				}

				UInt32.TryParse( strLine[1] , out ret );
				break; 
			}
			
			reader.Close();
		}

		return ret;
	}
}

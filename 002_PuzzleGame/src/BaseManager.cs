/*
 * Keeps two registries of ManageObject entries keyed by int, one for root objects and one for the
 * rest, and defers their removal. addRemoveList only queues a key, and the next update releases
 * and removes every queued entry, so nothing is dropped while other code is still using it in the
 * same frame. On Awake it registers its GameObject as Common.TotalManager and looks up the fade
 * screen once. Pause and resume go only to root objects, and they also switch the analytics
 * session and the local notifications. sendMessage and sendButtonMessage return null or do nothing
 * unless a subclass overrides them.
 */
using UnityEngine;
using System.Collections.Generic;

public class BaseManager : MonoBehaviour{

	protected Dictionary<int, ManageObject> rootObjectList_;		// ルートのときのリスト
	protected Dictionary<int, ManageObject> objectList_;			// ルートでないとき
	protected FadeScreen fadeObject_;

	/// <summary>
	/// Keys waiting for removal, one list per registry; addRemoveList fills them and update empties
	/// them.
	/// </summary>
	protected List<int> requestRootRemoveList_;						// 削除予約リスト、メモリ破壊を防ぐ為のもの
	protected List<int> requestRemoveList_;

	void Awake(){
		initialize();
	}
	
	// 初期化処理
	protected virtual void initialize(){
		rootObjectList_ = new Dictionary<int, ManageObject>( );
		objectList_ = new Dictionary<int, ManageObject>( );
		
		requestRootRemoveList_ = new List<int>( );
		requestRemoveList_ = new List<int>( );
		
		Common.TotalManager = gameObject;
		
		// The fade screen is looked up by name only once; if no object is named fade_screen,
		// fadeObject_ stays null and getFadeScreenObject returns null.
		GameObject fade = GameObject.Find("fade_screen");
		if( fade != null ){
			fadeObject_ = fade.GetComponent<FadeScreen>( );
		}
	}
	
	void Update(){
		update();
	}
	
	protected virtual void update(){
		// 参照破壊が起きないように、削除は更新後に行われるようにする
		if( 0 < requestRootRemoveList_.Count ){
			// Root entries are removed before non-root ones; each queued key goes through
			// removeManageObject, which releases the entry and then removes it.
			for( int i = 0 ; i < requestRootRemoveList_.Count ; ++i ){
				removeManageObject( requestRootRemoveList_[i] , true );
			}
			requestRootRemoveList_.Clear( );
		}
		
		if( 0 < requestRemoveList_.Count ){
			for( int i = 0 ; i < requestRemoveList_.Count ; ++i ){
				removeManageObject( requestRemoveList_[i] , false );
			}
			requestRemoveList_.Clear( );
		}
	}
	
	/// <summary>
	/// A duplicate key is ignored without an error, so the first object registered under a key
	/// stays until it is removed.
	/// </summary>
	public virtual void addManageObject( int key , ManageObject mObj , bool root ){
		if( root ){
			// エラーにしても不具合の出方が微妙なので、ダブりを防ぐだけにしておく
			if( rootObjectList_.ContainsKey( key ) ){
				return;
			}
			
			rootObjectList_.Add( key , mObj );
		}
		else{
			if( objectList_.ContainsKey( key ) ){
				return;
			}
			
			objectList_.Add( key , mObj );
		}
	}
	
	/// <summary>
	/// The entry is released before it leaves the dictionary; a key that is not present does
	/// nothing.
	/// </summary>
	public virtual void removeManageObject( int key , bool root ){
		
		if( root ){
			if( rootObjectList_.ContainsKey( key ) ){
				rootObjectList_[key].release( );
				rootObjectList_.Remove( key );
			}
		}
		else{
			if( objectList_.ContainsKey( key ) ){
				objectList_[key].release( );
				objectList_.Remove( key );
			}
		}
	}
	
	// 削除要求されたキーをリストに入れるだけで消さない
	// パラメータ変数rootは、削除するものがルートかどうかを渡す
	public virtual void addRemoveList( int key , bool root ){
		
		// ルートかどうかで操作するオブジェクトが変わる
		// ダブる事も無い、存在しているかの確認だけしてる
		if( root ){
			if(rootObjectList_.ContainsKey( key ) && !requestRootRemoveList_.Contains(key) ) {
				requestRootRemoveList_.Add( key );
			}
		}
		else{
			if( objectList_.ContainsKey(key) && !requestRemoveList_.Contains(key) ){
				requestRemoveList_.Add( key );
			}
		}
	}
	
	public FadeScreen getFadeScreenObject( ){
		return fadeObject_;
	}
	
	void OnApplicationPause( bool pauseStatus ){
					
		onApplicationPause( pauseStatus );
	}
	protected virtual void onApplicationPause( bool pauseStatus ){
		
		// ルートオブジェクトに対してだけ行う
		foreach( ManageObject mObj in rootObjectList_.Values ){
			mObj.onApplicationPause( pauseStatus );
		}
		
		// On pause the analytics session stops. If the stamina push option is ON, every stored
		// local notification is scheduled and their ids are saved; when GetData returns null, an
		// empty id list is still saved.
		if( pauseStatus ) {
			GoogleAnalyticsManager.Instance.StopSession();
			
			List<int> pushNotifications = new List<int>();
			// スタミナプッシュが通知許可されてたら
			if(UserInfo.Option.StaminaPush == M_Option.StaminaPush.ON) {
				List<M_LocalNotification> notices = M_LocalNotificationManager.GetData();
				if(notices != null) {
					for(int i = 0; i < notices.Count; i++) {
						LocalNotificationManager.addLocalNotification(notices[i].sec, notices[i].message, notices[i].id);
						pushNotifications.Add(notices[i].id);
					}
				}
				LocalNotificationManager.SetSaveString(pushNotifications);
			}
		}
		else {
			// On resume the analytics session restarts and both local and push notifications are
			// cleared.
			GoogleAnalyticsManager.Instance.StartSession();
			
			LocalNotificationManager.resetNotification();
			PushNotificationManager.Instance.ClearNotification();
		}
	}
	
	// 受け取ったメッセージをそのまま他の子供にも送る
	public object sendMessage( object message , object value ){
		// Wraps the single value in a one-element array and passes it to the overridable overload.
		return sendMessage( message , new object[] { value } );
	}
	public virtual object sendMessage( object message , object[] value = null ){
		return null;
	}
	
	// ボタン専用
	public virtual void sendButtonMessage( int sceneId , int buttonId , int subId ){
	}
	
	void OnDestroy(){
		release( );
	}
	
	/// <summary>
	/// Only empties the two registries; unlike removeManageObject it calls release on no entry, and
	/// it leaves the removal queues as they are.
	/// </summary>
	protected virtual void release( ){
		if( rootObjectList_ != null ){
			rootObjectList_.Clear( );
			rootObjectList_ = null;
		}
		
		if( objectList_ != null ){
			objectList_.Clear( );
			objectList_ = null;
		}
	}
}

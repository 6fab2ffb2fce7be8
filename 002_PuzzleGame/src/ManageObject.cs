/*
 * Provides the base class for scene and sub-system logic objects that BaseManager on
 * Common.TotalManager registers and drives. A subclass calls setupObject or setupRootObject once;
 * that registers it under the enum key and then calls the overridable initialize.
 * setChildObjectList caches named descendants by index for getChildObject. requestEnd sets
 * isClose_, which the default isEnd reports. release destroys the GameObject only for root scenes.
 */
using UnityEngine;
using System.Collections.Generic;
using static define;

public class ManageObject 
{							// メインオブジェの実体
	private GameObject gameObject_;
	private GameObject[] regObjectList_;
	private bool isRoot_;

	private bool isSetup_;	// 充填済み
	private int MngKey_;
	protected bool isClose_ = false;		// 終了要求

	// 初期セットアップ時にメインオブジェをセットしておく
	// メインオブジェの子オブジェのリストをオブジェクトに含めておく
	// TotalManagerから呼び出される
	private void setup(int key, GameObject gObj, bool root)
    {
		// Setup runs only once. If TotalManager is missing it returns without marking setup done,
		// so a later call can still succeed.
		if (isSetup_ == true) 
        {
			return;
		}
        if (null == Common.TotalManager)
        {
            return;
        }
        // Registration happens before gameObject_ and the key are stored and before initialize
        // runs.
        Common.TotalManager.GetComponent<BaseManager>().addManageObject(key, this, root);
		isSetup_ = true;
		gameObject_ = gObj;
		isRoot_ = root;
		MngKey_ = key;
		initialize();
	}

	// シーンの確保
	public void setupObject(eManages em, GameObject gObj)
	{
		setup((int)em, gObj, false);
	}

	public void setupRootObject(eScenes es, GameObject gObj)
	{
		setup((int)es, gObj, true);

		UIRoot root = gObj.GetComponent<UIRoot>();
		if (root != null)
		{
			// Every root scene with a UIRoot gets a manual height of 1136.
			root.manualHeight = 1136;
		}
	}


	public GameObject getGameObject(){ return gameObject_; }

	// シーンが持つオブジェクトリストを取ってくる
	public void setChildObjectList(List<string> names)
	{
		setChildObjectList(names.ToArray());

	}


	// シーンが持つオブジェクトリストを取ってくる
	public void setChildObjectList( string[] names )
	{
		// This working copy tracks which names are still unmatched; each match removes one
		// occurrence.
		List<string> list = new List<string>( names );

		// 空のオブジェクトを作成
		regObjectList_ = new GameObject[names.Length];

		// 同じ名前のやつは全部登録しちゃう
		foreach (Transform n in gameObject_.GetComponentsInChildren<Transform>(true))
		{
			// Each descendant, including inactive ones, fills the first still-empty slot with its
			// name. For names {"A","A"} and two objects named A, the first found goes to slot 0
			// and the second to slot 1.
			for (int i = 0; i < names.Length; ++i)
			{
				if (n.name.Equals(names[i]) == false)
					continue;
				if (regObjectList_[i] != null)
					continue;

				regObjectList_[i] = n.gameObject;
				list.Remove( names[i] );
				break;
			}

		}

		// 未登録だったら
		if (0 < list.Count)
		{
			for (int i = 0; i < list.Count; ++i)
			{
			}
		}
	}



	//--------------------------

	public T getChildObjectComponent<T>( int idx )
	{
		GameObject obj = getChildObject(idx);
		if (null != obj)
		{
			return obj.GetComponent<T>();
		}
		// If the object is missing, this returns default(T), which is null for component types.
		return default(T);
	}

	// シーンが持っているオブジェクトを取ってくる
	public GameObject getChildObject( int idx )
	{
		if( null == regObjectList_ )
			return null;

		// An index out of range, or a list that was never set, yields null instead of throwing.
		if( idx < 0 || idx >= regObjectList_.Length )
			return null;

		return regObjectList_[idx];
	}

	// 継承してInitializeを作成する必要がある
	public virtual void initialize(){ }

	//継承して専用ルーチンを作る必要がある
	public virtual void update(){ }

	//上位へメッセージを送信する
	public object sendMessage( object message, object value)
	{
		return Common.TotalManager.GetComponent<BaseManager>().sendMessage(message, value);
	}

	public object sendMessage(object message, object[] value = null)
	{
		return Common.TotalManager.GetComponent<BaseManager>().sendMessage(message, value);
	}

	//メッセージを通知する場合はオーバーライドする
	public virtual void receiveMessage( object value )
	{
	}

	public virtual void receiveButtonMessage( int sceneId, int buttonId, int subId )
	{
	}

	//モード開放（Scene)
	public void requestEnd(){ isClose_ = true; }

	//モード開放（一つ前のScene)
	public void RemoveManage()
	{
			// This removes the object immediately, unlike RequestRemove below.
			Common.TotalManager.GetComponent<BaseManager>().removeManageObject(MngKey_, isRoot_);
	}

	//モード開放リクエスト（フレーム終了後に呼び元に戻った後リムーブ処理される)
	public void RequestRemove()
	{
			Common.TotalManager.GetComponent<BaseManager>().addRemoveList(MngKey_, isRoot_);
	}


	public virtual void onApplicationPause( bool pause ){}

	public virtual bool isEnd(){ return isClose_; }

	public virtual void release(){

		if( isRoot_ ){
			// Only root scenes destroy their GameObject; non-root objects just drop their
			// references.
			GameObject.DestroyImmediate( gameObject_ );
		}

		gameObject_ = null;
		regObjectList_ = null;
	}

	public virtual void updateJem()
	{

	}

	/// <summary>
	/// These wrappers give subclasses, which are not MonoBehaviours, short names for Unity's static
	/// object helpers.
	/// </summary>
	protected static void Destroy( Object obj ){ GameObject.Destroy( obj ); }
	protected static void DestroyImmediate( Object obj ){ GameObject.DestroyImmediate( obj ); }
	protected static Object Instantiate( Object original, Vector3 position, Quaternion rotation ){ return GameObject.Instantiate( original, position, rotation ); }

	~ManageObject()
	{
		
	}
}

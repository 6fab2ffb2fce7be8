/*
 * Keeps one persistent instance that gives an Android plugin class its GameObject name, asks it to
 * register for a device token, and receives the results through message callbacks. Start keeps
 * running until OnRegistered or OnError sets the shared flag. OnRegistered stores the token in
 * deviceToken_, and OnUnregistered empties it.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// プッシュ通知管理クラス
/// </summary>
public class PushNotificationManager : MonoBehaviour
{
    public static PushNotificationManager Instance = null;

	public string deviceToken_;
	
	private AndroidJavaObject _currentActivity;
	private AndroidJavaClass _plugin;

	private bool _isGetTokenID;

    public void Init()
    {

    }

    void Awake()
    {
        if (Instance == null)
        {
            Instance = this;

            DontDestroyOnLoad(gameObject);

			AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
			_currentActivity = jc.GetStatic<AndroidJavaObject>("currentActivity");
			_plugin = new AndroidJavaClass("com.wb.ixridor.fenrilix.GcmActivity");
			// The plugin is given this name, so the "(Clone)" suffix of an instantiated copy is
			// removed first.
			name = name.Replace("(Clone)", string.Empty);
			_plugin.SetStatic<string>("gameObjectName", name);

			_isGetTokenID = false;
        }
        else
        {
            Destroy(gameObject);
        }
    }

	// プッシュ通知の初期化
	IEnumerator Start()
	{
		//デバイストークン(regid)の取得
		_plugin.CallStatic("gcmRegistrar", _currentActivity);
		// Yields one frame at a time; OnError also sets the flag, so a failed registration ends
		// the loop as well.
		do{
			yield return true;
		}while(!_isGetTokenID);
	}
	
	public void ClearNotification()
	{
	}
	
	/*
	 * デバイストークン(regid)の取得に成功した時に呼ばれる
	 */
	public void OnRegistered(string reg_id)
	{
		deviceToken_ = reg_id;
		this._isGetTokenID = true;
	}
	
	//デバイストークン(regid)の登録の解除に成功した時に呼ばれる
	public void OnUnregistered(string mes)
	{
		deviceToken_ = "";
	}
	
	//エラーが起こったときに呼ばれる
	public void OnError(string error_id)
	{
		this._isGetTokenID = true;
	}
	
	//GCMサーバーからのメッセージを受け取った時に呼ばれる
	public void OnMessage(string message)
	{
	}
}

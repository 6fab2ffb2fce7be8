/*
 * Wraps the Prime31 Twitter Android plugin behind one scene-surviving instance from getInstance.
 * Login and Post start a request and set the status to eConnect; plugin events later switch it to
 * eSuccess or eFaled. Callers poll GetStatus and call SetInitStatus to reset before the next
 * request.
 */
using UnityEngine;
using System.IO;

////////////////////////////////////////////////////
public class TwitterAppManager : MonoBehaviour
{
	public enum eStatus
	{
		eNone = 0,
		eConnect,
		eFaled,
		eSuccess,
	};
	private eStatus m_status = eStatus.eNone;

	private static TwitterAppManager Instance;

	private bool m_bFirstInit = true;
	private bool m_bFirstLogin = true;
	private bool m_bFirstPost = true;

	public TwitterAppManager()
	{
		
	}

	//---------------------------------------------------------
	public TwitterAppManager.eStatus GetStatus()
	{
		return	m_status;
	}
	
	/// <summary>
	/// Returns the status to eNone so a finished result is not mistaken for the next request's.
	/// </summary>
	public void SetInitStatus()
	{
		this.m_status = TwitterAppManager.eStatus.eNone;
	}

	//---------------------------------------------------------
	public static TwitterAppManager getInstance()
	{
		// Reuses an instance already in the scene, or creates one, and keeps it across scene
		// loads.
		if( Instance == null ){
			Instance = GameObject.FindObjectOfType<TwitterAppManager>();
			if( Instance == null ){
				Instance = new GameObject("TwitterAppManager").AddComponent<TwitterAppManager>();
			}
			DontDestroyOnLoad( Instance.gameObject );
		}
		return Instance;
	}

	//---------------------------------------------------------
	public void Init()
	{
		// プラグイン初期化
		if( m_bFirstInit )
		{
			Prime31.TwitterAndroid.init("YOUR_TWITTER_CONSUMER_KEY", "YOUR_TWITTER_CONSUMER_SECRET", "twitterplugin");
			m_bFirstInit = false;
		}
	}

	public bool IsLogin()
	{
		bool bRet = false;
		bRet = Prime31.TwitterAndroid.isLoggedIn();
		return	bRet;
	}

	public void Login()
	{
		Prime31.TwitterAndroid.showLoginDialog(false);
		this.m_status = eStatus.eConnect;

		// The handlers are attached only once, so repeated logins do not stack duplicate
		// callbacks; login and post share m_status, so the latest result overwrites the other.
		if( m_bFirstLogin )
		{
			m_bFirstLogin = false;
			Prime31.TwitterManager.loginSucceededEvent += (screenName) =>
			{
				this.m_status = eStatus.eSuccess;
			};
			Prime31.TwitterManager.loginFailedEvent += (str) =>
			{
				this.m_status = eStatus.eFaled;
			};
		}
	}

	//---------------------------------------------------------
	public void Post( string text, string imageName = null )
	{
		// Only whether imageName is null matters: the picture is always read from
		// GameCommon.GetScreenShotPath(), and ReadAllBytes throws if that file is missing.
		if( imageName != null )
		{
			// スクリーンショット取得
			string path = GameCommon.GetScreenShotPath();

			byte[] bytes = File.ReadAllBytes(path);
			Prime31.TwitterAndroid.postStatusUpdate(text, bytes);
		}
		else
		{
			Prime31.TwitterAndroid.postStatusUpdate(text);
		}

		this.m_status = eStatus.eConnect;
		if( m_bFirstPost )
		{
			m_bFirstPost = false;
			Prime31.TwitterManager.requestDidFinishEvent += (obj) =>
			{
				this.m_status = eStatus.eSuccess;
			};

			Prime31.TwitterManager.requestDidFailEvent += ( str ) =>
			{
				this.m_status = eStatus.eFaled;
			};
		}
	}
}

/*
 * Wraps the Prime31 Facebook Android plugin in one persistent MonoBehaviour and reports each
 * request's progress through a polled status value. Each call sets the status to eConnect, and
 * plugin callbacks later set eSuccess or eFailed. Post, GetFriend and GetMe share
 * completionHandler, which reads the m_bGetFriend and m_bGetMe flags to choose how to parse the
 * result. A request issued before the previous one returns changes which parse that earlier result
 * gets. Init must run before friend data is read.
 */
using UnityEngine;
using System.Collections.Generic;
using System.IO;
using LitJson;

/// <summary>
/// Shape that JsonMapper fills from the friends response: a data array of id/name entries plus
/// paging links.
/// </summary>
public class FacebookFriendListData
{
	public List<FacebookFriendData> data;
	public FacebookPaging paging;
}

public class FacebookFriendData
{
	public string id;
	public string name;
}

public class FacebookPaging
{
	public string next;
	public string previous;
}

public class FacebookAppManager : MonoBehaviour
{
	public enum eStatus
	{
		eNone,
		eConnect,
		eFailed,
		eSuccess,
	}

	private static FacebookAppManager Instance;
	private eStatus m_status;
	private bool m_bGetFriend;
	private bool m_bGetMe;
	private FacebookFriendListData m_friend;
	private bool m_bMustLogin;
	private bool m_bLoginPost;
	private bool m_bFirstInit = true;
	private string m_fbId = string.Empty;
	private string m_fbName = string.Empty;

	/// <summary>
	/// Returns the cached instance, else one found in the scene, else a new GameObject with this
	/// component; the object is kept across scene loads.
	/// </summary>
	public static FacebookAppManager getInstance()
	{
		if (Instance == null)
		{
			Instance = FindObjectOfType(typeof(FacebookAppManager)) as FacebookAppManager;
			if (Instance == null)
			{
				Instance = (new GameObject("FacebookAppManager")).AddComponent<FacebookAppManager>();
			}
			DontDestroyOnLoad(Instance.gameObject);
		}

		return Instance;
	}

	public string FacebookID
	{
		get { return m_fbId; }	
	}

	public string FacebookName
	{
		get { return m_fbName; }
	}
	
	public FacebookFriendListData FriendData
	{
		get { return m_friend; }	
	}
	
	public eStatus GetStatus()
	{
		return m_status;	
	}
	
	public void SetInitStatus()
	{
		m_status = eStatus.eNone;	
	}
	
	/// <summary>
	/// Runs the plugin init only once per instance and creates the empty friend data that
	/// IsAlreadyGetFriend reads.
	/// </summary>
	public void Init()
	{
		if( m_bFirstInit )
		{
			Prime31.FacebookAndroid.init( true );
			m_bFirstInit = false;
			m_friend = new FacebookFriendListData();
		}
	}
	
	public bool IsLogin()
	{
		bool ret = false;
		ret = Prime31.FacebookAndroid.isSessionValid();
		return ret;
	}
	
	public bool IsPostLogin()
	{
		if( !IsLogin() )
		{
			return false;
		}
		else
		{
			return m_bLoginPost;
		}
	}

	/// <summary>
	/// True only with a valid session and no error since the last successful request; failed
	/// requests and LogOut set m_bMustLogin.
	/// </summary>
	public bool IsFriendLogin()
	{
		if (!IsLogin())
		{
			return false;	
		}
		else
		{
			if (m_bMustLogin)
			{
				return false;	
			}
		}
		
		return true;
	}
	
	/// <summary>
	/// ポストログイン
	/// </summary>
	private bool m_bLoginFirst = true;
	public void LoginPost()
	{
		Prime31.FacebookAndroid.loginWithPublishPermissions( new string[]{ "publish_actions" } );
		m_status = eStatus.eConnect;
		// Handlers are attached on the first call only, so repeated logins do not stack duplicate
		// subscriptions.
		if( m_bLoginFirst )
		{
			m_bLoginFirst = false;
			Prime31.FacebookManager.sessionOpenedEvent += ()=>{ 
				m_status = eStatus.eSuccess; 
				m_bLoginPost = true;
			};
			Prime31.FacebookManager.loginFailedEvent += ( error ) => { m_status = eStatus.eFailed; };
		}
	}

	/// <summary>
	/// 友達情報取得ログイン
	/// </summary>
	private bool m_bLoginFriendFirst = true;
	public void LoginFriend()
	{
		Prime31.FacebookAndroid.loginWithReadPermissions( new string[]{ "user_friends" } );
		m_status = eStatus.eConnect;
		if( m_bLoginFriendFirst )
		{
			m_bLoginFriendFirst = false;
			Prime31.FacebookManager.sessionOpenedEvent += ()=>{ m_status = eStatus.eSuccess;  };
			Prime31.FacebookManager.loginFailedEvent += ( error ) => { m_status = eStatus.eFailed; };
		}
	}
	
	public void Post( string text, string imageName = null )
	{
		m_status = eStatus.eConnect;
		// imageName only selects the image path; the bytes always come from
		// GameCommon.GetScreenShotPath, and ReadAllBytes throws if that file is missing.
		if( null != imageName )
		{
			string ImgFile = GameCommon.GetScreenShotPath();
			byte[] result = File.ReadAllBytes( ImgFile );
			Prime31.Facebook.instance.postImage( result, text, completionHandler );
		}
		else
		{
			Prime31.Facebook.instance.postMessage( text, completionHandler );
		}
	}
	
	
	public void GetFriend()
	{
		m_bGetFriend = true;
		m_status = eStatus.eConnect;
		Prime31.Facebook.instance.getFriends( ( error, result )=>
		    {
				completionHandler( error , result );
			} 
		);
	}

	private void completionHandler( string error, object result )
	{
		// Any error marks failure, forces a fresh login through m_bMustLogin and clears both
		// request flags.
		if( null != error )
		{
			m_status = eStatus.eFailed;
			m_bMustLogin = true;

			m_bGetFriend = false;
			m_bGetMe = false;
			return;
		}

		Prime31.Utils.logObject( result );
		m_status = eStatus.eSuccess;
		m_bMustLogin = false;
		// m_bGetFriend is checked first, so if both flags were set the friend parse wins. Post
		// leaves both false, so only the status changes.
		if( m_bGetFriend )
		{
			string strJson = result.ToString();
			m_friend = JsonMapper.ToObject<FacebookFriendListData>( strJson );
		}
		else if( m_bGetMe )
		{
			// A null result counts as failure even without an error string.
			if( null != result )
			{
				m_fbId = Prime31.Json.decodeObject<Prime31.FacebookMeResult>( result ).id;
				m_fbName = Prime31.Json.decodeObject<Prime31.FacebookMeResult>( result ).name;

				UserInfo.FB_Id = m_fbId;
				UserInfo.FB_Name = m_fbName;
			}
			else
			{
				m_status = eStatus.eFailed;
			}
		}

		m_bGetFriend = false;
		m_bGetMe = false;
	}

	public void GetMe()
	{
		m_bGetMe	= true;
		m_status	= eStatus.eConnect;
		Prime31.Facebook.instance.getMe( ( error, result ) =>
		    {
				completionHandler( error , result );
			} 
		);
	}

	public void LogOut()
	{
		Prime31.FacebookAndroid.logout();
		// Logout reports eSuccess and requires a new login before friend access.
		m_status = eStatus.eSuccess;
		m_bMustLogin = true;
		m_bLoginPost = false;

		UserInfo.FB_Id = string.Empty;
		UserInfo.FB_Name = string.Empty;
	}
	
	public bool IsAlreadyGetFriend()
	{
		// Throws if Init has not run, since m_friend is only created there.
		if( null == m_friend.data ) return false;
		return ( m_friend.data.Count > 0 ? true : false );
	}
	
}

/*
 * Runs API requests one at a time. Request appends an INetwork_Base and starts the Exec coroutine
 * if no request is active. Exec runs each request's WebConnectStart to completion, drops it, then
 * takes the next. Awake stores the single instance and picks the server URL from the table by
 * m_serverType.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class Network_Mng: MonoBehaviour {
 
	// クライアントバージョン ※ローカルでの開発バージョンは0
	public int CLIENT_VERSION = 5;

	// API共コントローラー
	private static Network_Mng m_inst = null;
	private INetwork_Base m_activeNetwork = null;
	private List<INetwork_Base> m_networkList = new List<INetwork_Base>();
	
	static public Network_Mng Instance 
	{
		get {return m_inst;}
	}

#region サーバー選択
	// サーバー
	// [変更]サーバーを選択する
	public EServerType m_serverType = EServerType.eServerAWS_HTTPS_PRODUCTION;

	/// <summary>
	/// Indexed by the integer value of EServerType, so the order of the entries has to match that
	/// enum.
	/// </summary>
	private readonly string[] m_serverUrl = {
		"http://203.0.113.10/taj/",
		"http://203.0.113.11/taj/",
		"https://api.game-server.example/taj/",
		"http://172.31.9.23/taj/",
		"http://172.31.9.24/taj/",
		"http://172.31.9.25/taj/",
		"http://172.31.9.27/taj/",
		"http://192.168.56.101/svrapi/taj/"
	};

	private string m_server_url = null;
	public string ServerURL{
		get{return m_server_url;}
		set{m_server_url = value;}
	}
	
	void Awake()
	{
		m_inst = this;
		m_server_url = m_serverUrl[(int)m_serverType];
	}
#endregion
	
	public string GetURL(){
		return m_server_url;
	}
	public int GetClientVersion()
	{
		return VersionManager.ClientVersion;
	}

	// APIリクエスト
	public void Request(INetwork_Base network)
	{
		m_networkList.Add(network);

		// APIリクエストが処理中でなければ開始
		if(m_activeNetwork == null)
		{
			// StartCoroutine runs Exec up to its first yield at once, so m_activeNetwork is
			// already set when Request returns.
			StartCoroutine("Exec");
		}
	}
	
	private IEnumerator Exec()
	{
		while(0 < m_networkList.Count)
		{
			m_activeNetwork = m_networkList[0];
			yield return StartCoroutine(m_activeNetwork.WebConnectStart());
			
			m_networkList.RemoveAt(0);
			m_activeNetwork = null;
		}
	}
	
	//ﾃｽ繝育畑繝｡繧ｽ繝・ラ
	public bool IsProduction()
	{
		// 現在の環境が本番環境かローカル(開発)環境かを返す
		if(m_serverType == EServerType.eServerAWS_HTTPS_PRODUCTION && 0 <= m_server_url.IndexOf("api.game-server.example")){
			return true;
		}
		
		return false;
	}
	
 }

/*
 * Runs one API call. CallAPI builds the JSON headers and the body, then queues this object with
 * Network_Mng, which later runs WebConnectStart as a coroutine. WebConnectStart posts to the
 * server, waits up to 30 seconds and parses the reply with LitJson. It records a timeout, a
 * network failure or an api status of -1 as an error. On success it handles the run level, updates
 * the session id and invokes the success callback; on error it sends the error delegate message.
 * The properties expose the outcome afterwards.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using LitJson;

public class INetwork_Base
{
	protected string       m_apiController = string.Empty;			// API工ー・蜆｡
	protected Dictionary<string, string> m_header;					// ﾍｯﾀﾞ・・
	protected byte[]       m_postJson;									// 謚慕衍Jsonﾃﾞｰ繧ｿ・・
	protected WWWForm	   m_form = null;
	protected LitJson.JsonData     m_jsonData;									// 霑皮衍Jsonﾃﾞｰ繧ｿ・・
	protected string	   m_session_id = string.Empty;					// 繧ｻ繝・す繝ｧ繝ｳID
	protected string       m_api_url;									// API・shop.confに設定されているURL
	/// <summary>
	/// Invoked once after a successful reply, unless the run level is 2.
	/// </summary>
	protected System.Action succeedCallback;

	/// <summary>
	/// Name of the method called through SendMessage on m_goErrorDelegateObj when the call ends in
	/// an error; SetErrorDelegate sets both.
	/// </summary>
	protected string	m_sErrorDelegateMethod = string.Empty;
	protected GameObject m_goErrorDelegateObj = null;
	
	// ｴ・錐惞も・・
	protected EErrorCode         m_errorCode;
	protected string             m_errorMessage = string.Empty;
	// 騾壊ｿ｡迥ｶ諷
	protected ENetworkBaseStatus m_status;

	public string ErrorMessage{
		get{ return m_errorMessage;}
	}
	public ENetworkBaseStatus Status{
		get{ return m_status;}
	}
	public LitJson.JsonData ResultJson{
		get{ return m_jsonData;}
	}
	public string ResultText{
		get;
		private set;
	}
	public string SessionID{
		get{ return m_session_id;}
	}
	public string apiURL{
		get{ return m_api_url;}
		set{m_api_url = value;}
	}

	/// <summary>
	/// Virtual, so a subclass can return a different base address.
	/// </summary>
	public virtual string GetURL()
	{
		return Network_Mng.Instance.GetURL();
	}
	public void SetDelegate(System.Action callback)
	{
		succeedCallback = callback;
	}
	public void SetErrorDelegate (GameObject obj, string method)
	{
		m_goErrorDelegateObj = obj;
		m_sErrorDelegateMethod = method;
	}

	// ｴ・錐惞・ｸｲｬ
	protected void SetError(EErrorCode code, string message)
	{
		m_errorCode = code;
		m_errorMessage = message;
	}
	/// APIﾘ｡認・・
	/// @controller APIコントローラー(manager/shop)
	/// @postJsonStr 送信データ
	/// @bEncryption データ暗号化を行うかどうか(true:行う false:行わない)
	public void CallAPI(string controller, string postJsonStr, bool bEncryption=true)
	{
		//// 驤ｴ・吝喧・・
		m_header = new Dictionary<string, string>();
		// JSON驤ｴ・・
		m_header.Add("Content-Type", "application/json; charset=UTF-8");

		// With bEncryption true, an MD5 of the JSON text from EncryptionUtil is sent in a header;
		// with false the header is left out.
		if(bEncryption)
		{
			// MD5驤ｴ・吝喧・ |・｢・・
			m_header.Add("X-Taj-Check", EncryptionUtil.getMd5Encryption(postJsonStr));
		}

		m_postJson = System.Text.Encoding.Default.GetBytes(postJsonStr);

		m_apiController = controller;
		// APIﾘ｡頑ﾚVﾔ逧・
		Network_Mng.Instance.Request(this);
	}

	
	public bool IsError()
	{
		return m_errorCode != EErrorCode.eNone;
	}
	
	// ﾌｯﾑﾉｳ・・
	public virtual IEnumerator WebConnectStart()
	{
		// ﾐﾔ
		m_status = ENetworkBaseStatus.eConnecting;

		string url = GetURL();
		// The URL is the server base, then the controller, then "/" and the platform id, then "/"
		// and the client version; the JSON bytes are posted with the headers built in CallAPI.
		WWW w = new WWW(url + m_apiController + "/" + Network_Cmn.GetPlatformID()+ "/"+ Network_Mng.Instance.GetClientVersion(), m_postJson, m_header);

		// timeout adds up frame times, so the 30-second limit is in scaled game time and is
		// checked once per frame; at 60 fps it trips after about 1800 frames.
		float timeout = 0.0f;
		bool bTimeout = false;

		// The loop yields before its first isDone check, so at least one frame passes before
		// completion is seen.
		do{
			yield return true;
			timeout += Time.deltaTime;
			if(30.0f <= timeout)
			{
				bTimeout = true;
				break;
			}
		}while(!w.isDone);

		if(bTimeout)
		{
			SetError(EErrorCode.eTimeOut, "Time Out");
		}else
		if(w.error != null)
		{
			SetError(EErrorCode.eNetwork, "Network Error: " + w.error);
		}else
		{
			ResultText = w.text;
			
			// If the text is not valid JSON, an api block with status -1, code JSON_PARSE_ERROR
			// and the parser's message is built, so the check below treats it like a server error.
			try{
				m_jsonData = JsonMapper.ToObject(ResultText);
			}catch(JsonException e)
			{
				m_jsonData = JsonMapper.ToObject("{\"api\":{\"status\":0,\"code\":0,\"message\":\"\"}}");
				m_jsonData["api"]["status"]  = -1;		// ｴ・・
				m_jsonData["api"]["code"] = (int)ENetworkCode.JSON_PARSE_ERROR;
				m_jsonData["api"]["message"] = e.Message;	// 譛ｪﾓﾐ(JSON繝代・繧ｹ繧ｨ繝ｩ繝ｼ)
			}

			// A status of -1, whether from the server or from a parse failure, is an error, and
			// its code is stored on the network controller.
			if((int)m_jsonData["api"]["status"] == -1)
			{// API逧・騾壊ｿ｡ｴ・錐使咲
				SetError(EErrorCode.eNetwork, (string)m_jsonData["api"]["message"]);
				SystemRoot.Network_Ctrl_.Code = (ENetworkCode)(int)m_jsonData["api"]["code"];
			}
		}
		w.Dispose();

		// エラーが発生していない場合のみSessionIDの更新を行う
		if (!IsError ()) {
			{
				// run_level is read from every successful reply. Both run-level flags are cleared
				// first, so only the flag for the current level stays set.
				int run_level = (int)m_jsonData["api"]["run_level"];
				string message = string.Empty;
				string store_url = string.Empty;
				
				Common.Flag.Remove(Flag.eFlg.RunLevel_0);
				Common.Flag.Remove(Flag.eFlg.RunLevel_2);
				
				// For level 2, escaped \n sequences in the message become real line breaks, and
				// the success callback is skipped further down.
				if(run_level == 2)
				{// Warningﾍﾞﾙﾀｰレベルダイアログ表示
					Common.Flag.Set(Flag.eFlg.RunLevel_2);
					message = (string)m_jsonData["api"]["dialog_message"];
					SystemRoot.SceneManagerScript.CockpitManager.SetDialogMsg(message.Replace("\\n","\n"));
				}
				else if(run_level == 0)
				{// Cautionﾍﾞﾙﾀｰレベルダイアログ表示
					Common.Flag.Set(Flag.eFlg.RunLevel_0);
					message = (string)m_jsonData["api"]["dialog_message"];
					store_url = (string)m_jsonData["api"]["store_url"];
					SystemRoot.SceneManagerScript.CockpitManager.SetDialogMsg(message);
					SystemRoot.SceneManagerScript.CockpitManager.SetStoreUrl(store_url);
				}

				m_status = ENetworkBaseStatus.eNormalTerminate;

				// SessionIDのみの更新処理はここから
				string session_id = string.Empty;
				// A new session id is taken only when the session status equals
				// SessionState.CREATE and the serialized session block contains the text id;
				// otherwise the stored id is kept.
				if((int)m_jsonData["session"]["status"] == SessionData.SessionState.CREATE){
					LitJson.JsonData json = m_jsonData["session"];
					string jsonData = json.ToJson();
					if(0 <= jsonData.IndexOf("id")){
						session_id = (string)m_jsonData["session"]["id"];
					}
				}
				else{
					session_id = string.Empty;
				}

				if(session_id != string.Empty){
					m_session_id = session_id;
				}
				// SessionIDのみの更新処理はここまで

				if (run_level != 2 && succeedCallback != null) {
					yield return null; // ※callback内でseSendMessageを呼んでるのでYieldで一個抜ける必要がある
					succeedCallback.Invoke();
				}
			}
		}else {
			// On error the success callback is not invoked; the error delegate receives this
			// instance as its argument.
			m_status = ENetworkBaseStatus.eErrorTerminate;
			if(m_goErrorDelegateObj != null)
			{
				m_goErrorDelegateObj.SendMessage(m_sErrorDelegateMethod, this);
			}
		}
	}
}

/*
 * One row of a friend list. Init writes the user's profile into labels and lets SetButton choose,
 * from the row type, which of three buttons show and what they say. It then attaches the event ids
 * stored by setButtonId, together with the user id, to each button. It also loads the Facebook
 * icon through a coroutine on the scene manager and rebuilds the pickel frame from a prefab.
 * setButtonId must run before Init, because Init reads the ids it stores.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;

public class FriendListItem : MonoBehaviour
{
	public enum eType
	{
		Friend,		//フレンド
		Apply,		//申請中
		Receive,	//申請受信
		Applause,	//拍手された
		IdSearch,	//id検索結果
		FBSearch,	//FB検索
		Result,		//検索結果
	}

	[SerializeField]
	public UILabel rank;			//フレンドランク
	[SerializeField]
    public UILabel id;				//フレンドID
	[SerializeField]
    public UILabel lastLogin;		//最終ログイン
	[SerializeField]
	public UILabel nameFb;			// FB名前
	[SerializeField]
	public UILabel userName;		//フレンド名称
	[SerializeField]
	public UILabel comment;     //フレンドコメント
	[SerializeField]
	public UITexture iconFb;			// FBアイコン画像
	[SerializeField]
    public UISprite fbMark;         // FBアイコン
	[SerializeField]
	public GameObject ApplausedMark;//拍手された印
	[SerializeField]
	public GameObject btnTop;		//訪問する臆正使用
	[SerializeField]
	public UILabel btnTopText;		//訪問するテキスト
	[SerializeField]
	public GameObject btnMid;	//申請受諾使用
	[SerializeField]
	public UILabel btnMidText;  //申請ボタンテキスト
	[SerializeField]
	public GameObject btnBot;		//拒否使用
	[SerializeField]
	public UILabel btnBotText;  //拒否ボタンテキスト
	[SerializeField]
	public UILabel applausedMarkText;//拍手された印テキスト
	[SerializeField]
	public GameObject newObj;		//自分ぴっける

	[SerializeField]
	public GameObject pickelFrameRoot;	//ピッケルを表示する場合の親

	

    private string facebookID_;
    /// <summary>
    /// Read only in Init's FBSearch branch, to decide whether the apply button stays visible.
    /// </summary>
    private FriendData.eFriendStatus m_status;

    private eType type_;
	private long userId;

	/// <summary>
	/// Event ids for the top, middle and bottom buttons, in that order; they stay 0 until
	/// setButtonId is called.
	/// </summary>
	private int[] btnIdList_ = new int[3];
	
	public long UserId{ get { return userId; } }

	//ボタンの状態設定用関数
	virtual public void SetButton()
	{
		// Every flag starts false and every caption empty, so a type without a case in the switch
		// hides all buttons and the pickel frame.
		bool isTopActive = false;
		bool isMidActive = false;
		bool isBotActive = false;
		bool isResultActive = false;
		string topText = string.Empty;
		string midText = string.Empty;
		string botText = string.Empty;

		switch(type_)
		{
			// Friend rows show the middle and bottom buttons plus the pickel frame; the top button
			// stays hidden.
			case eType.Friend:
				isTopActive = false;
				isMidActive = true;
				isBotActive = true;
				isResultActive = true;
				midText = friendMessage(message.e_friend.FRIEND_GO_ROOM_BTN); // 訪問
				botText = friendMessage(message.e_friend.FRIEND_DELETE_BTN); // 削除
				break;

			case eType.Apply:
				isTopActive = true;
				isMidActive	= true;
				isBotActive	= false;
				isResultActive = false;
				topText		= friendMessage(message.e_friend.FRIEND_GO_ROOM_BTN); // 訪問
				midText		= friendMessage(message.e_friend.FRIEND_REQUEST_CANCEL_BTN); // 申請取消
				break;

			case eType.Receive:
				isTopActive		= true;
				isMidActive		= true;
				isBotActive		= true;
				isResultActive	= false;
				topText			= friendMessage(message.e_friend.FRIEND_GO_ROOM_BTN); // 訪問
				midText			= friendMessage(message.e_friend.FRIEND_APPLY_BTN); // 申請
				botText			= friendMessage(message.e_friend.FRIEND_REJECT_BTN); // 拒否
				break;

			case eType.Applause: //未使用
				isTopActive		= true;
				isMidActive		= false;
				isBotActive		= false;
				isResultActive	= false;
				topText			= friendMessage(message.e_friend.FRIEND_GO_ROOM_BTN); // 訪問
				break;
			
			case eType.IdSearch:
				isTopActive		= true;
				isMidActive		= true;
				isBotActive		= false;
				isResultActive	= false;
				topText			= friendMessage(message.e_friend.FRIEND_GO_ROOM_BTN); // 訪問
				midText			= friendMessage(message.e_friend.FRIEND_REQUEST_BTN); // 申請
				break;
			
			case eType.FBSearch:
				isTopActive		= true;
				isMidActive		= true;
				isBotActive		= false;
				isResultActive	= false;
				// These captions are literal strings rather than Message lookups.
				topText			= "遊びに行く"; // 訪問
				midText			= "フレンド申請"; // 申請
				break;
			
			// Result rows show only the pickel frame.
			case eType.Result:
				isTopActive		= false;
				isMidActive		= false;
				isBotActive		= false;
				isResultActive	= true;
				break;
		}

		//ボタンの表示設定
		if(btnTop != null) btnTop.SetActive(isTopActive);
		if(btnMid != null) btnMid.SetActive(isMidActive);
		if(btnBot != null) btnBot.SetActive(isBotActive);
		// The null checks let a prefab leave out any of these widgets.
		if(pickelFrameRoot != null) pickelFrameRoot.SetActive(isResultActive);

		//ボタン名称の設定
		if(btnTopText != null) btnTopText.text = topText;
		if(btnMidText != null) btnMidText.text = midText;
		if(btnBotText != null) btnBotText.text = botText;

	}
	
	/// <summary>
	/// SetButton runs before m_status is stored, so an overriding SetButton sees the previous
	/// status; the FBSearch branch below then adjusts the middle button using the new status.
	/// </summary>
	public void Init( long _id, string _name, string _nameFb, int _rank, string _comment, string _idFb, DateTime _lastLogin, eType _type, bool _isTodayApplause, List<apiData_UserPickel> _pickelList, FriendData.eFriendStatus status = FriendData.eFriendStatus.NONE, bool _isNew = false )
	{
		type_			= _type;
		id.text			= _id.ToString();
		rank.text		= _rank.ToString();

		setLastLogin(_lastLogin);
		userName.text	= _name; //フレンド名称
		nameFb.text		= _nameFb; //FBの名称
		comment.text	= _comment; // コメント

		this.facebookID_ = _idFb;
		bool isFB = !string.IsNullOrEmpty(this.facebookID_);
		// Facebook users get the downloaded texture and the mark; other users get the UISprite on
		// the icon object as a fallback.
		fbMark.gameObject.SetActive( isFB );
		iconFb.enabled = isFB;

		UISprite iconFbSp = iconFb.GetComponent<UISprite>();
		if (iconFbSp != null)
		{
			iconFbSp.enabled = !isFB;
		}

		if( ApplausedMark )
		{ ApplausedMark.SetActive(_isTodayApplause); }

		userId = _id;

		SetButton();

		m_status = status;

		if (type_ == FriendListItem.eType.FBSearch)
		{
			// A user who is already a friend or has a pending application gets no middle (apply)
			// button, while the top and bottom buttons still receive their ids.
			if (m_status == FriendData.eFriendStatus.FRIEND || m_status == FriendData.eFriendStatus.APPLY)
			{
				if (btnTop != null) ButtonMessage.Attach(btnTop.gameObject, btnIdList_[0] , (int)userId);
				if (btnMid != null) btnMid.SetActive(false);
				if (btnBot != null) ButtonMessage.Attach(btnBot.gameObject, btnIdList_[2] , (int)userId);
			}
			else
			{
				if (btnTop != null) ButtonMessage.Attach(btnTop.gameObject, btnIdList_[0] , (int)userId);
				if (btnMid != null) ButtonMessage.Attach(btnMid.gameObject, btnIdList_[1] , (int)userId);
				if (btnBot != null) ButtonMessage.Attach(btnBot.gameObject, btnIdList_[2] , (int)userId);
			}
		}
		else
		{
			if (btnTop != null) ButtonMessage.Attach(btnTop.gameObject, btnIdList_[0] , (int)userId);
			if (btnMid != null) ButtonMessage.Attach(btnMid.gameObject, btnIdList_[1] , (int)userId);
			if (btnBot != null) ButtonMessage.Attach(btnBot.gameObject,  btnIdList_[2] , (int)userId);
		}

		if(newObj)
		{ newObj.SetActive(_isNew); }

		// Runs on the scene manager instead of this object, so the load keeps going even if this
		// item is deactivated; the icon is applied only if the item still shows the same user.
		SystemRoot.SceneManagerScript.StartCoroutine(FacebookIconLoad());
		if (null != pickelFrameRoot)
		{
			//一旦中身を消して入れ直す
			foreach (Transform n in pickelFrameRoot.transform)
			{
				// Unity defers Destroy to the end of the frame, so the old children still exist
				// while the new prefab is added, and they are gone from the next frame on.
				Destroy(n.gameObject);
			}
			// The prefab is loaded from Resources and instantiated again on every Init.
			var sprite_pickel = NGUITools.AddChild(pickelFrameRoot, Resources.Load("Prefabs/friend/friend_pickel_root") as GameObject);
			sprite_pickel.GetComponent<PickelFrame>().SetPickelData(_pickelList,_name,null);


		}
	}

	/// <summary>
	/// Example: 2 days 5 h ago shows the day text with 2; 0 days 5 h 20 min shows 5 hours; 45 min
	/// shows 45 minutes. A login time after nowServerTime gives a negative span, which falls
	/// through to the minute branch and is clamped to 0.
	/// </summary>
	private void setLastLogin(DateTime dt)
	{
		var d = Common.nowServerTime - dt;

		if(d.Days > 0)
		{
			lastLogin.text = string.Format(friendMessage(message.e_friend.FRIEND_DAY_AGO), d.Days);
		}
		else if(d.Hours > 0)
		{
			lastLogin.text = string.Format(friendMessage(message.e_friend.FRIEND_HOUR_AGO), Mathf.Clamp(d.Hours, 0, 24));
		}
		else
		{
			lastLogin.text = string.Format(friendMessage(message.e_friend.FRIEND_MINUTE_AGO), Mathf.Clamp(d.Minutes, 0, 60));
		}
		
	}

	// ボタンのイベントIDを設定
	public void setButtonId(int btnIdTop, int btnIdMid,int btnIdBot)
	{
		//ボタンにイベントIDを持たせる
		btnIdList_[0] = btnIdTop;
		btnIdList_[1] = btnIdMid;
		btnIdList_[2] = btnIdBot;
	}
	
	//ボタンのテキスト取得用関数
	private string friendMessage(message.e_friend msg_id)
	{
		// Captions come from the "friend" message table, looked up by the enum's integer value.
		return(Message.Instance.getMessage("friend", (int)msg_id));
	}

	private IEnumerator FacebookIconLoad()
	{
		// The id is captured before the download so that the row's id can be compared with it
		// afterwards.
		string fbId = this.facebookID_;
		if (string.IsNullOrEmpty(fbId))
		{
			yield break;
		}

		var url = GameCommon.GetFacebookIconUrl(fbId);
		WWW www = new WWW(url);
		yield return www;
		// this != null uses Unity's check for a destroyed object, so a row destroyed while the
		// download ran is skipped as well as one now showing another user.
		if (string.IsNullOrEmpty(www.error) && this != null && iconFb != null && fbId == this.facebookID_)
		{
			Texture2D icon = www.texture;
			iconFb.mainTexture = icon;
		}
		www.Dispose();
	}

	void SetPickel(UserPickel pickel)
	{
		bool isOK = (null == pickel) == false ? true : false;
		if (isOK == false)
		{
			return;
		}

	}

	/// <summary>
	/// Overrides the visibility SetButton chose, without changing the captions or event ids.
	/// </summary>
	public void SetActiveButton(bool top,bool middle,bool bottom)
	{
		if(btnTop != null) btnTop.SetActive(top);
		if(btnMid != null) btnMid.SetActive(middle);
		if(btnBot != null) btnBot.SetActive(bottom);
	}

}

/*
 * Fills one friend door widget with a name, a door sprite from FriendData.SetDoorSprite, a button
 * event id and, when a Facebook id is given, an icon downloaded by a coroutine. The door animation
 * is paused in Start and runs only when PlayDoorAnim is called.
 */
using UnityEngine;
using System.Collections;

public class FriendDoor : MonoBehaviour
{
	public UILabel nameLabel;
	public UILabel nameFb;
	public UITexture iconFb;
	public UISprite fbMark;
	public UISprite door;
	public UISprite accessory;
	public UIButton button;
	public UISpriteAnimation anim;
	public string facebookID_;
	
	void Start()
	{
		if(anim != null) anim.Pause();
	}
	
	public void Init(int buttonId, string _name, string _nameFb, string _idFb, int _door, int acc)
	{
		gameObject.SetActive(true);
		// ラベル設定
		nameLabel.text = _name;
		nameFb.text = _nameFb;
		facebookID_ = _idFb;

		// ドア設定
		FriendData.SetDoorSprite(this.door, _door);
		// The button's normal sprite mirrors the door sprite just set, and the animation prefix
		// below is that name without its last character, e.g. "doorA1" gives "doorA".
		button.normalSprite = this.door.spriteName;
		
		// ボタンイベント設定
		ButtonMessage.Attach(button.gameObject, buttonId);
		
		// アニメの名前を設定
		anim.namePrefix = this.door.spriteName.Remove(this.door.spriteName.Length - 1);

		// Facebookだったら表示
		bool isFB = !string.IsNullOrEmpty(facebookID_);
		fbMark.gameObject.SetActive(isFB);
		iconFb.enabled = isFB;

		UISprite iconFbSp = iconFb.GetComponent<UISprite>();
		if (iconFbSp != null)
		{
			iconFbSp.enabled = !isFB;
		}

		// FBアイコンを表示
		StartCoroutine(FacebookIconLoad());
	}

	/// <summary>
	/// Runs on this object, so deactivating the door stops the download; on a download error the
	/// texture is left unchanged.
	/// </summary>
	private IEnumerator FacebookIconLoad()
	{
		if (string.IsNullOrEmpty(facebookID_))
		{
			yield break;
		}

		var url = GameCommon.GetFacebookIconUrl(facebookID_);
		WWW www = new WWW(url);
		yield return www;
		if (string.IsNullOrEmpty(www.error))
		{
			Texture2D icon = www.texture;
			iconFb.mainTexture = icon;
		}
		www.Dispose();
	}
	
	public void PlayDoorAnim()
	{
		anim.Play();
	}
}

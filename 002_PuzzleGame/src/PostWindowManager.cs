using UnityEngine;

/// <summary>
/// Posting window for the social networks: the player edits the text and posts it with the
/// picture at the screenshot path (the result screen or the room photo). Twitter and Facebook
/// sign in first when needed; LINE and Instagram are handed to SocialWorker.
/// </summary>
public class PostWindowManager : MonoBehaviour
{
	public UIInput	textInput;
	public UIButton	postButton;
	public UIButton	cancelButton;

	private enum ePhase
	{
		None = 0,
		Edit,		//!< 投稿待ち
		Login,		//!< ログイン待ち
		Post,		//!< 投稿
		PostWait,	//!< 投稿結果待ち
		End,
	}

	private ePhase phase_ = ePhase.None;
	private GameCommon.eSnsType type_;

	public void Init()
	{
		if (postButton != null)
		{
			EventDelegate.Add(postButton.onClick, OnPost);
		}
		if (cancelButton != null)
		{
			EventDelegate.Add(cancelButton.onClick, OnCancel);
		}
		phase_ = ePhase.None;
		gameObject.SetActive(false);
	}

	/// <summary>
	/// Opens the window for the calling screen; bRoom is the room photo, otherwise the stage
	/// result.
	/// </summary>
	public void SetActive(GameCommon.eSnsType type, GameObject parent, bool bRoom)
	{
		type_ = type;
		// Titles are indexed by type. A type past the end of the table keeps the current text.
		if (textInput != null && (int)type < GameCommon.DEFAULT_TITLE.Length)
		{
			// The stage name is appended only for the result screen.
			textInput.value = GameCommon.DEFAULT_TITLE[(int)type] + (bRoom ? string.Empty : " " + GameCommon.SNS_STAGE_NAME);
		}
		gameObject.SetActive(true);
		phase_ = ePhase.Edit;
	}

	public bool IsEnd()
	{
		return phase_ == ePhase.End;
	}

	public void Close()
	{
		phase_ = ePhase.None;
		gameObject.SetActive(false);
	}

	private void OnPost()
	{
		// Taps outside Edit are ignored, so a second tap cannot post twice.
		if (phase_ != ePhase.Edit)
		{
			return;
		}
		switch (type_)
		{
		case GameCommon.eSnsType.eTwitter:
			if (!TwitterAppManager.getInstance().IsLogin())
			{
				TwitterAppManager.getInstance().Login();
				phase_ = ePhase.Login;
				return;
			}
			break;
		case GameCommon.eSnsType.eFaceBook:
			if (!FacebookAppManager.getInstance().IsPostLogin())
			{
				FacebookAppManager.getInstance().LoginPost();
				phase_ = ePhase.Login;
				return;
			}
			break;
		}
		// LINE, Instagram and accounts already signed in go straight to Post.
		phase_ = ePhase.Post;
	}

	private void OnCancel()
	{
		phase_ = ePhase.End;
	}

	void Update()
	{
		switch (phase_)
		{
		case ePhase.Login:
			if (IsConnecting())
			{
				break;
			}
			// A failed sign-in closes the flow without posting.
			phase_ = IsSucceeded() ? ePhase.Post : ePhase.End;
			break;

		case ePhase.Post:
			// Post sets the next phase itself, so it runs only once.
			Post();
			break;

		case ePhase.PostWait:
			if (!IsConnecting())
			{
				phase_ = ePhase.End;
			}
			break;
		}
	}

	private void Post()
	{
		string text = (textInput != null) ? textInput.value : string.Empty;
		// The image is null when the screenshot failed. LINE and Instagram are given the path
		// regardless.
		string image = GameCommon.bSuccessScreenShot ? GameCommon.SCREEN_SHOT_NAME : null;
		switch (type_)
		{
		case GameCommon.eSnsType.eTwitter:
			TwitterAppManager.getInstance().Post(text, image);
			phase_ = ePhase.PostWait;
			break;
		case GameCommon.eSnsType.eFaceBook:
			FacebookAppManager.getInstance().Post(text, image);
			phase_ = ePhase.PostWait;
			break;
		case GameCommon.eSnsType.eLine:
			SocialWorker.getInstance().PostLine(text, GameCommon.GetScreenShotPath());
			// Hand-off to SocialWorker ends the window at once, with no result to wait for.
			phase_ = ePhase.End;
			break;
		default:
			SocialWorker.getInstance().PostInstagram(GameCommon.GetScreenShotPath());
			phase_ = ePhase.End;
			break;
		}
	}

	private bool IsConnecting()
	{
		if (type_ == GameCommon.eSnsType.eTwitter)
		{
			return TwitterAppManager.getInstance().GetStatus() == TwitterAppManager.eStatus.eConnect;
		}
		// Anything other than Twitter reads the Facebook status. Login and PostWait are entered
		// only for these two.
		return FacebookAppManager.getInstance().GetStatus() == FacebookAppManager.eStatus.eConnect;
	}

	private bool IsSucceeded()
	{
		if (type_ == GameCommon.eSnsType.eTwitter)
		{
			return TwitterAppManager.getInstance().GetStatus() == TwitterAppManager.eStatus.eSuccess;
		}
		return FacebookAppManager.getInstance().GetStatus() == FacebookAppManager.eStatus.eSuccess;
	}
}

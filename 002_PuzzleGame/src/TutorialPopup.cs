using UnityEngine;
using System.Collections;

/// <summary>
/// The tutorial dialog. It shows the pages of one entry, going on one page per press of its
/// button (TutorialButton), and tells TutorialManager when the last page is passed. A page with
/// an empty picture or Tuffy name keeps the one before.
/// </summary>
public class TutorialPopup : MonoBehaviour
{
	public UILabel		messageLabel;
	public UITexture	pictureTexture;
	public UISprite		tuffySprite;

	private TutorialData[]	pages_;
	private int				page_;

	public void Open(TutorialData[] pages)
	{
		pages_ = pages;
		page_ = 0;
		Show();
	}

	public void SetNext()
	{
		++page_;
		if (page_ >= pages_.Length)
		{
			TutorialManager.CloseDialog();
			return;
		}
		Show();
	}

	private void Show()
	{
		TutorialData data = pages_[page_];
		if (messageLabel != null)
		{
			messageLabel.text = data.message;
		}
		if (tuffySprite != null && data.textureName_Tuffy.Length > 0)
		{
			tuffySprite.spriteName = data.textureName_Tuffy;
		}
		if (pictureTexture != null)
		{
			pictureTexture.enabled = data.activeTexture;
			if (data.textureName.Length > 0)
			{
				StartCoroutine(LoadTexture(data.textureName));
			}
		}
	}

	private IEnumerator LoadTexture(string textureName)
	{
		WWW www = new WWW(TutorialManager.GetTextureURLRoot() + textureName + ".png");
		yield return www;

		if (string.IsNullOrEmpty(www.error))
		{
			pictureTexture.mainTexture = www.texture;
		}
	}
}

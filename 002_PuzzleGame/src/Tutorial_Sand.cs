/*
 * Shows the sand window in a UITexture. If no texture is assigned, Start downloads
 * sand_window_2.png from TutorialManager's texture root, and OnDestroy stops that download if it
 * is still running.
 */
using System.Collections.Generic;
using UnityEngine;

public class Tutorial_Sand : MonoBehaviour
{
	public UITexture uiTextureMain;
	
	Coroutine		textureCotoutine;

	void Start()
	{
		if (null == uiTextureMain.mainTexture)
		{
			textureCotoutine = StartCoroutine(LoadTexture());
		}
	}

	void OnDestroy()
	{
		StopTextureCoroutine();
	}

	private System.Collections.IEnumerator LoadTexture()
	{
		string textureUrl = TutorialManager.GetTextureURLRoot() + "sand_window_2" + ".png";
		var www = new WWW(textureUrl);
		yield return www;

		// On a download error, the texture stays unset and the download is not retried.
		if (string.IsNullOrEmpty(www.error)) 
		{
			uiTextureMain.mainTexture = www.texture;
		}
	}

	private void StopTextureCoroutine()
	{
		if (textureCotoutine != null) {
			StopCoroutine (textureCotoutine);
		}
	}

	public void SetActive(bool bActive)
	{
		uiTextureMain.enabled = bActive;
	}
}

/*
 * Wraps a WebViewObject component on the same GameObject: it creates it on demand, positions it
 * with screen-pixel margins, and loads and shows URLs. Page messages are sorted by URL scheme
 * type. Browser links open externally, and scene links are stored into SystemRoot fields together
 * with a flag for the scene change to be done there.
 */
using UnityEngine;

public class WebViewDisplay : MonoBehaviour {

	private WebViewObject webViewObj;

	private void Start ()
	{
		Setup();
	}
	
	private void Setup ()
	{
		// Reuses an existing WebViewObject, so a repeated call adds nothing. A component found
		// already attached is not given this callback by Init.
		webViewObj = gameObject.GetComponent<WebViewObject>();
		if (!webViewObj)
		{
			System.Action<string> vn = (string msg) => {
				GameCommon.URL_SCHEME_TYPE type = GameCommon.GetUrlSchemeType(msg);

				// スキームによって挙動を変える
				if(type == GameCommon.URL_SCHEME_TYPE.eBrowser)
				{
					string url = GameCommon.GetBrowserURL_urlScheme(msg);
					Application.OpenURL(url);
				}
				else if(type == GameCommon.URL_SCHEME_TYPE.eScene)
				{
					//URLスキームから遷移先の画面とそれに必要なパラメータを取得する
					string destination = string.Empty;
					string param1 = string.Empty;
					string param2 = string.Empty;
					// destination and both params start empty, so they stay empty when
					// GetScene_urlScheme does not fill them.
					GameCommon.GetScene_urlScheme(msg, ref destination, ref param1, ref param2);

					//共通呼び出し処理内で画面遷移、パラメータ設定を行う
					SystemRoot.UrlSceneChangeStr_ = destination;
					SystemRoot.UrlSceneChangeStrParam1_ = param1;
					SystemRoot.UrlSceneChangeStrParam2_ = param2;
					SystemRoot.IsInfoCheckUrl = true;
				}
			};
			webViewObj = gameObject.AddComponent<WebViewObject>();
			webViewObj.Init(vn);
		}
	}
	
	/// <summary>
	/// Maps the local offsets r, -l, t and -b to screen points through the camera and turns them
	/// into margins from each screen edge. Example: on a 1080-wide screen with the right point at x
	/// 1000 and the left point at x 100, margin_r = 80 and margin_l = 1080 - 80 - 900 = 100. Screen
	/// y grows upward, so margin_t is measured down from the top.
	/// </summary>
	public void SetupMargins (Camera camera, int l, int t, int r, int b)
	{
		Setup();
		//タブレット、スマートフォンの幅に表示で範囲がおかしい修正
		Vector3 p0;
		p0 = gameObject.transform.TransformPoint (new Vector3 (r, 0));
		Vector3 p1;
		p1 = gameObject.transform.TransformPoint(new Vector3(-l, 0));
		Vector3 p2;
		p2 = gameObject.transform.TransformPoint (new Vector3 (0, t));
		Vector3 p3;
		p3 = gameObject.transform.TransformPoint (new Vector3 (0, -b));

		Vector3 p5;
		p5 = camera.WorldToScreenPoint (p0);
		Vector3 p6;
		p6 = camera.WorldToScreenPoint (p1);
		Vector3 p7;
		p7 = camera.WorldToScreenPoint (p2);
		Vector3 p8;
		p8 = camera.WorldToScreenPoint (p3);

		float margin_r;
		margin_r = Screen.width - p5.x;
		float margin_l;
		margin_l = Screen.width - margin_r - Mathf.Abs (p5.x - p6.x);
		float margin_t;
		margin_t = Screen.height - p7.y;
		float margin_b;
		margin_b = Screen.height - margin_t - Mathf.Abs (p7.y - p8.y);

		if (webViewObj) {
			webViewObj.SetMargins ((int)margin_l, (int)margin_t, (int)margin_r, (int)margin_b);
		}
	}
	
	public void SetupMargins (Camera camera, Transform tf)
	{
		if (!tf) {
			return;
		}
		// Uses half the widget width for both left and right, the local y position as the top
		// offset, and the widget height minus that as the bottom offset.
		int l = (int)(tf.GetComponent<UIWidget> ().localSize.x/2);
		int t = (int)(tf.localPosition.y);
		int b = (int)(tf.GetComponent<UIWidget> ().localSize.y) - t;
		SetupMargins(camera, l, t, l, b);
	}

	/// <summary>
	/// Creates the component first if needed, so a URL can be opened before Start has run.
	/// </summary>
	public void OpenURL(string url)
	{
		if (!webViewObj) {
			Setup ();
		}
		webViewObj.LoadURL(url);
		webViewObj.SetVisibility(true);
	}

	public void SetVisibility(bool enable)
	{
		if (webViewObj) {
			webViewObj.SetVisibility(enable);
		}
	}

	// Update is called once per frame
	void Update ()
	{
	}
}

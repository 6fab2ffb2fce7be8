/*
 * Holds one banner's data and downloads its texture from TextureURL with a coroutine run on the
 * scene manager. IsLoadEnd turns true once the request finishes.
 */
using UnityEngine;
using System.Collections;

public class BannerInfo
{
	public enum eBannerType
	{
		None = 0,
		DoNothing,
		WebView,
		Event,
		GotoGacha,	//ガチャ
		GotoPickel,	//モンスターをなそうパスワードへ
		GotoBook,	//ブック
		GotoFurniture, //ファニチャー（インテリア）
		OpenURL,
		DoNothing2,	//何もしない（イベントページが開いているか)
		Questionnaire,	//質問メール
	}
	//URL
	public string TextureURL;
	//主キー
	public int MainID; 

	public eBannerType BannerType;
	public string WebviewURL;
	
	Texture BannerTexture_;
	public Texture BannerTexture{ get{ return BannerTexture_; } }

	//読み込みが終了したかどうか
	public bool IsLoadEnd{ get; private set; }
	
	public void LoadTexture()
	{
		if( BannerTexture_ != null )
			return;

		// Once a texture is held, no new download starts. A failed load leaves it null, so a later
		// call tries again.
		SystemRoot.SceneManagerScript.StartCoroutine ( loadTexture() ) ;
	}


	IEnumerator loadTexture()
	{
		WWW www = new WWW( TextureURL ) ;

		IsLoadEnd = false;
		yield return www ;
		// Only a request with no error stores the texture, yet IsLoadEnd becomes true either way,
		// so it alone does not mean a texture exists.
		if ( string.IsNullOrEmpty ( www.error ) )
			BannerTexture_ = ( Texture )www.texture ;

		IsLoadEnd = true;
	}



	public void ReleaseTexture()
	{
		if( BannerTexture_ == null )
			return;

		BannerTexture_ = null;
	}
	
	
}

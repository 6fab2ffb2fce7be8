/*
 * Shows a texture in a UITexture once an asynchronously loaded asset becomes available. Set adds
 * this component to a host object, and Init hides the destination. Each frame, Update asks
 * Common.resourceLoad_Asset for the asset until it returns an object. It then assigns the object
 * if it is a Texture2D, shows the destination and removes the component.
 */
using UnityEngine;
using System;

/// <summary>
/// テクスチャを非同期で読み込み、アタッチするコンポーネント
/// </summary>
public class AsyncAttachTexture : MonoBehaviour {
    private string			m_sAssetName;
    private string			m_sAssetPath;
    private Common.eExtension		m_eExtension;
    private UITexture		m_sTexture;

    //-------------------------------------------------
    /// <summary>
    /// 初期化
    /// </summary>
    private void Init( string name, string path, Common.eExtension ext, UITexture dest ) {
	m_sAssetName = name;
	m_sAssetPath = path;
	m_eExtension = ext;
	m_sTexture = dest;
    
	// The destination stays hidden until a texture arrives; if the loaded object is not a
	// Texture2D it is never shown again here.
	m_sTexture.gameObject.SetActive( false );
    }

    /// <summary>
    /// 監視
    /// </summary>
    private void Update() {
	// テクスチャが消えてたらもう用済みなので破棄
	if ( null == m_sTexture ) {
	    // The destination no longer exists, so polling stops for good.
	    Destroy( this );
	    return;
	}
    
	// 非同期で読み込んでいるのでアセットバンドルから取得できるのを待つ
	UnityEngine.Object loadObj = Common.resourceLoad_Asset( m_sAssetName, m_sAssetPath, m_eExtension );
	if ( null != loadObj ) {
	    Texture2D texture = loadObj as Texture2D;
	    if ( texture != null ) {
		m_sTexture.mainTexture = texture;
		m_sTexture.gameObject.SetActive( true );
	    }
	    
	    Destroy( this );
	}
    }
    
    /// <summary>
    /// テクスチャ非同期読込アタッチ処理の開始
    /// </summary>
    /// <param name="parent">コンポーネントアタッチ先</param>
    /// <param name="name">アセット名</param>
    /// <param name="path">アセットパス</param>
    /// <param name="ext">拡張子</param>
    /// <param name="dest">アタッチ先</param>
    public static void Set( GameObject parent, string name, string path, Common.eExtension ext, UITexture dest ) {
	AsyncAttachTexture com = parent.AddComponent<AsyncAttachTexture>();
	com.Init( name, path, ext, dest );
    }
}

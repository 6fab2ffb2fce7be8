//------------------------------------------------------------------------------
//Androidのクリップボードにコピーする為のRuntimeのサポートコード
//------------------------------------------------------------------------------
using UnityEngine;

/// <summary>
/// クリップボードクラス
/// </summary>
public class ClipBoard
{
	/// <summary>
	/// テキストをクリップボードにセットする
	/// </summary>
	/// <param name="exportData">コピーする文字列</param>
	public static void Set( string exportData )
	{
		// Reaches the running activity through Unity's player class, which needs an Android
		// player.
		AndroidJavaClass jc = new AndroidJavaClass( "com.unity3d.player.UnityPlayer" );
		AndroidJavaObject activity = jc.GetStatic< AndroidJavaObject >( "currentActivity" );
		// The clipboard is set inside a runnable posted to the activity's UI thread, so the copy
		// may complete after Set returns.
		activity.Call( "runOnUiThread", new AndroidJavaRunnable( () =>
			                                          {					
				AndroidJavaObject clipbd = activity.Call< AndroidJavaObject >( "getSystemService", "clipboard" );
				AndroidJavaClass clip = new AndroidJavaClass( "android.content.ClipData" );
				// Wraps the text in a plain-text ClipData labelled "simple text" before making it
				// the primary clip.
				AndroidJavaObject clpd =clip.CallStatic< AndroidJavaObject >( "newPlainText", "simple text",exportData );
				clipbd.Call( "setPrimaryClip",clpd );
			} ) );
	}
}

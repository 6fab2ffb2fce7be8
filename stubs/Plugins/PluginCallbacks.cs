// Stand-in for the native side of the plug-ins: the stand-ins' answers reach the game on the next
// frame, as the native SDKs' callbacks do (callers subscribe after they make the call).
using System;
using System.Collections.Generic;
using UnityEngine;

internal sealed class PluginCallbacks : MonoBehaviour
{
	private static PluginCallbacks sInstance;
	private static List<Action> sPending = new List<Action>();

	/// <summary>
	/// Runs the action on the next frame.
	/// </summary>
	public static void Post( Action action )
	{
		if( sInstance == null )
		{
			GameObject o = new GameObject( "PluginCallbacks" );
			DontDestroyOnLoad( o );
			sInstance = o.AddComponent<PluginCallbacks>();
		}
		sPending.Add( action );
	}

	private void Update()
	{
		List<Action> list = sPending;
		sPending = new List<Action>();
		foreach( Action action in list )
		{
			action();
		}
	}
}

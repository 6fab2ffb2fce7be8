// Stand-in for the WebViewObject plug-in (a native web view over the game): there is no browser
// here, so pages are not shown and the page never calls back.
using System;
using UnityEngine;

public class WebViewObject : MonoBehaviour
{
	public void Init( Action<string> callback )
	{
	}

	public void LoadURL( string url )
	{
	}

	public void SetVisibility( bool visibility )
	{
	}

	public void SetMargins( int left, int top, int right, int bottom )
	{
	}
}

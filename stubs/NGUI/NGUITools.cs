// Stand-in for the NGUI library: NGUITools, helpers for building the object tree.
using UnityEngine;

public static class NGUITools
{
	// A new empty object under parent.
	public static GameObject AddChild( GameObject parent )
	{
		var go = new GameObject();
		Attach( parent, go );
		return go;
	}

	// A copy of prefab under parent, at the parent's origin.
	public static GameObject AddChild( GameObject parent, GameObject prefab )
	{
		var go = Object.Instantiate( prefab );
		Attach( parent, go );
		return go;
	}

	static void Attach( GameObject parent, GameObject go )
	{
		if( parent == null ) return;
		Transform t = go.transform;
		t.SetParent( parent.transform, false );
		t.localPosition = Vector3.zero;
		t.localRotation = Quaternion.identity;
		t.localScale = Vector3.one;
		go.layer = parent.layer;
	}
}

// Stand-in for the NGUI library: the widgets (UIWidget, UISprite, UITexture, UILabel) hold their
// values (colour, alpha, depth, size, pivot, sprite name, text...); nothing is drawn.
using System.Collections.Generic;
using UnityEngine;

public class UIWidget : MonoBehaviour
{
	public enum Pivot { Center, Bottom }
	public enum AspectRatioSource { Free }

	[SerializeField] Color mColor = Color.white;
	[SerializeField] Pivot mPivot = Pivot.Center;
	[SerializeField] int mWidth = 100;
	[SerializeField] int mHeight = 100;
	[SerializeField] int mDepth = 0;
	public AspectRatioSource keepAspectRatio = AspectRatioSource.Free;
	public bool autoResizeBoxCollider = false;

	public Color color { get { return mColor; } set { mColor = value; } }
	public float alpha { get { return mColor.a; } set { mColor.a = value; } }
	public int depth { get { return mDepth; } set { mDepth = value; } }
	public Pivot pivot { get { return mPivot; } set { mPivot = value; } }
	public int width { get { return mWidth; } set { mWidth = value; ResizeCollider(); } }
	public int height { get { return mHeight; } set { mHeight = value; ResizeCollider(); } }
	public Vector2 localSize { get { return new Vector2( mWidth, mHeight ); } }

	public void SetDimensions( int w, int h ) { mWidth = w; mHeight = h; ResizeCollider(); }

	// Centre of the widget's rectangle in its own space: the pivot sits at the origin.
	public Vector3 localCenter
	{
		get { return new Vector3( 0f, mPivot == Pivot.Bottom ? mHeight * 0.5f : 0f ); }
	}

	// Bottom-left, top-left, top-right and bottom-right corners in world space.
	public Vector3[] worldCorners
	{
		get
		{
			Vector3 c = localCenter;
			float hw = mWidth * 0.5f, hh = mHeight * 0.5f;
			Transform t = transform;
			return new Vector3[] {
				t.TransformPoint( new Vector3( c.x - hw, c.y - hh ) ), t.TransformPoint( new Vector3( c.x - hw, c.y + hh ) ),
				t.TransformPoint( new Vector3( c.x + hw, c.y + hh ) ), t.TransformPoint( new Vector3( c.x + hw, c.y - hh ) ) };
		}
	}

	// The size comes from the sprite data, which the stand-in's atlases do not carry: the size stays.
	public void MakePixelPerfect() { }

	// Nothing is drawn, so there is nothing to rebuild.
	public void MarkAsChanged() { }

	void ResizeCollider()
	{
		if( !autoResizeBoxCollider ) return;
		BoxCollider box = GetComponent<BoxCollider>();
		if( box == null ) return;
		box.size = new Vector3( mWidth, mHeight, box.size.z );
		box.center = localCenter;
	}

	// Bounds of the active widgets under content, in the space of relativeTo.
	internal static Bounds CalculateRelativeBounds( Transform relativeTo, Transform content )
	{
		bool first = true;
		Bounds b = new Bounds( Vector3.zero, Vector3.zero );
		foreach( UIWidget w in content.GetComponentsInChildren<UIWidget>() )
		{
			if( !w.enabled ) continue;
			foreach( Vector3 corner in w.worldCorners )
			{
				Vector3 p = relativeTo.InverseTransformPoint( corner );
				if( first ) { b = new Bounds( p, Vector3.zero ); first = false; }
				else b.Encapsulate( p );
			}
		}
		return b;
	}
}

public class UIBasicSprite : UIWidget
{
	public enum Flip { Nothing, Horizontally }
	public enum Type { Simple }

	public Flip flip = Flip.Nothing;
	public Type type = Type.Simple;
	[SerializeField] float mFillAmount = 1f;

	public float fillAmount { get { return mFillAmount; } set { mFillAmount = Mathf.Clamp01( value ); } }
}

public class UISprite : UIBasicSprite
{
	public UIAtlas atlas;
	public string spriteName;
}

public class UITexture : UIBasicSprite
{
	public Texture mainTexture;
	public Rect uvRect = new Rect( 0f, 0f, 1f, 1f );
}

public class UILabel : UIWidget
{
	[SerializeField] string mText = "";
	public Color effectColor = Color.black;
	public Color gradientTop = Color.white;
	public Color gradientBottom = Color.white;
	public int fontSize = 16;
	public NGUIText.Alignment alignment = NGUIText.Alignment.Center;

	public string text { get { return mText; } set { mText = value; } }
}

public static class NGUIText
{
	public enum Alignment { Center, Right }
}

// A sprite sheet; the stand-in knows only the names of its sprites.
public class UIAtlas : MonoBehaviour
{
	public List<string> spriteList = new List<string>();
}

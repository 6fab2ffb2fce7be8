// Stand-in for the NGUI library: panels and the layouts under them. A panel holds its clip region
// (centre and size, moved by clipOffset); a scroll view moves its content by moving its own
// transform against the clip offset; grids, tables and wrap contents place their children.
using System.Collections.Generic;
using UnityEngine;

public static class UIDrawCall
{
	public enum Clipping { None, SoftClip }

	// Nothing is drawn, so no draw calls are left to free.
	public static void ReleaseInactive() { }
}

public class UIRoot : MonoBehaviour
{
	public int manualWidth = 640;
	public int manualHeight = 1136;

	public int activeHeight { get { return manualHeight; } }
}

public class UIPanel : MonoBehaviour
{
	public UIDrawCall.Clipping clipping = UIDrawCall.Clipping.None;
	public Vector4 baseClipRegion = new Vector4( 0f, 0f, 640f, 1136f );
	public Vector2 clipOffset = Vector2.zero;
	public int depth = 0;
	public int sortingOrder = 0;
	[SerializeField] float mAlpha = 1f;

	public float alpha { get { return mAlpha; } set { mAlpha = Mathf.Clamp01( value ); } }

	// The region shown, in the panel's space: centre x, y and size z, w.
	public Vector4 finalClipRegion
	{
		get { return new Vector4( baseClipRegion.x + clipOffset.x, baseClipRegion.y + clipOffset.y, baseClipRegion.z, baseClipRegion.w ); }
	}

	public float width { get { return baseClipRegion.z; } }
	public float height { get { return baseClipRegion.w; } }

	public Vector2 GetViewSize() { return new Vector2( baseClipRegion.z, baseClipRegion.w ); }

	// Shows the region of the given centre and size.
	public void SetRect( float x, float y, float w, float h )
	{
		baseClipRegion = new Vector4( x - clipOffset.x, y - clipOffset.y, w, h );
	}
}

public class UIScrollView : MonoBehaviour
{
	public enum Movement { Horizontal, Vertical }
	public enum DragEffect { None, MomentumAndSpring }

	public Movement movement = Movement.Horizontal;
	public DragEffect dragEffect = DragEffect.MomentumAndSpring;
	public UIScrollBar horizontalScrollBar;
	public UIScrollBar verticalScrollBar;

	public UIPanel panel { get { return GetComponent<UIPanel>(); } }

	// Bounds of the content's widgets in the scroll view's space.
	public Bounds bounds { get { return UIWidget.CalculateRelativeBounds( transform, transform ); } }

	public bool shouldMoveHorizontally { get { return bounds.size.x > panel.finalClipRegion.z; } }
	public bool shouldMoveVertically { get { return bounds.size.y > panel.finalClipRegion.w; } }
	bool shouldMove { get { return movement == Movement.Horizontal ? shouldMoveHorizontally : shouldMoveVertically; } }

	void Start()
	{
		if( horizontalScrollBar != null ) horizontalScrollBar.mView = this;
		if( verticalScrollBar != null ) verticalScrollBar.mView = this;
		UpdateScrollbars();
	}

	// Back to the start: the left edge (or the top) of the content at the edge of the view.
	public void ResetPosition() { SetDragAmount( 0f ); }

	// Moves the content by a share of the view's size (forward for positive delta), within the content.
	public void Scroll( float delta )
	{
		if( !shouldMove ) return;
		Vector4 clip = panel.finalClipRegion;
		if( movement == Movement.Horizontal ) MoveRelative( new Vector3( -delta * clip.z, 0f ) );
		else MoveRelative( new Vector3( 0f, delta * clip.w ) );
		SetDragAmount( Mathf.Clamp01( GetDragAmount() ) );
	}

	// There is no spring motion to stop: the content moves at once.
	public void DisableSpring() { }

	internal void MoveRelative( Vector3 delta )
	{
		transform.localPosition += delta;
		UIPanel p = panel;
		if( p != null ) p.clipOffset -= new Vector2( delta.x, delta.y );
	}

	// 0 with the view at the start of the content, 1 at its end.
	float GetDragAmount()
	{
		Bounds b = bounds;
		Vector4 clip = panel.finalClipRegion;
		if( movement == Movement.Horizontal )
		{
			float min = b.min.x + clip.z * 0.5f, max = b.max.x - clip.z * 0.5f;
			return max > min ? ( clip.x - min ) / ( max - min ) : 0f;
		}
		else
		{
			float min = b.min.y + clip.w * 0.5f, max = b.max.y - clip.w * 0.5f;
			return max > min ? ( max - clip.y ) / ( max - min ) : 0f;
		}
	}

	void SetDragAmount( float amount )
	{
		Bounds b = bounds;
		Vector4 clip = panel.finalClipRegion;
		if( movement == Movement.Horizontal )
		{
			float target = Mathf.Lerp( b.min.x + clip.z * 0.5f, b.max.x - clip.z * 0.5f, amount );
			MoveRelative( new Vector3( clip.x - target, 0f ) );
		}
		else
		{
			float target = Mathf.Lerp( b.max.y - clip.w * 0.5f, b.min.y + clip.w * 0.5f, amount );
			MoveRelative( new Vector3( 0f, clip.y - target ) );
		}
		UpdateScrollbars();
	}

	internal void UpdateScrollbars()
	{
		UIScrollBar bar = movement == Movement.Horizontal ? horizontalScrollBar : verticalScrollBar;
		if( bar != null ) bar.SetQuiet( GetDragAmount() );
	}

	internal void OnScrollBar( UIScrollBar bar ) { SetDragAmount( bar.value ); }
}

public class UIGrid : UIWidgetContainer
{
	public float cellWidth = 200f;
	public float cellHeight = 200f;
	// Cells on one line before the next line starts; 0 puts all on one line.
	public int maxPerLine = 0;
	public bool repositionNow = false;

	void Start() { Reposition(); }

	void Update()
	{
		if( !repositionNow ) return;
		repositionNow = false;
		Reposition();
	}

	// Places the active children in cells, in their order: along x then down.
	public void Reposition()
	{
		int i = 0;
		foreach( Transform t in transform )
		{
			if( !t.gameObject.activeSelf ) continue;
			int a = maxPerLine > 0 ? i % maxPerLine : i;
			int b = maxPerLine > 0 ? i / maxPerLine : 0;
			t.localPosition = new Vector3( a * cellWidth, -b * cellHeight, t.localPosition.z );
			i++;
		}
	}

	public void AddChild( Transform trans )
	{
		trans.SetParent( transform, false );
		Reposition();
	}
}

public class UITable : UIWidgetContainer
{
	// Children on one row; 0 puts all on one row.
	public int columns = 1;
	public Vector2 padding = Vector2.zero;
	public bool repositionNow = false;

	void Start() { Reposition(); }

	void Update()
	{
		if( !repositionNow ) return;
		repositionNow = false;
		Reposition();
	}

	// Places the active children row by row, each cell as wide as the widest of its column and as
	// high as the highest of its row, the top-left of each child's widgets at the top-left of its cell.
	public void Reposition()
	{
		var list = new List<Transform>();
		foreach( Transform t in transform ) if( t.gameObject.activeSelf ) list.Add( t );
		int cols = columns > 0 ? columns : Mathf.Max( list.Count, 1 );
		var bounds = new Bounds[list.Count];
		var colWidth = new float[cols];
		var rowHeight = new float[( list.Count + cols - 1 ) / cols];
		for( int i = 0; i < list.Count; i++ )
		{
			bounds[i] = UIWidget.CalculateRelativeBounds( list[i], list[i] );
			colWidth[i % cols] = Mathf.Max( colWidth[i % cols], bounds[i].size.x );
			rowHeight[i / cols] = Mathf.Max( rowHeight[i / cols], bounds[i].size.y );
		}
		float y = 0f;
		for( int r = 0; r < rowHeight.Length; r++ )
		{
			float x = 0f;
			for( int c = 0; c < cols && r * cols + c < list.Count; c++ )
			{
				int i = r * cols + c;
				list[i].localPosition = new Vector3( x - bounds[i].min.x + padding.x, y - bounds[i].max.y - padding.y, list[i].localPosition.z );
				x += colWidth[c] + padding.x * 2f;
			}
			y -= rowHeight[r] + padding.y * 2f;
		}
	}
}

// Endless list: its children, itemSize apart, move to the other end when they leave the view.
public class UIWrapContent : MonoBehaviour
{
	public int itemSize = 100;

	bool horizontal
	{
		get { UIScrollView sv = GetComponentInParent<UIScrollView>(); return sv == null || sv.movement == UIScrollView.Movement.Horizontal; }
	}

	// Lines the children up itemSize apart in the order of their place along the scroll direction.
	public void SortBasedOnScrollMovement()
	{
		bool h = horizontal;
		var list = new List<Transform>();
		foreach( Transform t in transform ) list.Add( t );
		if( h ) list.Sort( ( a, b ) => a.localPosition.x.CompareTo( b.localPosition.x ) );
		else list.Sort( ( a, b ) => b.localPosition.y.CompareTo( a.localPosition.y ) );
		for( int i = 0; i < list.Count; i++ )
		{
			Vector3 p = list[i].localPosition;
			if( h ) p.x = i * itemSize; else p.y = -i * itemSize;
			list[i].localPosition = p;
		}
	}

	// Moves each child farther than half the list's length from the view's centre to the other end.
	public void WrapContent()
	{
		UIScrollView sv = GetComponentInParent<UIScrollView>();
		if( sv == null ) return;
		bool h = sv.movement == UIScrollView.Movement.Horizontal;
		Vector4 clip = sv.panel.finalClipRegion;
		Vector3 center = transform.InverseTransformPoint( sv.transform.TransformPoint( new Vector3( clip.x, clip.y ) ) );
		float extents = itemSize * transform.childCount * 0.5f;
		foreach( Transform t in transform )
		{
			Vector3 p = t.localPosition;
			float d = h ? p.x - center.x : p.y - center.y;
			float shift = d < -extents ? extents * 2f : d > extents ? -extents * 2f : 0f;
			if( h ) p.x += shift; else p.y += shift;
			t.localPosition = p;
		}
	}
}

public class UICenterOnChild : MonoBehaviour
{
	public delegate void OnCenterCallback( GameObject centeredObject );

	public OnCenterCallback onCenter;

	// Moves the scroll view above so that target sits at the centre of its view, then tells onCenter.
	public void CenterOn( Transform target )
	{
		UIScrollView sv = GetComponentInParent<UIScrollView>();
		if( sv == null ) return;
		Vector4 clip = sv.panel.finalClipRegion;
		Vector3 t = sv.transform.InverseTransformPoint( target.position );
		sv.MoveRelative( sv.movement == UIScrollView.Movement.Horizontal ? new Vector3( clip.x - t.x, 0f ) : new Vector3( 0f, clip.y - t.y ) );
		sv.UpdateScrollbars();
		UIWrapContent wrap = GetComponent<UIWrapContent>();
		if( wrap != null ) wrap.WrapContent();
		if( onCenter != null ) onCenter( target.gameObject );
	}
}

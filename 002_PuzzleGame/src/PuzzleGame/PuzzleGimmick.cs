/*
 * Base class for board gimmicks. Each one keeps its root object, board index, kind and point
 * value. The first construction loads the "gimmick" JSON list into a static shared by every
 * instance until Release clears it. The static column count and block size must be set before the
 * grid helpers run. A TweenPosition, added unless bAddTween is false, drives Move between the To
 * and From points.
 */
using UnityEngine;

namespace PuzzleGame
{
public class PuzzleGimmick
{
	protected UISpriteAnimation SprtAnm_ = null;
	protected TweenPosition MoveAnm_ = null;
	protected GameObject Obj_ = null;
	protected int Idx_ = 0;
	protected int Kind_ = 0;
	protected int Point_ = 0;

	protected static CgimmickList GimmickList_ = null; 
	protected static int BlockColumn_ = 0;
	protected static int BlockRow_ = 0;
	protected static float BlockSize_ = 0f;

	public GameObject Obj
	{
		get	{ return Obj_;}
		protected set	{ Obj_ = value;}
	}

	public int Idx
	{
		get	{ return Idx_;}
		protected set	{ Idx_ = value;}
	}

	public int Kind
	{
		get	{ return Kind_;}
		protected set	{ Kind_ = value;}
	}

	public int Point
	{
		get	{ return Point_;}
		protected set	{ Point_ = value;}
	}

	public UISprite Sprt { get; protected set; }

	public static int BlockColumn
	{
		get	{ return BlockColumn_;}
		set	{ BlockColumn_ = value;}
	}

	public static int BlockRow
	{
		get	{ return BlockRow_;}
		set	{ BlockRow_ = value;}
	}

	public static float BlockSize
	{
		get	{ return BlockSize_;}
		set	{ BlockSize_ = value;}
	}

	public Vector3 To
	{
		set	{ MoveAnm_.to = value;}
	}

	public Vector3 From
	{
		set	{ MoveAnm_.from = value;}
	}

	public static void Release()
	{
		GimmickList_ = null;
	}

	public PuzzleGimmick( GameObject obj, int kind, int idx, bool bAddTween = true )
	{
		if( GimmickList_ == null )
		{
			GimmickList_ = JsonLoad.Load<CgimmickList>( "gimmick", string.Empty );
		}
		Kind_ = kind;
		Idx_ = idx;
		Obj_ = obj;

		// Kind is 1-based: kind 1 reads entry 0. A kind above the list count leaves Point at 0.
		if( kind <= GimmickList_.list.Count )
		{
			Point_ = GimmickList_.list[kind-1].parameter2;
		}

		// Without the tween, MoveAnm_ stays null, and Move, To and From all need it.
		if( bAddTween == true )
		{
			MoveAnm_ = obj.AddComponent<TweenPosition>();
			MoveAnm_.duration = 0.1f;
			MoveAnm_.style = UITweener.Style.Once;
		}
	}

	public virtual void Move()
	{
		MoveAnm_.ResetToBeginning();
		MoveAnm_.PlayForward();
	}

	public void AddIdx( int value )
	{
		Idx_ += value;
	}

	public virtual void Destroy()
	{
		Object.DestroyImmediate( Obj_ );
	}

	/// <summary>
	/// Clamps at 0, so Point 2 minus 5 gives 0.
	/// </summary>
	public void DecPoint( int dec )
	{
		Point_ -= dec;
		if( Point_ < 0 )
		{
			Point_ = 0;
		}
	}

	protected static Vector3 IndexToPos( int index )
	{
		// Columns run along +x and rows down along -y: with 7 columns and size 100, index 9 is at
		// (200, -100, 0).
		return new Vector3( ( index%BlockColumn_ )*BlockSize_, -( index/BlockColumn_ )*BlockSize_, 0f );
	}

	protected static int IndexX( int index )
	{
		return index%BlockColumn_;
	}

	protected static int IndexY( int index )
	{
		return index/BlockColumn_;
	}

	protected static int IndexX( float x )
	{
		// Adds half a block so x rounds to the nearest column: x 140 with size 100 gives 1.9,
		// truncated to column 1.
		float num = ( x+BlockSize_/2 )/BlockSize_;
		int ret = (int)num;
		return ret;
	}

	protected static int IndexY( float y )
	{
		// Mirror of the x case for rows going down: y -140 with size 100 gives (140 + 50) / 100 =
		// 1.9, so row 1.
		float num = -( y-BlockSize_/2 )/BlockSize_;
		int ret = (int)num;
		return ret;
	}
}
}

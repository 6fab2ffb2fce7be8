/*
 * Concrete stage gimmicks: ball, bomb, paint, cream and crab derive from PuzzleGimmick, while the
 * truck and the icicle data holder stand alone. Outside code drives each gimmick's Phase value;
 * the classes switch child objects and report whether their animations are still running. Every
 * constructor looks up fixed child names under its root, so the prefab must contain them. Skill
 * power from PuzzleSkill is added to Point for the ball and crab, and indexes six-entry scale
 * tables for paint and cream.
 */
using UnityEngine;

namespace PuzzleGame
{
// ボール
public class GimmickBowling : PuzzleGimmick
{
	public enum ePhase
	{
		Move,
		MoveWait,
		OutMove,
	};

	ePhase Phase_;
	/// <summary>
	/// Only stored and returned here through OldSide.
	/// </summary>
	int oldSide_;

	public ePhase Phase
	{
		get	{ return Phase_;}
		set	{ Phase_ = value;}
	}
	
	public int OldSide
	{
		get	{ return oldSide_;}
		set	{ oldSide_ = value;}
	}

	public GimmickBowling( GameObject obj, int kind, int idx ) : base( obj, kind, idx )
	{
		// Skill power adds to the point value read from the gimmick list.
		Point_ += PuzzleSkill.GetGimmickPower( GameCommon.eGimmickKind.GIMMICK_BALL );
		Sprt = obj.transform.Find( "gimmick_02" ).gameObject.GetComponent<UISprite>();
		// Needs the base tween, which is added by default; the ball's move lasts 0.2 s instead of
		// 0.1 s.
		MoveAnm_.duration = 0.2f;
		Phase_ = ePhase.Move;
	}

	public void BallShakeStop()
	{
		GameObject ballObj = Obj_.transform.Find( "gimmick_02" ).gameObject;
		TweenPosition tp = ballObj.GetComponent<TweenPosition>();
		// The ball child may lack a tween, so this only disables one if present.
		if( tp )
		{
			tp.enabled = false;
		}
	}
}

// ボム
public class GimmickBom : PuzzleGimmick
{
	public enum ePhase
	{
		FallCheck,
		FallMove,
		Interval,
		Explosion,
		Wait,
		End
	};
	ePhase Phase_;
	GameObject BomObject_;
	float Delay_;

	public ePhase Phase
	{
		get	{ return Phase_;}
		set	{ Phase_ = value;}
	}

	public GimmickBom( GameObject obj, int kind, int idx ) : base( obj, kind, idx )
	{
		Phase_ = ePhase.FallCheck;
		// Starts with the explosion effects hidden and only the second effect set playing.
		Obj_.transform.Find( "gimmick_01_effect_set" ).gameObject.SetActive( false );
		Obj_.transform.Find( "gimmick_01_effect2_set" ).gameObject.SetActive( true );
		Obj_.transform.Find( "ef_pz_bakuha00" ).gameObject.SetActive( false );
		Obj_.transform.Find( "gimmick_01_effect2_set" ).gameObject.AddComponent<ParticlePlay>();
		BomObject_ = obj.transform.Find( "gimmick_01" ).gameObject;
		Delay_ = 0;
	}

	public void BomExplosion()
	{
		Obj_.transform.Find( "gimmick_01_effect_set" ).gameObject.SetActive( true );
		Obj_.transform.Find( "gimmick_01_effect2_set" ).gameObject.SetActive( true );
		Obj_.transform.Find( "ef_pz_bakuha00" ).gameObject.SetActive( true );
		// Adds a ParticlePlay to the explosion effect set on each call.
		Obj_.transform.Find( "gimmick_01_effect_set" ).gameObject.AddComponent<ParticlePlay>();
		BomObject_.SetActive( false );
	}

	public bool isEffect()
	{
		// Needs a ParticleSystem on the explosion effect set and reports whether it is still
		// playing.
		ParticleSystem ps = Obj_.transform.Find( "gimmick_01_effect_set" ).gameObject.GetComponent<ParticleSystem>();
		return ps.isPlaying;
	}

	public float DelayTime()
	{
		// Accumulates unscaled time across calls; Delay_ is reset only by the constructor.
		Delay_ += RealTime.deltaTime;
		return Delay_;
	}
}

// ペンキ
public class GimmickPaint : PuzzleGimmick
{
	public enum ePhase
	{
		FallCheck,
		FallMove,
		Interval,
		FloorHit,
		Wait,
		Wait2,
		End
	};
	ePhase Phase_;
	GameObject PaintObject_;
	GameObject AnmRoot_;
	TweenScale AnmScale_;
	TweenAlpha AnmAlpha_;
	string Color_;

	public ePhase Phase
	{
		get	{ return Phase_;}
		set	{ Phase_ = value;}
	}

	public string color
	{
		get	{ return Color_;}
	}

	public GimmickPaint( GameObject obj, int kind, int idx, string col ) : base( obj, kind, idx )
	{
		Phase_ = ePhase.FallCheck;
		AnmRoot_ = obj.transform.Find( "gimmick_04_down" ).gameObject;
		AnmRoot_.SetActive( false );
		AnmRoot_.GetComponent<UISprite>().spriteName = "gimmick_04_01_"+col;
		AnmRoot_.GetComponent<UISprite>().depth = 40;
		// All seven paint splash children start hidden; the one matching col is then used for the
		// tweens.
		AnmRoot_.transform.Find("gimmick_04_pain_0000").gameObject.SetActive( false ); //for NGUI depth
		AnmRoot_.transform.Find("gimmick_04_pain_0001").gameObject.SetActive( false ); //for NGUI depth
		AnmRoot_.transform.Find("gimmick_04_pain_0002").gameObject.SetActive( false ); //for NGUI depth
		AnmRoot_.transform.Find("gimmick_04_pain_0003").gameObject.SetActive( false ); //for NGUI depth
		AnmRoot_.transform.Find("gimmick_04_pain_0004").gameObject.SetActive( false ); //for NGUI depth
		AnmRoot_.transform.Find("gimmick_04_pain_0005").gameObject.SetActive( false ); //for NGUI depth
		AnmRoot_.transform.Find("gimmick_04_pain_0006").gameObject.SetActive( false ); //for NGUI depth
		Color_ = col;
		// col must match one of the gimmick_04_pain_ child suffixes, or Find returns null.
		AnmScale_ = AnmRoot_.transform.Find( "gimmick_04_pain_"+col ).gameObject.GetComponent<TweenScale>();
		AnmAlpha_ = AnmRoot_.transform.Find( "gimmick_04_pain_"+col ).gameObject.GetComponent<TweenAlpha>();
		AnmScale_.gameObject.GetComponent<UISprite>().depth = 40;	//NGUI depth
		PaintObject_ = obj.transform.Find( "gimmick_04" ).gameObject;
		PaintObject_.GetComponent<UISprite>().spriteName = "gimmick_04_00_"+col;
	}

	public void PaintProc()
	{
		// Indexed by paint skill power, which must be 0 to 5: power 2 stretches the splash to 1.4
		// on y.
		float[] meter = { 0.7f, 1f, 1.4f, 1.7f, 2f, 2.3f };
		Vector3 scale = AnmScale_.to;
		scale.y = meter[ PuzzleSkill.GetGimmickPower(GameCommon.eGimmickKind.GIMMICK_PAINT) ];
		AnmScale_.to = scale;
		AnmRoot_.SetActive( true );
		AnmScale_.gameObject.SetActive( true );
		PaintObject_.SetActive( false );
	}

	public bool isEffect()
	{
		// True while the fade tween is still enabled.
		return AnmAlpha_.enabled;
	}

	public bool DelayTime()
	{
		// True once the scale tween has finished and disabled itself.
		return !AnmScale_.enabled;
	}
}


// トラック
public class GimmickTruck
{
	/// <summary>
	/// A truck that travels with a block; it does not derive from PuzzleGimmick.
	/// </summary>
	public enum eDirection
	{
		NON,
		UP,
		DOWN,
		LEFT,
		RIGHT
	};

	int sourceIdx_;
	int idx_;
	GameObject mask_;
	GameObject base_;
	GameObject block_;
	BlockParam blockParam_;
	GameObject truckTop_;
	UISprite truckOnSprite_;
	Animator PatternAnm_;
	define.eScenes currentScene_;
	eDirection direction_;

	public int Idx
	{
		get	{ return idx_;}
		set	{ idx_ = value;}
	}

	public int SourceIdx
	{
		get	{ return sourceIdx_;}
	}

	public GameObject truckTop
	{
		get	{ return truckTop_;}
	}
	public UISprite itemSprt
	{
		get	{ return truckOnSprite_;}
	}

	public eDirection direction
	{
		get	{ return direction_;}
		set	{ direction_ = value;}
	}

	float value_;

	public GimmickTruck( int idx, GameObject blockObj, define.eScenes scene )
	{
		sourceIdx_ = idx_ = idx;
		truckTop_ = blockObj.transform.Find( "Truck" ).gameObject;
		currentScene_ = scene;
		GameObject truckObj = truckTop_.transform.Find( "gimmick_03" ).gameObject;
		Transform tempTransform = truckObj.gameObject.transform.Find(  "gimmick_item" );
		GameObject tempObject = null;
		// A missing gimmick_item child is only logged, leaving itemSprt null.
		if (tempTransform == null)
		{
			Debug.Log ("truckObj transform is null.");
		}
		else
		{
			tempObject = tempTransform.gameObject;
		}
		if (tempObject == null)
		{
			Debug.Log ("truckObj is null.");
		}
		else
		{
			truckOnSprite_ = tempObject.GetComponent<UISprite>();
		}
		truckTop_.transform.Find( "gimmick_03_hahen" ).gameObject.SetActive( false );
		truckTop_.transform.Find( "gimmick_03_effect" ).gameObject.SetActive( false );
		PatternAnm_ = truckTop_.transform.Find( "gimmick_03_effect" ).gameObject.GetComponent<Animator>();
		// First step size for Move, in local units.
		value_ = 16f;
	}

	/// <summary>
	/// The row width depends on the scene. A chara one row above the truck gives DOWN, one row
	/// below gives UP, and one cell left gives RIGHT. Anything else gives LEFT: with 7 columns and
	/// truck index 10, chara 3 means DOWN.
	/// </summary>
	public void SetDirection( int charaIdx )
	{
		int blockColum = currentScene_ == define.eScenes.Puzzle ? 
						GameCommon.TOM_BLOCK_COLUMN_MAX : GameCommon.JERRY_BLOCK_COLUMN_MAX;

		if( charaIdx == idx_-blockColum )
		{
			direction_ = eDirection.DOWN;
		}else if( charaIdx == idx_+blockColum )
		{
			direction_ = eDirection.UP;
		}else if( charaIdx == idx_-1 )
		{
			direction_ = eDirection.RIGHT;
		}else{
			direction_ = eDirection.LEFT;
		}
	}

	/// <summary>
	/// Moves one step per call along the direction; NON leaves the truck in place. The step starts
	/// at 16 and shrinks by 50 × deltaTime with a floor of 2. At 60 fps that is about 0.83 less
	/// each frame, reaching 2 after roughly 17 frames.
	/// </summary>
	public void Move()
	{
		Vector3 vec = truckTop_.transform.localPosition;
		switch( direction_ )
		{
		case eDirection.UP:
			vec.y += value_;
			break;
		case eDirection.LEFT:
			vec.x -= value_;
			break;
		case eDirection.DOWN:
			vec.y -= value_;
			break;
		case eDirection.RIGHT:
			vec.x += value_;
			break;
		}
		truckTop_.transform.localPosition = vec;
		value_ -= Time.deltaTime * 50f;
		if( value_<2f )
		{
			value_ = 2f;
		}
	}

	public void startAnim( Vector3 vec )
	{
		truckTop_.transform.localPosition = vec;
		truckTop_.transform.Find( "gimmick_03_hahen" ).gameObject.SetActive( true );
		truckTop_.transform.Find( "gimmick_03_effect" ).gameObject.SetActive( true );
	}

	public bool isAnim()
	{
		// Treats any non-zero Animator speed as still animating.
		return PatternAnm_.speed == 0 ? false : true;
	}

}

// クリーム
public class GimmickCream : PuzzleGimmick
{
	public enum ePhase
	{
		Scatter,
		Paint,
		End
	};
	ePhase Phase_;
	string Color_;
	float Timer_;

	public ePhase Phase
	{
		get	{ return Phase_;}
		set	{ Phase_ = value;}
	}

	public string color
	{
		get	{ return Color_;}
	}

	public GimmickCream( GameObject obj, int kind, int idx, string col ) : base( obj, kind, idx )
	{
		// Cream does not use the position tween.
		MoveAnm_.enabled = false;
		Sprt = obj.transform.Find( "gimmick_12_splash" ).gameObject.GetComponent<UISprite>();
		Sprt.spriteName = "gimmick_12_00_" + col;
		Sprt.depth = 40;	//NGUI 奥行き
		int pow = PuzzleSkill.GetGimmickPower(GameCommon.eGimmickKind.GIMMICK_CREAM );
		float[] scale = {6f,11f,15f,17f,20f,20f};
		// Scales the whole object by cream skill power, 0 to 5: power 0 gives 6x and power 4 or 5
		// gives 20x.
		obj.transform.localScale = Vector3.one * scale[pow];
		Phase_ = ePhase.Scatter;
		Color_ = col;
		Timer_ = 0f;
	}

	/// <summary>
	/// Becomes true after 0.1 s in total and stays true, since Timer_ is never reset.
	/// </summary>
	public bool PaintTimming()
	{
		Timer_ += Time.deltaTime;
		return Timer_ >= 0.1f;
	}

	public bool isEnd()
	{
		// Ends only when the splash alpha is exactly 0.
		return Sprt.alpha == 0f;
	}
}

// カニ
public class GimmickCrab : PuzzleGimmick
{
	public enum ePhase
	{
		Wait,
		U_DigInit,
		L_DigInit,
		R_DigInit,
		D_DigInit,
		Dig,
		DigWait,
		L_Move,
		R_Move,
		MoveWait,
		End
	};
	ePhase Phase_;
	ePhase PhaseNext_;
	int oldSide_;
	UISpriteAnimation WaitAnm_;
	UISpriteAnimation WalkAnm_;
	UISpriteAnimation EndAnm_;
	UISpriteAnimation SdigAnm_;
	UISpriteAnimation UdigAnm_;
	UISpriteAnimation DdigAnm_;
	UISpriteAnimation CurrentDigAnm_;
	int BreakIdx_;

	public ePhase Phase
	{
		get	{ return Phase_;}
		set	{ Phase_ = value;}
	}
	
	public ePhase PhaseNext
	{
		get	{ return PhaseNext_;}
		set	{ PhaseNext_ = value;}
	}
	public int OldSide
	{
		get	{ return oldSide_;}
		set	{ oldSide_ = value;}
	}
	public int BreakIdx
	{
		get	{ return BreakIdx_;}
		set	{ BreakIdx_ = value;}
	}
	public GimmickCrab( GameObject obj, int kind, int idx ) : base( obj, kind, idx )
	{
		Point_ += PuzzleSkill.GetGimmickPower(GameCommon.eGimmickKind.GIMMICK_CRAB);
		WaitAnm_ = obj.transform.Find( "gimmick_15_taiki" ).GetComponent<UISpriteAnimation>();
		WalkAnm_ = obj.transform.Find( "gimmick_15_move" ).GetComponent<UISpriteAnimation>();
		EndAnm_ = obj.transform.Find( "gimmick_15_end" ).GetComponent<UISpriteAnimation>();
		SdigAnm_ = obj.transform.Find( "gimmick_15_attack_beside" ).GetComponent<UISpriteAnimation>();
		UdigAnm_ = obj.transform.Find( "gimmick_15_attack_height" ).GetComponent<UISpriteAnimation>();
		DdigAnm_ = obj.transform.Find( "gimmick_15_attack_downward" ).GetComponent<UISpriteAnimation>();
		WaitAnm_.gameObject.SetActive( false );
		WalkAnm_.gameObject.SetActive( true );
		EndAnm_.gameObject.SetActive( false );
		SdigAnm_.gameObject.SetActive( false );
		UdigAnm_.gameObject.SetActive( false );
		DdigAnm_.gameObject.SetActive( false );
		// Attack and end animations do not loop, so their isPlaying turns false when done.
		SdigAnm_.loop = false;
		UdigAnm_.loop = false;
		DdigAnm_.loop = false;
		EndAnm_.loop = false;

		Phase_ = ePhase.Wait;
	}

	/// <summary>
	/// Phase must be one of the four DigInit phases, and left and right share the side attack. Any
	/// other phase keeps the previous animation, which is null before the first dig.
	/// </summary>
	public void DigAnimInit()
	{
		WalkAnm_.gameObject.SetActive( false );
		switch( Phase_ )
		{
		case ePhase.U_DigInit:
			CurrentDigAnm_ = UdigAnm_;
			break;
		case ePhase.D_DigInit:
			CurrentDigAnm_ = DdigAnm_;
			break;
		case ePhase.L_DigInit:
			CurrentDigAnm_ = SdigAnm_;
			break;
		case ePhase.R_DigInit:
			CurrentDigAnm_ = SdigAnm_;
			break;
		}
		CurrentDigAnm_.gameObject.SetActive( true );
		CurrentDigAnm_.ResetToBeginning();
		CurrentDigAnm_.Play();
	}

	public bool isDigAnim()
	{
		return CurrentDigAnm_.isPlaying;
	}

	/// <summary>
	/// Runs the base tween and swaps back from the attack sprite to walking.
	/// </summary>
	public override void Move()
	{
		base.Move();
		if( CurrentDigAnm_ != null )
		{
			CurrentDigAnm_.gameObject.SetActive( false );
		}
		WalkAnm_.gameObject.SetActive( true );
	}

	public void End()
	{
		if( CurrentDigAnm_ != null )
		{
			CurrentDigAnm_.gameObject.SetActive( false );
		}
		WaitAnm_.gameObject.SetActive( false );
		WalkAnm_.gameObject.SetActive( false );
		EndAnm_.gameObject.SetActive( true );
	}

	/// <summary>
	/// When the end animation stops, this destroys the root object at once and returns false. Obj
	/// must not be used after that.
	/// </summary>
	public bool isEndAnim()
	{
		if( EndAnm_.isPlaying == false )
		{
			UnityEngine.Object.DestroyImmediate( Obj_ );
			return false;
		}
		return true;
	}

}

/// <summary>
/// Plain holder of an icicle's objects, tween and target cell; it has no behaviour of its own.
/// </summary>
public class TuraraObject
{
	public GameObject RootObj_;
	public GameObject MainObj_;
	public GameObject[] Effect_;
	public TweenPosition Move_;
	public GameObject TargetObj_;
	public int TargetIdx_;
}

}

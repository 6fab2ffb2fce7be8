// Stand-in for the NGUI library: tweens. Each frame Update moves tweenFactor by Time.deltaTime /
// duration (after the delay), hands it through the easing method to OnUpdate, and at the end of a
// Once tween disables itself and runs onFinished.
using System.Collections.Generic;
using UnityEngine;

namespace AnimationOrTween
{
	public enum Direction { Reverse = -1, Forward = 1 }
}

public abstract class UITweener : MonoBehaviour
{
	public enum Method { Linear, EaseOut }
	public enum Style { Once, Loop, PingPong }

	public Method method = Method.Linear;
	public Style style = Style.Once;
	public float delay = 0f;
	public float duration = 1f;
	public int tweenGroup = 0;
	public List<EventDelegate> onFinished = new List<EventDelegate>();

	float mFactor = 0f;
	float mSign = 1f;
	bool mStarted = false;
	float mDelayLeft = 0f;

	public float tweenFactor { get { return mFactor; } set { mFactor = Mathf.Clamp01( value ); } }

	public AnimationOrTween.Direction direction
	{
		get { return mSign < 0f ? AnimationOrTween.Direction.Reverse : AnimationOrTween.Direction.Forward; }
	}

	protected virtual void Update()
	{
		float delta = Time.deltaTime;
		if( !mStarted ) { mStarted = true; mDelayLeft = delay; }
		if( mDelayLeft > 0f )
		{
			mDelayLeft -= delta;
			if( mDelayLeft > 0f ) return;
			delta = -mDelayLeft;
			mDelayLeft = 0f;
		}

		mFactor += ( duration > 0f ? delta / duration : 1000f ) * mSign;

		if( style == Style.Loop )
		{
			if( mFactor > 1f || mFactor < 0f ) mFactor -= Mathf.Floor( mFactor );
		}
		else if( style == Style.PingPong )
		{
			if( mFactor > 1f ) { mFactor = 1f - ( mFactor - Mathf.Floor( mFactor ) ); mSign = -mSign; }
			else if( mFactor < 0f ) { mFactor = -mFactor; mFactor -= Mathf.Floor( mFactor ); mSign = -mSign; }
		}

		if( style == Style.Once && ( duration == 0f || mFactor > 1f || mFactor < 0f ) )
		{
			mFactor = Mathf.Clamp01( mFactor );
			Sample( mFactor, true );
			enabled = false;
			EventDelegate.Execute( onFinished );
		}
		else Sample( mFactor, false );
	}

	public void Sample( float factor, bool isFinished )
	{
		float val = Mathf.Clamp01( factor );
		if( method == Method.EaseOut ) val = Mathf.Sin( val * Mathf.PI * 0.5f );
		OnUpdate( val, isFinished );
	}

	protected abstract void OnUpdate( float factor, bool isFinished );

	public void PlayForward() { Play( true ); }
	public void PlayReverse() { Play( false ); }

	void Play( bool forward )
	{
		mSign = forward ? 1f : -1f;
		enabled = true;
	}

	// Back to the start of the current direction, with the delay to wait again.
	public void ResetToBeginning()
	{
		mStarted = false;
		mFactor = mSign < 0f ? 1f : 0f;
		Sample( mFactor, false );
	}

	public void SetOnFinished( EventDelegate.Callback del ) { EventDelegate.Set( onFinished, del ); }
	public void AddOnFinished( EventDelegate.Callback del ) { EventDelegate.Add( onFinished, del ); }

	// Gets (or adds) the tween on the object and starts it forward from the beginning.
	public static T Begin<T>( GameObject go, float duration ) where T : UITweener
	{
		T comp = go.GetComponent<T>();
		if( comp == null ) comp = go.AddComponent<T>();
		comp.mStarted = false;
		comp.mFactor = 0f;
		comp.mSign = 1f;
		comp.duration = duration;
		comp.style = Style.Once;
		comp.enabled = true;
		return comp;
	}
}

public class TweenPosition : UITweener
{
	public Vector3 from;
	public Vector3 to;

	protected override void OnUpdate( float factor, bool isFinished )
	{
		transform.localPosition = from * ( 1f - factor ) + to * factor;
	}

	// Makes the current position the start.
	public void SetStartToCurrentValue() { from = transform.localPosition; }

	public static TweenPosition Begin( GameObject go, float duration, Vector3 pos )
	{
		TweenPosition comp = Begin<TweenPosition>( go, duration );
		comp.from = go.transform.localPosition;
		comp.to = pos;
		if( duration <= 0f )
		{
			comp.Sample( 1f, true );
			comp.enabled = false;
		}
		return comp;
	}
}

public class TweenScale : UITweener
{
	public Vector3 from = Vector3.one;
	public Vector3 to = Vector3.one;

	protected override void OnUpdate( float factor, bool isFinished )
	{
		transform.localScale = from * ( 1f - factor ) + to * factor;
	}
}

public class TweenRotation : UITweener
{
	// Euler angles in degrees; the angles themselves are blended, so 0 to 360 makes a full turn.
	public Vector3 from;
	public Vector3 to;

	protected override void OnUpdate( float factor, bool isFinished )
	{
		transform.localRotation = Quaternion.Euler( from * ( 1f - factor ) + to * factor );
	}
}

// Fades the widget, or else the panel, on the same object.
public class TweenAlpha : UITweener
{
	public float from = 1f;
	public float to = 1f;

	protected override void OnUpdate( float factor, bool isFinished )
	{
		float a = Mathf.Lerp( from, to, factor );
		UIWidget w = GetComponent<UIWidget>();
		if( w != null ) { w.alpha = a; return; }
		UIPanel p = GetComponent<UIPanel>();
		if( p != null ) p.alpha = a;
	}
}

public class TweenColor : UITweener
{
	public Color from = Color.white;
	public Color to = Color.white;

	protected override void OnUpdate( float factor, bool isFinished )
	{
		UIWidget w = GetComponent<UIWidget>();
		if( w != null ) w.color = Color.Lerp( from, to, factor );
	}
}

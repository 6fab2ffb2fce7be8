// Stand-in for the NGUI library: the controls. A click reaches a control through the "OnClick"
// message (GameObject.SendMessage("OnClick"), as NGUI's input sends it); UIButton.OnClickFromOutside
// (the game's back key) does the same.
using System.Collections.Generic;
using UnityEngine;

public class UIWidgetContainer : MonoBehaviour { }

public class UIButton : UIWidgetContainer
{
	// The button whose onClick listeners are running.
	public static UIButton current;

	public List<EventDelegate> onClick = new List<EventDelegate>();
	public GameObject tweenTarget;
	public Color disabledColor = Color.grey;
	[SerializeField] bool mIsEnabled = true;
	[SerializeField] string mNormalSprite;

	public bool isEnabled { get { return enabled && mIsEnabled; } set { mIsEnabled = value; } }

	// The sprite that the button shows; setting it changes the sprite of the tween target.
	public string normalSprite
	{
		get { return mNormalSprite; }
		set
		{
			mNormalSprite = value;
			UISprite sprite = tweenTarget != null ? tweenTarget.GetComponent<UISprite>() : null;
			if( sprite != null ) sprite.spriteName = value;
		}
	}

	void Awake()
	{
		if( tweenTarget == null ) tweenTarget = gameObject;
	}

	// A click that comes from elsewhere than a touch on the button.
	public void OnClickFromOutside() { OnClick(); }

	void OnClick()
	{
		if( !isEnabled ) return;
		UIButton prev = current;
		current = this;
		EventDelegate.Execute( onClick );
		current = prev;
	}
}

public class UIToggle : UIWidgetContainer
{
	static readonly List<UIToggle> sList = new List<UIToggle>();

	// Toggles of the same group other than 0 turn each other off.
	public int group = 0;
	[SerializeField] bool mValue = false;

	public bool value
	{
		get { return mValue; }
		set
		{
			mValue = value;
			if( !value || group == 0 ) return;
			foreach( UIToggle t in sList ) if( t != this && t.group == group ) t.mValue = false;
		}
	}

	void Awake() { sList.Add( this ); }
	void OnDestroy() { sList.Remove( this ); }

	// A toggle in a group stays on when clicked again.
	void OnClick()
	{
		if( !enabled ) return;
		value = group != 0 || !mValue;
	}
}

public class UISlider : UIWidgetContainer
{
	public delegate void OnDragFinished();

	public OnDragFinished onDragFinished;
	[SerializeField] float mValue = 1f;

	public float value { get { return mValue; } set { mValue = Mathf.Clamp01( value ); } }

	// Releasing the thumb ends the drag.
	void OnPress( bool pressed )
	{
		if( !pressed && onDragFinished != null ) onDragFinished();
	}
}

public class UIScrollBar : UIWidgetContainer
{
	[SerializeField] float mValue = 0f;
	// The scroll view that follows this bar.
	internal UIScrollView mView;

	public float value
	{
		get { return mValue; }
		set
		{
			float v = Mathf.Clamp01( value );
			if( v == mValue ) return;
			mValue = v;
			if( mView != null ) mView.OnScrollBar( this );
		}
	}

	internal void SetQuiet( float v ) { mValue = Mathf.Clamp01( v ); }
}

public class UIInput : UIWidgetContainer
{
	public enum Validation { None, Integer }
	public enum KeyboardType { Default, NumberPad }

	public UILabel label;
	public List<EventDelegate> onChange = new List<EventDelegate>();
	public List<EventDelegate> onSubmit = new List<EventDelegate>();
	public int characterLimit = 0;
	public string savedAs = "";
	public Validation validation = Validation.None;
	public KeyboardType keyboardType = KeyboardType.Default;
	[SerializeField] string mValue = "";
	[SerializeField] string mDefaultText = "";

	// The text shown while the input is empty.
	public string defaultText
	{
		get { return mDefaultText; }
		set { mDefaultText = value; UpdateLabel(); }
	}

	// Typed text: the validation drops what it does not accept and characterLimit cuts the rest.
	public string value
	{
		get { return mValue; }
		set
		{
			string v = value ?? "";
			if( validation == Validation.Integer )
			{
				var sb = new System.Text.StringBuilder();
				foreach( char c in v ) if( ( c >= '0' && c <= '9' ) || ( c == '-' && sb.Length == 0 ) ) sb.Append( c );
				v = sb.ToString();
			}
			if( characterLimit > 0 && v.Length > characterLimit ) v = v.Substring( 0, characterLimit );
			if( v == mValue ) { UpdateLabel(); return; }
			mValue = v;
			UpdateLabel();
			EventDelegate.Execute( onChange );
		}
	}

	void UpdateLabel()
	{
		if( label != null ) label.text = string.IsNullOrEmpty( mValue ) ? mDefaultText : mValue;
	}

	// Ends the typing: the onSubmit listeners run.
	public void Submit()
	{
		EventDelegate.Execute( onSubmit );
	}
}

public class UIDragScrollView : MonoBehaviour { }

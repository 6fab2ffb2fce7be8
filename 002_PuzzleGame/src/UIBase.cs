/*
 * Helpers for setting NGUI labels, sprites, buttons and GameObjects that accept missing widgets.
 * Each keyed overload looks the widget up by name or parent/name through the inherited component
 * cache. Each static overload does nothing when given null, so a missing key is silently ignored.
 */
using UnityEngine;


/// <summary>
/// NGUIのUIクラスの規定クラス
/// </summary>
public class UIBase : BehaviourBase
{
	/// <summary>
	/// ゲームオブジェクトのアクティブ状態を設定
	/// </summary>
	public static void SetActive( GameObject go, bool flag )
	{
		if( go != null )
		{
			go.SetActive( flag );
		}
	}

	/// <summary>
	/// ボタンにクリックのイベントリスナーを設定
	/// </summary>
	protected void SetButtonListener( string key, EventDelegate.Callback action )
	{
		// The UIButton cache is built on first use, so buttons created under this object later are
		// not found until that cache is rebuilt.
		SetButtonListener( Get<UIButton>( key ), action );
	}
	
	public static void SetButtonListener( UIButton button, EventDelegate.Callback action )
	{
		if( button == null )
		{
			return;
		}

		// EventDelegate.Set replaces any click handlers already on the button rather than adding
		// another.
		EventDelegate.Set( button.onClick, action );
	}

	/// <summary>
	/// テキストの文字をセット
	/// </summary>
	protected void SetText( string key, string str )
	{
		SetText( Get<UILabel>( key ), str );
	}
	
	public static void SetText( UILabel label, string str )
	{
		if( label == null )
		{
			return;
		}

		label.text = str;
	}
	
	/// <summary>
	/// テキストの文字を表示するかどうかを設定
	/// </summary>
	protected void SetTextEnable( string key, bool flag )
	{
		SetTextEnable( Get<UILabel>( key ), flag );
	}
	
	public static void SetTextEnable( UILabel label, bool flag )
	{
		if( label == null )
		{
			return;
		}

		// Hides or shows only the label component; its GameObject stays active.
		label.enabled = flag;
	}
	
	/// <summary>
	/// テキストの色をセット
	/// </summary>
	protected void SetTextColor( string key, Color col )
	{
		SetTextColor( Get<UILabel>( key ), col );
	}
	
	public static void SetTextColor( UILabel label, Color col )
	{
		if( label == null )
		{
			return;
		}

		label.color = col;
	}
	
	/// <summary>
	/// スプライトの色をセット
	/// </summary>
	protected void SetSpriteColor( string key, Color col )
	{
		SetSpriteColor( Get<UISprite>( key ), col );
	}
	
	public static void SetSpriteColor( UISprite sprite, Color col )
	{
		if( sprite == null )
		{
			return;
		}

		sprite.color = col;
	}
	
	/// <summary>
	/// スプライトの名前をセット
	/// </summary>
	protected void SetSpriteName( string key, string name )
	{
		SetSpriteName( Get<UISprite>( key ), name );
	}
	
	public static void SetSpriteName( UISprite sprite, string name )
	{
		if( sprite == null )
		{
			return;
		}

		sprite.spriteName = name;
	}
}

/*
 * Drives the goal-attack HUD pieces that a screen updates each frame. These are a period line
 * whose flag swings and then sparkles, signboards cloned from a template that slide in, wait and
 * drop away, rising score counters grouped into runs, and a pulsing red warning overlay. Each
 * class wraps NGUI objects found by child name. Each exposes per-frame methods (LineFade,
 * isOutPlay, ScoreUp, update) that advance their own timers with Time.deltaTime, so callers must
 * invoke them once per frame. State is held per instance; the one internal link is PeriodLine's
 * flag tween calling back into its effect when it finishes.
 */
using UnityEngine;
using System;
using System.Linq;
using System.Collections.Generic;

namespace PuzzleGame
{
/// <summary>
/// Wraps one goal line: a line sprite, a flag in a box, and a flag effect, all found under the root
/// object passed to the constructor. FlagOn starts the flag swing; when that tween finishes, its
/// onFinished callback runs EffectOn.
/// </summary>
public class PeriodLine
{
	GameObject	RootObject_;
	GameObject	FlagObject_;
	GameObject	EffectObject_;

	UISprite		LineSprite_;
	TweenRotation	FlagAnim_;
	UISpriteAnimation EffectSpriteAnim_;
	UISpriteAnimation LineSpriteAnim_;
	TweenAlpha	EffectAnim_;
	
	bool		isOver_;		// 紐がフラッグを超えたかどうか
	int			Length_;
	
	// コンストラクタ
	//-------------------------------------
	public PeriodLine( GameObject obj, int length )
	{
		RootObject_ = obj;
		// Child names must match the prefab: transform.Find returns null for a missing child, and
		// the .gameObject access then throws.
		GameObject	LineObj = obj.transform.Find("stage_line_set").gameObject;
		GameObject	FlagBox = obj.transform.Find("stage_line_flagbox").gameObject;
		GameObject	FlagObj = FlagBox.transform.Find("stage_line_flag").gameObject;
		GameObject	Effect  = FlagObj.transform.Find("stage_line_flag_effect_set").gameObject;

		FlagObject_ = FlagObj;
		EffectObject_= Effect;
		
		// アニメーションパラメータ、初期化
		FlagAnim_	= FlagObject_.GetComponent<TweenRotation>();
		EffectSpriteAnim_ = Effect.GetComponent<UISpriteAnimation>();
		EffectAnim_	= Effect.GetComponent<TweenAlpha>();
		
		// Tweens start reset and disabled, so nothing plays until FlagOn and EffectOn enable them.
		FlagAnim_.ResetToBeginning();
		FlagAnim_.enabled = false;
		EffectAnim_.ResetToBeginning();
		EffectAnim_.enabled = false;
		
		EffectSpriteAnim_.ResetToBeginning();
		EffectSpriteAnim_.Pause();
		
		// NGUI draws higher depth on top, so the line (29) covers the flag box (28), which covers
		// the flag (27), which covers the effect (26).
		LineObj.GetComponent<UISprite>().depth = 29;
		FlagObj.GetComponent<UISprite>().depth = 27;
		FlagBox.GetComponent<UISprite>().depth = 28;
		Effect.GetComponent<UISprite>().depth = 26;
		
		EffectObject_.SetActive( false );
		
		// Registered once here; each time the flag rotation finishes, EffectOn shows and replays
		// the effect.
		EventDelegate.Add(FlagAnim_.onFinished, EffectOn );
		
		LineSpriteAnim_ = LineObj.GetComponent<UISpriteAnimation>();
		// The line animation stays off and the sprite shows its first frame until FlagOn enables
		// it.
		LineSpriteAnim_.enabled = false;
		LineObj.GetComponent<UISprite>().spriteName = "pz_stageline_00";
		LineSprite_ = LineObj.GetComponent<UISprite>();
		
		isOver_ = false;
		Length_ = length;
	}
	
	public bool isOver
	{
		get{ return isOver_; }
	}
	
	//-------------------------------------
	// フラグをON
	//-------------------------------------
	public void FlagOn()
	{
		// Restarts the flag swing from its first frame even if it ran before, and marks the line
		// as passed; isOver then stays true for this instance.
		LineSpriteAnim_.enabled = true;
		FlagAnim_.enabled = true;
		FlagAnim_.ResetToBeginning();
		FlagAnim_.PlayForward();
		
		isOver_ = true;
	}
	
	//-------------------------------------
	// ラインの位置を返す
	//-------------------------------------
	public float GetPeriodLine()
	{
		// The position is the root's local y in its parent's space, not a world coordinate.
		return RootObject_.transform.localPosition.y;
	}
	
	//-------------------------------------
	// フラグのエフェクトを出す
	//-------------------------------------
	private void	EffectOn()
	{
		// Reached only through the flag tween's onFinished delegate registered in the constructor.
		EffectObject_.SetActive( true );
		EffectAnim_.enabled = true;
		EffectAnim_.ResetToBeginning();
		EffectAnim_.PlayForward();
		EffectSpriteAnim_.ResetToBeginning();
		EffectSpriteAnim_.Play();
	}

	//-------------------------------------
	// lineフェードアウト
	//-------------------------------------
	public void LineFade()
	{
		// Waits until the line's sprite animation (started by FlagOn) has stopped, then fades 2.0
		// alpha per second. From 1.0 the line is gone after 0.5 s of calls, e.g. 30 frames at 60
		// fps. It must be called every frame to progress.
		if( !LineSpriteAnim_.isPlaying )
		{
			float alpha = LineSprite_.alpha;
			alpha -= 2.0f * Time.deltaTime;
			// The clamp keeps alpha at 0 once reached, so extra calls change nothing.
			if( alpha < 0.0f ) alpha = 0.0f;
			LineSprite_.alpha = alpha;
		}
	}

	public int GetLength()
	{
		return Length_;
	}
}

/// <summary>
/// Signboard cloned from a template. The caller drives it through Play, isTweenPlay, isOutPlay and
/// SetEnd, using Timming (the idx passed in) to decide when to show it.
/// </summary>
public class PeriodSignboad
{
	GameObject		Object_;

	TweenPosition	TweenPos_;
	TweenRotation	TweenRot_;
	int				Timming_;
	bool			isPlay_;
	bool			isEnd_;
	float			DispTime_;
	
	// コンストラクタ
	//-------------------------------------
	public PeriodSignboad( GameObject org, int idx, eType type )
	{
		// The clone takes the template's parent and local transform, so it appears where the
		// template sits.
		GameObject obj = UnityEngine.Object.Instantiate( org ) as GameObject;
		obj.transform.parent		= org.transform.parent;
		obj.transform.localPosition	= org.transform.localPosition;
		obj.transform.localScale	= org.transform.localScale;
		obj.transform.localRotation	= org.transform.localRotation;
		obj.name = "Singboard"+ idx.ToString() + type.ToString();
		Object_ = obj;
		
		GameObject	Singboard = obj.transform.Find("pz_stageline_signboard_set").gameObject;
		TweenPos_ = Singboard.GetComponent<TweenPosition>();
		TweenRot_ = Singboard.GetComponent<TweenRotation>();
		// idx serves both as part of the clone's name and as the Timming value.
		Timming_	= idx;
		// LittleMore shows label set 1; any other type shows set 2.
		if( type == eType.LittleMore )
		{
			Singboard.transform.Find("signboard_Label_set1").gameObject.SetActive( true );
			Singboard.transform.Find("signboard_Label_set2").gameObject.SetActive( false );
		}
		else
		{
			Singboard.transform.Find("signboard_Label_set1").gameObject.SetActive( false );
			Singboard.transform.Find("signboard_Label_set2").gameObject.SetActive( true );
		}
		// Seconds the board stays still, counted down by isOutPlay, before it starts to drop.
		DispTime_ = 2.0f;
	}
	
	public enum eType
	{
		LittleMore		= 0,		// あと少し
		JustBefore		= 1,		// もうすぐ
	};
	
	public int Timming
	{
		get{ return Timming_; }
	}

	public bool isPlay
	{
		get{ return isPlay_; }
	}
	
	public bool isEnd
	{
		get{ return isEnd_; }
	}
	
	//-------------------------------------
	// 看板を動かす
	//-------------------------------------
	public void Play()
	{
		Object_.SetActive( true );			// 看板を出す
		// Both tweens restart from the beginning on each call, so replaying rewinds the entry
		// motion.
		TweenPos_.ResetToBeginning();
		TweenPos_.PlayForward();
		TweenRot_.ResetToBeginning();
		TweenRot_.PlayForward();
		isPlay_ = true;
	}
	
	//-------------------------------------
	// 看板が動いているか確認する
	//-------------------------------------
	public bool isTweenPlay()
	{
		// True while either tween component is enabled; this relies on the tweens turning
		// themselves off when done, or on FourceOut.
		return ( TweenPos_.enabled ||
				   TweenRot_.enabled == true );
	}
	
	//-------------------------------------
	// 看板を動かして消す
	//-------------------------------------
	public bool isOutPlay()
	{
		// Returns true while the board is still on screen. After DispTime_ goes negative, the
		// board drops 15 units per call, a per-frame rather than per-second speed. From y = 0 it
		// passes -700 on the 47th such call (y = -705), is destroyed, and false is returned; this
		// instance must not be used after that.
		DispTime_ -= Time.deltaTime;
		if( DispTime_ < 0.0f )
		{
			Vector3	vec = Object_.transform.localPosition;
			vec.y -= 15.0f;
			Object_.transform.localPosition = vec;
			if( vec.y < -700.0f )
			{
				UnityEngine.Object.DestroyImmediate( Object_ );
				return false;
			}
		}
		return true;
	}
	
	//-------------------------------------
	// 看板を今すぐ動かす
	//-------------------------------------
	public void FourceOut()
	{
		// Stops the entry tweens where they are and zeroes the wait, so the next isOutPlay call
		// with a nonzero deltaTime starts the drop at once.
		TweenPos_.enabled = false;
		TweenRot_.enabled = false;
		DispTime_ = 0.0f;
	}
	
	//-------------------------------------
	// 看板プレイ終了
	//-------------------------------------
	public void SetEnd()
	{
		// Only sets flags; the board object is neither hidden nor destroyed here.
		isPlay_ = false;
		isEnd_ = true;
	}
}

/// <summary>
/// Animated score numbers. Labels are grouped into data entries; each group counts up toward its
/// UpScore_, bobs, then fades and is removed by ScoreUp.
/// </summary>
public class BlockScoreInfo
{
	/// <summary>
	/// One group of labels sharing a count; its four lists stay index-aligned, one entry per label.
	/// </summary>
	class data
	{
		public System.Collections.Generic.List<GameObject>	Object_;
		public System.Collections.Generic.List<Vector3>		PosOffset_;
		public System.Collections.Generic.List<UILabel>		Label_;
		public System.Collections.Generic.List<TweenAlpha>	AlphaAnm_;
		public float						Score_;
		public float						UpScore_;
		public bool							End_;
		
		public data()
		{
			Object_ = new System.Collections.Generic.List<GameObject>();
			PosOffset_ = new System.Collections.Generic.List<Vector3>();
			Label_ = new System.Collections.Generic.List<UILabel>();
			AlphaAnm_ = new System.Collections.Generic.List<TweenAlpha>();
			Score_ = 0;
			UpScore_ = 0;
			End_ = false;
		}
	}

	System.Collections.Generic.List<data>	Data_;
	int								Col_;
	float							MoveValue_;
	/// <summary>
	/// When set, ScoreUp also pulses the labels' scale along with their bounce.
	/// </summary>
	bool							MotifSp_;
	
	/// <summary>
	/// Eight label colours picked by the color index; indices of 20 or more use the last entry
	/// (white).
	/// </summary>
	Color[]	coltbl = new Color[]
	{
		Color.red,							// カラー赤
		new Color(255.0f/256.0f,153.0f/256.0f,0),			// カラーオレンジ
		Color.yellow,						// カラー黄
		Color.green,						// カラー緑
		new Color(0,255.0f/256.0f,255.0f/256.0f),			// カラー空色
		Color.blue,							// カラー青
		new Color(250.0f/256.0f,0,254.0f/256.0f),			// カラー紫
		Color.white,						// カラー白
	};
	
	// コンストラクタ
	//---------------------
	public BlockScoreInfo( GameObject obj, int color, float score, bool skill = false )
	{
		Data_ = new System.Collections.Generic.List<data>();
		MotifSp_ = skill;
		obj.SetActive( true );
		obj.transform.Find("effect").gameObject.SetActive( skill );
		Col_ = color;
		
		// The first group holds the constructor's label; its count starts at 0 and its target is
		// score.
		Data_.Add( new data() );
		Data_[ 0 ].UpScore_ = score;
		Data_[ 0 ].Object_.Add( obj );
		Data_[ 0 ].PosOffset_.Add( obj.transform.localPosition );
		
		// カラー設定
		if( color >= 20 )
		{
			color = coltbl.Length - 1;
		}
		
		Data_[ 0 ].Label_.Add( obj.GetComponent<UILabel>() );
		Data_[ 0 ].Label_[ 0 ].text = "0";
		Data_[ 0 ].Label_[ 0 ].alignment = NGUIText.Alignment.Right;
		Data_[ 0 ].Label_[ 0 ].color = coltbl[ color ];
		Data_[ 0 ].Label_[ 0 ].effectColor = Color.black;
		Data_[ 0 ].Label_[ 0 ].depth = 50;
		Data_[ 0 ].Label_[ 0 ].alignment = NGUIText.Alignment.Center;
		
		TweenAlpha	a = Data_[ 0 ].Object_[ 0 ].GetComponent<TweenAlpha>();
		
		if( a == null )
		{
			// A TweenAlpha is added when the label lacks one, and it is kept disabled until
			// Fadeout.
			a = Data_[ 0 ].Object_[ 0 ].AddComponent<TweenAlpha>();
		}
		Data_[ 0 ].AlphaAnm_.Add( a );
		Data_[ 0 ].AlphaAnm_[ 0 ].enabled = false;
		MoveValue_ = 0;
	}
	
	// 数字を追加させる
	//---------------------
	public void Add( GameObject obj, float score, bool skill = false )
	{
		int			color = Col_;
		
		obj.SetActive( true );
		obj.transform.Find("effect").gameObject.SetActive( skill );
		
		// A score not above the last group's target, or an ended last group, starts a new group;
		// otherwise the label joins the last group and raises its target. E.g. 300 then 500 share
		// one group, while 500 then 200 make two.
		int		num = Data_.Count - 1;
		if( score <= Data_[ num ].UpScore_ ||
			Data_[ num ].End_ )
		{
			Data_.Add( new data() );
			num = Data_.Count - 1;
		}
		
		Data_[ num ].UpScore_ = score;
		Data_[ num ].Object_.Add( obj );
		Data_[ num ].PosOffset_.Add( obj.transform.localPosition );
		
		// カラー設定
		if( color >= 20 )
		{
			color = coltbl.Length - 1;
		}
		
		Data_[ num ].Label_.Add( obj.GetComponent<UILabel>() );
		// The new label copies the group's first label text, so it joins showing the current
		// count; in a new group that is its own text.
		Data_[ num ].Label_[ Data_[ num ].Label_.Count - 1 ].text = Data_[ num ].Label_[ 0 ].text;
		Data_[ num ].Label_[ Data_[ num ].Label_.Count - 1 ].alignment = NGUIText.Alignment.Right;
		Data_[ num ].Label_[ Data_[ num ].Label_.Count - 1 ].color = coltbl[ color ];
		Data_[ num ].Label_[ Data_[ num ].Label_.Count - 1 ].effectColor = Color.black;
		Data_[ num ].Label_[ Data_[ num ].Label_.Count - 1 ].depth = 50;
		Data_[ num ].Label_[ Data_[ num ].Label_.Count - 1 ].alignment = NGUIText.Alignment.Center;
		
		// Label_.Count - 1 indexes the just-added entry in every list, because all four grow
		// together.
		TweenAlpha	a = Data_[ num ].Object_[ Data_[ num ].Label_.Count - 1 ].GetComponent<TweenAlpha>();
		
		if( a == null )
		{
			a = Data_[ num ].Object_[ Data_[ num ].Label_.Count - 1 ].AddComponent<TweenAlpha>();
		}
		Data_[ num ].AlphaAnm_.Add( a );
		Data_[ num ].AlphaAnm_[ Data_[ num ].Label_.Count -1 ].enabled = false;
	}
	
	// スコア発表
	//--------------------
	public float	ScoreUp()
	{
		// Returns -1 once every group has been removed, otherwise 0.
		float	ret = 0;
		
		// The bounce phase advances 5 radians per second; |sin| then gives a 0..1 height that
		// repeats every π/5 ≈ 0.63 s.
		MoveValue_ += Time.deltaTime * 5.0f;
		
		// Iterates from the end, so removing group i does not shift the groups still to visit.
		for( int i=(Data_.Count-1); i>=0; i-- )
		{
			if( !Data_[ i ].End_ )
			{
			
				// Each call adds a fraction of the remaining gap plus 1, so the count eases in and
				// still reaches the target. E.g. with target 1200 (coef 0.2) the count goes 0 →
				// 241 → 433 → …, clamped at 1200.
				float	rest = Data_[ i ].UpScore_ - Data_[ i ].Score_;
				float	coef = 1.0f;		// 補正
				
				if( Data_[ i ].UpScore_ >= 100000 )
				{
					coef = 0.4f;
				}
				else if( Data_[ i ].UpScore_ >= 10000 )
				{
					coef = 0.3f;
				}
				else if( Data_[ i ].UpScore_ >= 1000 )
				{
					coef = 0.2f;
				}
				else if( Data_[ i ].UpScore_ >= 500 )
				{
					coef = 0.1f;
				}
				else
				{
					coef = 0.1f;
				}
				
				int		roll = (int)(rest * coef) + 1;
				Data_[ i ].Score_ += roll;
				
				if( Data_[ i ].Score_ > Data_[ i ].UpScore_ )
				{
					Data_[ i ].Score_ = Data_[ i ].UpScore_;
				}
				
				float	yvalue = Mathf.Abs( Mathf.Sin( MoveValue_ ) );
				// A finished count waits until the bounce is near the bottom (|sin| ≤ 0.2), so it
				// snaps to rest before fading.
				if( Data_[ i ].Score_ >= Data_[ i ].UpScore_ &&
					yvalue <= 0.20f )
				{
					yvalue = 0.0f;
					Data_[ i ].Score_ = Data_[ i ].UpScore_;		// ずれない様に調整
					
					Fadeout( i );
				}
				
				for( int j=0; j < Data_[ i ].Object_.Count; j++ )
				{
					Data_[ i ].Label_[ j ].text = Data_[ i ].Score_.ToString();
					
					Vector3		vec = Data_[ i ].PosOffset_[ j ];
					// Labels rise up to 60 units above the position they had when added.
					vec.y += yvalue * 60f;
					Data_[ i ].Object_[ j ].transform.localPosition = vec;
					if( MotifSp_ )
					{
						// Scale goes from 1 to 1.5 in x and y with the bounce, while z stays 1.
						vec = Vector3.one;
						vec.x += yvalue / 2.0f;
						vec.y += yvalue / 2.0f;
						Data_[ i ].Object_[ j ].transform.localScale = vec;
					}
					
					
				}
			}

			// カットイン演出のため終了はいってもActiveをOFFしていなかったものをOFFに
			if( Data_[ i ].UpScore_ == Data_[ i ].Score_ &&
				Data_[ i ].End_ &&
				!Data_[ i ].AlphaAnm_[ 0 ].enabled )
			{
				// A group is dropped only after its count reached the target, Fadeout marked it
				// ended, and its first label's alpha tween is no longer enabled. Its objects are
				// deactivated, not destroyed.
				for( int j=0; j < Data_[ i ].Object_.Count; j++ )
				{
					Data_[ i ].Object_[ j ].SetActive( false );
				}
				Data_.Remove( Data_[ i ] );
			}
		}
		
		if( Data_.Count == 0 )
		{
			return (-1);
		}
		return ret;
	}
	
	private void	Fadeout( int idx )
	{
		// Fades every label in the group from 1 to 0 over 0.3 s and marks the group ended, so
		// later Add calls start a new group.
		for( int j=0; j < Data_[ idx ].AlphaAnm_.Count; j++ )
		{
			Data_[ idx ].AlphaAnm_[ j ].enabled = true;
			Data_[ idx ].AlphaAnm_[ j ].from = 1;
			Data_[ idx ].AlphaAnm_[ j ].to = 0;
			Data_[ idx ].AlphaAnm_[ j ].duration = 0.3f;
			Data_[ idx ].AlphaAnm_[ j ].ResetToBeginning();
			Data_[ idx ].AlphaAnm_[ j ].PlayForward();
			Data_[ idx ].End_ = true;
		}
	}
}

/// <summary>
/// Full-screen red overlay whose alpha pulses between 0 and 0.3 while update is called each frame.
/// </summary>
public class WarningFilter
{
	private GameObject				WarningObj_;
	private UITexture				WarningTex_;
	
	// NGUI版
	public WarningFilter(GameObject parent)
	{
		// 赤フィルター
		Texture2D tex = new Texture2D(8,8, TextureFormat.RGBA32, false);
		Color col = new Color(1.0f, 0.0f, 0.0f, 1.0f);
		for(int y=0;y < tex.height;++y)
		{
			for(int x=0;x < tex.width;++x)
			{
				tex.SetPixel(x, y, col);
			}
		}
		
		// Apply uploads the SetPixel changes to the GPU; without it the texture keeps its initial
		// contents.
		tex.Apply();

		WarningObj_ = new GameObject("warning_obj");
		WarningObj_.transform.parent	= parent.transform;
		// Scale and size are copied from SystemRoot.FadeScript's overlay, so the filter covers the
		// same area.
		WarningObj_.transform.localScale		= SystemRoot.FadeScript.fadeObje.transform.localScale;
		WarningObj_.transform.localPosition	= Vector3.zero;
		WarningObj_.layer = parent.layer;
		WarningTex_ = WarningObj_.AddComponent<UITexture>();
		WarningTex_.mainTexture = tex;
		WarningTex_.SetDimensions( SystemRoot.FadeScript.texture.width, SystemRoot.FadeScript.texture.height );
		WarningTex_.alpha = 0.0f;
		// Depth 55 draws the overlay above the score labels at depth 50.
		WarningTex_.depth = 55;
		
		// Overrides the field's false initializer, so the first update fades in.
		add_ = true;
	}
	
	bool add_ = false;
	// 透明度変化
	public void update()
	{
		if(add_)
		{
			// Alpha rises 0.5 per second to a 0.3 cap (0.6 s), then falls back to 0 at the same
			// rate, a 1.2 s cycle.
			WarningTex_.alpha += Time.deltaTime * 0.5f;
			if(WarningTex_.alpha >= 0.3f)
			{
				WarningTex_.alpha = 0.3f;
				add_ = false;
			}
		}
		else
		{
			WarningTex_.alpha -= Time.deltaTime * 0.5f;
			if(WarningTex_.alpha <= 0.0f)
			{
				WarningTex_.alpha = 0.0f;
				add_ = true;
			}
		}
		
		// Reactivates the object after Off as soon as a frame leaves alpha above 0.
		if(WarningTex_.alpha > 0.0f && WarningObj_.activeSelf == false)
			WarningObj_.SetActive(true);
		
	}
	
	public void Off()
	{
		// Hides the overlay only until the next update call brings alpha above 0.
		if(WarningObj_.activeSelf)
			WarningObj_.SetActive(false);
		
	}
}
}

/*
 * A bell block that changes its sprite and plays a shake or break animation on each hit. After
 * Destroy is called, it destroys its own object once the break animation completes.
 */
namespace PuzzleGame
{
	using UnityEngine;
	
public class JingleBellBlock : UIBase
{
	public int Index { get; private set; }

	// Judging destroy.
	bool bDestroyReservation;

	void Awake()
	{
		bDestroyReservation = false;
	}

	void Update()
	{
		if( bDestroyReservation ){
			Animator anim = Get<Animator>( "gimmick_26_bell_set" );
			if( anim != null ){
				var state = anim.GetCurrentAnimatorStateInfo(0);

				Debug.Log( "state.normalizedTime=" + state.normalizedTime );
				if( state.normalizedTime >= 1.0f ){
					// This Destroy(gameObject) call is UnityEngine.Object.Destroy; the
					// parameterless Destroy below only sets the flag.
					Destroy( gameObject );
				}
			}
		}
	}

	public void Init( int idx )
	{
		Index = idx;
	}

	public void Hit( int digCount )
	{
		string[] spriteNameTable =
		{
			"gimmick_26_01_00",
			"gimmick_26_01_01",
			"gimmick_26_01_02",
		};

		// digCount is treated as hits remaining: 3 shows the first sprite and 1 the third, while 0
		// keeps the current sprite.
		int index = 3 - digCount;
		if( index >= 0 && index < spriteNameTable.Length ){
			SetSpriteName( "gimmick_26_bell", spriteNameTable[index] );
		}

		Animator anim = Get<Animator>( "gimmick_26_bell_set" );
		if( anim != null ){
			// Shakes while hits remain and plays the break animation at zero.
			anim.Play((digCount>0) ? "gimmick_26_bell_shake" : "gimmick_26_bell_break", 0, 0);
			anim.enabled = true;
		}

		if( digCount == 2 ){
			SystemRoot.SoundManagerScript.SePlay(SoundManager.eSe.JINGLEBELL1, 1.0f);
		}
		else if( digCount == 1 ){
			SystemRoot.SoundManagerScript.SePlay(SoundManager.eSe.JINGLEBELL2, 1.0f);
		}
		else if( digCount == 0 ){
			SystemRoot.SoundManagerScript.SePlay(SoundManager.eSe.JINGLEBELL3, 1.0f);
		}
	}

	/// <summary>
	/// 自身を削除します.
	/// </summary>
	public void Destroy()
	{
		// Destruction is deferred to Update so the break animation can finish first.
		bDestroyReservation = true;
	}
}
}

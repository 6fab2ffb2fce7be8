/*
 * Manages the pegasus gimmick, in which a number of pegasi set by Point fly one by one to board
 * cells. Each pegasus breaks its target when its explosion starts. The caller polls IsSpawn to
 * learn when the next pegasus may leave, then calls AddPegasus with a start position and a target
 * index. TargetIndexes records every request, which both paces spawning and caps the total.
 * Execute steps each Pegasus, puts the index of each one that just exploded into RemoveBlocks and
 * destroys finished ones; IsEnd is true once all requests are made and none remain.
 */
namespace PuzzleGame
{
	using System.Collections.Generic;
	using UnityEngine;

	/// <summary>
	/// 天馬ジャマの管理クラス.
	/// </summary>
	public class GimmickPegasus : PuzzleGimmick
	{
		public const float MoveDuration = 1.0f;

		/// <summary>
		/// Seconds accumulated across IsSpawn calls. It is never reset, so spawn times are measured
		/// from the first call.
		/// </summary>
		float time;
		/// <summary>
		/// The last started sound, stopped before the next one starts so the two do not overlap.
		/// </summary>
		AudioSource currentAudio;

		/// <summary>
		/// Pegasus count and damage for one level; Damage is 100 at every level.
		/// </summary>
		public class SpecialEffect
		{
			public SpecialEffect( int count, int damage )
			{
				PegasusCount = count;
				Damage = damage;
			}
			public int PegasusCount { get; private set; }
			public int Damage { get; private set; }
		}

		// ジャマの特殊条件.
		private SpecialEffect[] specials = new SpecialEffect[]{
			new SpecialEffect( 3, 100 ),
			new SpecialEffect( 4, 100 ),
			new SpecialEffect( 5, 100 ),
			new SpecialEffect( 7, 100 ),
			new SpecialEffect( 10, 100 ),
		};

		/// <summary>
		/// 天馬一つ毎の状態.
		/// </summary>
		public class Pegasus
		{
			GameObject go; 
			
			public enum Phase
			{
				/// <summary>
				/// 移動.
				/// </summary>
				Move,
				
				/// <summary>
				/// 天馬が消えるまでの時間.
				/// </summary>
				PegasusDisableWait,
				
				/// <summary>
				/// 爆発.
				/// </summary>
				ExplosionWait,
				
				/// <summary>
				/// 終了.
				/// </summary>
				End,
			}
			Phase phase;
			
			TweenPosition tween;
			UISprite spritePegasus;
			Animator			animator;
			
			public bool IsEnd
			{
				get{ return phase == Phase.End; }
			}
			
			public int TargetIndex { get; private set; }
			
			public Pegasus( GameObject prefab, Vector3 pos, int idx )
			{
				// Each pegasus is a copy of the template under the template's parent, started at
				// pos.
				go = BehaviourBase.Instantiate( prefab, prefab.transform.parent );
				go.transform.localPosition = pos;
			
				var behaviourBase = go.AddComponent<BehaviourBase>();
				spritePegasus = behaviourBase.Get<UISprite>("gimmick_28_pegasus");
				animator = behaviourBase.Get<Animator>( "gimmick_28_efc_set" );
				
				TargetIndex = idx;
				// Flies for one second with ease-out to the target cell's position.
				tween = TweenPosition.Begin( go, 1.0f, PuzzleGimmick.IndexToPos(TargetIndex) );
				tween.method = UITweener.Method.EaseOut;
				// Flips the sprite horizontally when the pegasus flies rightward, that is, when
				// the target x exceeds the start x.
				if( tween.to.x - tween.from.x > 0 ){
					if( spritePegasus != null ){
						spritePegasus.transform.localScale = new Vector3(-1,1,0);
					}
				}
				go.SetActive(true);

				if( animator != null ){
					// The explosion effect stays hidden until the flight ends.
					animator.gameObject.SetActive(false);
				}

				phase = Phase.Move;
			}

			/// <summary>
			/// Returns true on exactly one call: the one that hides the pegasus and enters
			/// ExplosionWait, which is when the target should break.
			/// </summary>
			public bool Execute()
			{
				bool ret = false;
				switch( phase )
				{
				case Phase.Move:
					// Stays in Move while the tween is still enabled.
					if( tween.enabled ){
						break;
					}
					if( animator != null ){
						animator.gameObject.SetActive(true);
					}
					phase = Phase.PegasusDisableWait;
					break;
				case Phase.PegasusDisableWait:
					if( animator != null ){
						var state = animator.GetCurrentAnimatorStateInfo(0);
						// Compares elapsed seconds (normalized time × clip length), so the pegasus
						// vanishes about 0.15 s into the effect; with no animator it vanishes at
						// once.
						if( state.normalizedTime * state.length < 0.15f ){
							break;
						}
					}
					if( spritePegasus != null ){
						spritePegasus.enabled = false;
					}
					phase = Phase.ExplosionWait;
					ret = true;
					break;
				case Phase.ExplosionWait:
					if( animator != null ){
						var state = animator.GetCurrentAnimatorStateInfo(0);
						// End waits for the effect to play through before the pegasus can be
						// destroyed.
						if( state.normalizedTime < 1.0f ){
							break;
						}
					}
					phase = Phase.End;
					break;
				}
				return ret;
			}
			
			/// <summary>
			/// 消します.
			/// </summary>
			public void Destroy()
			{
				GameObject.Destroy( go );
			}
		}

		/// <summary>
		/// Pegasi that are still flying or exploding.
		/// </summary>
		List<Pegasus> pegasuses = new List<Pegasus>();

		// 効果音切替用.
		private const SoundManager.eSe first_se = SoundManager.eSe.PEGASUS1;
		private const SoundManager.eSe last_se = SoundManager.eSe.PEGASUS5;		
		/// <summary>
		/// Advances by the enum's underlying value and wraps back to PEGASUS1 after PEGASUS5.
		/// </summary>
		private SoundManager.eSe currentSe = first_se;

		/// <summary>
		/// 天馬のスポーンを試みる.
		/// </summary>
		/// <param name="target"></param>
		public void AddPegasus(Vector3 pos, int targetIndex)
		{
			// A negative index spawns no pegasus but is still recorded, so it counts toward
			// PegasusCount.
			if( targetIndex >= 0 ){
				if( TargetIndexes.Count > 0 ){
					// The sound plays when an odd number of requests precede this one, that is, on
					// the 2nd, 4th and 6th requests, never the 1st.
					if( (TargetIndexes.Count) % 2 != 0 ){
						if( currentAudio != null ){
							currentAudio.Stop();
						}
						Debug.Log( "" + currentSe);
						currentAudio = SystemRoot.SoundManagerScript.SePlay( currentSe, 1.0f );
						currentSe = currentSe + 1;
						if( currentSe > last_se ){
							currentSe = first_se;
						}
					}
				}
				pegasuses.Add(new Pegasus(Obj, pos, targetIndex ));
			}

			TargetIndexes.Add(targetIndex);
		}
	
		/// <summary>
		/// スポーン対象のインデックス.
		/// </summary>
		public List<int> RemoveBlocks { get; private set; }
		public List<int> TargetIndexes { get; private set; }
		
		/// <summary>
		/// コンストラクタ.
		/// </summary>
		/// <param name="obj"></param>
		public GimmickPegasus( GameObject obj, int kind, int idx )
			: base( obj, kind, idx, false )
		{
			Point += PuzzleSkill.GetGimmickPower(GameCommon.eGimmickKind.GIMMICK_PEGASUS) - 1;
			Point = Mathf.Clamp( Point, 0, specials.Length-1); 
			RemoveBlocks = new List<int>();
			TargetIndexes = new List<int>();
			Obj.SetActive(false);
		}
		
		/// <summary>
		/// 終了.
		/// </summary>
		public bool IsEnd
		{
			get{
				// Requires both conditions. All requests being made is not enough while any
				// pegasus is still exploding.
				return TargetIndexes.Count >= CurrentSpecialEffect.PegasusCount && pegasuses.Count <= 0;
			}
		}
		
		/// <summary>
		/// special エフェクトの取得.
		/// </summary>
		public SpecialEffect CurrentSpecialEffect
		{
			get{
				return specials[Point];
			}
		}
		
		/// <summary>
		/// 実行.
		/// </summary>
		public void Execute()
		{
			// Cleared each call, so RemoveBlocks lists only the targets hit during this call.
			RemoveBlocks.Clear();
			var removeList = new List<Pegasus>();
			foreach( var pegasus in pegasuses )
			{
				var ret = pegasus.Execute();
				if( ret ){
					RemoveBlocks.Add( pegasus.TargetIndex );
				}
				if( pegasus.IsEnd ){
					removeList.Add( pegasus );
				}
			}
			foreach( var r in removeList )
			{
				r.Destroy();
				pegasuses.Remove(r);
			}
			
		}

		/// <summary>
		/// 破棄時の処理.
		/// </summary>
		public override void Destroy()
		{
			base.Destroy();
			currentAudio = null;
		}

		/// <summary>
		/// 天馬のスポーンを試みる.
		/// </summary>
		public bool IsSpawn()
		{
			// Spawning stops at PegasusCount requests; at Point 0 that is three.
			if( TargetIndexes.Count >= CurrentSpecialEffect.PegasusCount ){
				return false;
			}
			
			time += Time.deltaTime;
			// The threshold rises by 0.3 s per recorded request. The first pegasus may go at once,
			// the second after 0.3 s has accumulated and the third at 0.6 s.
			if( time < 0.3f * TargetIndexes.Count ){
				return false;
			}
			return true;	
		}
	}
}

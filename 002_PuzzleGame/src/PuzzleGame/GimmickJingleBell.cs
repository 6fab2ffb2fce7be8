/*
 * Runs the jingle bell gimmick's shock waves. Each wave breaks a pattern of board cells around one
 * point. For each AddSoundWave call, the outer object picks the wave kind, delay, scale and sprite
 * from tables indexed by Point, clones the effect object and attaches a SoundWave to the clone.
 * Each frame the caller runs Execute, which steps every wave's phase machine, gathers the (cell
 * key, hardness) pairs the waves emit into RemoveBlocks and destroys finished waves. IsEnd turns
 * true once the wave list is empty.
 */
namespace PuzzleGame
{
	using System.Collections.Generic;
	using UnityEngine;

	/// <summary>
	/// jinglebelジャマの管理クラス.
	/// </summary>
	public class GimmickJingleBell : PuzzleGimmick
	{
		/// <summary>
		/// 最大の硬さ.
		/// </summary>
		public const int HardNessCount = 3;

		/// <summary>
		/// 順番に出現する間隔.
		/// </summary>
		public const float ApplearDelay = 0.2f;
		
		/// <summary>
		/// Holds the ordered wave kinds that one level produces; the n-th AddSoundWave call uses
		/// Waves[n].
		/// </summary>
		public class SpecialEffect
		{
			public SpecialEffect( SoundWaveKind[] w)
			{
				Waves = w;
			}
			public SoundWaveKind[] Waves { get; private set; }
		}

		/// <summary>
		/// 衝撃波一つ毎の状態.
		/// </summary>
		public class SoundWave : UIBase
		{
			public enum Phase
			{
				/// <summary>
				/// 出現待ち.
				/// </summary>
				AppearWait,

				/// <summary>
				/// 出現.
				/// </summary>
				Appear,

				/// <summary>
				/// 崩す前のモーション待ち.
				/// </summary>
				BreakWait,

				/// <summary>
				/// 崩すアニメーション待ち.
				/// </summary>
				AnimationWait,
				
				/// <summary>
				/// 終了.
				/// </summary>
				End,
			}
			
			int x;
			int y;
			SoundWaveKind waveKind;
			/// <summary>
			/// Seconds left before the wave appears; it counts down only in the AppearWait phase.
			/// </summary>
			float delay;
			SoundWave.Phase phase;
			
			public bool IsEnd
			{
				get{ return phase == Phase.End; }
			}

			/// <summary>
			/// 初期化（プールされているので）.
			/// </summary>
			public void Init( int _x, int _y, SoundWaveKind _waveKind, float _delay, float fScale, string spriteName )
			{
				this.x = _x;
				this.y = _y;
				this.waveKind = _waveKind;
				this.delay = _delay;
				// A zero or negative delay skips AppearWait. Either way the object stays hidden
				// until the Appear step of Execute activates it.
				if( delay > 0 ){
					this.phase = Phase.AppearWait;
				}else{
					this.phase = Phase.Appear;
				}
				
				gameObject.SetActive(false);
	
				// fScale sizes the child driven by the scale animator, so the wave animation plays
				// at that size.
				Animator anim = Get<Animator>( "gimmick_26_efc_scale" );
				if( anim != null ){
					anim.transform.localScale = new Vector3( fScale, fScale );
				}
				SetSpriteName( "gimmick_26_sound_wave", spriteName );
			}

			/// <summary>
			/// Advances one phase step per call. The returned cells are non-empty only on the
			/// single call that leaves BreakWait; every other call returns an empty list.
			/// </summary>
			public List<KeyValuePair<int,int>> Execute()
			{
				Animator anim = null;
				var breakBlocks = new List<KeyValuePair<int,int>>();
				switch( phase )
				{
				case Phase.AppearWait:
					delay -= Time.deltaTime;
					// Reaching Appear costs one more call, so the wave shows the frame after its
					// delay runs out.
					if( delay <= 0 ){
						phase = Phase.Appear;
					}
					break;
				case Phase.Appear:
					gameObject.SetActive(true);
				
					anim = Get<Animator>( "gimmick_26_efc_scale" );
					if( anim != null ){
						anim.enabled = true;
						// Starts the animation from time 0 so that the later normalizedTime checks
						// measure this play.
						anim.Play( "gimmick_26_sound_wave", 0, 0.0f);
					}
					phase = Phase.BreakWait;
					break;
				case Phase.BreakWait:
				{
					anim = Get<Animator>( "gimmick_26_efc_scale" );
					if( anim != null ){
						var state = anim.GetCurrentAnimatorStateInfo(0);
						// Blocks break a quarter of the way through the animation; with no
						// animator they break at once. This break leaves the switch, so the wave
						// stays in BreakWait until the next call.
						if( state.normalizedTime < 0.25f ){
							break;
						}
					}
					/// ブロックを消す.
					breakBlocks = this.GetBreakBlocks();
					phase = Phase.AnimationWait;
					break;
				}
				case Phase.AnimationWait:
					anim = Get<Animator>( "gimmick_26_efc_scale" );
					if( anim != null ){
						var state = anim.GetCurrentAnimatorStateInfo(0);
						// The wave reaches End only after its animation has played through, so the
						// outer Execute destroys it only then.
						if( state.normalizedTime < 1.0f ){
							break;
						}
					}
					phase = Phase.End;
					break;
				case Phase.End:
					break;
				}
				return breakBlocks;
			}

			/// <summary>
			/// 壊す対象を列挙します.
			/// </summary>
			/// <returns></returns>
			List<KeyValuePair<int,int>> GetBreakBlocks()
			{
				List<KeyValuePair<int,int>> broken = new List<KeyValuePair<int,int>>();

				// Hyper waves hit with strength 2, every other kind with 1.
				int hardness = 1;

				if( waveKind == SoundWaveKind.Hyper ){
					hardness = 2;
				}
				
				List<KeyValuePair<int,int>> offsets = new List<KeyValuePair<int, int>>();
				// Middle hits a plus shape of five cells, and Big and Hyper hit the 3×3 square of
				// nine cells. None adds no offsets, so it yields an empty result.
				switch( waveKind )
				{
				case SoundWaveKind.Middle:
					offsets.Add( new KeyValuePair<int,int>( 0, 0 ) );
					offsets.Add( new KeyValuePair<int,int>( 0, -1 ) );
					offsets.Add( new KeyValuePair<int,int>( 0, +1 ) );
					offsets.Add( new KeyValuePair<int,int>( 1, 0 ) );
					offsets.Add( new KeyValuePair<int,int>(-1, 0 ) );
					break;
				case SoundWaveKind.Big:
				case SoundWaveKind.Hyper:
					for( int u = -1; u <= 1; ++u ){
						for( int v = -1; v <= 1; ++v ){
							offsets.Add( new KeyValuePair<int,int>( v, u ) );
						}
					}
					break;
				default:
					break;
				}
			
				foreach( var offset in offsets )
				{
					int xx = x + offset.Key;
					int yy = y + offset.Value;
				
					// Off-board cells are dropped, so a Big wave at corner (0,0) yields only four
					// cells.
					if( xx < 0 || xx >= BlockColumn ) continue;
					if( yy < 0 || yy >= BlockRow ) continue;
				
					Debug.Log( "x=" + xx + " y=" + yy + " hardness=" + hardness );
					// Row-major cell key: (x,y) = (2,3) gives 3*BlockColumn+2.
					var key = yy*BlockColumn+xx;
					broken.Add( new KeyValuePair<int, int>(key, hardness) );
				}
				return broken;
			}
		}

		/// <summary>
		/// Active waves in creation order. The list's count also picks the next wave's kind and
		/// delay.
		/// </summary>
		List<SoundWave> soundWaves = new List<SoundWave>();
		
		/// <summary>
		/// Rebuilt on every Execute call, so it holds only the cells broken during that call; read
		/// it before the next Execute.
		/// </summary>
		public List<KeyValuePair<int,int>> RemoveBlocks = new List<KeyValuePair<int, int>>();

		/// <summary>
		/// Indexed by Point, which the constructor clamps to 0..4. Level 0 sends one Middle wave;
		/// level 4 sends Middle, Big, Big, Hyper.
		/// </summary>
		private static readonly SpecialEffect[] specials = new SpecialEffect[]{
			new SpecialEffect(	new SoundWaveKind[]{
					SoundWaveKind.Middle
				}
			),
			new SpecialEffect(	new SoundWaveKind[]{
					SoundWaveKind.Middle,
					SoundWaveKind.Middle
				}
			),
			new SpecialEffect(	new SoundWaveKind[]{
					SoundWaveKind.Middle,
					SoundWaveKind.Big
				}
			),
			new SpecialEffect(	new SoundWaveKind[]{
					SoundWaveKind.Middle,
					SoundWaveKind.Big,
					SoundWaveKind.Big
				}
			),
			new SpecialEffect(	new SoundWaveKind[]{
					SoundWaveKind.Middle,
					SoundWaveKind.Big,
					SoundWaveKind.Big,
					SoundWaveKind.Hyper
				}
			),
		};

		/// <summary>
		/// Wave size by Point, using the same five-entry indexing as specials.
		/// </summary>
		private static float[] scaleTable = new float[]{1, 1, 1.5f, 2.0f, 2.0f };
		
		public enum SoundWaveKind
		{
			None,
			Middle,
			Big,
			Hyper
		}

		public enum EPhase
		{
			None,
			Init,
			Execute,
		}
		public EPhase Phase { get; set; }
		
		public SpecialEffect CurrentSpecialEffect
		{
			get{
				return specials[ Point ];
			}
		}

		/// <summary>
		/// Sprite by Point; only the top level uses a different sprite.
		/// </summary>
		private static readonly string[] spriteNameTable = new string[]{
			"gimmick_26_02_00",
			"gimmick_26_02_00",
			"gimmick_26_02_00",
			"gimmick_26_02_00",
			"gimmick_26_02_01",
		};
		
		/// <summary>
		/// コンストラクタ.
		/// </summary>
		/// <param name="obj"></param>
		public GimmickJingleBell( GameObject obj, int kind, int idx )
			: base( obj, kind, idx, true )
		{
			// Adds GetGimmickPower minus one to Point. The clamp keeps Point a valid index into
			// the three five-entry tables.
			Point += PuzzleSkill.GetGimmickPower(GameCommon.eGimmickKind.GIMMICK_JINGLEBELL) - 1;
			Point = Mathf.Clamp( Point, 0, specials.Length-1); 
			Phase = EPhase.Init;
			// The template stays hidden; only its clones are shown.
			Obj.SetActive(false);
		}

		/// <summary>
		/// 衝撃波を追加します.
		/// </summary>
		/// <param name="x"></param>
		/// <param name="y"></param>
		/// <param name="block"></param>
		public void AddSoundWave( int x, int y, GameObject block )
		{
			SoundWaveKind kind = SoundWaveKind.Middle;

			// Calls beyond the configured sequence fall back to Middle; at Point 1 the third wave
			// is Middle.
			if( soundWaves.Count < CurrentSpecialEffect.Waves.Length ){
				kind = CurrentSpecialEffect.Waves[soundWaves.Count];
			}

			// Each wave waits 0.2 s longer than the one before: the wave added when three exist
			// waits 0.6 s.
			float delay = ApplearDelay * soundWaves.Count;

			GameObject srcObj = Obj;
			// When the scale child exists, only that child is copied instead of the whole
			// template.
			Transform scaleObj = Obj.transform.Find("gimmick_26_efc_position/gimmick_26_efc_scale");
			if( scaleObj != null ){
				srcObj = scaleObj.gameObject;
			}

			GameObject clone = GameObject.Instantiate(srcObj) as GameObject;
			clone.name = "gimmick_26_efc_scale";
			// The clone joins the template's parent and sits over the given block at the
			// template's scale.
			clone.transform.parent = Obj.transform.parent;
			clone.transform.localPosition = block.transform.localPosition;
			clone.transform.localScale = Obj.transform.localScale;

			SoundWave s = clone.AddComponent<SoundWave>();
			s.Init( x, y, kind, delay, scaleTable[Point], spriteNameTable[Point] );
			soundWaves.Add(s);
		}

		/// <summary>
		/// 実行します.
		/// </summary>
		public void Execute()
		{
			RemoveBlocks.Clear();
			var removeList = new List<SoundWave>();
			// Finished waves are collected and removed after the loop, because removing items from
			// soundWaves while enumerating it would throw.
			foreach( var sw in soundWaves )
			{
				var breakBlocks = sw.Execute();
				RemoveBlocks.AddRange(breakBlocks);
				if( sw.IsEnd ){
					removeList.Add( sw );
				}
			}
			foreach( var r in removeList )
			{
				UnityEngine.Object.Destroy( r.gameObject );
				soundWaves.Remove(r);
			}
		}
		
		/// <summary>
		/// 衝撃波の終了を判定します.
		/// </summary>
		public bool IsEnd
		{
			get{
				// Also true before any wave has been added.
				return soundWaves.Count == 0;
			}
		}
	}
}

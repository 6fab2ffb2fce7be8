/*
 * Runs an autumn-harvest effect that sends one fruit from the gimmick's own object to each target
 * block and reports which blocks to remove as the fruits land. Point is adjusted by the skill
 * power and clamped so it can index two tables: fruit count and number of fruit kinds. Callers
 * construct the gimmick, pass the targets to CreateObjects, then call Execute once per frame. Each
 * Execute clears RemoveBlocks and refills it with the target indices of fruits that landed during
 * that call, so it must be read before the next call. Finished fruits are destroyed and dropped
 * from the list, and IsEnd turns true once none remain.
 */
using UnityEngine;
using System.Collections.Generic;

namespace PuzzleGame
{
	/// <summary>
	/// 秋の収穫ギミック.
	/// </summary>
	public class GimmickHarvestOfAutumn : PuzzleGimmick 
	{
		/// <summary>
		/// 出現する果物のパターン.
		/// </summary>
		static readonly int[] appearFruitNumTable = new[]		{ 3, 5, 6, 8, 10 };

		/// <summary>
		/// 出現する果物の種類数.
		/// </summary>
		static readonly int[] appearKindNumTable = new[]		{ 3, 4, 4, 5, 6 };

		/// <summary>
		/// フェイズ.
		/// </summary>
		public enum EPhase
		{
			eInit,			// 初期化.
			eExecute,		// 実行.
			eEnd			// 終了.
		}

		/// <summary>
		/// 現在のフェイズを取得.
		/// </summary>
		public EPhase Phase	{ get; set; }

		/// <summary>
		/// 落下物の配列.
		/// </summary>
		List<FruitObject> fruitObjects;

		/// <summary>
		/// 全ての落下物の処理が終了しているかどうか.
		/// </summary>
		public bool IsEnd
		{
			// The list is created in the constructor, so this is true whenever no fruits remain,
			// including before CreateObjects runs or when it gets an empty target list.
			get { return ( this.fruitObjects != null ) ? ( this.fruitObjects.Count <= 0 ) : ( false ); }
		}

		/// <summary>
		/// 出現する果物の数を取得.
		/// </summary>
		public int AppearFruitNum { get { return appearFruitNumTable[ this.Point ]; } }

		/// <summary>
		/// 落下物.
		/// </summary>
		public class FruitObject
		{
			/// <summary>
			/// 果物の種類.
			/// </summary>
			public enum FruitKind
			{
				Apple,		// リンゴ.
				Pear,		// 梨.
				Grape,		// 葡萄.
				Persimmon,	// 柿.
				Chestnut,	// 栗.
				Pumpkin,	// かぼちゃ.
			}

			/// <summary>
			/// 状態.
			/// </summary>
			enum State
			{
				Wait,			// 待ち.
				MoveStart,		// 移動処理開始.
				Move,			// 移動処理中.
				Explosion,		// 爆発演出処理中.
				Finish,			// 終了.
			}

			/// <summary>
			/// 移動時間.
			/// </summary>
			const float MoveDuration = 0.75f;

			/// <summary>
			/// 移動管理をする TweenPosition.
			/// </summary>
			TweenBezier tweenPosition;
			/// <summary>
			/// 開始する時間.
			/// </summary>
			float startDelay;

			/// <summary>
			/// Steps forward at most once per Execute call, in the order Wait, MoveStart, Move,
			/// Explosion, Finish.
			/// </summary>
			State state;

			Animator animator;

			float fRotZ;

			/// <summary>
			/// コンストラクタ.
			/// </summary>
			public FruitObject( GameObject originalObj, GameObject targetObj, int targetIndex, FruitKind kind, float delay )
			{
				this.TargetObj		= targetObj;
				this.TargetIndex	= targetIndex;
				// Kind has to be assigned before the sprite names below are built, because Suffix
				// reads it.
				this.Kind			= kind;
				this.startDelay		= delay;	

				// 間の果物を作成.
				this.Obj		= GameObject.Instantiate( originalObj ) as GameObject; 
				this.animator	= Obj.GetComponent<Animator>();
				Transform tr	= this.Obj.transform;
				// The copy goes under the same parent with the original's local position and
				// scale, so its flight starts at the gimmick's spot.
				tr.parent		= originalObj.transform.parent;
				tr.localPosition= originalObj.transform.localPosition;
				tr.localScale	= originalObj.transform.localScale;
				// Each lookup is optional; if a child or its UISprite is missing, the copy keeps
				// the sprite it was cloned with.
				Transform rotationTr = Obj.transform.Find( "gimmick_23_position/gimmick_23_scale/gimmick_23_rotation" );
				UISprite rotationSpr = ( rotationTr != null ) ? ( rotationTr.GetComponent<UISprite>() ) : ( null );
				if( rotationSpr != null ){
					rotationSpr.spriteName = "gimmick_23_obj_" + Suffix;
				}
				Transform efc00Tr = Obj.transform.Find( "gimmick_23_position/gimmick_23_efc00/gimmick_23_efc00_color" );
				UISprite efc00Spr = ( efc00Tr != null ) ? ( efc00Tr.GetComponent<UISprite>() ) : ( null );
				if( efc00Spr != null ){
					efc00Spr.spriteName = "gimmick_23_efc_00_" + Suffix;
				}
				Transform efc01Tr = Obj.transform.Find( "gimmick_23_position/gimmick_23_efc01/gimmick_23_efc01_color" );
				UISprite efc01Spr = ( efc01Tr != null ) ? ( efc01Tr.GetComponent<UISprite>() ) : ( null );
				if( efc01Spr != null ){
					efc01Spr.spriteName = "gimmick_23_efc_01_" + Suffix;
				}
				

				// くっつける.
				this.tweenPosition = Obj.AddComponent<TweenBezier>();
				// The tween moves between the two local positions over MoveDuration, and it only
				// starts when MoveStart plays it.
				this.tweenPosition.Init(
					Obj.transform.localPosition,
					TargetObj.transform.localPosition,
					MoveDuration
					);

				// 最初は非表示にする.
				Obj.SetActive( false );

				// 最初は待ち.
				this.state	= State.Wait;
				// Random.Range on ints returns 0 to 99, so each fruit has an even chance of
				// spinning 10 or -10 degrees on every frame of its flight.
				this.fRotZ	= ( Random.Range( 0, 100 ) < 50 ) ? ( 10 ) : ( -10 );
			}

			public string Suffix
			{
				// Formats the kind's enum value as two digits, so Grape (2) gives "02" for the
				// sprite names.
				get { return ( (int)Kind ).ToString( "00" ); }
			}

			/// <summary>
			/// 終了しているかどうか.
			/// </summary>
			public bool IsEnd { get { return this.state == State.Finish; } }

			/// <summary>
			/// 対象のインデックスを取得.
			/// </summary>
			public int TargetIndex { get; private set; }

			/// <summary>
			/// 種類を取得.
			/// </summary>
			public FruitKind Kind { get; private set; }

			/// <summary>
			/// 自分を取得.
			/// </summary>
			public GameObject Obj { get; private set; }

			/// <summary>
			/// 指すオブジェクト.
			/// </summary>
			public GameObject TargetObj { get; private set; }

			/// <summary>
			/// このフレームでブロックを除去するかどうか.
			/// </summary>
			public bool IsRemoveBlockInThisFrame { get; private set; }

			/// <summary>
			/// 破棄.
			/// </summary>
			public void Destroy()
			{
				// オブジェクトを破棄.
				GameObject.Destroy( this.Obj );
			}

			/// <summary>
			/// 実行.
			/// </summary>
			public void Execute()
			{
				// The flag is reset on every call, so it is true for exactly one Execute: the one
				// in which the finished tween is noticed.
				this.IsRemoveBlockInThisFrame = false;
				switch( this.state )
				{
				// 待ちの場合.
				case State.Wait:
					// 待ち時間から差し引く.
					this.startDelay -= Time.deltaTime;
					// 開始してもいいタイミングになっていれば.
					if( this.startDelay <= 0.0f )
					{
						// 自分を表示するように変更.
						this.Obj.SetActive( true );
						// 移動開始.
						this.state = State.MoveStart;
					}
					break;

				// 移動開始処理.
				case State.MoveStart:
					// Resetting the factor to zero makes the flight begin at the start point
					// rather than where the tween last stopped.
					this.tweenPosition.tweenFactor = 0.0f;
					this.tweenPosition.PlayForward();
					SystemRoot.SoundManagerScript.SePlay( SoundManager.eSe.JRY_LANDING, 1.0f );
					// 移動中.
					this.state = State.Move;
					break;

				// 移動中の場合.
				case State.Move:
					// 移動処理が完了したら.
					if( this.tweenPosition.enabled == false )
					{
						// The landing animation is enabled only here, so it plays after the fruit
						// arrives.
						if( animator != null )
						{
							// 演出開始.
							this.animator.enabled = true;
						}
						// ブロックの破戒を通知.
						IsRemoveBlockInThisFrame = true;
						// 爆発演出中.
						this.state = State.Explosion;
					}
					else
					{
						Obj.transform.Rotate( 0, 0, fRotZ );
					}
					break;

				// 破裂処理中の場合.
				case State.Explosion:
					if( animator != null )
					{
						// Layer 0 is checked, and a normalizedTime of 1 or more means the first
						// full play of the current state is done.
						var stateInfo = animator.GetCurrentAnimatorStateInfo( 0 );
						
						// 再生が終わったら.
						if( stateInfo.normalizedTime>=1.0f )
						{
							// 完了.
							this.state = State.Finish;
						}
					}
					break;

				// 終了していたら.
				case State.Finish:
					// 何もしない.
					break;
				}
			}
		}

		/// <summary>
		/// 対象のキューブの座標一覧を取得.
		/// </summary>
		public List<int> RemoveBlocks { get; private set; }

		/// <summary>
		/// コンストラクタ.
		/// </summary>
		public GimmickHarvestOfAutumn( GameObject obj, int kind, int idx )
			: base( obj, kind, idx, true )
		{
			// 最初は非表示.
			Obj.SetActive( false );

			// スキルによる効果を加算するため更新
			Point += PuzzleSkill.GetGimmickPower( GameCommon.eGimmickKind.GIMMICK_HARVESTOFAUTUMN ) - 1;
			// レアリティから設定上限までクランプ
			Point = Mathf.Clamp( Point, 0, appearFruitNumTable.Length - 1 );
			// 落下物配列を作成.
			this.fruitObjects = new List<FruitObject>();
			// 対象の座標一覧を作成.
			RemoveBlocks = new List<int>();
		
			// 最初は初期化から.
			Phase = EPhase.eInit;
		}

		/// <summary>
		/// 落ちる果物を作成.
		/// </summary>
		public void CreateObjects( List<KeyValuePair<int,GameObject>> targets )
		{
			// Random.Range excludes its upper bound, so with Point 2 the kind is drawn from 0 to
			// 3, Apple through Persimmon; only the largest entry, 6, covers all six kinds.
			int fruitKindNum	= appearKindNumTable[ this.Point ];		// フルーツの種類を抽選するのに使う数値.
			// Each target waits 0.12 s longer than the one before it, so the third fruit appears
			// after 0.24 s.
			float isStartDelay	= 0.0f;									// ずらして配置する時間.
			foreach( var targetObj in targets )
			{
				// ターゲットの番号.
				int targetIndex		= (int)targetObj.Key;
				// ターゲットのオブジェクト.
				GameObject obj		= targetObj.Value;

				// 作成.
				this.fruitObjects.Add( new FruitObject( this.Obj, obj, targetIndex, (FruitObject.FruitKind)Random.Range( 0, fruitKindNum ), isStartDelay ) );

				// 次の遅延を細くする.
				isStartDelay += 0.12f;
			}
		}

		/// <summary>
		/// ギミック実行.
		/// </summary>
		public void Execute()
		{
			// ブロック除去のリストをクリア.
			this.RemoveBlocks.Clear();

			// 削除リスト.
			List<FruitObject> removeList	= new List<FruitObject>();
			// Finished fruits are collected and removed only after this loop, because removing
			// items from a List while a foreach is running over it throws.
			foreach( var fruitObj in fruitObjects )
			{
				// ギミック処理を実行.
				fruitObj.Execute();

				// ブロックを除去する場合は.
				if( fruitObj.IsRemoveBlockInThisFrame )
				{
					// 除去リストに追加しておく.
					this.RemoveBlocks.Add( fruitObj.TargetIndex );
				}
		
				// 破裂エフェクトが終了していたら.
				if( fruitObj.IsEnd )
				{
					// 場から削除.
					removeList.Add( fruitObj );
				}
			}
			// 削除リストにあるものは.
			foreach( var removeObj in removeList )
			{
				// オブジェクトを破棄.
				removeObj.Destroy();
				// 配列から除外.
				fruitObjects.Remove( removeObj );
			}
		}
	}

}

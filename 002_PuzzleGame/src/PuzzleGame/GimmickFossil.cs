/*
 * Spawns the debris pieces for the fossil gimmick and tracks them. Each call to CreateDebris
 * clones one of four child templates and tweens it from a start position to a target, until
 * DebrisNum pieces exist. The caller then polls isMoveDebris per piece to collect each target as
 * its tween stops. It calls isAllEnd to destroy every piece once all of them are hidden.
 */
using UnityEngine;
using System.Collections.Generic;

namespace PuzzleGame
{
	/*
	 * ブロック側のギミック
	 */
	public class GimmickFossil : PuzzleGimmick
	{
		public enum ePhase
		{
			Init,			// 初期化.
			Move,			// 移動初期化
			MoveWait,		// 移動中
			SideAttack,		// 横サイドの攻撃通知
			End,			// 終了.
		}
		private	ePhase						Phase_;				// フロー
		private List<FossilData>			Debris_;			// 発生した欠片群.
		private	float						Delay_;				// ディレイ.
		private	GameObject[]				OrgDebris_;			// 欠片.
		private int							DebrisNum_;			// 作成する欠片の数.

		//------------------------------------------------------
		// コンストラクタ
		public GimmickFossil( GameObject obj, int kind, int idx, int defaultNum ) : base( obj, kind, idx, true )
		{
			OrgDebris_ = new GameObject[]
			{
				Obj.transform.Find ( "gimmick_20_hahen_1" ).gameObject,
				Obj.transform.Find ( "gimmick_20_hahen_2" ).gameObject,
				Obj.transform.Find ( "gimmick_20_hahen_3" ).gameObject,
				Obj.transform.Find ( "gimmick_20_hahen_4" ).gameObject
			};
			// The skill power is added directly, so a default of 2 with power 1 creates 3 pieces.
			DebrisNum_ = defaultNum + PuzzleSkill.GetGimmickPower( GameCommon.eGimmickKind.GIMMICK_FOSSIL );
			Debris_ = new List <FossilData>();

			Phase_ = ePhase.Init;
		}

		//------------------------------------------------------
		// Get-Set
		public ePhase Phase{ set{ Phase_ = value; }get{ return( Phase_ ); }}
		public int DebrisNum{ get{ return( DebrisNum_ ); }}
		//------------------------------------------------------
		/*
		 * 欠片群の狙うtargetを取得する.
		 */
		public List <int> GetTargetList()
		{
			List <int> ret = new List <int>();
			
			if( Debris_ != null )
			{
				for( int n=0; n<Debris_.Count; n++ )
				{
					ret.Add ( Debris_[n].target_ );
				}
			}
			return( ret );
		}
		/*
		 * 欠片移動終了判定
		 */
		public int isMoveDebris( int no )
		{
			// Returns -1 for an index out of range, for a piece already collected, or for a piece
			// still moving.
			if( no >= Debris_.Count )	{ return( -1 ); }

			if( Debris_[no].body_.activeSelf == true )
			{
				// Treats a disabled tween as arrived. Hiding the piece makes later calls return
				// -1, so each target is reported once.
				if( Debris_[no].move_.enabled == false )
				{
					Debris_[no].body_.SetActive ( false );
					return( Debris_[no].target_ );
				}
			}
			return( -1 );
		}
		/*
		 * 発生したデブリ群の終了判定
		 */
		public bool isAllEnd()
		{
			// Returns false while any piece is visible. Destruction happens only after every piece
			// has been collected.
			for( int n=0; n<Debris_.Count; n++ )
			{
				if( Debris_[n].body_.activeSelf == true )
				{
					return( false );
				}
			}

			for( int no=Debris_.Count-1; no>=0; no-- )
			{
				GameObject.DestroyImmediate( Debris_[no].body_ );
			}
			// Clearing the list lets a later CreateDebris start a new batch from the first
			// template.
			Debris_.Clear();
			return( true );
		}
		/*
		 * 欠けのパーツを生成する 
		 */
		public int CreateDebris( int targetId, Vector3 targetPos, Vector3 startPos, GameObject parent )
		{
			// When the limit is reached, nothing is created and the current count is returned
			// unchanged.
			if( Debris_.Count >= DebrisNum_ )	{ return( Debris_.Count ); }

			FossilData data = new FossilData();

			// パーツ生成
			data.body_ = (GameObject)GameObject.Instantiate( OrgDebris_[Debris_.Count%4] );
			data.body_.transform.parent = parent.transform;
			data.body_.transform.localScale = Vector3.one;
			data.body_.GetComponent <UISprite>().depth = 40;
			data.body_.SetActive( true );

			data.move_ = data.body_.AddComponent <TweenPosition>();
			data.move_.from = startPos;
			data.move_.to = targetPos;
			data.move_.ResetToBeginning();
			data.move_.PlayForward();

			data.target_ = targetId;
			Debris_.Add ( data );

			return( Debris_.Count );
		}
	}
}

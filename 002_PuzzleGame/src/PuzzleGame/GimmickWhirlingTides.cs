/*
 * Runs a whirlpool gimmick that pulls registered block objects in a spiral toward its own position
 * before an end animation plays. Its size comes from Point, which is clamped to 1..5. AddMoveObj
 * registers objects, each with a random extra angle and speed kept in parallel lists. MoveBlock,
 * or the faster EndMoneBlock, then advances all of them one step per call. IsInhale and
 * IsPlayEndAnime are timing checks for the caller that drives the phases.
 */
namespace PuzzleGame
{
	using System;
	using System.Collections.Generic;
	using UnityEngine;

	public class GimmickWhirlingTides : PuzzleGimmick
	{ 
		public enum EInhaleRange{				// 巻き込める範囲
			eSmall = 1,
			eMedium = 2,
			eLarge = 3,
			eExLarge = 4,
			eMaximum = 5,
		};
		
		/// <summary>
		/// Indexed by the clamped Point; Point 3 gives scale 1.3.
		/// </summary>
		private float[]	 GimmickScale = new float[]{1.0f, 0.9f, 1.1f, 1.3f, 1.5f, 1.8f};

		public	enum	EPhase{
			eInit			= 0,
			eMoveBlock,
			eInhale,
			eEnd,
		}
		public	EPhase	Phase;
		private	Animator	m_EndAnime;					// 終了アニメーション
		private float m_ElapsedTime;

		public GimmickWhirlingTides( GameObject obj, int kind, int idx )
			: base( obj, kind, idx, true )
		{
			MoveAnm_.enabled = false;

			// Unlike the other gimmicks, the full power is added before clamping to 1..5.
			Point += PuzzleSkill.GetGimmickPower(GameCommon.eGimmickKind.GIMMICK_WHIRLINGTIDES);
			if( Point <= 0 ){
				Point = 1;
			}
			if( Point > 5 ){
				Point = 5;
			}
			obj.transform.localScale = new Vector3(GimmickScale[Point], GimmickScale[Point], GimmickScale[Point]);
			
			m_MoveObjList = new List<GameObject>();
			m_BlockIdList = new List<int>();
			m_RandAngleList = new List<float>();
			m_RandSpeedList = new List<float>();
			ClearList();
			
			m_EndAnime = obj.GetComponent<Animator>();
			
			m_ElapsedTime = 0;
		}

		// 移動対象Obj
		private	List<GameObject>	m_MoveObjList;
		public 	List<GameObject>	MoveObjList{
			get { return m_MoveObjList; }
		}

		// 変化対象ブロックID
		private List<int>		m_BlockIdList;
		public 	List<int>		BlockIdList{
			get { return m_BlockIdList; }
		}
		
		// ランダムの角度保持
		private	List<float>	m_RandAngleList;

		// ランダムのスピード保持
		private List<float>	m_RandSpeedList;

		/// <summary>
		/// 移動対象を追加
		/// </summary>
		/// <param name="MoveBlockObj">Move block object.</param>
		public	void	AddMoveObj( GameObject MoveBlockObj ){
			MoveObjList.Add( MoveBlockObj );
			// The random lists grow in step with MoveObjList; BlockIdList is not filled here.
			m_RandAngleList.Add(UnityEngine.Random.Range( 0.0f, 5.0f ) );
			// Speed offsets range from -0.03 to 0.05, so at the default 0.09 objects approach at
			// 0.06 to 0.14 units per second.
			m_RandSpeedList.Add(UnityEngine.Random.Range( -0.03f, 0.05f ) );
		}
	
		/// <summary>
		/// 移動対象を回転して中心に移動させる
		/// </summary>
		public	void	MoveBlock( float angle = 6.0f, float speed = 0.09f ){
			int Index = 0;
			float RandAngle,RandSpeed;
			// On each call, every object turns (angle + its random angle) degrees around the
			// center, for example 6 + 2.5 = 8.5, moves toward the center and shrinks by 0.1%.
			foreach(GameObject obj in MoveObjList){
				obj.SetActive( true );
				RandAngle = m_RandAngleList.Count > Index ? m_RandAngleList[ Index ] : 0.0f;	// なぜかMoveObjListの数と同期が取れていなかったのでこんな処理
				obj.transform.RotateAround( Obj.transform.position, Vector3.forward, angle + RandAngle );
				RandSpeed = m_RandSpeedList.Count > Index ? m_RandSpeedList[ Index ] : 0.0f;	// なぜかMoveObjListの数と同期が取れていなかったのでこんな処理
				obj.transform.position = Vector3.MoveTowards(obj.transform.position, Obj.transform.position, (speed + RandSpeed) * Time.deltaTime);
				obj.transform.localScale = new Vector3(obj.transform.localScale.x * 0.999f, obj.transform.localScale.y * 0.999f, obj.transform.localScale.z * 0.999f);
				Index++;
			}
		}
		
		/// <summary>
		/// 初期化
		/// </summary>
		public	void	ClearList(){
			m_MoveObjList.Clear();
			m_BlockIdList.Clear();
			m_RandAngleList.Clear();
			m_RandSpeedList.Clear();
		}
		
		/// <summary>
		/// たまったブロック終わり
		/// </summary>
		public	void	EndMoneBlock(){
			MoveBlock( 25.0f, 0.5f );
		}
		
		/// <summary>
		/// 吸い込み開始割合
		/// </summary>
		public	bool	IsInhale(){
			// Counts only while the method is polled and is never reset, so it returns true after
			// 1.25 s of calls.
			m_ElapsedTime += Time.deltaTime;
			return 1.25f <= m_ElapsedTime;
		}

		/// <summary>
		/// 終了アニメーションを開始
		/// </summary>
		public	void	PlayEndAnime(){
			if( m_EndAnime != null ){
				m_EndAnime.enabled = true;
			}
		}
		/// <summary>
		/// 終了アニメーションが終わったか
		/// </summary>
		/// <returns><c>true</c>, if play end anime was ised, <c>false</c> otherwise.</returns>
		public	bool	IsPlayEndAnime(){
			// True once the end animation has reached the end of its first play.
			return m_EndAnime.GetCurrentAnimatorStateInfo(0).normalizedTime >= 1.0f;
		}
	}
}

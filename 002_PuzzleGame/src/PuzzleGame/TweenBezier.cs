/*
 * Moves its transform along a cubic Bezier curve from from to to. The tween's progress factor is
 * passed into bezier on each update. Init must run before playing, because only Init computes the
 * two control points. They sit above from by the vertical distance |to.y - from.y|, at one quarter
 * and three quarters of the horizontal span, which gives an arched path. The z coordinate stays at
 * from.z throughout.
 */
using UnityEngine;

namespace PuzzleGame
{
	//--------------------------------------------------------------

	/// <summary>
	/// ベジエでの移動.
	/// </summary>

	public class TweenBezier : UITweener
	{
		public Vector3 	to;						// 移動先.
		public Vector3 	from;					// 移動元.
		protected Vector3	midPoint0;			// 補助点0
		protected Vector3	midPoint1;			// 補助点1

		private	Transform	mTrans;				// Trans.

		//==============================================================

		//--------------------------------------------------------------
		// Get/Set.

		public Transform cachedTransform
		{
			get
			{
				// Looks up the transform once and caches it for later calls.
				if( mTrans == null )
				{
					mTrans = transform;
				}
				return( this.mTrans );
			}
		}
		
		//--------------------------------------------------------------
		// Func.
		
		//--------------------------------------------------------------
		/// <summary>
		/// 初期化
		/// </summary>
		public virtual void Init( Vector3 _from, Vector3 _to, float _duration )
		{
			from = _from;
			to = _to;
			// For from (0,0) and to (100,-40), this gives control points (25,40) and (75,40).
			midPoint0.x = from.x + ( to.x - from.x ) * 0.25f;
			midPoint0.y = from.y + Mathf.Abs ( to.y - from.y );
			midPoint0.z = from.z;
			midPoint1.x = from.x + ( to.x - from.x ) * 0.75f;
			midPoint1.y = from.y + Mathf.Abs ( to.y - from.y );
			midPoint1.z = from.z;

			duration = _duration;
		}

		//--------------------------------------------------------------
		/// <summary>
		/// 移動更新処理.
		/// </summary>
			
		protected override void OnUpdate( float factor, bool isFinished )
		{
			// Positions are local, so from and to must be given in the parent's space.
			cachedTransform.localPosition = bezier( from, midPoint0, midPoint1, to, factor ); 
		}
		//------------------------------------------------------
		/*
		 * ベジエで座標を得る
		 */
		protected Vector3 bezier( Vector3 src, Vector3 mid0, Vector3 mid1, Vector3 dst, float t )
		{
			Vector3 dest = Vector3.zero;
			// Applies the cubic Bernstein weights. In the example above, t=0.5 gives x=50 and
			// y=0.375*40+0.375*40-0.125*40=25.
			dest.x = (1.0f-t)*(1.0f-t)*(1.0f-t)*src.x + 3.0f*(1.0f-t)*(1.0f-t)*t*mid0.x + 3.0f* (1.0f -t)* t* t*mid1.x + t*t*t*dst.x;
			dest.y = (1.0f-t)*(1.0f-t)*(1.0f-t)*src.y + 3.0f*(1.0f-t)*(1.0f-t)*t*mid0.y + 3.0f* (1.0f -t)* t* t*mid1.y + t*t*t*dst.y;
			dest.z = src.z;
			
			return( dest );
		}
	}
}

using UnityEngine;

/// <summary>
/// Touch input read from the engine: the first touch gives the phase and position; a second
/// touch counts only while multi-touch is enabled for the scene.
/// </summary>
public static class InputManager
{
	public enum ePhase
	{
		NoTouch = 0,
		Began,
		Moved,
		Ended,
	}

	private static bool multiTouch_ = false;
	private static Vector2 lastPosition_ = Vector2.zero;

	public static readonly CSwipe Swipe = new CSwipe();

	public static bool isTouch()
	{
		return Input.touchCount > 0;
	}

	public static ePhase Phase()
	{
		if (Input.touchCount <= 0)
		{
			return ePhase.NoTouch;
		}
		switch (Input.GetTouch(0).phase)
		{
		case TouchPhase.Began:
			return ePhase.Began;
		case TouchPhase.Ended:
		case TouchPhase.Canceled:
			return ePhase.Ended;
		default:
			return ePhase.Moved;
		}
	}

	/// <summary>
	/// Screen position of the first touch; with no touch, where the last one was.
	/// </summary>
	public static Vector2 Position()
	{
		if (Input.touchCount > 0)
		{
			lastPosition_ = Input.GetTouch(0).position;
		}
		return lastPosition_;
	}

	public static bool isMultiTouch()
	{
		return multiTouch_ && Input.touchCount > 1;
	}

	public static void SetEnableMultiTouch(bool enable)
	{
		multiTouch_ = enable;
	}

	public static bool isEscape()
	{
		return Input.GetKeyDown(KeyCode.Escape);
	}

	/// <summary>
	/// Everything under the touch position, seen from the camera.
	/// </summary>
	public static RaycastHit[] touchPosRayHits(Camera camera)
	{
		Ray ray = camera.ScreenPointToRay(Position());
		return Physics.RaycastAll(ray.origin, ray.direction, Mathf.Infinity);
	}

	//============================================================================
	/// <summary>
	/// Horizontal swipe: a touch that starts in the swipe area and is released at least the set
	/// distance to the side.
	/// </summary>
	public class CSwipe
	{
		public enum eState
		{
			None = 0,
			Left,
			Right,
		}

		private bool		enable_ = true;
		private bool		checking_ = false;
		private float		distance_ = 0f;
		private Vector2		startPos_;
		private Collider	collider_ = null;
		private Camera		camera_ = null;
		private bool		useRange_ = false;
		private Vector3		range_;

		public eState State { get; private set; }

		public bool IsChecking
		{
			get { return checking_; }
		}

		public void initialize()
		{
			enable_ = true;
			distance_ = 0f;
			collider_ = null;
			camera_ = null;
			useRange_ = false;
			end();
		}

		public void setDistance(float distance)
		{
			distance_ = distance;
		}

		/// <summary>
		/// Only touches that begin on the collider, seen from the camera, start a swipe.
		/// </summary>
		public void setCollider(Collider collider, Camera camera)
		{
			collider_ = collider;
			camera_ = camera;
		}

		/// <summary>
		/// Only touches that begin between range.x and range.y (screen height) start a swipe.
		/// </summary>
		public void setRange(Vector3 range)
		{
			range_ = range;
			useRange_ = true;
		}

		public void SetEnable(bool enable)
		{
			enable_ = enable;
			if (!enable)
			{
				end();
			}
		}

		public void start()
		{
			checking_ = true;
			startPos_ = Position();
			State = eState.None;
		}

		public void end()
		{
			checking_ = false;
			State = eState.None;
		}

		/// <summary>
		/// Call once a frame. True on the frame a tracked touch is released; State then tells
		/// the direction, or None when it moved less than the distance.
		/// </summary>
		public bool update()
		{
			State = eState.None;
			if (!enable_)
			{
				return false;
			}
			ePhase phase = Phase();
			if (!checking_)
			{
				if (phase == ePhase.Began && IsStartArea())
				{
					start();
				}
				return false;
			}
			if (phase != ePhase.Ended && phase != ePhase.NoTouch)
			{
				return false;
			}
			checking_ = false;
			float dx = Position().x - startPos_.x;
			if (Mathf.Abs(dx) >= distance_)
			{
				State = (dx > 0f) ? eState.Right : eState.Left;
			}
			return true;
		}

		private bool IsStartArea()
		{
			if (useRange_)
			{
				float y = Position().y;
				if (y < range_.x || y > range_.y)
				{
					return false;
				}
			}
			if (collider_ != null && camera_ != null)
			{
				foreach (RaycastHit hit in touchPosRayHits(camera_))
				{
					if (hit.collider == collider_)
					{
						return true;
					}
				}
				return false;
			}
			return true;
		}
	}
}

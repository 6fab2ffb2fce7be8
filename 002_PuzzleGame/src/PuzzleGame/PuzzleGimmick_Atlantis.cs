/*
 * Implements the per-instance state and visuals of several board gimmicks; each gimmick subclass
 * stores a Phase that outside code advances. Spark waits 0.6 seconds before digging and ends when
 * its sprite has faded out. Cannon and Laser turn 90 degrees each second while the character index
 * is within 100 of their own, then Fire picks a direction from the angle: Cannon moves one bullet,
 * while Laser grows beam segments, reports their tip and spawns reflected ones. Gorilla tracks
 * left and right points and distances, and Rainbow fills an arc and flags cells to dig at fill
 * thresholds.
 */
using UnityEngine;
using System.Collections.Generic;

namespace PuzzleGame
{
	public class GimmickSpark : PuzzleGimmick
	{
		public enum ePhase
		{
			Scatter = 0,
			Dig,
			End,
		}

		private ePhase Phase_;
		private float Timer_;

		public GimmickSpark(GameObject obj, int kind, int idx) : base(obj, kind, idx, true)
		{
			MoveAnm_.enabled = false;   // 使わないので無効化

			// isEnd reads the alpha of this child sprite.
			Sprt = Obj.transform.Find("gimmick_17_spark_anm1/gimmick_17_spark").GetComponent<UISprite>();

			Phase_ = ePhase.Scatter;
			Timer_ = 0.0f;
		}

		public ePhase Phase
		{
			get
			{
				return Phase_;
			}

			set
			{
				Phase_ = value;
			}
		}

		/// <summary>
		/// The timer only accumulates and is never reset here, so once 0.6 seconds have passed this
		/// returns true on every later call.
		/// </summary>
		public bool DigTimming()
		{
			Timer_ += Time.deltaTime;
			return Timer_ >= 0.6f;
		}

		public bool isEnd()
		{
			// Uses an exact comparison, so it is true only once the alpha has reached exactly 0.
			return Sprt.alpha == 0;
		}
	}

	public class GimmickCannon : PuzzleGimmick
	{
		public enum ePhase
		{
			Wait = 0,
			Rotate,
			Launch,
			Move,
			MoveWait,
			OutMove,
		}

		public enum eDirection
		{
			UP = 0,
			DOWN,
			LEFT,
			RIGHT,
		}

		private ePhase Phase_;
		private GameObject Body_;
		private GameObject Bullet_;
		private TweenRotation RotateTween_;
		private TweenScale EffectTween_;
		private GameObject FireAnim_;
		private eDirection Direction_;
		private TweenPosition BurretMove_;
		/// <summary>
		/// Seconds left until the next 90-degree turn; it is refilled to 1.0 after each turn.
		/// </summary>
		private float Interval_;

		/// <summary>
		/// Set once by Fire. It switches RotUpdate from turning the barrel to moving the bullet,
		/// and lets GetBullet return the bullet.
		/// </summary>
		private bool FireFlag_;

		public GimmickCannon(GameObject obj, int kind, int idx) : base(obj, kind, idx, true)
		{
			RotateTween_ = Obj.transform.Find("gimmick_19_cannon").gameObject.AddComponent<TweenRotation>();
			RotateTween_.duration = 0.1f;
			RotateTween_.style = UITweener.Style.Once;
			RotateTween_.from = Vector3.zero;
			RotateTween_.to = Vector3.zero;
			Body_ = Obj.transform.Find("gimmick_19_cannon").gameObject;
			FireAnim_ = Obj.transform.Find("gimmick_19_cannon/gimmick_19_cannon_push").gameObject;
			Bullet_ = Obj.transform.Find("gimmick_19_tama").gameObject;
			EffectTween_ = Obj.transform.Find("gimmick_19_bom").GetComponent<TweenScale>();
			Bullet_.GetComponent<UISprite>().depth = 40;
			FireAnim_.SetActive(false);
			Bullet_.SetActive(false);
			EffectTween_.gameObject.SetActive(false);
			MoveAnm_.enabled = false;
			Interval_ = 1.0f;

			FireFlag_ = false;

			Phase_ = ePhase.Wait;
		}

		public ePhase Phase
		{
			get
			{
				return Phase_;
			}

			set
			{
				Phase_ = value;
			}
		}

		/// <summary>
		/// Before firing, the countdown runs only while charaIdx is within 100 of Idx and stop is
		/// false. Each time it expires, the tween restarts from its previous end with an end 90
		/// degrees lower, e.g. 0 to -90, then -90 to -180. After firing, the bullet moves one local
		/// unit per call along Direction_. Obj is deactivated once the bullet's world x leaves
		/// [-0.5, 0.5] or its world y leaves [-1, 1]; BurretMove_ sits on the bullet, so its
		/// transform is the bullet's own.
		/// </summary>
		public void RotUpdate(int charaIdx, bool stop)
		{
			if (!FireFlag_)
			{
				if (Mathf.Abs(charaIdx - Idx) < 100 && !stop)
				{
					Interval_ -= Time.deltaTime;
					if (Interval_ <= 0.0f)
					{
						Vector3 euler = RotateTween_.to;
						RotateTween_.from = euler;
						euler.z -= 90.0f;	// 見た目で90づつ回転
						RotateTween_.to = euler;
						RotateTween_.ResetToBeginning();
						RotateTween_.PlayForward();
						Interval_ = 1.0f;
					}
				}
			}
			else
			{
				Vector3 p = Bullet_.transform.localPosition;
				switch (Direction_)
				{
					case eDirection.UP: p.y += 1.0f; break;
					case eDirection.LEFT: p.x -= 1.0f; break;
					case eDirection.DOWN: p.y -= 1.0f; break;
					case eDirection.RIGHT: p.x += 1.0f; break;
				}
				Bullet_.transform.localPosition = p;

				if (BurretMove_.transform.position.x < -0.5f || BurretMove_.transform.position.x > 0.5f
					|| BurretMove_.transform.position.y < -1.0f || BurretMove_.transform.position.y > 1.0f)
				{
					Obj.SetActive(false);
				}
			}
		}

		public void Fire(GameObject parent)
		{
			if (!FireFlag_)
			{
				EffectTween_.gameObject.SetActive(true);
				Bullet_.SetActive(true);
				FireAnim_.SetActive(true);
				Body_.SetActive(false);
				// After reparenting, the bullet is no longer a child of Obj, so deactivating Obj
				// in RotUpdate does not hide it.
				Bullet_.transform.parent = parent.transform;
				
				BurretMove_ = Bullet_.AddComponent<TweenPosition>();
				BurretMove_.duration = 5.0f;
				BurretMove_.from = Obj.transform.localPosition;

				// Unity reports eulerAngles.z in [0, 360). Below 45 or from 315 upward counts as
				// up, 45 to 135 as left, 135 to 225 as down, and 225 to 315 as right. For example,
				// one turn leaves the end at -90, which reads as 270, so the cannon fires right.
				float angle = RotateTween_.transform.eulerAngles.z;
				if (angle < 45)
				{
					Direction_ = eDirection.UP;
					// The tween target lies 3000 units along the firing direction, over 5 seconds.
					BurretMove_.to = new Vector3(BurretMove_.from.x, BurretMove_.from.y + 3000, 0);
				}
				else if (angle < 135)
				{
					Direction_ = eDirection.LEFT;
					// The bullet sprite is turned to face its travel direction.
					Bullet_.transform.Rotate(new Vector3(0, 0, 90));
					BurretMove_.to = new Vector3(BurretMove_.from.x - 3000, BurretMove_.from.y, 0);
				}
				else if (angle < 225)
				{
					Direction_ = eDirection.DOWN;
					Bullet_.transform.Rotate(new Vector3(0, 0, 180));
					BurretMove_.to = new Vector3(BurretMove_.from.x, BurretMove_.from.y - 3000, 0);
				}
				else if (angle < 315)
				{
					Direction_ = eDirection.RIGHT;
					Bullet_.transform.Rotate(new Vector3(0, 0, -90));
					BurretMove_.to = new Vector3(BurretMove_.from.x + 3000, BurretMove_.from.y, 0);
				}
				else
				{
					Direction_ = eDirection.UP;
					BurretMove_.to = new Vector3(BurretMove_.from.x, BurretMove_.from.y + 3000, 0);
				}
				FireFlag_ = true;
			}
		}

		/// <summary>
		/// Returns null until Fire has run.
		/// </summary>
		public GameObject GetBullet()
		{
			if (FireFlag_)
			{
				return Bullet_;
			}
			return null;
		}

		public eDirection GetDirection()
		{
			return Direction_;
		}

		/// <summary>
		/// Each call adds the cannon skill power to Point again, so repeated calls stack.
		/// </summary>
		public void Skill()
		{
			Point += PuzzleSkill.GetGimmickPower(GameCommon.eGimmickKind.GIMMICK_CANNON);
		}
	}

	public class GimmickLaser : PuzzleGimmick
	{
		public enum ePhase
		{
			Wait = 0,
			Rotate,
			Launch,
			Move,
			MoveWait,
			OutMove,
		}
		public enum eDirection
		{
			UL = 0,
			UR,
			DR,
			DL,
		}

		private ePhase Phase_;
		private GameObject Bullet_;
		private TweenRotation RotateTween_;
		private GameObject Effect_;
		private GameObject FireAnim_;
		private eDirection Direction_;
		private List<UISprite> Beam_;
		private TweenAlpha EndFade_;
		/// <summary>
		/// Starts at int.MaxValue and is only stored and exposed here for outside code.
		/// </summary>
		private int Before_;
		private float Interval_;
		private bool FireFlag_;
		/// <summary>
		/// Index into Beam_ of the segment currently growing; it is -1 until Fire. Fire, ExtendEnd
		/// and CreateBeamReflection each advance it by one. Extend and TipPosition act only while
		/// it is a valid index into Beam_.
		/// </summary>
		private int ExtendNo_;

		public GimmickLaser(GameObject obj, int kind, int idx) : base(obj, kind, idx, true)
		{
			RotateTween_ = Obj.transform.Find("gimmick_13_cannon").gameObject.AddComponent<TweenRotation>();
			RotateTween_.duration = 0.1f;
			RotateTween_.style = UITweener.Style.Once;
			// A zero-length turn at 315 poses the barrel diagonally before any rotation, so later
			// turns go 315, 225, 135, 45 and so on.
			RotateTween_.from = new Vector3(0, 0, 315);
			RotateTween_.to = new Vector3(0, 0, 315);
			RotateTween_.ResetToBeginning();
			RotateTween_.PlayForward();
			FireAnim_ = Obj.transform.Find("gimmick_13_cannon/gimmick_13_laserout").gameObject;
			Bullet_ = Obj.transform.Find("gimmick_13_laser").gameObject;
			Effect_ = Obj.transform.Find("gimmick_13_lasermirrer").gameObject;
			EndFade_ = Obj.AddComponent<TweenAlpha>();
			EndFade_.enabled = false;

			Bullet_.GetComponent<UISprite>().depth = 40;
			Effect_.GetComponent<UISprite>().depth = 41;
			FireAnim_.SetActive(false);
			Bullet_.SetActive(false);
			Effect_.gameObject.SetActive(false);
			MoveAnm_.enabled = false;
			Interval_ = 1.0f;

			FireFlag_ = false;
			ExtendNo_ = -1;
			Before_ = int.MaxValue;

			Beam_ = new List<UISprite>();

			Phase_ = ePhase.Wait;
		}

		public ePhase Phase
		{
			get
			{
				return Phase_;
			}

			set
			{
				Phase_ = value;
			}
		}

		public eDirection GetDirection
		{
			get
			{
				return Direction_;
			}
		}
		
		public int CurrentExtend
		{
			get
			{
				return ExtendNo_;
			}
		}

		public int Before
		{
			get
			{
				return Before_;
			}

			set
			{
				Before_ = value;
			}
		}

		/// <summary>
		/// Turns by the same rule as the cannon. After firing, it destroys Obj and returns false
		/// once Point is at or below zero and the end fade is no longer enabled; otherwise it
		/// returns true, so callers can drop the gimmick on false.
		/// </summary>
		public bool RotUpdate(int charaIdx, bool stop)
		{
			if (!FireFlag_)
			{
				if (Mathf.Abs(charaIdx - Idx) < 100 && !stop)
				{
					Interval_ -= Time.deltaTime;
					if (Interval_ <= 0.0f)
					{
						Vector3 euler = RotateTween_.to;
						RotateTween_.from = euler;
						euler.z -= 90.0f;
						RotateTween_.to = euler;
						RotateTween_.ResetToBeginning();
						RotateTween_.PlayForward();
						Interval_ = 1.0f;
					}
				}
			}
			else
			{
				if(Point <= 0 && !EndFade_.enabled)
				{
					GameObject.Destroy(Obj);
					return false;
				}
			}
			return true;
		}

		public void Fire(GameObject parent)
		{
			if (!FireFlag_)
			{
				// The laser skill power is added to Point when the laser fires, before the first
				// segment exists.
				Point += PuzzleSkill.GetGimmickPower(GameCommon.eGimmickKind.GIMMICK_LASER);
				FireAnim_.SetActive(true);
				UISprite clone = GameObject.Instantiate(Bullet_).GetComponent<UISprite>();
				clone.transform.parent = Bullet_.transform.parent;
				clone.transform.localScale = Vector3.one;
				clone.transform.localPosition = Vector3.zero;
				clone.transform.localRotation = RotateTween_.gameObject.transform.localRotation;
				// With a bottom pivot, growing the y-scale stretches the sprite outward from its
				// base.
				clone.pivot = UIWidget.Pivot.Bottom;

				// Angles in [270, 360) give up-right, [180, 270) down-right and [90, 180)
				// down-left; anything else gives up-left. The first segment starts 30 units out
				// diagonally toward that side. The initial 315 pose gives UR at (30, 30).
				float angle = RotateTween_.transform.eulerAngles.z;
				if (360 > angle && angle >= 270)
				{
					clone.transform.localPosition = new Vector3(30, 30, 0);
					Direction_ = eDirection.UR;
				}
				else if (270 > angle && angle >= 180)
				{
					clone.transform.localPosition = new Vector3(30, -30, 0);
					Direction_ = eDirection.DR;
				}
				else if (180 > angle && angle >= 90)
				{
					clone.transform.localPosition = new Vector3(-30, -30, 0);
					Direction_ = eDirection.DL;
				}
				else
				{
					clone.transform.localPosition = new Vector3(-30, 30, 0);
					Direction_ = eDirection.UL;
				}

				clone.gameObject.SetActive(true);
				Beam_.Add(clone);
				++ExtendNo_;
				FireFlag_ = true;
			}
		}

		/// <summary>
		/// Returns the template sprite object, not the visible segments, which are clones held in
		/// Beam_.
		/// </summary>
		public GameObject GetBullet()
		{
			if (FireFlag_)
			{
				return Bullet_;
			}
			return null;
		}

		/// <summary>
		/// Grows the current segment's y-scale by 10 per second. It returns false when there is no
		/// valid segment, which tells the caller nothing is growing.
		/// </summary>
		public bool Extend()
		{
			if (ExtendNo_ >= 0 && Beam_.Count > 0 && ExtendNo_ < Beam_.Count)
			{
				Vector3 scale = Beam_[ExtendNo_].transform.localScale;
				scale.y += Time.deltaTime * 10.0f;
				Beam_[ExtendNo_].transform.localScale = scale;

				return true;
			}
			return false;
		}

		/// <summary>
		/// Gives the beam tip relative to Obj's parent. The length is size times the y-scale,
		/// rotated by the segment's z angle to an offset of length times (-sin, cos), then Obj's
		/// and the segment's local positions are added. For example, size 10, scale 3 and angle 90
		/// give an offset of (-30, 0). Returns the zero vector when there is no valid segment.
		/// </summary>
		public Vector3 TipPosition(float size)
		{
			if (ExtendNo_ >= 0 && Beam_.Count > 0 && ExtendNo_ < Beam_.Count)
			{
				float straightX = 0;	// Bottomピボットによる伸びてる先端とbeamの頂点との差
				float straightY = size * Beam_[ExtendNo_].transform.localScale.y;
				float radian = Beam_[ExtendNo_].transform.eulerAngles.z * 3.14159f / 180;
				float x = Mathf.Cos(radian) * straightX;
				float y = Mathf.Sin(radian) * straightX;
				x -= Mathf.Sin(radian) * straightY;
				y += Mathf.Cos(radian) * straightY;

				float locationX = Obj.transform.localPosition.x + Beam_[ExtendNo_].transform.localPosition.x + x;
				float locationY = Obj.transform.localPosition.y + Beam_[ExtendNo_].transform.localPosition.y + y;

				return new Vector3(locationX, locationY, 0);
			}
			return Vector3.zero;
		}

		/// <summary>
		/// Moves past the finished segment. If points are spent, it starts a 0.4-second fade to
		/// transparent, and RotUpdate destroys Obj once that fade is no longer enabled.
		/// </summary>
		public void ExtendEnd()
		{
			++ExtendNo_;
			if (Point <= 0)
			{
				EndFade_.to = 0.0f;
				EndFade_.from = 1.0f;
				EndFade_.duration = 0.4f;
				EndFade_.enabled = true;
				EndFade_.ResetToBeginning();
				EndFade_.PlayForward();
			}
		}

		/// <summary>
		/// Places a mirror effect at vec, rotated -90 for left-going beams and 90 for right-going
		/// ones. It then starts a new segment from the same point with the horizontal direction
		/// flipped and the vertical kept: UL becomes UR at 315, UR becomes UL at 45, DR becomes DL
		/// at 135, and DL becomes DR at 225. These angles match the bands Fire uses.
		/// </summary>
		public void CreateBeamReflection(Vector3 vec)
		{
			GameObject effect = GameObject.Instantiate(Effect_);
			effect.transform.parent = Effect_.transform.parent;
			effect.transform.localPosition = Vector3.zero;

			switch (Direction_)
			{
				case eDirection.UL:
				case eDirection.DL:
					effect.GetComponent<UISprite>().pivot = UIWidget.Pivot.Bottom;
					effect.transform.localRotation = Quaternion.Euler(0, 0, -90);
					break;
				case eDirection.UR:
				case eDirection.DR:
					effect.GetComponent<UISprite>().pivot = UIWidget.Pivot.Bottom;
					effect.transform.localRotation = Quaternion.Euler(0, 0, 90);
					break;
			}

			effect.transform.localPosition = vec;
			effect.transform.localScale = Vector3.one;
			effect.SetActive(true);	// アロケーション注意

			UISprite clone = GameObject.Instantiate(Bullet_).GetComponent<UISprite>();
			clone.transform.parent = Bullet_.transform.parent;
			clone.transform.localScale = Vector3.one;
			clone.transform.localPosition = Vector3.zero;
			switch (Direction_)
			{
				case eDirection.UL:
					clone.transform.localRotation = Quaternion.Euler(0, 0, 315);
					Direction_ = eDirection.UR;
					break;
				case eDirection.UR:
					clone.transform.localRotation = Quaternion.Euler(0, 0, 45);
					Direction_ = eDirection.UL;
					break;
				case eDirection.DR:
					clone.transform.localRotation = Quaternion.Euler(0, 0, 135);
					Direction_ = eDirection.DL;
					break;
				case eDirection.DL:
				default:
					clone.transform.localRotation = Quaternion.Euler(0, 0, 225);
					Direction_ = eDirection.DR;
					break;
			}
			clone.pivot = UIWidget.Pivot.Bottom;
			clone.transform.localPosition = effect.transform.localPosition;
			clone.gameObject.SetActive(true);	// アロケーション注意
			Beam_.Add(clone);
			++ExtendNo_;
		}

		public bool isFirstBeam()
		{
			return ExtendNo_ == 0;
		}

		/// <summary>
		/// Reads the local y position, not the length, of the segment at CurrentExtend, which must
		/// be a valid index into Beam_.
		/// </summary>
		public float GetCurrentBeamHeight()
		{
			return Beam_[CurrentExtend].gameObject.transform.localPosition.y;
		}

	}

	public class GimmickGorilla : PuzzleGimmick
	{
		public enum ePhase
		{
			Wait = 0,
			MoveWait,
			Dig,
			DigWait,
			SideAttack,
			End,
		}

		private ePhase Phase_;
		private GameObject StartPattern_;
		private GameObject SidePattern_;
		private GameObject EndPattern_;
		private GameObject WaveL_;
		private GameObject WaveR_;

		private int LeftPoint_;
		private int RightPoint_;
		private int LeftDist_;
		private int RightDist_;

		/// <summary>
		/// Point receives the skill bonus before it is copied into LeftPoint_ and RightPoint_, so
		/// each side starts with the boosted value; both distances start at 1.
		/// </summary>
		public GimmickGorilla(GameObject obj, int kind, int idx) : base(obj, kind, idx, true)
		{
			MoveAnm_.duration = 0.5f;
			Point += PuzzleSkill.GetGimmickPower(GameCommon.eGimmickKind.GIMMICK_GORILLA);
			StartPattern_ = Obj.transform.Find("gimmick_18_height_attack").gameObject;
			SidePattern_ = Obj.transform.Find("gimmick_18_Beside_attack").gameObject;
			EndPattern_ = Obj.transform.Find("gimmick_18_end").gameObject;
			WaveL_ = Obj.transform.Find("gimmick_18_effect_l").gameObject;
			WaveR_ = Obj.transform.Find("gimmick_18_effect_r").gameObject;
			StartPattern_.SetActive(true);
			SidePattern_.SetActive(false);
			EndPattern_.SetActive(false);
			WaveL_.SetActive(false);
			WaveR_.SetActive(false);
			LeftPoint_ = Point;
			RightPoint_ = Point;
			LeftDist_ = 1;
			RightDist_ = 1;
			Phase_ = ePhase.Wait;
		}

		public ePhase Phase
		{
			get
			{
				return Phase_;
			}

			set
			{
				Phase_ = value;
			}
		}

		public int LeftPoint
		{
			get
			{
				return LeftPoint_;
			}

			set
			{
				LeftPoint_ = value;
			}
		}

		public int RightPoint
		{
			get
			{
				return RightPoint_;
			}

			set
			{
				RightPoint_ = value;
			}
		}

		public int LeftDist
		{
			get
			{
				return LeftDist_;
			}

			set
			{
				LeftDist_ = value;
			}
		}

		public int RightDist
		{
			get
			{
				return RightDist_;
			}

			set
			{
				RightDist_ = value;
			}
		}

		/// <summary>
		/// Replaces the vertical-attack visual with the side-attack one and shows both wave
		/// effects.
		/// </summary>
		public void SideAttack()
		{
			StartPattern_.SetActive(false);
			SidePattern_.SetActive(true);
			WaveL_.SetActive(true);
			WaveR_.SetActive(true);
		}

		public void End()
		{
			SidePattern_.SetActive(false);
			EndPattern_.SetActive(true);
		}
	}

	/// <summary>
	/// One scheduled dig. It holds the fill level that triggers it and a cell index; dig_ is true
	/// only for the Update call that reaches the level, and end_ stays true afterwards so the dig
	/// never repeats.
	/// </summary>
	public class RainbowDigTimming
	{
		public float timming_;
		public int idx_;
		public bool dig_;
		public bool end_;

		public RainbowDigTimming(float t, int idx)
		{
			timming_ = t;
			idx_ = idx;

			dig_ = false;
			end_ = false;
		}
	}

	public class GimmickRainbow : PuzzleGimmick
	{
		public enum ePhase
		{
			Move = 0,
			End,
		}

		private ePhase Phase_;
		private UISprite RainbowSpr_;
		private RainbowDigTimming[] DigTimming_;
		private TweenAlpha EndFade_;
		private GameObject Clound_;
		private GameObject EndCloud_;
		private UISpriteAnimation EndCloudAnm_;

		public GimmickRainbow(GameObject obj, int kind, int idx, int column) : base(obj, kind, idx, true)
		{
			UISprite left = Obj.transform.Find("gimmick_16_nizi_l").GetComponent<UISprite>();
			UISprite right = Obj.transform.Find("gimmick_16_nizi_r").GetComponent<UISprite>();
			// A cell in the left half of its row shows the right arc, and a cell in the right half
			// shows the left arc. With column 8 and idx 19, the column is 3, which is below 4, so
			// the right arc is used.
			if (idx % column < column / 2)
			{
				left.gameObject.SetActive(false);
				right.gameObject.SetActive(true);
				RainbowSpr_ = right;
			}
			else
			{
				left.gameObject.SetActive(true);
				right.gameObject.SetActive(false);
				RainbowSpr_ = left;
			}
			RainbowSpr_.fillAmount = 0.0f;

			if (Idx % column < column / 2)
			{
				// Cells are given as offsets from Idx, with one row being column indices. The arc
				// moves 0 to 5 columns toward the centre while the row offset rises to 3 and falls
				// back to 0, and the fill thresholds increase along it.
				DigTimming_ = new RainbowDigTimming[]
				{
					new RainbowDigTimming(0.2f, Idx - 1 * column),
					new RainbowDigTimming(0.27f, Idx - 2*column),
					new RainbowDigTimming(0.27f, Idx + 1 - 1*column),
					new RainbowDigTimming(0.35f, Idx + 1 - 2*column),
					new RainbowDigTimming(0.39f, Idx + 1 - 3*column),
					new RainbowDigTimming(0.45f, Idx + 2 - 2*column),
					new RainbowDigTimming(0.47f, Idx + 2 - 3*column),
					new RainbowDigTimming(0.56f, Idx + 3 - 3*column),
					new RainbowDigTimming(0.59f, Idx + 3 - 2*column),
					new RainbowDigTimming(0.65f, Idx + 4 - 3*column),
					new RainbowDigTimming(0.69f, Idx + 4 - 2*column),
					new RainbowDigTimming(0.76f, Idx + 4 - 1*column),
					new RainbowDigTimming(0.76f, Idx + 5 - 2*column),
					new RainbowDigTimming(0.83f, Idx + 5 - 1*column),
					new RainbowDigTimming(0.92f, Idx + 5 - 0*column),
				};

				// An entry whose column is smaller than the gimmick's has wrapped past the row
				// edge. Its threshold becomes 2.0, which the fill never reaches, so it never digs.
				// With column 8 and Idx 3, the last entry is 8, which is column 0, so it is
				// disabled.
				for (int count = 0; count < DigTimming_.Length; ++count )
				{
					if (Idx % column > DigTimming_[count].idx_ % column)
					{
						DigTimming_[count].timming_ = 2.0f;
					}
				}
			}
			else
			{
				DigTimming_ = new RainbowDigTimming[]
				{
					new RainbowDigTimming(0.2f, Idx - 1 * column),
					new RainbowDigTimming(0.27f, Idx - 2*column),
					new RainbowDigTimming(0.27f, Idx - 1 - 1*column),
					new RainbowDigTimming(0.35f, Idx - 1 - 2*column),
					new RainbowDigTimming(0.39f, Idx - 1 - 3*column),
					new RainbowDigTimming(0.45f, Idx - 2 - 2*column),
					new RainbowDigTimming(0.47f, Idx - 2 - 3*column),
					new RainbowDigTimming(0.56f, Idx - 3 - 3*column),
					new RainbowDigTimming(0.59f, Idx - 3 - 2*column),
					new RainbowDigTimming(0.65f, Idx - 4 - 3*column),
					new RainbowDigTimming(0.69f, Idx - 4 - 2*column),
					new RainbowDigTimming(0.76f, Idx - 4 - 1*column),
					new RainbowDigTimming(0.76f, Idx - 5 - 2*column),
					new RainbowDigTimming(0.83f, Idx - 5 - 1*column),
					new RainbowDigTimming(0.92f, Idx - 5 - 0*column),
				};

				for (int count = 0; count < DigTimming_.Length; ++count )
				{
					// Mirror of the check above: entries that wrapped to a larger column are
					// disabled the same way.
					if (Idx % column < DigTimming_[count].idx_ % column)
					{
						DigTimming_[count].timming_ = 2.0f;
					}
				}
			}

			Clound_ = Obj.transform.Find("gimmick_16_cloud").gameObject;
			EndCloud_ = Obj.transform.Find("gimmick_16_cloud_end").gameObject;
			EndCloudAnm_ = EndCloud_.GetComponent<UISpriteAnimation>();

			Phase_ = ePhase.Move;
		}

		public ePhase Phase
		{
			get
			{
				return Phase_;
			}

			set
			{
				Phase_ = value;
			}
		}

		public RainbowDigTimming[] TimmingList
		{
			get
			{
				return DigTimming_;
			}
		}

		/// <summary>
		/// Fill grows by deltaTime, so a full arc takes about one second. Every entry's dig_ is
		/// cleared first and set only on the first call where the fill reaches its threshold, so
		/// callers must read TimmingList after each Update. Returns the current fill.
		/// </summary>
		public float Update()
		{
			if (RainbowSpr_.fillAmount < 1.0f)
			{
				RainbowSpr_.fillAmount += Time.deltaTime;
			}
			else
			{
				RainbowSpr_.fillAmount = 1.0f;
			}

			for (int count = 0; count < DigTimming_.Length; ++count)
			{
				DigTimming_[count].dig_ = false;
				if( !DigTimming_[count].end_ && DigTimming_[count].timming_ <= RainbowSpr_.fillAmount )
				{
					DigTimming_[count].dig_ = true;
					DigTimming_[count].end_ = true;
				}
			}

			return RainbowSpr_.fillAmount;
		}

		/// <summary>
		/// Adds a new TweenAlpha on every call; the fade waits 1 second, then lasts 0.4 seconds. It
		/// must run before isEndAnim, which reads EndFade_.
		/// </summary>
		public void End()
		{
			EndFade_ = Obj.AddComponent<TweenAlpha>();
			EndFade_.delay = 1.0f;
			EndFade_.duration = 0.4f;
			EndFade_.from = 1.0f;
			EndFade_.to = 0.0f;
			EndFade_.ResetToBeginning();
			EndFade_.PlayForward();
		}

		/// <summary>
		/// Once the fade is no longer enabled, it swaps the cloud for the end-cloud animation, only
		/// once since it checks that the cloud is still active. It reports true while the fade runs
		/// or while the end animation plays with more than one frame.
		/// </summary>
		public bool isEndAnim()
		{
			if(!EndFade_.enabled && Clound_.activeSelf)
			{
				Clound_.SetActive(false);
				EndCloud_.SetActive(true);
			}
			return EndFade_.enabled || (EndCloudAnm_.isPlaying && EndCloudAnm_.frames > 1);
		}
	}

	/// <summary>
	/// Plain holder with no logic of its own.
	/// </summary>
	public class FossilData
	{
		public GameObject body_;
		public TweenPosition move_;
		public int target_;
	}
}

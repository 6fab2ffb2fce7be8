/*
 * Drops icicle copies onto target cells for one gimmick instance. The constructor hides the
 * template object and caps the number of copies at the base point value plus the skill power
 * bonus. Each CreateTurara call clones the template, starts a one-second fall onto the target and
 * records it, until the cap is reached. Callers poll Delay each frame to space out drops.
 */
using UnityEngine;
using System.Collections.Generic;

namespace PuzzleGame
{
	public class GimmickTurara : PuzzleGimmick
	{
		public enum ePhase
		{
			Init = 0,
			Move,
			Wait,
			Hit,
			End,
		}

		private ePhase Phase_;
		private List<TuraraObject> TuraraList_;
		private int Num_;
		private float Delay_;

		public GimmickTurara(GameObject obj, int kind, int idx) : base(obj, kind, idx, true)
		{
			Obj.SetActive(false);

			TuraraList_ = new List<TuraraObject>();
			Delay_ = 0.3f;
			Num_ = Point + PuzzleSkill.GetGimmickPower(GameCommon.eGimmickKind.GIMMICK_TURARA);
			Phase_ = ePhase.Init;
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

		public int Num
		{
			get
			{
				return Num_;
			}

			set
			{
				Num_ = value;
			}
		}

		public List<TuraraObject> GetList
		{
			get
			{
				return TuraraList_;
			}
		}

		public bool CreateTurara(GameObject targetObj, int targetIdx)
		{
			// Refuses once the list holds Num_ entries or the target is missing; with Num_ 3, a
			// fourth call returns false and creates nothing.
			if (TuraraList_.Count < Num_ && targetObj)
			{
				TuraraObject turara = new TuraraObject();
				turara.RootObj_ = GameObject.Instantiate(Obj) as GameObject;
				turara.MainObj_ = turara.RootObj_.transform.Find("gimmick_14").gameObject;
				turara.Effect_ = new GameObject[]
				{
					turara.RootObj_.transform.Find("gimmick_14_hahen1").gameObject,
					turara.RootObj_.transform.Find("gimmick_14_hahen2").gameObject,
					turara.RootObj_.transform.Find("gimmick_14_hahen3").gameObject,
				};
				turara.RootObj_.transform.parent = Obj.transform.parent;
				turara.RootObj_.transform.localPosition = Obj.transform.localPosition;
				turara.RootObj_.transform.localScale = Obj.transform.localScale;
				turara.MainObj_.GetComponent<UISprite>().depth = 40;
				turara.RootObj_.SetActive(true);
				for (int count = 0; count < turara.Effect_.Length; ++count)
				{
					turara.Effect_[count].SetActive(false);
				}

				turara.Move_ = turara.RootObj_.GetComponent<TweenPosition>();
				turara.Move_.to = targetObj.transform.localPosition;
				// The start point sits 1000 units straight above the target, so the tween plays a
				// vertical fall.
				turara.Move_.from = new Vector3(turara.Move_.to.x, turara.Move_.to.y + 1000.0f, 0);
				turara.Move_.duration = 1.0f;
				turara.Move_.PlayForward();
				turara.TargetObj_ = targetObj;
				turara.TargetIdx_ = targetIdx;
				TuraraList_.Add(turara);

				return true;
			}
			return false;
		}

		public bool Delay()
		{
			Delay_ -= Time.deltaTime;

			// Resets to 0.3 when it fires, so at a steady frame rate it returns true about every
			// 0.3 seconds; any leftover negative time is dropped.
			if (Delay_ < 0)
			{
				Delay_ = 0.3f;
				return true;
			}

			return false;
		}
	}
}

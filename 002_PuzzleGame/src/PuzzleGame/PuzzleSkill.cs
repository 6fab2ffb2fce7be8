/*
 * Works out which pickel skills are in effect for the current puzzle and answers gimmick,
 * treasure, event-point and dig-bonus queries from that set. init rebuilds the static Active_ list
 * from the four skill slots of each puzzle pickel, keeping only skills enabled for the current
 * world, event and world type. The getters then sum effectval over the matching entries, so they
 * return zero until init has run. Skill kinds are told apart by category1, while category2 and
 * param1 give the target and the effect.
 */
using System.Collections.Generic;
using Database;

namespace PuzzleGame
{
	//---------------------------------------------------------------------
	// パズル中に効いているスキル
	// 出現率を上げるスキルは配置した全ピッケルの分が常に効き、
	// それ以外は今のピリオドのピッケルの分だけが効く(period<0なら全ピッケル)
	//---------------------------------------------------------------------
	public static class PuzzleSkill
	{
		public static SkillDebug DebugObj;

		/// <summary>
		/// Every query below reads this list. It gets one entry per pickel skill slot, so the same
		/// skill on two pickels, or in two slots, is counted twice.
		/// </summary>
		private static List<SkillParam> Active_ = new List<SkillParam>();

		//---------------------------------------------------------------------
		public static void init(int period, define.eScenes scene)
		{
			// The list is cleared first, so calling init again, for example for a new period,
			// replaces the old entries instead of adding to them.
			Active_.Clear();

			SkillDatabase db = MasterData.Skill;
			List<UserPickel> pickels = UserInfo.GetPuzzlePickel();
			// With no skill master data the list stays empty and every bonus is zero.
			if (db == null)
			{
				return;
			}

			for (int i = 0; i < pickels.Count; i++)
			{
				if (pickels[i] == null || pickels[i].MasterData == null)
				{
					continue;
				}
				Cpickel master = pickels[i].MasterData;
				foreach (int id in new int[] { master.skill1, master.skill2, master.skill3, master.skill4 })
				{
					SkillParam skill = db.Find(id);
					if (skill == null || !IsEnableSkill(id))
					{
						continue;
					}
					// period is compared with the pickel's position in the list. Example: period 1
					// keeps every skill of pickel 1 plus the ratio-up skills of all the other
					// pickels, and period -1 keeps every enabled skill.
					if (period < 0 || i == period || IsRatioSkill(skill))
					{
						Active_.Add(skill);
					}
				}
			}
		}

		//---------------------------------------------------------------------
		// 今のステージで使えるスキルか(ワールド条件・通常ギミックが無効なワールド)
		public static bool IsEnableSkill(int skillID)
		{
			SkillParam skill = (MasterData.Skill != null) ? MasterData.Skill.Find(skillID) : null;
			if (skill == null)
			{
				return false;
			}

			// A value of 0 or less in world_id, event_id or world_type means no restriction. A
			// positive value must match the current play.
			if (0 < skill.world_id && skill.world_id != UserInfo.PlayWorld) { return false; }
			if (0 < skill.event_id && skill.event_id != UserInfo.PlayEvent) { return false; }
			if (0 < skill.world_type && skill.world_type != (int)UserInfo.PlayWorldType) { return false; }

			// A normal gimmick skill is dropped in worlds where a special gimmick replaces that
			// gimmick type.
			if ((ESkillMajorCategory)skill.category1 == ESkillMajorCategory.Gimmick && (EGimmickType)skill.category2 != EGimmickType.eSpecial)
			{
				return IsNormalGimmickEnable((EGimmickType)skill.category2);
			}
			return true;
		}

		// ワールドのスペシャルギミックに置き換わっていなければ通常ギミックが使える
		public static bool IsNormalGimmickEnable(EGimmickType type)
		{
			return !M_WorldMasterManager.GetSpecialGimmickList(UserInfo.PlayWorld, UserInfo.PlayWorldType, UserInfo.PlayEvent).Contains((int)type);
		}

		//---------------------------------------------------------------------
		// ギミックの出現率の追加分
		public static int GetGimmickRatio(GameCommon.eGimmickKind kind)
		{
			int ratio = 0;
			foreach (SkillParam skill in Active_)
			{
				if (GetKind(skill) == kind && (ESkillEffectKind)skill.param1 == ESkillEffectKind.eRATIO_UP)
				{
					ratio += skill.effectval;
				}
			}
			return ratio;
		}

		// ギミックの威力の追加分
		public static int GetGimmickPower(GameCommon.eGimmickKind kind)
		{
			int power = 0;
			foreach (SkillParam skill in Active_)
			{
				if (GetKind(skill) == kind && (ESkillEffectKind)skill.param1 == ESkillEffectKind.ePOWER_UP)
				{
					power += skill.effectval;
				}
			}

			if (DebugObj != null)
			{
				// The inspector debug values are added on top only while DebugObj is set.
				if (kind == GameCommon.eGimmickKind.GIMMICK_BOM) { power += DebugObj.Bompower_; }
				if (kind == GameCommon.eGimmickKind.GIMMICK_PAINT) { power += DebugObj.Paintpower_; }
				if (GameCommon.GimmickKind2Type(kind) >= EGimmickType.eAllSpriteChangeGimmickFirst) { power += DebugObj.WorldGimmickPower_; }
			}
			return power;
		}

		// 威力の上がっているギミックか(罠枠の表示)
		public static bool IsGimmickEffCheck(int gimmick)
		{
			// gimmick is cast straight to eGimmickKind, so it must be a gimmick kind number.
			return 0 < GetGimmickPower((GameCommon.eGimmickKind)gimmick);
		}

		// ピッケルがそのギミックの威力を上げるスキルを持っているか
		public static bool IsHitgimmickPowupCheck(UserPickel pickel, int kind)
		{
			return HasSkill(pickel, skill => GetKind(skill) == (GameCommon.eGimmickKind)kind
				&& (ESkillEffectKind)skill.param1 == ESkillEffectKind.ePOWER_UP);
		}

		// ピッケルがモチーフの一撃(特効)スキルを持っているか. hardnessは硬さ-1
		public static bool IsTokkoCheck(UserPickel pickel, int motif, int hardness)
		{
			return HasSkill(pickel, skill => IsSpecial(skill) && skill.param1 == motif && skill.effectval == hardness);
		}

		// 今のワールドのモチーフに一撃スキルが効いているか. 効いていれば同じ色のモチーフを連鎖できる
		public static bool SkillWorldBlock(int defHardness)
		{
			// Subtracting one matches the stored effectval. Example: a motif of hardness 3 needs a
			// special skill with effectval 2.
			return Active_.Exists(skill => IsSpecial(skill) && skill.param1 == UserInfo.PlayMotif && skill.effectval == defHardness - 1);
		}

		//---------------------------------------------------------------------
		// 隠し宝箱が見える
		public static bool IsVisibleTreasure
		{
			get { return Active_.Exists(skill => IsCollect(skill, eSkillCollectKind.VISIBLE_TREASURE)); }
		}

		// イベントポイントの追加(%)
		public static int EventPointBonus
		{
			get
			{
				int bonus = 0;
				foreach (SkillParam skill in Active_)
				{
					if (IsCollect(skill, eSkillCollectKind.EVENT_POINT_BONUS))
					{
						bonus += skill.effectval;
					}
				}
				return bonus;
			}
		}

		// ワールドスキルで増える掘る力
		public static int WorldDig
		{
			get
			{
				int dig = 0;
				foreach (SkillParam skill in Active_)
				{
					if ((ESkillMajorCategory)skill.category1 == ESkillMajorCategory.World)
					{
						// Every World-category skill counts here, whatever its param1.
						dig += skill.effectval;
					}
				}
				return dig;
			}
		}

		//---------------------------------------------------------------------
		// 対象のギミック. ギミックスキルはEGimmickType、アイテムスキルはeGimmickKindで持つ
		private static GameCommon.eGimmickKind GetKind(SkillParam skill)
		{
			switch ((ESkillMajorCategory)skill.category1)
			{
			case ESkillMajorCategory.Gimmick:
				return GameCommon.GimmickType2Kind((EGimmickType)skill.category2);
			case ESkillMajorCategory.Item:
				return (GameCommon.eGimmickKind)skill.category2;
			}
			// Other categories give GIMMICK_MAX, so they match a kind query only when GIMMICK_MAX
			// itself is asked about.
			return GameCommon.eGimmickKind.GIMMICK_MAX;
		}

		private static bool IsSpecial(SkillParam skill)
		{
			return (ESkillMajorCategory)skill.category1 == ESkillMajorCategory.Gimmick && (EGimmickType)skill.category2 == EGimmickType.eSpecial;
		}

		private static bool IsCollect(SkillParam skill, eSkillCollectKind kind)
		{
			return (ESkillMajorCategory)skill.category1 == ESkillMajorCategory.Collect && (eSkillCollectKind)skill.param1 == kind;
		}

		// 常に効く(出現率を上げる)スキル
		private static bool IsRatioSkill(SkillParam skill)
		{
			// Skills that pass this test stay active in every period (see init). Special gimmick
			// skills never pass as Gimmick skills.
			switch ((ESkillMajorCategory)skill.category1)
			{
			case ESkillMajorCategory.Gimmick:
				return !IsSpecial(skill) && (ESkillEffectKind)skill.param1 == ESkillEffectKind.eRATIO_UP;
			case ESkillMajorCategory.Item:
				return (ESkillEffectKind)skill.param1 == ESkillEffectKind.eRATIO_UP;
			case ESkillMajorCategory.Collect:
				return (eSkillCollectKind)skill.param1 == eSkillCollectKind.TREASURE_BOX_RATIO;
			}
			return false;
		}

		private static bool HasSkill(UserPickel pickel, System.Predicate<SkillParam> match)
		{
			// HasSkill checks the given pickel's own skill slots, not Active_, so it works without
			// init and whatever the period is.
			if (pickel == null || pickel.MasterData == null || MasterData.Skill == null)
			{
				return false;
			}
			Cpickel master = pickel.MasterData;
			foreach (int id in new int[] { master.skill1, master.skill2, master.skill3, master.skill4 })
			{
				SkillParam skill = MasterData.Skill.Find(id);
				if (skill != null && IsEnableSkill(id) && match(skill))
				{
					return true;
				}
			}
			return false;
		}
	}
}

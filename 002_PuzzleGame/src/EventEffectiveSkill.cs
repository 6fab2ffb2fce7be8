/*
 * Describes a skill that an event can limit to certain stage and floor pairs. AddTargetFloor
 * appends pairs, creating the list on its first call, and IsEffective checks a stage and floor
 * against them.
 */
using System.Collections.Generic;

public class EventEffectiveSkill
{
	public struct StageFloor
	{
		public int iStageId { get; private set; }
		public int iFloorId { get; private set; }

		public StageFloor(int iStageId, int iFloorId) : this()
		{
			this.iStageId = iStageId;
			this.iFloorId = iFloorId;
		}

		public bool IsMatch(int iStageId, int iFloorId)
		{
			return ((iStageId == this.iStageId) && (iFloorId == this.iFloorId));
		}
	}

	public int iSkillId { get; private set; }
	public List<StageFloor> strctTargetFloorList { get; private set; }

	public EventEffectiveSkill(int iSkillId)
	{
		this.iSkillId = iSkillId;
	}

	public void AddTargetFloor(int iStageId, int iFloorId)
	{
		if (strctTargetFloorList == null)
		{
			strctTargetFloorList = new List<StageFloor>();
		}
		strctTargetFloorList.Add(new StageFloor(iStageId, iFloorId));
	}

	//対象フロアが設定されていない場合はどこでも有効
	public bool IsEffective(int iStageId, int iFloorId)
	{
		if (strctTargetFloorList == null || strctTargetFloorList.Count <= 0)
		{
			return true;
		}
		// True when any stored pair equals both ids; adding the same pair twice changes nothing in
		// the result.
		return strctTargetFloorList.Exists(floor => floor.IsMatch(iStageId, iFloorId));
	}
}

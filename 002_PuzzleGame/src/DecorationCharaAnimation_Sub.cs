/*
 * Places a sub-category character on any furniture in the room: it clears its current action,
 * hides itself, and shows itself again only if TrySetAnimation accepts one of the floor indexes,
 * all of which are offered.
 */
using UnityEngine;

public class DecorationCharaAnimation_Sub : DecorationCharaAnimation_Base
{
	public DecorationCharaAnimation_Sub(UISpriteAnimation anim , DecorationObjectData.DecoBase dBase , int charaType)
	{
		base.initialize(anim , dBase , charaType);
		
		charaCategory_ = GameCommon.eCharaCategory.Sub;
	}

	public void SetFurniture_Anywhere()
	{
		SetActionFurniture(null , -1);
		charaObj_.SetActive(false);

		int[] iIndexArray = new int[decoBase_.floorList.Length];
		for(int i = 0 ; i < iIndexArray.Length ; i++)
		{
			iIndexArray[i] = i;
		}
		charaObj_.SetActive(TrySetAnimation(iIndexArray));
	}
}

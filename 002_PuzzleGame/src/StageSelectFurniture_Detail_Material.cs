/*
 * Fills one material row of the furniture detail. It sets the material icon from an atlas chosen
 * by world, type and event, shows the owned and needed counts, and shows one of four rarity
 * markers.
 */
using UnityEngine;
using Furniture;
public class StageSelectFurniture_Detail_Material : MonoBehaviour {

	//===============================================
	// ラベルの指定.
	//===============================================
	public enum eLabelKind
	{
		NeedMatNum,
		HaveMatNum,

		EnumMax,
	}	

	//===============================================
	// 素材のレアリティ指定.
	//===============================================
	public enum eRarityKind
	{
	 	Normal,
		HiNormal,
		Rare,
		S_Rare,
		
		EnumMax,		
	}	
	
	// 家具アイコン.
	public UISprite m_scrSprite = null;
	// ラベル.
	public UILabel[] m_scrLabelList = new UILabel[(int)eLabelKind.EnumMax];
	// レアリティ.
	public GameObject[] m_goRarityList = new GameObject[(int)eRarityKind.EnumMax];
	
	//===============================================
	// パラメータの設定.
	//===============================================
	public void SetParameter(Furniture.FurnitureMaterialData scrMatData)
	{
		if(m_scrSprite)
		{
			m_scrSprite.atlas = Common.GetMaterialAtlas(
													scrMatData.worldId
													, scrMatData.type
													, scrMatData.eventId);
			m_scrSprite.spriteName = scrMatData.imageName;
		}
		
		// Example: with 3 owned and 5 needed, the labels read 3 and /5 and both use
		// NOT_MATERIAL_COLOR. With 5 owned, the needed label stays white and the owned label turns
		// yellow.
		if(m_scrLabelList[(int)eLabelKind.NeedMatNum])
		{
			m_scrLabelList[(int)eLabelKind.NeedMatNum].color = Color.white;
			m_scrLabelList[(int)eLabelKind.NeedMatNum].text = "/" + scrMatData.needNum;
			
			if( scrMatData.possessionNum < scrMatData.needNum){
				m_scrLabelList[(int)eLabelKind.NeedMatNum].color = FurnitureSettingSelect.NOT_MATERIAL_COLOR;
			}
		}	
		
		if(m_scrLabelList[(int)eLabelKind.HaveMatNum])
		{
			m_scrLabelList[(int)eLabelKind.HaveMatNum].color = Color.white;
			m_scrLabelList[(int)eLabelKind.HaveMatNum].text = "" + scrMatData.possessionNum;
			
			if( scrMatData.possessionNum < scrMatData.needNum){
				m_scrLabelList[(int)eLabelKind.HaveMatNum].color = FurnitureSettingSelect.NOT_MATERIAL_COLOR;
			}
			else {
				m_scrLabelList[(int)eLabelKind.HaveMatNum].color = new Color(0.95f, 0.99f, 0.02f);
			}	
		}	
		
		// レアリティ.
		SetRarity(scrMatData);
	}
	
	private void SetRarity(Furniture.FurnitureMaterialData scrMatData)
	{
		for(int i = 0; i < (int)eRarityKind.EnumMax; i++)
		{
			// rarityId 0 to 3 shows one marker and hides the rest; any other value hides all four.
			// Every slot must be assigned, since there is no null check.
			m_goRarityList[i].SetActive( i == scrMatData.rarityId );
		}
	}

}

/** .cs [Furniture Detail Material] */
using UnityEngine;

/// <summary>
/// Shows one required material: its sprite, a held count with a "/needed" label beside it, and one
/// rarity frame.
/// </summary>
public class FurnitureDetail_Material : MonoBehaviour 
{
	public enum eLabelKind
	{
		NeedMatNum = 0,
		HaveMatNum,
		EnumMax
	}
	
	public UISprite m_scrSprite;
	
	/// <summary>
	/// Sized by eLabelKind: slot 0 shows the needed count and slot 1 the held count.
	/// </summary>
	public UILabel[] m_scrLabelList = new UILabel[(int)FurnitureDetail_Material.eLabelKind.EnumMax];
	public GameObject[] m_goRarityList = new GameObject[(int)FurnitureDetail_Material.eRarityKind.EnumMax];
	
	/// <summary>
	/// 必要素材の表示状態を決める列挙型
	/// </summary>
	public enum eRarityKind
	{
		Normal = 0, 
		HiNormal = 1, 
		Rare = 2,
		S_Rare = 3,
		
		EnumMax
	}
	
	/// <summary> 
	/// 選択した家具から、設定する。 
	/// </summary> 
	public void SetParameter( Furniture.FurnitureMaterialData scrMatData )
	{
		if( m_scrSprite )
		{
			scrMatData.SetSprite_Async( m_scrSprite );
		}
		
		if( m_scrLabelList[0] )
		{
			m_scrLabelList[0].color = Color.white;
			m_scrLabelList[0].text = "/" + scrMatData.needNum;
			// When fewer are held than needed, both labels take the shortage color. For example, 2
			// held of 5 needed shows "2" and "/5" in that color.
			if( scrMatData.possessionNum < scrMatData.needNum ) 
			{
				m_scrLabelList[0].color = FurnitureSettingSelect.NOT_MATERIAL_COLOR;
			}
		}
		if( m_scrLabelList[1] )
		{
			m_scrLabelList[1].color = Color.white;
			m_scrLabelList[1].text = "" + scrMatData.possessionNum;
			if( scrMatData.possessionNum < scrMatData.needNum ) 
			{
				m_scrLabelList[1].color = FurnitureSettingSelect.NOT_MATERIAL_COLOR;
			}
			else
			{
				// When enough are held, the held count is drawn in a fixed yellow instead of
				// white.
				m_scrLabelList[1].color = new Color( 0.95f, 0.99f, 0.02f );
			}
		}
		
		SetRarity( scrMatData );
	}
	
	/// <summary>
	/// 素材アイコンの縁色フレームを設定
	/// </summary>
	private void SetRarity( Furniture.FurnitureMaterialData scrMatData )
	{
		for( int ii = 0; ii < (int)FurnitureDetail_Material.eRarityKind.EnumMax; ii++ )
		{
			// Only the frame whose position equals rarityId is active, so an id outside 0 to 3
			// leaves all four frames hidden.
			m_goRarityList[ii].SetActive( ( ii == scrMatData.rarityId ) );
		}
	}
}

/*
 * Drives the furniture detail panel: for one decoration it shows the required materials, the gold
 * cost, and a contest parameter tab. SetFurnitureID loads the DecorationData and builds the
 * material list; SetUI, which it calls by default, needs both to exist first. Material slots are
 * cloned from a template on first display and reused after that. Reset clears the data and hides
 * the slots.
 */
using System.Collections.Generic;
using Furniture;

public class FurnitureDetail : UnityEngine.MonoBehaviour
{
	#region internal

	bool m_bMadeMatList;

	FurnitureMaterialData[] m_scrMatDataList;

	bool m_bMadeMaterialChild;

	DecorationData m_scrDecoData;

	#endregion

	#region Material

	/// <summary>
	/// The slot count comes from FurnitureData.MATERIAL_NUM. MakeMatDataList reads six pairs, so
	/// this value must not exceed 6.
	/// </summary>
	private static readonly int sc_iMaterialMax = FurnitureData.MATERIAL_NUM;

	/// <summary>
	/// 素材データリスト
	/// </summary>
	private void MakeMatDataList()
	{
		// Each pair is a material id and the amount this decoration needs of it.
		var matIdList = new System.Collections.Generic.KeyValuePair<int,int>[]{ new System.Collections.Generic.KeyValuePair<int,int>(m_scrDecoData.material_1,m_scrDecoData.material_value_1)
			,new System.Collections.Generic.KeyValuePair<int,int>(m_scrDecoData.material_2,m_scrDecoData.material_value_2)
			,new System.Collections.Generic.KeyValuePair<int,int>(m_scrDecoData.material_3,m_scrDecoData.material_value_3)
			,new System.Collections.Generic.KeyValuePair<int,int>(m_scrDecoData.material_4,m_scrDecoData.material_value_4)
			,new System.Collections.Generic.KeyValuePair<int,int>(m_scrDecoData.material_5,m_scrDecoData.material_value_5)
			,new System.Collections.Generic.KeyValuePair<int,int>(m_scrDecoData.material_6,m_scrDecoData.material_value_6)};

		List<FurnitureMaterialData> matDataList = new List<FurnitureMaterialData>();
		FurnitureMaterialData scrMatdata = null;
		Citem_material addMaster = null;
		ItemMaterial addUser = null;
		for(int i = 0 ; i < sc_iMaterialMax ; i++)
		{
			addUser = UserInfo.SearchUserMaterialData(matIdList[i].Key);

			// A material the user does not hold shows as 0 owned instead of being skipped.
			int num = addUser == null ? 0 : addUser.Num;

			addMaster = Common.GetItemMaterial(matIdList[i].Key);
			
			// Slots whose id has no master record are dropped. The resulting array is compacted,
			// so its indexes need not match slot numbers.
			if(addMaster == null)
				continue;
			
			scrMatdata = new FurnitureMaterialData(matIdList[i].Key
				, addMaster.image
				, addMaster.rare - 1
				, num
				, matIdList[i].Value
				, addMaster.name  
				, addMaster.world  
				, addMaster.type 
				, addMaster.eventId
				, -1
			);
			
			matDataList.Add(scrMatdata);
		}
		
		m_scrMatDataList = matDataList.ToArray();
	}

	/// <summary>
	/// 素材の表示
	/// </summary>
	private void SetMaterialUI()
	{
		if(!m_bMadeMaterialChild)
		{
			// The template is activated only while it is cloned, so the clones start active; a
			// root that already has a child is not filled again.
			m_goMatBase.SetActive(true);
			for(int i = 0 ; i < sc_iMaterialMax ; i++)
			{
				if(null == m_goMatRoot[i]) continue;
				if(m_goMatRoot[i].transform.childCount <= 0){
					NGUITools.AddChild(m_goMatRoot[i], m_goMatBase);
				}
			}
			m_bMadeMaterialChild = true;
			m_goMatBase.SetActive(false);
		}

		FurnitureDetail_Material scrMat = null;
		for(int i = 0 ; i < sc_iMaterialMax ; i++)
		{
			if(null == m_goMatRoot[i]) continue;
			// Roots beyond the material count are hidden; the others pass their data to the
			// FurnitureDetail_Material on child 0.
			if(i >= m_scrMatDataList.Length)
			{
				m_goMatRoot[i].SetActive(false);
			}
			else
			{
				m_goMatRoot[i].SetActive(true);
				scrMat = m_goMatRoot[i].transform.GetChild(0).GetComponent<FurnitureDetail_Material>();
				if(null == scrMat) continue;
				scrMat.SetParameter(m_scrMatDataList[i]);
			}
		}
	}

	#endregion

	#region Money
	public UILabel m_scrMoneyLabel;

	private bool m_bMoneyColorSaved;

	private UnityEngine.Color m_moneyDefaultColor;

	/// <summary>
	/// 所持金
	/// </summary>
	private void SetMoney()
	{
		if(null == m_scrMoneyLabel) return;

		// D2 pads to two digits; for example, a cost of 5 shows as "05".
		m_scrMoneyLabel.text = m_scrDecoData.moneycost.ToString("D2");

		// The label's original colour is saved once, so it can be restored after being shown in
		// the not-affordable colour.
		if(!m_bMoneyColorSaved)
		{
			m_moneyDefaultColor = m_scrMoneyLabel.color;
			m_bMoneyColorSaved = true;
		}

		if(!FurnitureDataMaker.Instance.IsCost(m_scrDecoData.id))
		{
			// The not-affordable color is set here; otherwise the label's original color is restored.
			m_scrMoneyLabel.color = FurnitureSettingSelect.NOT_MATERIAL_COLOR;
		}
		else
		{
			m_scrMoneyLabel.color = m_moneyDefaultColor;
		}
	}

	#endregion


	public void SetFurnitureID(int iFurnitureID, bool bAutoSetUI = true)
	{
		bool isEventEpisode = EventListMng.IsEnableEventContest();

		if(m_goParameterTab && m_goParameterWindow)
		{
			// The tab shows only while the event contest is enabled, and the window stays open
			// only if it was already open.
			m_goParameterTab.SetActive(isEventEpisode);
			m_goParameterWindow.SetActive(isEventEpisode && m_goParameterWindow.activeSelf);
		}

		m_scrDecoData = DecorationDataList.Instance.getDecorationData(iFurnitureID);
		// An unknown id returns early and leaves the previous material list and m_bMadeMatList
		// untouched.
		if(null == m_scrDecoData) return;
		MakeMatDataList();
		m_bMadeMatList = true;


		if(bAutoSetUI)
		{
			SetUI();
		}
	}

	public void SetUI()
	{
		SetMaterialUI();
		SetMoney();

		if( m_scrContestParameter && m_goParameterTab && m_goParameterTab.activeSelf )
		{
			m_scrContestParameter.SetParameter(m_scrDecoData.id);
		}
	}

	public bool IsMakeMatDataList()
	{
		return m_bMadeMatList;
	}
	
	public string[] GetMaterialBundleList()
	{
		List<string> retBundleList =new List<string>();
		string addAsset = string.Empty;
		for(int i = 0 ; i < m_scrMatDataList.Length ; i++)
		{
			// Collects the asset name of the world, type and event for each listed material
			// through AssetManager's list helper.
			addAsset = M_WorldMasterManager.GetAssetName(m_scrMatDataList[i].worldId
			                                             , m_scrMatDataList[i].type
			                                             , m_scrMatDataList[i].eventId);
			AssetManager.AddAssetNameToList(addAsset, retBundleList);
		}
		return retBundleList.ToArray();
	}
	
	public UnityEngine.GameObject m_goMatBase;

	public UnityEngine.GameObject[] m_goMatRoot = new UnityEngine.GameObject[sc_iMaterialMax];

	public UnityEngine.GameObject m_goParameterTab;

	public UnityEngine.GameObject m_goParameterWindow;
	
	public FurnitureDetail_Contest m_scrContestParameter;


	public void Reset()
	{
		m_bMadeMatList = false;

		m_scrMatDataList = null;

		m_scrDecoData = null;

		for(int i = 0 ; i < sc_iMaterialMax ; i++)
		{
			if(null == m_goMatRoot[i]) continue;
			m_goMatRoot[i].SetActive(false);
		}

		// The money label is not null-checked here, unlike in SetMoney.
		m_scrMoneyLabel.text = string.Empty;

		if(m_scrContestParameter)
		{
			m_scrContestParameter.Reset();
		}
	}

}

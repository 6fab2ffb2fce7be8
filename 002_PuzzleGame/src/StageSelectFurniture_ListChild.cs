/*
 * Fills one entry of the furniture list: name, icon, rarity marker, stage list, and one status
 * icon (locked, star-locked, not yet made, or made). SetFurnitureID drives it all through SetUI,
 * using the furniture data and the star totals of the world selected in
 * StageSelectFurniture_Manager. SetStage clones a template into a UIGrid and sets a flag so Update
 * repositions the grid once. A detail button reports back through ClickedButton, which passes this
 * entry's furniture ID to the manager.
 */
using UnityEngine;

public class StageSelectFurniture_ListChild : MonoBehaviour {
	//===============================================
	// ボタンの指定.
	//===============================================
	public enum eButtonKind{
		
		Detail,
	};


	//===============================================
	// ラベルの指定.
	//===============================================
	private enum eLabelKind
	{
		GetStage,
		FurnitureName,
		

		EnumMax,
	}
	// 制作状態.
	private enum eMakeStatus
	{
		Lock,
		SpLock,
		NotMake,
		Made,

		EnumMax,
	}
	//=========================================================================
	//	メンバ宣言	
	//=========================================================================
	private int m_iFurnitureID;						// 家具ID.
	/// <summary>
	/// Set by SetStage. Update clears it after one Reposition, so the grid is laid out once after
	/// the stage icons change.
	/// </summary>
	private bool m_bUpdateGrid;
	public UITexture m_scrFurnitureIcon = null;
	// 制作状態.
	public StageSelectFurniture_Lock[] m_scrLock;	// ロック状態の表示クラス.
	public GameObject m_goStageIconBase = null;
	public UIGrid m_scrStageGrid = null;

	// ラベル.
	public UILabel[] m_scrLabelList = new UILabel[(int)eLabelKind.EnumMax];
	// レアリティはここで指定.
	public GameObject[] m_goRarity = new GameObject[4];
	// ステータスアイコン.
	public GameObject[] m_goStatusIconList = new GameObject[(int)eMakeStatus.EnumMax];

	

	void Update()
	{
		if( m_bUpdateGrid ){
			m_bUpdateGrid = false;
			m_scrStageGrid.Reposition();
		}
	}


	//===============================================
	// 家具ID指定.
	//===============================================
	public void SetFurnitureID( int iFurnitureID ){
		m_iFurnitureID = iFurnitureID;

		// UIセット.
		SetUI();
	}


	//===============================================
	// UIセット.
	//===============================================
	private void SetUI(){
		
		int ii = (int)eLabelKind.GetStage;
		// This label is set even when no data exists for the ID; in that case every other part
		// keeps its previous state.
		m_scrLabelList[ii].text = Message.Instance.getMessage( "stage", 4 );
		
		DecorationData scrDeco = DecorationDataList.Instance.getDecorationData(m_iFurnitureID);
		if( scrDeco != null ){
			// 名前.
			SetFurnitureName(scrDeco);			
			// アイコン設定.
			SetFurnitureIcon(scrDeco);			
			// 制作状態.
			SetMakeStatus(scrDeco);
			// レアリティ.
			SetRarity(scrDeco);
			// 出現ステージ.
			SetStage(scrDeco);

		}
	}
	
	
	//===============================================
	// 制作状態に応じた表示処理.
	//===============================================
	private void SetMakeStatus(DecorationData scrDeco)
	{
		WorldKindData scrWorldKind = StageSelectFurniture_Manager.GetInst().GetNowWorldKind();
		
		// scrDecoがnullでないことは確認済.
		// 一個でもfalseになったら以降は非表示設定.
		bool bDel = false;
		
		int iNormalStar = 0;
		int iSpStar = 0;
		bool bUnlock = false;
		
		//=========================================
		// スターの状態を取っておく.
		//=========================================
		StarInfo scrStarInfo = UserInfo.SearchStarInfo(scrWorldKind.worldId, scrWorldKind.worldType, scrWorldKind.eventId);
		// With no star record for the world, both counts stay 0.
		if( scrStarInfo != null){
			iNormalStar = scrStarInfo.Num;
			iSpStar = scrStarInfo.SpNum;
		}
		
		
		//=========================================
		// ステータスアイコンの表示状態設定.
		//=========================================
		for( int i = 0; i < (int)eMakeStatus.EnumMax; i++ )
		{
			// A null slot is skipped before its check runs. It therefore cannot set bDel, and the
			// next status is checked as if this one did not apply.
			if( null == m_goStatusIconList[i] ) continue;

			//=========================================
			// 処理が一回通っている場合は非表示.
			//=========================================
			if( bDel){
				m_goStatusIconList[i].SetActive(false);
				continue;
			}

			// ステータス状態に応じて表示する.
			switch( (eMakeStatus)i )
			{
				case eMakeStatus.Lock:
					// 通常星でアンロックされているか？.
					bUnlock = scrDeco.IsUnlock( iNormalStar, eStarKind.Normal );
					m_goStatusIconList[i].SetActive( !bUnlock );
					
					// Example: if IsUnlock returns false for normal stars, the Lock icon shows and
					// SpLock, NotMake and Made are all hidden.
					bDel = !bUnlock;

					// 表示切替.
					if( m_scrLock != null && i < m_scrLock.Length && null != m_scrLock[i]){
						// The lock display at the same index shows current stars against the
						// requirement, whether or not the icon is visible. Only indexes 0 and 1 of
						// m_scrLock are ever read.
						m_scrLock[i].SetStar( iNormalStar, scrDeco.unlockLevel );
					}
					break;
					
				case eMakeStatus.SpLock:
					// スター星でアンロックされているか？.
					bUnlock = scrDeco.IsUnlock( iSpStar, eStarKind.Special );
					m_goStatusIconList[i].SetActive( !bUnlock );
					
					bDel = !bUnlock;
					
					// 表示切替.
					if( m_scrLock != null && i < m_scrLock.Length && null != m_scrLock[i]){
						m_scrLock[i].SetStar( iSpStar, scrDeco.unlockSpStar );
					}					
					break;
				
				case eMakeStatus.NotMake:
					// この家具が未作成か調べる.
					bDel = ( scrDeco.count <= 0 );
					m_goStatusIconList[i].SetActive( ( scrDeco.count <= 0 ) );
					
					break;
			
				case eMakeStatus.Made:
					// この家具が作成済みか調べる.
					bDel = ( scrDeco.count > 0 );
					m_goStatusIconList[i].SetActive( ( scrDeco.count > 0 ) );
					break;
			}
		}
	}

	
	//===============================================
	// 家具名 設定.
	//===============================================
	private void SetFurnitureName(DecorationData scrDeco){
		if( null != m_scrLabelList[(int)eLabelKind.FurnitureName] ){
			m_scrLabelList[(int)eLabelKind.FurnitureName].text = scrDeco.GetFurnitureName();
		}

	}
	
	
	//===============================================
	// 家具アイコン 設定.
	//===============================================
	private void SetFurnitureIcon(DecorationData scrDeco){
		if( null == m_scrFurnitureIcon ) return;
		
		// アイコン用テクスチャを取得する.
		scrDeco.SetIconTexture( m_scrFurnitureIcon );
	}
	
	
	//===============================================
	// レアリティ設定.
	//===============================================
	void SetRarity( DecorationData scrDeco )
	{
		for( int i = 0; i < 4; i++ )
		{
			if( null == m_goRarity[i] ) continue;

			// rera is used as a zero-based index here. rera 0 shows the first marker, and any
			// value outside 0 to 3 hides all four.
			m_goRarity[i].SetActive( i == (int)scrDeco.rera );
		}
	}


	//===============================================
	// 出現ステージ.
	//===============================================
	private void SetStage(DecorationData scrDeco)
	{
		if( null == m_goStageIconBase ) return;
		
		GameObject goTemp = null;
		StageSelectFurniture_ListChild_Stage scrStage = null;
		
		// For an item available on every stage, the template itself is labelled ALL and no clones
		// are added.
		if( scrDeco.IsStageAll() )
		{
			scrStage = m_goStageIconBase.GetComponent<StageSelectFurniture_ListChild_Stage>();
			if( scrStage )
			{
				scrStage.SetStageLabel( "ALL" );
			}
		}
		else
		{
			
			int[] af_stg_rnk = scrDeco.GetEnableStageIdList();
			// Sorting makes the clones, and so the grid, list stages in ascending order.
			System.Array.Sort( af_stg_rnk );
			
			bool bMake = false;

			for( int i = 0; i < af_stg_rnk.Length; i++ )
			{
				// IDs of 0 or less are skipped. Example: [3, 0, 1] sorts to [0, 1, 3] and yields
				// clones labelled 1 and 3.
				if( af_stg_rnk[i] > 0 )
				{
					goTemp = NGUITools.AddChild( m_scrStageGrid.gameObject, m_goStageIconBase );
					scrStage = goTemp.GetComponent<StageSelectFurniture_ListChild_Stage>();
					
					if( scrStage )
					{
						scrStage.SetStageLabel( af_stg_rnk[i] + "" );
					}
					
					bMake = true;
				}
			}
			
			if(bMake)
			{
				// The template is removed only after every clone has been made from it. If no ID
				// was positive, it stays and reads ALL instead.
				Destroy(m_goStageIconBase);
			}
			else
			{
				scrStage = m_goStageIconBase.GetComponent<StageSelectFurniture_ListChild_Stage>();
				if( scrStage )
				{
					scrStage.SetStageLabel( "ALL" );
				}
			}
		}
		// Set on every path, so Update repositions m_scrStageGrid on the next frame; the grid must
		// therefore be assigned.
		m_bUpdateGrid = true;
	}


	//===============================================
	// ボタン管理 取得.
	//===============================================
	public void ClickedButton( eButtonKind eButton ){
		switch( eButton ){
			case eButtonKind.Detail:
					StageSelectFurniture_Manager.GetInst().ClickedButton( StageSelectFurniture_Manager.eButtonKind.Detail, m_iFurnitureID);	break;
		}
	}
}

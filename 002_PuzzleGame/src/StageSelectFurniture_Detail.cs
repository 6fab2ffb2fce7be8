/*
 * Shows the detail panel for one furniture item in a repeating cycle driven once per frame by
 * Update. A caller sets the item with SetFurnitureID. The cycle waits until the FurnitureDetail
 * reports its material list ready, fills the name, icon and rarity markers, shows the root and
 * waits for Close. It then resets the detail, hides the root and holds in Last_Wait until a new
 * SetFurnitureID clears the close flag, then starts over at Init. The public Is methods let other
 * code poll the current phase.
 */
using UnityEngine;

public class StageSelectFurniture_Detail : MonoBehaviour {
	//=========================================================================
	//	列挙型宣言
	//=========================================================================
	private enum eMainStep
	{
		Init,
		Wait,
		Asset_Init,
		Asset_Wait,
		First_Init,
		First_Wait,
		Control_Init,
		Control_Wait,
		Last_Init,
		Last_Wait,
	};
	
	//===============================================
	// レアリティ種別.
	//===============================================
	private enum eRarityKind
	{
		Normal					= 0,	// normal.
		Rare					= 1,	// rare.
		SRare					= 2,	// s rare.
		
		EnumMax					= 3,
	}


	//=========================================================================
	//	メンバ宣言	
	//=========================================================================
	private eMainStep m_eMainStep;				// メインステップ.	
	private int m_iFurnitureID;// 家具ID
	
	private bool m_bClose;
	// インゲーム側からアクセス取れるようにpublicにしておいて下さい

	// 最外部.
	public GameObject m_goRoot = null;
	public FurnitureDetail m_scrDetail = null;
	public UILabel m_scrFurnitureName = null;	// 名前.
	public UITexture m_scrIconTexture = null;
	public GameObject[] m_goRarity = new GameObject[(int)eRarityKind.EnumMax];


	//=========================================================================
	//	Unity関連
	//=========================================================================
	void Awake() {
		// The panel starts hidden, and Control_Init is the only place that shows it. m_goRoot is
		// used without a null check here and in the steps, so it must be assigned.
		m_goRoot.SetActive( false );
	}
	
	
	//===============================================
	// メイン.
	//===============================================
	void Update () {
		eMainStep eNext = m_eMainStep;
		
		switch( m_eMainStep )
		{
			// Most steps move on with m_eMainStep + 1, so the enum order is the step order, and
			// inserting a value changes the sequence. Last_Wait is the only step that jumps back,
			// to Init.
			case eMainStep.Init :				Init();				eNext = m_eMainStep + 1;	break;
			case eMainStep.Wait:				if( Wait() )		eNext = m_eMainStep + 1;	break;
			case eMainStep.Asset_Init:			Asset_Init();		eNext = m_eMainStep + 1;	break;
			case eMainStep.Asset_Wait:			if( Asset_Wait() )	eNext = m_eMainStep + 1;	break;
			case eMainStep.First_Init:			First_Init();		eNext = m_eMainStep + 1;	break;
			case eMainStep.First_Wait:			if( First_Wait() )	eNext = m_eMainStep + 1;	break;
			case eMainStep.Control_Init:		Control_Init();		eNext = m_eMainStep + 1;	break;
			case eMainStep.Control_Wait:		if( Control_Wait() )eNext = m_eMainStep + 1;	break;
			case eMainStep.Last_Init:			Last_Init();		eNext = m_eMainStep + 1;	break;
			case eMainStep.Last_Wait:			if( Last_Wait() )	eNext = eMainStep.Init;			break;
		}
		
		if( m_eMainStep != eNext )
		{
			m_eMainStep = eNext;
		}
	}


	//===============================================
	// 初期化
	//===============================================
	void Init(){
		m_bClose = false;
	}

	bool Wait(){
		// Keeps the panel in Wait until the detail component reports its material data built.
		return m_scrDetail.IsMakeMatDataList();
	}
	void Asset_Init(){

	}


	bool Asset_Wait(){
		return( true );
	}


	//===============================================
	// 初期化.
	//===============================================
	void First_Init(){
		SetUI();
		m_scrDetail.SetUI();
	}

	
	//===============================================
	// 初期化 終了待ち.
	//===============================================
	bool First_Wait(){
		return( true );
	}
	//===============================================
	// 制御.
	//===============================================
	void Control_Init(){
		m_bClose = false;
		m_goRoot.SetActive(true);
	}

	
	//===============================================
	// 制御.
	//===============================================
	bool Control_Wait(){
		// Held here until Close sets the flag.
		return( m_bClose );
	}

	
	//===============================================
	// 後始末.
	//===============================================
	void Last_Init(){
		m_scrDetail.Reset();
		m_goRoot.SetActive(false);
	}
	

	//===============================================
	// 後始末 終了待ち.
	//===============================================
	bool Last_Wait(){
		// After a close, m_bClose stays true, so the panel holds here until SetFurnitureID sets it
		// back to false. The next cycle then shows the new item.
		return( false == m_bClose );
	}
	
	
	
	//===============================================
	// 表示情報をセットする.
	//===============================================
	private void SetUI()
	{
		//==================================================
		// 家具情報取得
		//==================================================
		DecorationData scrDeco = DecorationDataList.Instance.getDecorationData(m_iFurnitureID);
		// With no data for the ID, the name, icon and rarity keep what the previous item set,
		// though m_scrDetail.SetUI still runs.
		if( scrDeco == null )		return;
		
		// 家具名.
		if( m_scrFurnitureName )	m_scrFurnitureName.text = scrDeco.GetFurnitureName();
		
		// アイコン用テクスチャを取得する.
		SetFurnitureIcon(scrDeco);
		
		// 家具のレアリティ設定.
		SetRarity(scrDeco);
	}
	
	
	//===============================================
	// 引数の値に応じてテクスチャを貼る
	//===============================================
	private void SetFurnitureIcon(DecorationData scrDeco)
	{
		if( null == m_scrIconTexture ) return;
		
		// アイコン用テクスチャを取得する.
		scrDeco.SetIconTexture( m_scrIconTexture );
	}
	
	
	//===============================================
	// 家具のレアリティ設定.
	//===============================================
	void SetRarity( DecorationData scrDeco ){
		for(int i = 0; i < (int)eRarityKind.EnumMax; i++)
		{
			if( null == m_goRarity[i] ) continue;

			// rera counts from 1 while the markers count from 0. rera 1 shows marker 0 (Normal)
			// and rera 3 shows marker 2 (SRare); 0 or anything above 3 hides all three.
			m_goRarity[i].SetActive( (i + 1) == scrDeco.rera );
		}
	}

	
	//===============================================
	// 家具ID 設定.
	//===============================================
	public void SetFurnitureID( int iFurnitureID ){
		// An ID is accepted only in Init, Wait or Last_Wait; calls in any other step are ignored.
		// For example, while the panel is open, a new ID is dropped until Close has carried the
		// cycle through Last_Init.
		if( IsWait() || IsEnd() ){
			m_iFurnitureID = iFurnitureID;
			m_scrDetail.SetFurnitureID( iFurnitureID, false );
			m_bClose = false;
		}
	}
	public void Close()
	{
		// インゲーム側からアクセス取れるように
		m_bClose = true;
	}


	//===============================================
	// 制御 待ち状態.
	//===============================================
	public bool IsControl_Wait(){
		switch( m_eMainStep )
		{
			case eMainStep.Control_Wait :		return( true );
		}

		return( false );
	}
	

	//===============================================
	// 初期化 待ち状態.
	//===============================================
	public bool IsWait(){
		switch( m_eMainStep )
		{
			case eMainStep.Init :			
			case eMainStep.Wait:
				return( true );
		}
		
		return( false );
	}


	//===============================================
	// 後始末 終了待ち.
	//===============================================
	public bool IsEnd(){
		switch( m_eMainStep )
		{
			case eMainStep.Last_Wait:		return( true );
		}
		
		return( false );
	}
	
	
	//===============================================
	// 閉じるが選択されたか？.
	//===============================================
	public bool IsClose(){
		return( m_bClose );
	}
}

using UnityEngine;

//=================================================================================================
// <summary>ステージ選択の家具リスト: 表示するワールドを受け取り、リストと詳細のボタンを捌く</summary>
//=================================================================================================
public class StageSelectFurniture_Manager : StageSelectFurniture_Main_Base
{
	//===============================================
	// ボタンの指定.
	//===============================================
	public enum eButtonKind
	{
		Close,			// 閉じる(詳細が開いていれば詳細を閉じる)
		Detail,			// 家具の詳細を開く
		GoFurniture,	// 家具作成へ

		EnumMax,
	}

	private static StageSelectFurniture_Manager g_Inst = null;

	private eButtonKind m_eClickedButton = eButtonKind.EnumMax;	// リストを閉じたボタン

	public StageSelectFurniture_Detail m_scrDetail = null;		// 家具詳細

	void Awake()
	{
		g_Inst = this;
	}

	void OnDestroy()
	{
		if( g_Inst == this ){
			g_Inst = null;
		}
	}

	public static StageSelectFurniture_Manager GetInst()
	{
		return g_Inst;
	}

	//===============================================
	// 表示するワールドとステージ(0で全ステージ)を指定してリストを作る.
	//===============================================
	public void SetWorld( int iWorldId, WorldInfo.eWorldType eWorldType, int iEventId, int iStageId )
	{
		m_scrNowWorldData = new WorldKindData( iWorldId, eWorldType, iEventId );
		m_iNowStageId = iStageId;
		m_eClickedButton = eButtonKind.EnumMax;
		MakeList();
	}

	// MakeList から呼ばれる: SetWorld で受けたワールドをそのまま使う.
	protected override void SetNowWorldData()
	{
	}

	public WorldKindData GetNowWorldKind()
	{
		return m_scrNowWorldData;
	}

	//===============================================
	// ボタン管理.
	//===============================================
	public void ClickedButton( eButtonKind eButton, int iFurnitureId )
	{
		switch( eButton ){
		case eButtonKind.Detail:
			if( m_scrDetail ){
				m_scrDetail.SetFurnitureID( iFurnitureId );
			}
			break;

		case eButtonKind.Close:
			if( m_scrDetail && m_scrDetail.IsControl_Wait() ){
				m_scrDetail.Close();
				break;
			}
			m_eClickedButton = eButton;
			SetClose();
			break;

		case eButtonKind.GoFurniture:
			m_eClickedButton = eButton;
			SetClose();
			break;
		}
	}

	public eButtonKind GetClickedButtonKind()
	{
		return m_eClickedButton;
	}

	/// <summary>
	/// The list is over once a closing button was pressed and the list has finished closing; the
	/// list still in its previous closed step right after SetWorld does not count.
	/// </summary>
	public new bool IsEnd()
	{
		return ( m_eClickedButton != eButtonKind.EnumMax ) && base.IsEnd();
	}
}

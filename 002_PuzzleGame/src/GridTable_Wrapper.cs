using UnityEngine;

/// <summary>
/// Holds the UIGrid or the UITable of a list, so a list screen places its children the same way
/// whichever of the two its prefab carries.
/// </summary>
public class GridTable_Wrapper
{
	private UIGrid	m_scrGrid;
	private UITable	m_scrTable;

	public void SetObject( UIWidgetContainer scrContainer )
	{
		m_scrGrid	= scrContainer as UIGrid;
		m_scrTable	= scrContainer as UITable;
	}

	public void SetObject( GameObject goObj )
	{
		m_scrGrid	= goObj.GetComponent<UIGrid>();
		m_scrTable	= goObj.GetComponent<UITable>();
	}

	/// <summary>
	/// 子供を並べ直す.
	/// </summary>
	public void Reposition()
	{
		if( m_scrGrid ){
			m_scrGrid.Reposition();
		}
		if( m_scrTable ){
			m_scrTable.Reposition();
		}
	}

	public Transform GetTransform()
	{
		return ( m_scrGrid ) ? m_scrGrid.transform : m_scrTable.transform;
	}

	public GameObject GetGameObject()
	{
		return GetTransform().gameObject;
	}
}

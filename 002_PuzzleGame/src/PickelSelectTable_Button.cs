/*
 * Passes a button press to the parent table as the button kind set in the inspector.
 */
using UnityEngine;

public class PickelSelectTable_Button : NGUI_UIButtonWrapper
{
	public PickelSelectTable m_scrParent;
	
	public PickelSelectTable.eButtonKind m_eButtonKind
		= PickelSelectTable.eButtonKind.EnumMax;
	
	protected override void Decide()
	{
		base.Decide();
		
		m_scrParent.ClickedButton( m_eButtonKind );
	}
}

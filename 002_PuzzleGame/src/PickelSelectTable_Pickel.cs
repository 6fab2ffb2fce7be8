/*
 * A table slot that remembers the UniqueId of the pickel it shows, reports that id to the parent
 * table when pressed, and forwards display state to its PickelBar.
 */
using UnityEngine;

public class PickelSelectTable_Pickel : NGUI_UIButtonWrapper
{
	public PickelBar m_scrPickelBar;
	public PickelSelectTable m_scrParent;
	
	private uint m_iUniqueID;

	protected override void Decide()
	{
		base.Decide();

		m_scrParent.ClickedPickel( m_iUniqueID );
	}

	public void SetPickel( UserPickel clsPickel )
	{
		if( null != clsPickel )
		{
			// If the id is unchanged, the bar refresh is skipped; a null pickel resets the id to 0
			// and still clears the bar.
			if( m_iUniqueID == clsPickel.UniqueId )
			{
				return;
			}
			else
			{
				m_iUniqueID = clsPickel.UniqueId;
			}
		}
		else
		{
			m_iUniqueID = 0;
		}

		if( m_scrPickelBar )
		{
			m_scrPickelBar.SetPickel( clsPickel );
		}
	}

	public void SetActiveSelectObj( bool bActive )
	{
		if( m_scrPickelBar )
		{
			m_scrPickelBar.SetActive_SelectObj( bActive );
		}
	}

	public override void SetEnable( bool bEnable )
	{
		if( m_scrPickelBar )
		{
			// A disabled slot is shown only by turning on the gray overlay.
			m_scrPickelBar.SetActive_GrayObj( !bEnable );
		}
	}
}

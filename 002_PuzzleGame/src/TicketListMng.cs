/*
 * Keeps the process-wide ticket list shared by the ticket UI. AddTicket replaces by id, lookups
 * return null or an empty string when an id is absent, and ReleaseTicket empties the list.
 */
using System.Collections.Generic;
using UnityEngine;

public static class TicketListMng
{
	private static List<TicketInfo>	m_clsTicketList = new List<TicketInfo>();

	public static void AddTicket( TicketInfo clsTicket )
	{
		if( null == clsTicket )
		{
			return;
		}

		// A ticket with the same id is removed first, so ids stay unique, and the new entry goes
		// to the end of the list.
		TicketInfo clsInfo = GetTicketInfo( clsTicket.iTicketId );

		if( null != clsInfo )
		{
			m_clsTicketList.Remove( clsInfo );
			clsInfo = null;
		}

		m_clsTicketList.Add( clsTicket );
	}

	public static void ReleaseTicket()
	{
		m_clsTicketList.Clear();
	}

	public static TicketInfo GetTicketInfo( int iTicketId )
	{
		return m_clsTicketList.Find( info => { return ( iTicketId == info.iTicketId ); } );
	}

	public static List<TicketInfo> GetTicketList( TicketInfo.eTicket eTicketKind )
	{
		List<TicketInfo> clsTicketList = new List<TicketInfo>();

		for( int i = 0; i < m_clsTicketList.Count; i++ )
		{
			if( m_clsTicketList[i].eTicketKind == eTicketKind )
			{
				clsTicketList.Add( m_clsTicketList[i] );
			}
		}

		return clsTicketList;
	}

	public static string GetTicketName( int iId )
	{
		TicketInfo clsInfo = GetTicketInfo( iId );

		if( null != clsInfo )
		{
			return clsInfo.strName;
		}

		return string.Empty;
	}

	public static void UpdateTicketNum( int iTicketId, int iNum )
	{
		TicketInfo clsInfo = GetTicketInfo( iTicketId );

		if( null != clsInfo )
		{
			clsInfo.UpdateNum( iNum );
		}
	}

	/// <summary>
	/// Checks every ticket in the list whatever its kind, returning true at the first one that
	/// IsEnable accepts.
	/// </summary>
	public static bool IsExistEnableGachaTicket()
	{
		for( int i = 0; i < m_clsTicketList.Count; i++ )
		{
			if( m_clsTicketList[i].IsEnable() )
			{
				return true;
			}
		}

		return false;
	}

	public static int GetTicketCount( TicketInfo.eTicket eTicketKind = TicketInfo.eTicket.None )
	{
		// None, the default, counts all tickets; any other kind counts only that kind.
		if( TicketInfo.eTicket.None == eTicketKind )
		{
			return m_clsTicketList.Count;
		}

		return GetTicketList( eTicketKind ).Count;
	}
}

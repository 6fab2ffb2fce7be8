/*
 * Holds one ticket: id, kind, display name looked up from the ticketname message table, count,
 * text, a validity window parsed from strings, and the gacha id it belongs to.
 */
using System;
using UnityEngine;

public class TicketInfo
{
	public TicketInfo( int iId, eTicket eTicketKind, int iNameId, int iNum, string strExplain, string strStartDate, string strEndDate, int iGachaId )
	{
		this.iTicketId		= iId;
		this.eTicketKind	= eTicketKind;
		this.strName		= Message.Instance.getMessage( "ticketname", iNameId );
		this.iNum			= iNum;
		this.strExplain		= strExplain;

		this.clsStartDate	= Common.ConvertToDateTime( strStartDate, DateTime.MinValue, "yyyy-MM-dd HH:mm:ss" );
		this.clsEndDate		= Common.ConvertToDateTime( strEndDate, DateTime.MinValue, "yyyy-MM-dd HH:mm:ss" );

		// Starts false, so IsOpen and IsEnable stay false until SetExistGacha(true) is called.
		this.bExistGacha	= false;
		this.iGachaId		= iGachaId;
	}

	public int iTicketId { get; private set; }
	public eTicket eTicketKind { get; private set; }
	public string strName { get; private set; }
	public int iNum { get; private set; }
	public string strExplain { get; private set; }

	public DateTime clsStartDate { get; private set; }
	public DateTime clsEndDate { get; private set; }

	public bool bExistGacha { get; private set; }
	public int iGachaId { get; private set; }

	public void SetExistGacha( bool bExist )
	{
		this.bExistGacha = bExist;
	}

	public void UpdateNum( int iNum )
	{
		this.iNum = iNum;
	}

	public bool IsEnable()
	{
		// Needs at least one held ticket on top of IsOpen.
		return ( 0 < this.iNum && IsOpen() );
	}

	public bool IsOpen()
	{
		DateTime clsNow = Common.nowServerTime;

		// The window is half-open: with start 10:00 and end 12:00 the ticket is open at 10:00 but
		// closed at 12:00.
		return ( 0 <= clsNow.CompareTo( this.clsStartDate ) &&
				 0 >  clsNow.CompareTo( this.clsEndDate ) &&
				 this.bExistGacha );
	}

	public enum eTicket
	{
		None = 0,
		Gacha,
	}
}

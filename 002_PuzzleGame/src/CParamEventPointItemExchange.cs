/*
 * Holds an event trade-point total and an exchange item; both start null until assigned.
 */
using UnityEngine;

public class CParamEventPointItemExchange : CParamBase
{
    public CParamEvent event_info;
    public apiData_PointTradeItem exchange_item;

    public class CParamEvent
    {
        public int total_event_trade_point;
    }
}

/*
 * Adds an event_info CAPIData_Event to CParamUser, allocated so it starts non-null.
 */
using UnityEngine;

public class CParamEventListAll : CParamUser
{
    public CAPIData_Event event_info = new CAPIData_Event();
}

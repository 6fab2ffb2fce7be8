/*
 * Pairs world data with one event object, event0, both created up front.
 */
using UnityEngine;

public class CParamWorldInfo : CParamUser
{
    public CAPIData_World world = new CAPIData_World();
    public CAPIData_Event event0 = new CAPIData_Event();
}

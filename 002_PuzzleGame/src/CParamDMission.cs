/*
 * Carries a CAPIData_DMission on top of CParamUser, created at construction.
 */
using UnityEngine;

public class CParamDMission : CParamUser
{
    public CAPIData_DMission dmission = new CAPIData_DMission();
}

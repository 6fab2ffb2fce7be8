/*
 * Extends CParamBase, not CParamUser, with one preallocated login bonus data object.
 */
using UnityEngine;

public class CParamEventLoginBonusList : CParamBase
{
    public CAPIData_LoginBonus leventLoginBonus = new CAPIData_LoginBonus();
}

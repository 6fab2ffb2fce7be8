/*
 * Extends CParamBase with a login bonus block and a gacha badge block, both created with the
 * object.
 */
using UnityEngine;

public class CParamLoginBonus : CParamBase {

	public CAPIData_LoginBonus lbonus = new CAPIData_LoginBonus();

	public CAPIData_HomeGachaBadge gacha = new CAPIData_HomeGachaBadge();
};

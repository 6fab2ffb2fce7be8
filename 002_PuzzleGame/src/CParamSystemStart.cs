/*
 * Extends CParamBase with a system block created along with each instance.
 */
using UnityEngine;

public class CParamSystemStart : CParamBase {
	public CAPIData_SystemStart	system = new CAPIData_SystemStart();
};

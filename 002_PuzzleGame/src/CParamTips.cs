/*
 * Extends CParamUser with a tips block that is created along with each instance.
 */
using UnityEngine;

public class CParamTips : CParamUser {

	public CAPIData_Tips	tips = new CAPIData_Tips();

};

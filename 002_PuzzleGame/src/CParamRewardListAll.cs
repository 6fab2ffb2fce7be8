/*
 * Extends CParamUser with a reward block that is created along with the object.
 */
using UnityEngine;

public class CParamRewardListAll : CParamUser {

	public CAPIData_Reward	reward = new CAPIData_Reward();

};

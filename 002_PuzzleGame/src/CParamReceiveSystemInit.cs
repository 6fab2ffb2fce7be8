/*
 * Extends CParamBase with one recvSystemInit block, created at construction so it does not start
 * null.
 */
using UnityEngine;

public class CParamReceiveSystemInit : CParamBase {

	public CAPIData_RecvSystemInit	recvSystemInit = new CAPIData_RecvSystemInit();

};

/*
 * Holds one sendSystemInit block, created with the object; the class extends no base class.
 */
using UnityEngine;

public class CPostSystemInit {

	public CAPIData_SendSystemInit	sendSystemInit = new CAPIData_SendSystemInit();

};

/*
 * Adds one preallocated furniture data object to the CParamUser fields.
 */
using UnityEngine;

public class CParamFurnitureSell : CParamUser
{
    public CAPIData_Furniture furniture = new CAPIData_Furniture();
}

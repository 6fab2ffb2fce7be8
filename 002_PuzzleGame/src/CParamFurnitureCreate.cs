/*
 * Pairs furniture and material data objects on CParamUser, both created up front.
 */
using UnityEngine;

public class CParamFurnitureCreate : CParamUser
{
    public CAPIData_Furniture furniture = new CAPIData_Furniture();
    public CAPIData_Material material = new CAPIData_Material();
}

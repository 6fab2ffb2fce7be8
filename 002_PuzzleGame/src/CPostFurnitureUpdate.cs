/*
 * Carries a door_id and a list of furniture positions under furniturePos; the list starts empty.
 */
using UnityEngine;
using System.Collections.Generic;
using LitJson;

public class CPostFurnitureUpdate : CPostUser
{
    public CPostFurniture furniturePos = new CPostFurniture();

    public class CPostFurniture
    {
        public int door_id;
        public List<apiData_FurniturePos> list = new List<apiData_FurniturePos>();
    }
}

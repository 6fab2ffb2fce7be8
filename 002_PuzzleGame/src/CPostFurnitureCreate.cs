/*
 * Builds a furniture create request whose list gets one entry per Add call, keyed only by
 * furniture_id.
 */
using UnityEngine;
using System.Collections.Generic;
using LitJson;

public class CPostFurnitureCreate : CPostUser
{
    public CPostFurnitureList furniture = new CPostFurnitureList();

    public class CPostFurnitureList
    {
        public List<CPostFurniture> list = new List<CPostFurniture>();

        /// <summary>
        /// Appends without checking for repeats, so the same id added twice yields two entries.
        /// </summary>
        public void Add(int furniture_id)
        {
            list.Add(new CPostFurniture { furniture_id = furniture_id });
        }

        public class CPostFurniture
        {
            public int furniture_id;
        }
    }
}

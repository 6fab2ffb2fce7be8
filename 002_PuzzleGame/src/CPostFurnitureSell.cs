/*
 * Builds a furniture sell request: Add appends one entry per call holding id, count and a
 * precomputed total price.
 */
using UnityEngine;
using System.Collections.Generic;
using LitJson;

public class CPostFurnitureSell : CPostUser
{
    public CPostFurnitureList furniture = new CPostFurnitureList();

    public class CPostFurnitureList
    {
        public List<CPostFurniture> list = new List<CPostFurniture>();

        public void Add(int furniture_id, int num, int price)
        {
            CPostFurniture furniture = new CPostFurniture();
            furniture.furniture_id = furniture_id;
            furniture.furniture_num = num;
            // Stores the line total, not the unit price: price 150 with num 3 gives 450.
            furniture.price = price * num;
            list.Add(furniture);
        }

        public class CPostFurniture
        {
            public int furniture_id;
            public int furniture_num;
            public int price;
        }
    }
}

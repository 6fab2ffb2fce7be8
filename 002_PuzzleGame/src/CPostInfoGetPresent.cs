/*
 * Collects give_present_id values under present.list, one entry per Add call, in call order with
 * repeats kept.
 */
using UnityEngine;
using System.Collections.Generic;
using LitJson;

public class CPostInfoGetPresent : CPostUser
{
    public CPostPresent present = new CPostPresent();

    public class CPostPresent
    {
        public List<CPresent> list = new List<CPresent>();

        public void Add(int id)
        {
            list.Add(new CPresent { give_present_id = id });
        }

        public class CPresent
        { 
            public int give_present_id;
        }
    }
}

/*
 * Collects attention ids under badge.list; each Add call appends one entry, with duplicates kept
 * as separate items.
 */
using UnityEngine;
using System.Collections.Generic;
using LitJson;

public class CPostInfoCheckBadge : CPostUser
{
    public CPostBadge badge = new CPostBadge();

    public class CPostBadge
    {
        public List<CBadge> list = new List<CBadge>();

        public void Add(int id)
        {
            list.Add(new CBadge{ attention_id = id });
        }

        public class CBadge
        {
            public int attention_id;
        }
    }
}

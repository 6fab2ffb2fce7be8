/*
 * Adds event_id and goods_id under event_info to the CPostUser fields.
 */
using UnityEngine;
using LitJson;

public class CPostEventPointItemExchange : CPostUser
{
    public CPostEvent event_info = new CPostEvent();

    public class CPostEvent
    {
        public int event_id;
        public int goods_id;
    }
}

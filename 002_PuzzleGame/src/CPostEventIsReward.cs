/*
 * Adds a nested event_info holding one event_id to the CPostUser fields.
 */
using UnityEngine;
using LitJson;

public class CPostEventIsReward : CPostUser
{
    public CPostEvent event_info = new CPostEvent();

    public class CPostEvent
    {
        public int event_id;
    }
}

/*
 * Adds a nested event_info holding a ver string, null until set.
 */
using UnityEngine;
using LitJson;
public class CPostEventListAll : CPostUser
{
    public CPostEvent event_info = new CPostEvent();

    public class CPostEvent
    {
        public string ver;
    }
}

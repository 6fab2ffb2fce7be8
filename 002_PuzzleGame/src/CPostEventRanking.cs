/*
 * Adds four integer ranking selectors (event, ranking type, view type, sequence) under event_info
 * to CPostUser.
 */
using UnityEngine;
using LitJson;

public class CPostEventRanking : CPostUser
{
    public CPostEventInfo event_info = new CPostEventInfo();

    public class CPostEventInfo
    {
        public int event_id;
        public int ranking_type;
        public int view_type;
        public int ranking_seq_id;
    }
}

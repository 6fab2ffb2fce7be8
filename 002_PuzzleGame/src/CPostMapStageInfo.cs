/*
 * Adds world_id, world_type and event_id under stage to CPostUser.
 */
using UnityEngine;

public class CPostMapStageInfo : CPostUser
{
    public CPostStage stage = new CPostStage();

    public class CPostStage
    {
        public int world_id;
        public int world_type;
        public int event_id;
    }
}

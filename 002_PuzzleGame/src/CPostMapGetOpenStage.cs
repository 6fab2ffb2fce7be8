/*
 * Adds world_type and event_id under stage to the CPostUser fields.
 */
using UnityEngine;

public class CPostMapGetOpenStage : CPostUser
{
    public CPostStage stage = new CPostStage();

    public class CPostStage
    {
        public int world_type;
        public int event_id;
    }
}

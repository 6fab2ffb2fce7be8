/*
 * Adds one world_type under world to the CPostUser fields.
 */
using UnityEngine;

public class CPostWorldInfo : CPostUser
{
    public CPostWorld world = new CPostWorld();

    public class CPostWorld
    {
        public int world_type;
    }
}

/*
 * Asks by room_id, with a nested user type that adds other_player_id to the base user fields.
 */
using UnityEngine;

public class CPostFurnitureGetPos : CPostBase<CPostFurnitureGetPos.CPostUser>
{
    public CPostFurniturePos furniturePos = new CPostFurniturePos();
    public class CPostUser : CPostBaseUser
    {
        public int other_player_id;
    }

    public class CPostFurniturePos
    {
        public int room_id;
    }
}

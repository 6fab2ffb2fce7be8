/*
 * Supplies a user type adding purchase_type and no other request fields.
 */
using UnityEngine;

public class CPostFurnitureExtend : CPostBase<CPostFurnitureExtend.CPostUser>
{
    public class CPostUser : CPostBaseUser
    {
        public int purchase_type;
    }
}

/*
 * Pairs gacha data with a user type that adds purchase_type.
 */
using UnityEngine;

public class CPostGachaDraw : CPostBase<CPostGachaDraw.CPostUser>
{
    public CPostGachaData gacha = new CPostGachaData();
    public class CPostUser : CPostBaseUser
    {
        public int purchase_type;
    }
}

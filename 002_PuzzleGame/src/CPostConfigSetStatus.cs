/*
 * Carries six integer config settings, nested under a config object, on top of the CPostUser
 * fields.
 */
using UnityEngine;
using LitJson;

public class CPostConfigSetStatus : CPostUser
{
    public CPostConfig config = new CPostConfig();

    public class CPostConfig
    {
        public int bgm;
        public int se;
        public int payment;
        public int push_stamina;
        public int push_info;
        public int homeicon;
    }
}

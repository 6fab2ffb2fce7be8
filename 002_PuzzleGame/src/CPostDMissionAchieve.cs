/*
 * Builds a request listing dmission entries under dmission.list, each pairing a long dmission_id
 * with an int dmission_tbl_id.
 */
using UnityEngine;
using System.Collections.Generic;
using LitJson;

public class CPostDMissionAchieve : CPostUser
{
    public CPostDMissionList dmission = new CPostDMissionList();

    public class CPostDMissionList
    {
        public List<CPostDMission> list = new List<CPostDMission>();

        public class CPostDMission
        {
            public long dmission_id;
            public int dmission_tbl_id;
        }
    }
}

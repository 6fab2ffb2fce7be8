/*
 * Holds the gimmick appearance sets per period. GimmickSetDatabase finds a GimmickSetList by id,
 * and each GimmickSet in that list carries a two-slot param array.
 */
using System.Collections.Generic;

//-------------------------------
// ピリオドごとのギミック出現セット
//-------------------------------
namespace Database
{
    // param[0] : ギミック番号(GameCommon.eGimmickKind). 0以下は出現しない
    public class GimmickSet
    {
        public int[] param { get; set; }

        public GimmickSet()
        {
            // A new set has both slots at 0, so under the kind rule it shows no gimmick until
            // loaded data replaces the array.
            param = new int[2];
        }
    }

    public class GimmickSetList
    {
        public int id { get; set; }
        public List<GimmickSet> list { get; set; }

        public GimmickSetList()
        {
            list = new List<GimmickSet>();
        }
    }

    public class GimmickSetDatabase
    {
        public List<GimmickSetList> list { get; set; }

        public GimmickSetDatabase()
        {
            list = new List<GimmickSetList>();
        }

        public GimmickSetList Find(int id)
        {
            return list.Find(x => x.id == id);
        }
    }
}

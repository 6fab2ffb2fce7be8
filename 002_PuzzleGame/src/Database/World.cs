/*
 * Holds the world master. WorldDatabase keeps one World list per world kind plus the kids worlds,
 * and each World lists its WorldStage rows, which point by id into the period and extra-star
 * masters. The fossil rate and special gimmicks are not stored here. World reads them through
 * M_WorldMasterManager using its id, type and event id.
 */
using System.Collections.Generic;

namespace Database
{
    //---------------------
    // ステージ(ワールド内の1マス)
    //---------------------
    public class WorldStage
    {
        public int id { get; set; }
        public int period_id { get; set; }      // PeriodDatabaseのID
        public int difficulty { get; set; }
        public int scoreBorder { get; set; }
        public int exp { get; set; }
        /// <summary>
        /// Indexed by star count minus one, so index 0 holds the one-star amount.
        /// </summary>
        public int[] gacha_point { get; set; }  // 星1～3で貰えるガチャポイント
        public string srare { get; set; }
        public int rocket_num { get; set; }
        public int continue_count { get; set; }
        public string bronz_box { get; set; }   // 宝箱の中身テーブル名
        public string silver_box { get; set; }
        public string gold_box { get; set; }
        public int[] ex_star { get; set; }      // ExStarConditionのID(2つ)
        public int rp_ratio { get; set; }       // ランキングポイント倍率(%)
        public int hint_id { get; set; }

        public WorldStage()
        {
            gacha_point = new int[3];
            // Starts empty, so a stage whose data has no ex_star has no extra stars.
            ex_star = new int[0];
        }

        // 拡張スター(2つ)を持つか. IDが0の枠は条件なし
        public bool IsExStar()
        {
            // Both of the first two slots must be positive; for example, {5, 0} returns false.
            return ex_star != null && ex_star.Length >= 2 && ex_star[0] > 0 && ex_star[1] > 0;
        }
    }

    //---------------------
    // ワールド
    //---------------------
    public class World
    {
        public int world_id { get; set; }
        public int type { get; set; }           // WorldInfo.eWorldType
        public int event_id { get; set; }
        public List<WorldStage> stage { get; set; }

        public World()
        {
            stage = new List<WorldStage>();
        }

        public WorldStage FindStage(int id)
        {
            // Returns the first stage with the id, or null.
            return stage.Find(x => x.id == id);
        }

        // 化石の出現率はワールドマスターが持つ
        public int is_set_fossile
        {
            get
            {
                // Looked up again on every read. The value is 0 when the world master has no row
                // for this world.
                Cworld_master res = M_WorldMasterManager.GetResInfo(world_id, (WorldInfo.eWorldType)type, event_id);
                return (res != null) ? res.is_set_fossile : 0;
            }
        }

        // 通常版が使えなくなるギミック(EGimmickType)の一覧
        public List<int> special_gimick_list
        {
            // Also resolved on every read, with no cached copy kept here.
            get { return M_WorldMasterManager.GetSpecialGimmickList(world_id, (WorldInfo.eWorldType)type, event_id); }
        }
    }

    //---------------------
    // ワールドマスター「world」
    //---------------------
    public class WorldDatabase
    {
        public List<World> normal { get; set; }
        /// <summary>
        /// The @ escapes the C# keyword event so it can name this list.
        /// </summary>
        public List<World> @event { get; set; }
        public List<World> weekly { get; set; }
        public List<World> weekly_challenge { get; set; }
        public List<KidsWorld> kids { get; set; }

        public WorldDatabase()
        {
            normal = new List<World>();
            @event = new List<World>();
            weekly = new List<World>();
            weekly_challenge = new List<World>();
            kids = new List<KidsWorld>();
        }

        public World GetNormal(int worldId)
        {
            return normal.Find(x => x.world_id == worldId);
        }

        public World GetEvent(int eventId)
        {
            // Event worlds are found by event_id, unlike the other getters, which use world_id.
            return @event.Find(x => x.event_id == eventId);
        }

        public World GetWeekly(int worldId)
        {
            return weekly.Find(x => x.world_id == worldId);
        }

        public World GetWeeklyChallange(int worldId)
        {
            return weekly_challenge.Find(x => x.world_id == worldId);
        }

        public KidsWorld GetKids(int id)
        {
            return kids.Find(x => x.id == id);
        }
    }
}

/*
 * Pairs event_id and event_point with a user type that adds other_player_id.
 */
using UnityEngine;

public class CPostEventSendPoint : CPostBase<CPostEventSendPoint.CPostUser>
{
    public CPostEvent event_info = new CPostEvent();

    /// <summary>
    /// Inside this class, CPostUser names this nested type, not the shared CPostUser base.
    /// </summary>
    public class CPostUser : CPostBaseUser
    {
        public int other_player_id;
    }

    public class CPostEvent
    {
        public int event_id;
        public int event_point;
    }
}

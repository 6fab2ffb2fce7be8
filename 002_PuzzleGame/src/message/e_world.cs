using UnityEngine;

namespace message
{
    /// <summary>
    /// Members after WORLD_UNKNOWN_NAME take implicit consecutive values, so each number depends on
    /// its position. Inserting, removing or reordering a member shifts every later value and
    /// changes what numbers in messages mean.
    /// </summary>
    enum e_world
    {
        WORLD_UNKNOWN_NAME = 0,

        WORLD_NAME_0001,
        WORLD_NAME_0002,
        WORLD_NAME_0003,
        WORLD_NAME_0004,
        WORLD_NAME_0005,
        WORLD_NAME_0006,
        WORLD_NAME_0007,
        WORLD_NAME_0008,
        WORLD_NAME_0009,
        WORLD_NAME_0010,
        WORLD_KIDS_NAME_001,//키즈
        WORLD_KIDS_NAME_002,    //키즈
        WORLD_EVENT_NAME_0001,    //월드에서의 이벤트. 화요마블.
        WORLD_EVENT_NAME_0002,
        WORLD_EVENT_NAME_0003,
        WORLD_EVENT_NAME_0004,
        WORLD_EVENT_NAME_0005,  //공주이벤트임시무대
        WORLD_EVENT_NAME_0006,  //키즈월드
        WORLD_EVENT_NAME_0007,
        

        EVENT_NAME_0001,      //이벤트
        EVENT_NAME_0002,      //이벤트
        EVENT_NAME_0003,      //이벤트
        EVENT_NAME_0004,    //미니월드봄
        EVENT_NAME_0005,    //미니월드 여름
        EVENT_NAME_0006,    //월드와 미니미의 유기적뭐시기
        /// <summary>
        /// EVENT_NAME_1000 is not assigned 1000. It gets the next sequential value, and
        /// EVENT_NAME_0007 follows it.
        /// </summary>
        EVENT_NAME_1000,    //미니월드환상의숲
        EVENT_NAME_0007,    //혜택이벤트
        EVENT_NAME_0008,    //할로윈바다 미니
        EVENT_NAME_0009,
        EVENT_NAME_0010,
        EVENT_NAME_0011,    //미니월드 에스큐브방주
        EVENT_NAME_0012,   //생일PC방 미니
        EVENT_NAME_0013, 
        EVENT_NAME_0014,   //1주년기념미니
        EVENT_NAME_0015,
        EVENT_NAME_0016,
        EVENT_NAME_0017,    //에스컵
        EVENT_NAME_0018,     //지하묘지
        EVENT_NAME_0019,     //핼로핼로
        EVENT_NAME_0020,     //키닝캠프
        EVENT_NAME_0021,    //프리티윗치미니
        EVENT_NAME_0022,    //소원을말해봐
        

        WEEKLY_CHALLENGE_0001,      //주간 챌린지
        WEEKLY_CHALLENGE_0002,      
        WEEKLY_CHALLENGE_0003,      
        WEEKLY_CHALLENGE_0004,      
        WEEKLY_CHALLENGE_0005,      
        WEEKLY_CHALLENGE_0006,      
        WEEKLY_CHALLENGE_0007,      
        /// <summary>
        /// EVENT_NAME_0023 is added after the weekly challenges rather than with the other events,
        /// so values already in use stay the same.
        /// </summary>
        EVENT_NAME_0023,            //미니게임 랜덤 룰렛
    }
}

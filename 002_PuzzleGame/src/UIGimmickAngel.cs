/*
 * Controls the left and right angels of the angel gimmick and the explosion where their arrows
 * land. Init sets draw depth and mirrored offsets from Index and fills a lookup by side.
 * InitPosition then places the group and keeps each angel within the screen's horizontal bounds.
 * Callers fire each side and poll IsFire and IsFireFinished, then call Explosion and poll
 * IsExplosionFinished. Each per-side call returns a neutral value when that angel is missing.
 */
using UnityEngine;
using System.Collections.Generic;
using PuzzleGame;

public class UIGimmickAngel : UIBase
{
    /// <summary>
    /// 各天使の位置.
    /// </summary>
    static Vector3[] angelOffsets = new Vector3[]
    {
        new Vector3(0, 0),
        new Vector3(0, -20),
        new Vector3(0, +20),
        new Vector3(20,-20),
        new Vector3(20,+20),
        new Vector3(-20,-20),
    };

    [SerializeField][ObjectSet("gimmick_30_angel_position")] private UIPanel panelRoot;
    [SerializeField][ObjectSet("gimmick_30_angel_right_position")] private UIGimmickAngelObject angelRight;
    [SerializeField][ObjectSet("gimmick_30_angel_left_position")]private UIGimmickAngelObject angelLeft;

    [SerializeField][ObjectSet("gimmick_30_efc_position")]
    private GameObject goEffectRoot;
    [SerializeField][ObjectSet("gimmick_30_efc_set")]
    private Animator anmEffect;

    /// <summary>
    /// Init fills this with only the angels that are assigned; AngelType.Max never has an entry.
    /// </summary>
    private Dictionary<AngelType, UIGimmickAngelObject> angels = new Dictionary<AngelType, UIGimmickAngelObject>();

    public int Index { get; set; }

    /// <summary>
    /// 自身の位置を操作.
    /// </summary>
    public Vector3 Position
    {
        get
        {
            if (panelRoot != null)
            {
                return panelRoot.transform.localPosition;
            }
            return Vector3.zero;
        }
        set
        {
            if (panelRoot != null)
            {
                panelRoot.transform.localPosition = value;
            }
        }
    }

// 左右.
    public enum AngelType
    {
        L,
        R,
        Max,
    }
    
    /// <summary>
    /// 初期化.
    /// </summary>
    /// <param name="index"></param>
    public void Init( int index )
    {
        Index = index;

        if( panelRoot != null ){
            // Depth grows by 10 - Index, so lower indices draw in front: Index 0 adds 10 and Index
            // 3 adds 7.
            panelRoot.depth = panelRoot.depth + (10 - Index);
        }

        if (angelLeft != null)
        {
            angelLeft.Init();
            angels[AngelType.L] = angelLeft;
        }

        if (angelRight != null)
        {
            angelRight.Init();
            angels[AngelType.R] = angelRight;
        }

        // An Index outside the six offsets leaves both angels at their default offsets.
        if (Index >= 0 && Index < angelOffsets.Length)
        {
			Vector3 offset = angelOffsets[Index];
            if (angelLeft != null)
            {
                angelLeft.SetOffset(offset);
            }

            // The right angel mirrors the left horizontally: for Index 3 the left gets (20,-20)
            // and the right (-20,-20).
            offset.x *= -1;

            if (angelRight != null)
            {
                angelRight.SetOffset(offset);
            }
        }
    }

    /// <summary>
    ///  画面内に補正して位置を初期化（敵カットインから呼んでもらいます）.
    /// </summary>
    /// <param name="pos"></param>
    public void InitPosition(Vector3 pos)
    {
        Position = pos;

        if (angelLeft != null)
        {
            // Only the screen's x range is passed, so only the horizontal position is corrected.
            angelLeft.FixInScreen(ScenePuzzle.ScreenToWorldLeftBottom.x, ScenePuzzle.ScreenToWorldRightUp.x);
        }

        if (angelRight != null)
        {
            angelRight.FixInScreen(ScenePuzzle.ScreenToWorldLeftBottom.x, ScenePuzzle.ScreenToWorldRightUp.x);
        }
    }
    
    
    /// <summary>
    /// 天使オブジェクトを取得します.
    /// </summary>
    /// <param name="type"></param>
    /// <returns></returns>
    public UIGimmickAngelObject GetAngelObject( AngelType type  )
    {
        if( angels.ContainsKey(type) )
        {
            return angels[type];
        }
        return null;
    }

    /// <summary>
    /// 矢印位置を取得します.
    /// </summary>
    /// <param name="type"></param>
    /// <returns></returns>
    public Vector3 GetArrowPosWorld( AngelType type )
    {
        UIGimmickAngelObject angel = GetAngelObject(type);
        if( angel == null ) return Vector3.zero;
        
        return angel.ArrowWorldPosition;
    }

    /// <summary>
    /// 発射します.
    /// </summary>
    /// <param name="type"></param>
    /// <param name="targetPos"></param>
    /// <param name="duration"></param>
    public void FireArrow( AngelType type, Vector3 targetPos, float duration )
    {
        UIGimmickAngelObject angel = GetAngelObject(type);
        if( angel == null ) return;
        
        angel.Fire(targetPos, duration);
    }

    /// <summary>
    /// 発射中か?
    /// </summary>
    /// <param name="type"></param>
    /// <returns></returns>
    public bool IsFire( AngelType type )
    {
        UIGimmickAngelObject angel = GetAngelObject(type);
        if( angel == null ) return false;
        
        return angel.IsFire;
    }
    
    /// <summary>
    /// 発射完了したか.
    /// </summary>
    /// <param name="type"></param>
    /// <returns></returns>
    public bool IsFireFinished( AngelType type )
    {
        UIGimmickAngelObject angel = GetAngelObject(type);
        // A missing angel counts as finished so that callers waiting on it do not stall, while
        // IsFire reports false for it.
        if( angel == null ) return true;
        
        return angel.IsFireFinished;
    }

    /// <summary>
    /// 爆発エフェクト.
    /// </summary>
    /// <param name="pos"></param>
    public void Explosion( Vector3 pos )
    {
        // Without an effect root nothing happens, and the arrows stay visible.
        if( goEffectRoot != null ){
            SetActive(goEffectRoot, true);
            goEffectRoot.transform.localPosition = pos;
            if (angelLeft != null)
            {
                // The arrows are hidden once the explosion is shown at pos.
                angelLeft.SetArrowVisible(false);
            }

            if (angelRight != null)
            {
                angelRight.SetArrowVisible(false);
            }
        }
    }   

    public bool IsExplosionFinished
    {
        get
        {
            if( anmEffect == null ) return true;
            // False until Explosion activates the effect; true right away when no animator is
            // assigned.
            if( anmEffect.gameObject.activeSelf == false ) return false;
            return anmEffect.GetCurrentAnimatorStateInfo(0).normalizedTime >= 1.0f;
        }
    }
    
    
}

/*
 * Runs the angel gimmick. The constructor picks an effect level that sets how many angels to
 * create, and each call to Execute advances every angel through a timed sequence: it appears,
 * climbs toward the target position, fires two arrows and then explodes. The block indices each
 * angel clears that frame are gathered into RemoveBlocks. An angel that reaches its End phase is
 * destroyed and dropped from the list, and the gimmick counts as finished once the list is empty.
 * Execute must be called once per frame, because the phase timers count down by Time.deltaTime.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace PuzzleGame
{
    /// <summary>
    /// 天使ギミック
    /// </summary>
    public class GimmickAngel : PuzzleGimmick
    {
        #region 定数
        /// <summary>
        /// 天使が出るまでの時間
        /// </summary>
        public const float ApplearDelay = 1.0f;
        /// <summary>
        /// 天使が移動する速度
        /// </summary>
        public const float MoveSpeed = 512.0f;
        /// <summary>
        /// 天使が移動する時間
        /// </summary>
        public const float MoveTime = 2.5f;
        /// <summary>
        /// 天使が矢を放ってから矢が当たるまでの時間
        /// </summary>
        public const float ArrowDuration = 0.3f;
        #endregion

        #region フィールド
        /// <summary>
        /// Each effect level gives the number of angels to create, and Point indexes this array.
        /// Levels 1 and 2 both give two angels, and the highest level gives five.
        /// </summary>
        private SpecialEffect[] specials = new SpecialEffect[] {
            new SpecialEffect(1),
            new SpecialEffect(2),
            new SpecialEffect(2),
            new SpecialEffect(3),
            new SpecialEffect(5)
        };
        /// <summary>
        /// Holds the angels still running. Execute removes each one once it ends, and IsEnd tests
        /// whether the list is empty.
        /// </summary>
        private List<Angel> angels = new List<Angel>();
        #endregion

        #region プロパティ
        /// <summary>
        /// 現在のフェーズ
        /// </summary>
        public ePhase Phase
        {
            get;
            set;
        }

        /// <summary>
        /// 削除するブロック
        /// </summary>
        public List<int> RemoveBlocks
        {
            get;
            private set;
        }

        /// <summary>
        /// 終了している？
        /// </summary>
        public bool IsEnd
        {
            get { return angels.Count <= 0; }
        }

        /// <summary>
        /// 現在の特殊効果
        /// </summary>
        public SpecialEffect CurrentSpecialEffect
        {
            // Relies on the constructor having clamped Point into 0..specials.Length-1.
            get { return specials[Point]; }
        }
        #endregion

        #region コンストラクタ
        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="obj"></param>
        /// <param name="kind"></param>
        /// <param name="idx"></param>
        public GimmickAngel(GameObject obj, int kind, int idx) : base(obj, kind, idx, false)
        {
            // Adds the skill power minus one, so a power of 1 leaves Point unchanged. For example,
            // Point 0 with power 3 becomes 2, which selects the two-angel entry.
            Point += PuzzleSkill.GetGimmickPower(GameCommon.eGimmickKind.GIMMICK_ANGEL) - 1;  // 加算.
            // Clamping keeps CurrentSpecialEffect inside the array, so a very large power still
            // yields at most the five-angel level.
            Point = Mathf.Clamp(Point, 0, specials.Length - 1);

            RemoveBlocks = new List<int>();
            Phase = ePhase.Init;

            // The gimmick object serves only as the template each Angel clones, so it is hidden
            // and only the clones are ever shown.
            Obj.SetActive(false);

            // Creates one angel for each count in the selected effect. Each angel gets its index,
            // which staggers its appearance time and chooses its sound.
            foreach (int i in Enumerable.Range(0, CurrentSpecialEffect.AngelCount))
            {
                angels.Add(new Angel(Obj, i));
            }
        }
        #endregion

        #region public メソッド
        /// <summary>
        /// ギミックの実行
        /// </summary>
        public void Execute(ref Vector3 tomPos, Transform transRoot)
        {
            // RemoveBlocks holds only the indices removed during this call, so the caller must
            // read it after every Execute, before the next call clears it.
            RemoveBlocks.Clear();
            List<Angel> endAngels = new List<Angel>();
            foreach (Angel angel in angels)
            {
                List<int> removed = angel.Execute(ref tomPos, transRoot);
                RemoveBlocks.AddRange(removed);
                if (angel.IsEnd)
                {
                    endAngels.Add(angel);
                }
            }
            // Ended angels are removed in a second loop because removing them from the list inside
            // the first foreach would throw an InvalidOperationException.
            foreach (Angel angel in endAngels)
            {
                angel.Destroy();
                angels.Remove(angel);
            }
        }
        #endregion

        #region internal class
        /// <summary>
        ///  Angel特殊効果を表すクラス
        /// </summary>
        public class SpecialEffect
        {
            /// <summary>
            /// コンストラクタ
            /// </summary>
            /// <param name="count">登場天使数</param>
            public SpecialEffect(int count)
            {
                // The count is fixed at construction, and the private setter keeps it read-only
                // from outside.
                AngelCount = count;
            }

            /// <summary>
            /// 登場天使数
            /// </summary>
            public int AngelCount { get; private set; }
        }

        /// <summary>
        /// 個別天使クラス
        /// </summary>
        public class Angel
        {
            #region enum
            /// <summary>
            /// 天使のフェーズ
            /// </summary>
            public enum Phase
            {
                None,
                AppearWait,     // 出現待ち
                AngelMove,      // 天使の移動
                /// <summary>
                /// The order of these values matters: IsArrowFired compares with &gt;=, so
                /// ArrowWait and every later phase count as fired.
                /// </summary>
                ArrowWait,      // 弓矢到達待ち
                Explosion,      // 爆発
                ExplosionWait,  // 爆発待ち
                End,            // 終了
            }
            #endregion

            #region フィールド
            private Phase phase;                        // 進行フェーズ
            private GameObject go;                      // 天使インスタンス
            /// <summary>
            /// Serves two timers. During AppearWait it counts down the staggered appearance delay,
            /// and during AngelMove it counts down the fixed MoveTime.
            /// </summary>
            private float delay;                        // 待ち時間
            private UIGimmickAngel ui;                  // uiインスタンス
            /// <summary>
            /// Stays for the angel's lifetime, so a block swept by an arrow over several ArrowWait
            /// frames is reported only once.
            /// </summary>
            private List<int> removedBlocks = new List<int>();  // 削除したブロックのインデックスを保存
            /// <summary>
            /// Set when the arrows are fired, then reused during Explosion to choose the two
            /// columns to clear.
            /// </summary>
            private int arrowTargetIndexL;              // 矢の着弾場所左
            private int arrowTargetIndexR;              // 矢の着弾場所右
            private SoundManager.eSe se;                // 音
            #endregion

            #region プロパティ
            /// <summary>
            /// 終了？
            /// </summary>
            public bool IsEnd { get { return phase == Phase.End; } }

            /// <summary>
            /// 弓矢発射済？
            /// </summary>
            public bool IsArrowFired { get { return phase >= Phase.ArrowWait; } }

            /// <summary>
            /// 天使のインデックス
            /// </summary>
            public int Index { get; private set; }
            #endregion

            #region コンストラクタ
            /// <summary>
            /// コンストラクタ
            /// </summary>
            /// <param name="prefab">天使uiプレハブ</param>
            /// <param name="index"></param>
            public Angel(GameObject prefab, int index)
            {
                // The clone is parented beside the template with a zero local position and the
                // template's scale, and it stays hidden until its delay runs out.
                go = GameObject.Instantiate(prefab) as GameObject;
                var trans = go.transform;
                trans.parent = prefab.transform.parent;
                trans.localPosition = Vector3.zero;
                trans.localScale = prefab.transform.localScale;
                go.SetActive(false);

                this.Index = index;
                // Staggers appearances. Angel 0 appears on its first Execute, and angel 2 appears
                // after 2 seconds.
                delay = ApplearDelay * Index;

			    ui = go.GetComponent <UIGimmickAngel>();
                if (ui != null) ui.Init(Index);

                // Cycles through five consecutive sound enum values, so angel 6 uses the value one
                // after ANGEL_EXPLOSION1.
                this.se = SoundManager.eSe.ANGEL_EXPLOSION1 + index % 5;

                phase = Phase.AppearWait;
            }
            #endregion

            #region public メソッド
            /// <summary>
            /// 破棄
            /// </summary>
            public void Destroy()
            {
                GameObject.Destroy(go);
            }

            /// <summary>
            /// ギミックの実行
            /// </summary>
            /// <returns>削除したブロックのインデックス</returns>
            public List<int> Execute(ref Vector3 tomPos, Transform transRoot)
            {
                List<int> removedIndices = new List<int>();
                // Without the UI component the angel cannot move or fire, so it ends at once and
                // reports nothing.
                if (ui == null)
                {
                    phase = Phase.End;
                    return removedIndices;
                }

                switch (phase)
                {
                    case Phase.AppearWait:
                        delay -= Time.deltaTime;
                        if (delay <= 0)
                        {
                            phase = Phase.AngelMove;
                            go.SetActive(true);
                            // The angel enters at the horizontal centre of the screen's bottom
                            // edge, converted into the local space of transRoot.
                            float x = ( ScenePuzzle.ScreenToWorldRightUp.x + ScenePuzzle.ScreenToWorldLeftBottom.x ) * 0.5f;
                            Vector3 initPos = transRoot.InverseTransformPoint(
                                new Vector3(x, ScenePuzzle.ScreenToWorldLeftBottom.y));
                            ui.InitPosition(initPos);
                            delay = MoveTime;
                        }
                        break;
                    // Moves only the y coordinate toward tomPos.y at MoveSpeed units per second
                    // for MoveTime seconds. Because tomPos is read every frame, the angel follows
                    // a moving target until the timer expires.
                    case Phase.AngelMove:
                        {
                            float deltaTime = Time.deltaTime;
                            Vector3 uiPos = ui.Position;

                            delay -= deltaTime;

                            float dy = MoveSpeed * deltaTime;
                            float relY = tomPos.y - uiPos.y;
                            if (Mathf.Abs(relY) > Mathf.Epsilon)
                            {
                                int sign = (relY > 0) ? 1 : -1;
                                dy *= sign;
                                uiPos.y += dy;

                                float rest = tomPos.y - uiPos.y;
                                // Snaps to the target when a step overshoots it. From y=100 toward
                                // 105 with dt=0.016, the step is about 8.19, which would reach
                                // 108.19, so y is set to 105.
                                if ((relY > 0 && rest <= 0) ||
                                    (relY < 0 && rest >= 0))
                                {
                                    uiPos.y = tomPos.y;
                                }
                                ui.Position = uiPos;
                            }

                            if (delay <= 0f)
                            {
                                delay = 0.0f;
                                phase = Phase.ArrowWait;

                                // The target column picks a pair of adjacent columns: columns 0-1,
                                // 2-3 or 4-5. For example, column 3 gives the pair 2 and 3, which
                                // later also sets the columns the explosion clears.
                                int relX = PuzzleGimmick.IndexX(tomPos.x);
                                switch (relX)
                                {
                                    case 0:
                                    case 1:
                                        arrowTargetIndexL = 0;
                                        arrowTargetIndexR = 1;
                                        break;
                                    case 2:
                                    case 3:
                                        arrowTargetIndexL = 2;
                                        arrowTargetIndexR = 3;
                                        break;
                                    case 4:
                                    case 5:
                                        arrowTargetIndexL = 4;
                                        arrowTargetIndexR = 5;
                                        break;
                                }

                                // 矢を放つ
                                Vector3 worldPosL = transRoot.TransformPoint(PuzzleGimmick.IndexToPos(arrowTargetIndexL));
                                Vector3 worldPosR = transRoot.TransformPoint(PuzzleGimmick.IndexToPos(arrowTargetIndexR));
                                ui.FireArrow(UIGimmickAngel.AngelType.L, worldPosL, ArrowDuration);
                                ui.FireArrow(UIGimmickAngel.AngelType.R, worldPosR, ArrowDuration);
                            }
                        }
                        break;
                    // Each frame, every fired arrow clears the blocks on its current row between a
                    // fixed edge column and its current column. The first enumerated arrow type
                    // sweeps from column 0, and the second sweeps from the last column.
                    case Phase.ArrowWait:
                        {
                            bool flgWait = false;
                            // Holds the edge column each arrow sweeps from, indexed by cnt in
                            // enumeration order.
                            int[] removeIndices = new[] { 0, PuzzleGimmick.BlockColumn - 1 };
                            int cnt = 0;
                            foreach (var angle in EnumUtils.Values<UIGimmickAngel.AngelType>())
                            {
                                if (ui.IsFire(angle))
                                {
                                    Vector3 removePos = transRoot.InverseTransformPoint(ui.GetArrowPosWorld(angle));
                                    int removeY = PuzzleGimmick.IndexY(removePos.y);
                                    int removeX = PuzzleGimmick.IndexX(removePos.x);
                                    // Min and Max let the sweep run in either direction. With 6
                                    // columns, the second arrow at column 3 clears columns 3 to 5.
                                    int minX = Mathf.Min(removeIndices[cnt], removeX);
                                    int maxX = Mathf.Max(removeIndices[cnt], removeX);
                                    for (int i = minX; i <= maxX; ++i)
                                    {
                                        if (i < 0 || PuzzleGimmick.BlockColumn <= i) continue;

                                        int removeIndex = removeY * PuzzleGimmick.BlockColumn + i;

                                        // Skips indices already reported on earlier frames, so
                                        // each block is returned at most once per angel.
                                        if (removedBlocks.Contains(removeIndex)) continue;
                                        removedBlocks.Add(removeIndex);
                                        removedIndices.Add(removeIndex);
                                    }

                                    if (!ui.IsFireFinished(angle)) flgWait = true;
                                }
                                else
                                {
                                    // An arrow that has not fired yet keeps the angel waiting, so
                                    // Explosion starts only after both arrows have fired and
                                    // finished.
                                    flgWait = true;
                                }
                                ++cnt;
                            }


                            if (!flgWait)
                            {
                                phase = Phase.Explosion;
                            }
                        }
                        break;
                    // Clears the two target columns on the angel's row and the rows directly above
                    // and below it, skipping rows outside 0..BlockRow-1. With 6 columns, row 0 and
                    // the pair 2 and 3, the indices are 2, 3, 8 and 9.
                    case Phase.Explosion:
                        {
                            // y-1 ～ y+1のブロックを削除
                            int index_y = PuzzleGimmick.IndexY(ui.Position.y);

                            for (int y = -1; y <= 1; ++y)
                            {
                                int height = index_y + y;
                                if (height < 0 || PuzzleGimmick.BlockRow <= height) continue;

                                height *= PuzzleGimmick.BlockColumn;

                                removedIndices.Add(height + arrowTargetIndexL);
                                removedIndices.Add(height + arrowTargetIndexR);
                            }
                            Vector3 arrowRemovePosL = transRoot.InverseTransformPoint(
                                ui.GetArrowPosWorld(UIGimmickAngel.AngelType.L));
                            Vector3 arrowRemovePosR = transRoot.InverseTransformPoint(
                                ui.GetArrowPosWorld(UIGimmickAngel.AngelType.R));
                            // The blast is drawn halfway between the two arrow positions, in the
                            // local space of transRoot.
                            ui.Explosion((arrowRemovePosL + arrowRemovePosR) * 0.5f);
                            SystemRoot.SoundManagerScript.SePlay(this.se, 1f);
                            phase = Phase.ExplosionWait;
                        }
                        break;
                    // Ending here lets the outer Execute destroy this angel on the same call.
                    case Phase.ExplosionWait:
                        if (ui.IsExplosionFinished)
                        {
                            phase = Phase.End;
                        }
                        break;
                }

                return removedIndices;
            }

            /// <summary>
            /// 配置idxの変更
            /// </summary>
            /// <param name="index"></param>
            public void SetIndex(int index)
            {
                // Updates only the UI's index. The Index property, which set the delay and the
                // sound, stays unchanged.
                if (this.ui != null)
                {
                    this.ui.Index = index;
                }
            }
            #endregion
        }
        #endregion

        #region ブロック側のギミック
        public enum ePhase
        {
            None,
            Init,			// 初期化.
            Execute,		// 実行中.
        }
        #endregion
    }
}

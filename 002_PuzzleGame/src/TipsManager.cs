/*
 * Shows a loading overlay that cycles short hint texts above a progress bar. Hint data comes from
 * the network list through SetTipsList, or from a JSON asset through SetTipsList_Asset followed by
 * ReplaceTips once isAssetTipsLoading is false. The built-in arrays serve as the last fallback.
 * StartTips picks the hints for a kind, and Update fades them in, holds and fades them out while
 * drawing LoadCnt against the maximum. StopTips plays the scale tween in reverse before hiding,
 * and callers poll IsLoadEnd and IsEnd to learn when loading and the overlay are finished.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// Tips管理用クラス
/// </summary>
public class TipsManager : MonoBehaviour {
    private const float IN_TIME = 0.6f;     // 表示時間
    private const float IDLE_TIME = 4.0f;   // フルで表示し続ける時間
    private const float OUT_TIME = 0.6f;    // 透明になるまでの時間

    private const string LOAD_MESSEAGE = "データを読み込んでいます...";

    /// <summary>
    /// The number of IsLoadEnd calls in a row with no LoadCnt change, after which loading is forced
    /// to 100%.
    /// </summary>
    private const int MUST_RETURN_CNT = 30; // 強制で読み込み完了とするカウント

    // 内蔵Tipsのタイトル
    private static readonly string[] TIPS_TITLE_LIST = new string[] {
        "連鎖を狙おう！",
        "ボーリングを使おう！",
        "特攻スキルを使おう！",
        "売却しよう！",
        "家具を飾ると？",
        "ヘルプを活用しよう！",
        "お部屋のテレビ",
        "宝箱",
        "カニの箱",
        "クリームの箱",
    };

    // 内蔵Tipsのメッセージ
    private static readonly string[] TIPS_MESSAGE_LIST = new string[] {
        "ステージクリアのコツは連鎖を\nしっかり狙っていくことだよ！\n連鎖できると掘り回数の\n節約になるからね！",
        "ピンク色のボーリングが書いて\nある箱を壊すと、ブロックを\n壊しながらどんどん下に落ちて\nいくボーリングを出てくるよ！",
        "ピッケルのスキルの中には\nワールド毎に有利になるスキル\nがあるから、スキルに合った\nワールドで掘るといいよ！",
        "作り過ぎていらなくなった\nピッケルや家具は、売却して\nコインにかえてしまうと\nいいよ！",
        "お部屋に飾った家具によって\nネコさんとジェリーおじさんが\n家具を使ってくれることも\nあるよ！",
        "各画面にある？ボタンを\n押すと、その画面で見た\nチュートリアルをもう一度\n見れるよ！",
        "お部屋に置いてあるテレビは\n選ぶとムービーを見る事が\nできるんだ！",
        "掘っていると出てくる宝箱は\nレアな素材がはいっているよ！",
        "カニの箱は、浜辺の本だけに\nでてくるよ。\n掘るとカニさんが出てきて\n真横のブロックを掘って\nくれるんだ！",
        "クリームの箱は、お菓子の本だけ\nにでてくるよ。掘るとまわりの\nブロックの色をクリームの色に\nしちゃうんだ！",
    };

    //-----------------------------
    /// <summary>
    /// Tipsの種類
    /// </summary>
    public enum eTipsKind {
        Normal = 0,     // 通常
        GoPuzzle = 1,   // パズルへ向かう時
        GiveUp = 2,     // ギブアップ時
        /// <summary>
        /// EnumMax only bounds the loop in ResetShowFlagAll.
        /// </summary>
        EnumMax = 3,
    }

    //-----------------------------
    /// <summary>
    /// Tips情報
    /// </summary>
    private class TipsInfo {
        /// <summary>
        /// One hint. Its kind and its world, type, event and stage fields decide whether
        /// GetTipsList selects it for GoPuzzle.
        /// </summary>
        public int id;
        public eTipsKind kind;
        public int worldId;
        public WorldInfo.eWorldType worldType;
        public int eventId;
        public int stageId;
        public string title;
        public string message;
        public bool showFlag;   // 表示済みフラグ
    
        public TipsInfo() {
            id = 0;
            kind = eTipsKind.Normal;
            worldId = 0;
            worldType = WorldInfo.eWorldType.None;
            eventId = 0;
            stageId = 0;
            title = string.Empty;
            message = string.Empty;
            showFlag = false;
        }
        
        public TipsInfo(int iId, eTipsKind eKind, int iWorldId, WorldInfo.eWorldType iWorldType, int iEventId, int iStageId, string strTitle, string strMessage) {
            id = iId;
            kind = eKind;
            worldId = iWorldId;
            worldType = iWorldType;
            eventId = iEventId;
            stageId = iStageId;
            title = strTitle;
            message = strMessage;
            showFlag = false;
        }

        /// <summary>
        /// 指定ステージに一致するか？（ステージ指定が無ければワールド単位で判定）
        /// </summary>
        public bool IsMatchStage(int iWorldId, WorldInfo.eWorldType iWorldType, int iEventId, int iStageId) {
            // A stage of zero or less matches the whole world. For example, a hint with worldId 2
            // and stageId 0 matches every stage of world 2 with the same type and event.
            if (stageId <= 0) {
                return worldId == iWorldId && worldType == iWorldType && eventId == iEventId;
            }
            return worldId == iWorldId && worldType == iWorldType && eventId == iEventId && stageId == iStageId;
        }
    }

    /// <summary>
    /// An array of the network hints built by SetTipsList, used as a fallback by StartTips; it
    /// shares its TipsInfo objects with tipsList_.
    /// </summary>
    private TipsInfo[] netTipsList_ = null;

    /// <summary>
    /// All hints from the last SetTipsList or ReplaceTips call; GetTipsList filters it by kind.
    /// </summary>
    private List<TipsInfo> tipsList_ = new List<TipsInfo>();
    /// <summary>
    /// StartTips replaces this list each time. It is never empty afterwards, because the built-in
    /// hints fill it as the last resort.
    /// </summary>
    private List<TipsInfo> nowTipsList = new List<TipsInfo>();    // 現在表示対象のTips

    /// <summary>
    /// Parsed asset data, held between LoadTipsList_Asset and ReplaceTips.
    /// </summary>
    private CtipsList assetTipsDataList;

    public UILabel tipsTitle_;                 //タイトル
    public UILabel tipsMessage_;               //メッセージ本体
    public UILabel percent_;                   // 読み込み%
    public UISprite bar_;
    private TweenScale scale_;
    private UISprite bg_;

    /// <summary>
    /// loadCnt_ is fed by callers through LoadCnt; both values reset to zero in TipsInit.
    /// </summary>
    private int loadMax_;
    private int loadCnt_;

    /// <summary>
    /// Both flags start true so that Update does nothing until StartTips calls TipsInit.
    /// </summary>
    private bool end_ = true;           // 終了フラグ
    private bool endAnimStart_ = true;  // 終了アニメ入っているかフラグ
    
    private float timer_;               //各フェーズごとの時間計測用
    private enum ePhase {
        enIn = 0,       // 徐々に現れる
        enIdle = 1,     // その場にとどまり続ける
        enOut = 2,      // 徐々に消える
    }
    private ePhase m_phase;     // 現在のフェーズ状態

    //-----------------------------
    /// 読み込みカウント
    public int LoadCnt {
        get { return loadCnt_; }
        set { loadCnt_ = value; }
    }
    /// 終了フラグ
    public bool IsEnd {
        get { return end_; }
    }
    /// アセットからのTips読み込み中か？
    public bool isAssetTipsLoading {
        get;
        private set;
    }

	//-----------------------------
    /// <summary>
    /// 初期化
    /// </summary>
    private void Awake() {
        timer_ = 0.0f;
        m_phase = ePhase.enIn;

        // These child paths must exist under this object; if Find returns null, the gameObject
        // access throws.
        scale_ = this.gameObject.transform.Find("DL_tips_panel_set/tips").gameObject.GetComponent<TweenScale>();
        bg_ = this.gameObject.transform.Find("black_box").gameObject.GetComponent<UISprite>();

        loadCnt_ = 0;
        loadMax_ = 0;

		tipsList_.Clear();
        ResetShowFlagAll();

        // Hidden until StartTips is called; SetLoadMax and IsActive rely on this active state.
        this.gameObject.SetActive(false);
        isAssetTipsLoading = false;
        end_ = true;
    }
    
    /// <summary>
    /// 開始時
    /// </summary>
    private void Start() {
    }

    /// <summary>
    /// Tips用初期化
    /// </summary>
    private void TipsInit() {
        end_ = false;
        endAnimStart_ = false;
        loadCnt_ = 0;
        loadMax_ = 0;
        bar_.fillAmount = 0.0f;
        m_phase = ePhase.enIn;
        timer_ = 0.0f;
        // Title and message get one colour value with zero alpha, so the first fade starts from
        // invisible.
        var c = tipsTitle_.color;
        c.a = 0.0f;
        tipsTitle_.color = c;
        tipsMessage_.color = c;
        percent_.text = string.Empty;
    }
    
    /// <summary>
    /// Tips開始
    /// </summary>
    public void StartTips(bool bg_black, int maxCnt = 0, eTipsKind tipsKind = eTipsKind.Normal) {
        this.gameObject.SetActive(true);
        var c = bg_.color;
        // Opaque when bg_black is set, otherwise semi-transparent.
        c.a = bg_black ? 1.0f : 0.60784316f;
        bg_.color = c;
		TipsInit();
        loadMax_ = maxCnt;
        // Starts the scale tween forward and rewinds it so it plays from the beginning; Update
        // waits while it runs.
        scale_.PlayForward();
        scale_.ResetToBeginning();

        // 表示対象のTipsを決める
        nowTipsList.Clear();
        // The fallback order is hints of the requested kind (GoPuzzle filtered to the current
        // stage), then Normal hints, then the network array, then the built-in texts.
        nowTipsList = GetTipsList(tipsKind);
        if (nowTipsList.Count == 0 && tipsKind != eTipsKind.Normal) {
            nowTipsList = GetTipsList(eTipsKind.Normal);
        }
        if (nowTipsList.Count == 0 && netTipsList_ != null) {
            for (var i = 0; i < netTipsList_.Length; ++i) {
                nowTipsList.Add(netTipsList_[i]);
            }
        }
        if (nowTipsList.Count == 0) {
            // 内蔵Tipsを使用
            for (var i = 0; i < TIPS_TITLE_LIST.Length; ++i) {
                var info = new TipsInfo();
                info.id = i;
                // The title and message arrays are parallel, so index i pairs a title with its
                // message.
                info.title = TIPS_TITLE_LIST[i];
                info.message = TIPS_MESSAGE_LIST[i];
                nowTipsList.Add(info);
            }
        }
        else {
            // 改行コードを変換
            for (var i = 0; i < nowTipsList.Count; ++i) {
                // Turns literal backslash-n pairs from the data into real line breaks. This edits
                // the shared TipsInfo objects, so a later pass finds nothing left to change.
                nowTipsList[i].title = nowTipsList[i].title.Replace("\\n", "\n");
                nowTipsList[i].message = nowTipsList[i].message.Replace("\\n", "\n");
            }
        }

        // Clears the shown flags only on tipsList_ entries of this kind; built-in entries are
        // created fresh on each call.
        ResetShowFlag(tipsKind);
        SetTipsMessage();
    }

    public void SetTipsList() {
        tipsList_.Clear();
        netTipsList_ = null;
        // Copies only id, title and message, so every network hint keeps kind Normal and has no
        // stage data.
        var tips = SystemRoot.Network_Ctrl_.paramTutorialTipsListAll.tips;
        if( tips.list != null ) {
            var cnt = tips.list.Count;
            for( var i = 0; i < cnt; ++i ) {
                var info = new TipsInfo();
                info.id = tips.list[i].id;
                info.title = tips.list[i].title;
                info.message = tips.list[i].message;
                tipsList_.Add(info);
            }
            netTipsList_ = tipsList_.ToArray();
        }
    }

    /// <summary>
    /// アセットからTips情報の読み込みを開始
    /// </summary>
    public void SetTipsList_Asset() {
        // Set before the coroutine starts, so a caller polling isAssetTipsLoading cannot see false
        // before the load ends.
        isAssetTipsLoading = true;
        // Runs on another MonoBehaviour because this object is inactive while hidden, and Unity
        // cannot start a coroutine on an inactive object.
        SystemRoot.SceneManagerScript.StartCoroutine(LoadTipsList_Asset());
    }

    /// <summary>
    /// アセットからTips情報を読み込む
    /// </summary>
    public IEnumerator LoadTipsList_Asset() {
        // Waits one frame before and one after the load, and clears the flag only once the data is
        // stored.
        yield return null;
        assetTipsDataList = JsonLoad.Load<CtipsList>("tips", string.Empty);
        yield return null;
        isAssetTipsLoading = false;
    }

    /// <summary>
    /// 読み込んだアセットのTips情報に置き換える
    /// </summary>
    public void ReplaceTips() {
        // Cleared first, so missing asset data leaves tipsList_ empty and StartTips falls back
        // further.
        tipsList_.Clear();
        Ctips data = null;
        if (assetTipsDataList == null || assetTipsDataList.list == null) {
            return;
        }
        for (var i = 0; i < assetTipsDataList.list.Count; ++i) {
            data = assetTipsDataList.list[i];
            tipsList_.Add(new TipsInfo(data.ID, (eTipsKind)data.Type, data.WorldID, (WorldInfo.eWorldType)data.WorldType, data.EventID, data.StageID, data.Title, data.Message));
        }
        // Released after conversion; a second call before another load leaves tipsList_ empty.
        assetTipsDataList = null;
    }
    
    /// <summary>
    /// 最大数設定
    /// </summary>
    public void SetLoadMax(int max) {
        // Ignored while hidden; StartTips sets the maximum itself from maxCnt.
        if (this.gameObject.activeSelf) {
            loadMax_ = max;
        }
    }
    
    /// <summary>
    /// Tips終了
    /// </summary>
    public void StopTips() {
        // The first call plays the scale tween backwards and lets Update hide the object once the
        // tween stops; a second call hides it at once.
        if (endAnimStart_ == false) {
            scale_.PlayReverse();
            endAnimStart_ = true;
        }
        else {
            end_ = true;
            this.gameObject.SetActive(false);
        }
    }

    public bool IsActive()
    {
        return this.gameObject.activeSelf;
    }


    //-----------------------------
    // Update is called once per frame
    void Update () {
        if (end_ == true) {
            return;
        }
        // The fade timer is held at zero while the tween is enabled, both for the opening scale
        // and for the closing one.
        if (scale_.isActiveAndEnabled == true) {
            // TweenScale中は時間進めない
            timer_ = 0.0f;
            return;
        }
        // Reached only after the reverse tween started by StopTips has finished.
        if (endAnimStart_) {
            end_ = true;
            this.gameObject.SetActive(false);
            return;
        }
        
        timer_ += Time.deltaTime;
        var alpha = 0.0f;
        switch (m_phase) {
        case ePhase.enIn:
            // For example, 0.3 s into the 0.6 s fade gives alpha 0.5.
            alpha = 1.0f * (timer_ / IN_TIME);
            if (alpha >= 1.0f) {
                alpha = 1.0f;
            }
            if (timer_ >= IN_TIME) {
                timer_ = 0.0f;
                m_phase = ePhase.enIdle;
            }
            break;

        case ePhase.enIdle:
            alpha = 1.0f;
            // With a single hint the idle phase never ends, so that hint stays on screen.
            if( nowTipsList.Count > 1 )
            {
                if (timer_ >= IDLE_TIME) {
                    timer_ = 0.0f;
                    m_phase = ePhase.enOut;
                }
            }
            break;
            
        case ePhase.enOut:
            // For example, 0.15 s into the fade-out gives 1 - 0.25 = 0.75. At 0.6 s the next hint
            // is picked and the cycle restarts.
            alpha = 1.0f - 1.0f * (timer_ / OUT_TIME);
            if (alpha <= 0.0f) {
                alpha = 0.0f;
            }
            if (timer_ >= OUT_TIME) {
                timer_ = 0.0f;
                m_phase = ePhase.enIn;
                SetTipsMessage();
            }
            break;
        }
        
        var color = tipsTitle_.color;
        color.a = alpha;
        tipsTitle_.color = color;
        tipsMessage_.color = color;

        var loadPercent = 0.0f;
        if (loadMax_ != 0) {            // ロード最大値設定されているか？
            // For example, loadCnt_ 3 of loadMax_ 4 gives 0.75, shown as 75.00% with a
            // three-quarter bar; counts above the maximum are clamped to 100%.
            loadPercent = (float)loadCnt_ / (float)loadMax_;
            loadPercent = (loadPercent >= 1.0f) ? 1.0f : loadPercent;
            percent_.text = LOAD_MESSEAGE + "(" +(100.0f * loadPercent).ToString("F2") + "%)";
        }
        else {
            // With no maximum set, the text reads 0.00% and the bar stays empty.
            percent_.text = LOAD_MESSEAGE + "(" + loadPercent.ToString("F2") + "%)";
        }
        bar_.fillAmount = loadPercent;
    }
    
    private void SetTipsMessage() {
        // Random.Range with ints excludes the upper bound, so no is always a valid index. If that
        // hint was shown, the first unshown one is used instead; if all were shown, the random
        // pick is repeated.
        var no = UnityEngine.Random.Range(0, nowTipsList.Count);
        if (nowTipsList[no].showFlag) {
            // 表示済みなら未表示のものを探す
            for (var i = 0; i < nowTipsList.Count; ++i) {
                if (!nowTipsList[i].showFlag) {
                    no = i;
                    break;
                }
            }
        }
        nowTipsList[no].showFlag = true;
        SetTitleMessage( nowTipsList[no].title, nowTipsList[no].message );
    }
    
    private void SetTitleMessage( string title, string message ) {
        if (tipsTitle_ != null) {
            tipsTitle_.text = title;
        }
        if (tipsMessage_ != null) {
            tipsMessage_.text = message;
        }
    }


    //-----------------------------
    // 読み込みが完了しているか？
    private int m_PrevLoadCnt;
    private int m_MustReturnCnt;
    /// <summary>
    /// Returns true once the overlay has ended or the bar is full. While the scale tween is idle,
    /// each call that finds loadCnt_ unchanged since the previous call adds one, and any change
    /// resets the count. At 30, both counts become 100, so the next Update fills the bar and a
    /// later call returns true.
    /// </summary>
    public bool IsLoadEnd() {
        bool bRet = false;
        if( end_ ) {
            bRet = true;
        }
        else if (bar_.fillAmount >= 1.0f) {
            bRet = true;
        }
        else if( bar_.fillAmount < 1.0f ) {
            if( scale_.isActiveAndEnabled == false ) {
                if( m_PrevLoadCnt == loadCnt_ ) {
                    ++m_MustReturnCnt;
                    if( m_MustReturnCnt >= MUST_RETURN_CNT ) {
                        loadMax_ = 100;
                        loadCnt_ = loadMax_;
                    }
                }
                else {
                    m_MustReturnCnt = 0;
                }
            }
            m_PrevLoadCnt = loadCnt_;
        }
        else {
            bRet = true;
        }

        if( bRet ) {
            // Resets the stall counter so that the next loading session counts from zero.
            m_MustReturnCnt = 0;
        }
        return bRet;
    }

    //-----------------------------
    /// <summary>
    /// 指定種類の表示済みフラグをリセット
    /// </summary>
    private void ResetShowFlag(eTipsKind eKind = eTipsKind.Normal) {
        for (var i = 0; i < tipsList_.Count; ++i) {
            if (eKind == tipsList_[i].kind) {
                tipsList_[i].showFlag = false;
            }
        }
    }

    /// <summary>
    /// 全種類の表示済みフラグをリセット
    /// </summary>
    private void ResetShowFlagAll() {
        // Visits Normal, GoPuzzle and GiveUp in turn.
        for (var kind = eTipsKind.Normal; kind < eTipsKind.EnumMax; ++kind) {
            ResetShowFlag(kind);
        }
    }

    /// <summary>
    /// 指定種類のTipsリストを取得
    /// </summary>
    private List<TipsInfo> GetTipsList(eTipsKind eKind) {
        var list = new List<TipsInfo>();
        for (var i = 0; i < tipsList_.Count; ++i) {
            if (eKind == tipsList_[i].kind) {
                // GoPuzzle hints are kept only when they match the stage about to be played, as
                // read from UserInfo.
                if (eKind == eTipsKind.GoPuzzle) {
                    // プレイするステージに合うものだけ
                    if (tipsList_[i].IsMatchStage(UserInfo.PlayWorld, UserInfo.PlayWorldType, UserInfo.PlayEvent, UserInfo.PlayStage)) {
                        list.Add(tipsList_[i]);
                    }
                }
                else {
                    list.Add(tipsList_[i]);
                }
            }
        }
        return list;
    }
}

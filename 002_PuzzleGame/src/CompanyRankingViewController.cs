/*
 * Builds the company ranking screen. It pairs each event company with its ranking row, sorts the
 * pairs by score, and fills two grids from prefabs: one with progress gauges and one with rank
 * bars. Init runs SetItemInfo before the two builders, because both read the itemInfos list and
 * add one child per entry in its sorted order. Each builder first destroys the grid's earlier
 * children, and when it builds it asks the grid to reposition, so Init can be called again to
 * redraw.
 */
using System.Collections.Generic;
using UnityEngine;

public class CompanyRankingViewController : UIBase {
  /// <summary>
  /// Read-only pairing of a company and its ranking row. Every getter tolerates a null half, so a
  /// company with no row reports Score 0, Rank -1 and no win icon.
  /// </summary>
  public class ItemInfo {
    public ItemInfo(EventInfo.CompanyInfo company, apiData_TeamScore score) {
      this.Company = company;
      this.TeamScore = score;
    }

    public EventInfo.CompanyInfo Company { get; private set; }

    public apiData_TeamScore TeamScore { get; private set; }

    public int CompanyId {
      get {
        if (Company == null) {
          return 0;
        }
        return Company.CompanyId;
      }
    }

    public int Score {
      get {
        if (TeamScore == null) {
          return 0;
        }
        return TeamScore.group_score_list;
      }
    }

    public bool IsWinIcon {
      get {
        if (TeamScore == null) {
          return false;
        }
        return TeamScore.icon_flg == 1;
      }
    }

    public int Rank {
      get {
        if (TeamScore == null) {
          return -1;
        }
        return TeamScore.company_rank;
      }
    }

    /// <summary>
    /// A null company hides the sprite instead of drawing it. Otherwise drawing is handed to the
    /// company, along with this item's win-icon flag.
    /// </summary>
    public void SetSprite(UISprite sprite, bool bAll) {
      if (sprite == null) {
        return;
      }

      if (Company == null) {
        sprite.enabled = false;
        return;
      }

      sprite.enabled = true;
      Company.SetSprite(sprite, bAll, IsWinIcon);
    }
  }

  [SerializeField]
  private GameObject charaTeamGaugeBarPrefab;
  [SerializeField]
  private GameObject charaTeamBarPrefab;
  [ObjectSet("chara_team_gauge_grid")]
  [SerializeField]
  private UIGrid gridTeamGauge;
  [ObjectSet("chara_team_grid")]
  [SerializeField]
  private UIGrid gridTeam;
  [ObjectSet("chara_team_gauge_wid")]
  [SerializeField]
  private UISprite spriteGaugeWindow;

  /// <summary>
  /// Indexed by each company's TeamColorIndex, so the valid indexes are 0 to 8, and index 0 is
  /// white.
  /// </summary>
  private Color[] teamColor = {
    Color.white,
    new Color(225f / 255f, 36f / 255f, 36f / 255f),
    new Color(255f / 255f, 0f / 255f, 192f / 255f),
    new Color(117f / 255f, 60f / 255f, 210f / 255f),
    new Color(72f / 255f, 234f / 255f, 144f / 255f),
    new Color(251f / 255f, 147f / 255f, 96f / 255f),
    new Color(208f / 255f, 251f / 255f, 92f / 255f),
    new Color(251f / 255f, 54f / 255f, 139f / 255f),
    new Color(72f / 255f, 234f / 255f, 228f / 255f)
  };

  /// <summary>
  /// SetGauge treats entry 0 as the top score, which relies on the descending sort done in
  /// SetItemInfo.
  /// </summary>
  private List<ItemInfo> itemInfos = new List<ItemInfo>();

  // **********************************************************************
  // external.
  // **********************************************************************

  public void Init(EventInfo info, int seq) {
    this.SetItemInfo(info);
    this.SetGauge(info, seq);
    this.SetTeam(info, seq);
  }

  public void ClearChildren() {
    ClearGauge();
    ClearTeam();
  }

  public void ClearGauge() {
    if (gridTeamGauge != null) {
      foreach (Transform child in gridTeamGauge.transform) {
        Destroy(child.gameObject);
      }
    }
  }

  public void ClearTeam() {
    if (gridTeam != null) {
      foreach (Transform child in gridTeam.transform) {
        Destroy(child.gameObject);
      }
    }
  }

  // **********************************************************************
  // internal.
  // **********************************************************************

  /// <summary>
  /// アイテムデータを作成
  /// </summary>
  private void SetItemInfo(EventInfo info) {
    // Cleared up front, so when the ranking list is null the screen ends with no entries and
    // SetGauge hides the gauge window.
    this.itemInfos.Clear();

    // 会社ランキングがnullだと何も作成できない
    if (UserInfo_Event.CompanyRankingList == null) {
      return;
    }

    // ランキング未開始でも会社は作成
    List<EventInfo.CompanyInfo> companys = new List<EventInfo.CompanyInfo>(info.Companies);
    // Matching runs against a working copy of info.Companies, so matched companies can be removed
    // without touching the event data. A second row with an already matched company_id finds
    // nothing in the copy and is skipped.
    foreach (var ct in UserInfo_Event.CompanyRankingList) {
      // 会社ID一致検索
      var targetInfo = companys.Find(p => p.CompanyId == ct.company_id);

      // なかったら次ループ
      if (targetInfo == null) {
        continue;
      }

      // データを作る
      this.itemInfos.Add(new ItemInfo(targetInfo, ct));

      // 見つけた分は消しておく
      companys.Remove(targetInfo);
    }  // foreach(apiData_TeamScore ct in UserInfo_Event.CompanyRankingList)

    // Companies with no ranking row yet get an item without a score.
    foreach (var company in companys) {
      // These companies have no row, so they get Score 0. The descending sort that follows places
      // them among the zero scores; for example, scores 300, 900 and 0 end up as 900, 300, 0.
      this.itemInfos.Add(new ItemInfo(company, null));
    }

    // ソートする
    this.itemInfos.Sort((a, b) => { return b.Score - a.Score; });
  }  // private void SetItemInfo(EventInfo info)

  private void SetGauge(EventInfo info, int seq) {
    this.ClearGauge();

    // ウィンドウ表示切り替え
    if (spriteGaugeWindow != null) {
      spriteGaugeWindow.enabled = this.itemInfos.Count > 0;
    }

    if (this.itemInfos.Count <= 0) {
      return;
    }

    if (this.charaTeamGaugeBarPrefab == null) {
      return;
    }

    if (gridTeamGauge == null) {
      return;
    }

    // 日数でゲージを作る
    // 集計は日付が変わるまで続くので集計終了日を参照

    System.DateTime drawEndDate = Common.nowServerTime;
    int nowSequence = info.GetNowSequence();
    // Live progress uses the current server time. When seq is not the running sequence, the gauge
    // stops at that ranking's end date instead.
    if (nowSequence != seq) {
      // 報酬受取中は集計終了日を見る
      var ranking = info.GetRankingSequenceInfo(seq);
      drawEndDate = ranking.EndDate;
    }

    double eventHours = (info.EndDay - info.StartDay).TotalHours;
    double nowHours = (drawEndDate - info.StartDay).TotalHours;
    // This is the share of the event's span already drawn, clamped to 0..1. A 240-hour event
    // viewed 60 hours in gives 0.25, and a zero or negative span gives 0.
    float gaugeMax = (float)(eventHours > 0 ? nowHours / eventHours : 0);
    gaugeMax = Mathf.Clamp01(gaugeMax);

    // 一位のスコアを保持しながら比較する
    var first = this.itemInfos[0].Score;

    foreach (var item in this.itemInfos) {
      // インスタンス化
      var go = BehaviourBase.Instantiate(this.charaTeamGaugeBarPrefab, gridTeamGauge.transform);

      // 表示設定
      var com = go.GetComponent<CompanyRanking_CharaTeamGaugeBar>();
      if (com != null) {
        float max = 0;
        if (item.Score > 0 && first > 0) {
          // Scales the elapsed share by score relative to the leader. With gaugeMax 0.25, a score
          // of 500 against a top score of 1000 gives 0.125, while zero scores stay at 0.
          max = gaugeMax * (float)((float)item.Score / (float)first);
        }
        // The last argument is true only when info.IsOpen(1) is false and seq is the running
        // sequence. The gauge bar uses it to show the win mark on rank 1.
        com.Init(item, this.teamColor[item.Company.TeamColorIndex], max, !info.IsOpen(1) && seq == nowSequence);
      }
    }  // foreach (var item in this.itemInfos)

    // 並び替え指示
    gridTeamGauge.repositionNow = true;
  }  // private void SetGauge()

  private void SetTeam(EventInfo info, int seq) {
    this.ClearTeam();

    if (this.charaTeamBarPrefab == null) {
      return;
    }

    if (gridTeam == null) {
      return;
    }

    foreach (var item in this.itemInfos) {
      // インスタンス化
      var go =
          BehaviourBase.Instantiate(this.charaTeamBarPrefab, gridTeam.transform);

      // 表示設定
      var com = go.GetComponent<CompanyRanking_CharaTeamBar>();
      if (com != null) {
        // Marks the bar as the player's own company only when the event's ranking info exists and
        // its MyCompanyId equals this company's ID.
        com.Init(item, info.RankingEventInfo != null && (item.CompanyId == info.RankingEventInfo.MyCompanyId));
      }
    }

    // 並び替え指示
    gridTeam.repositionNow = true;
  }  // private void SetTeam()
}  // public class CompanyRankingViewController : UIBase {

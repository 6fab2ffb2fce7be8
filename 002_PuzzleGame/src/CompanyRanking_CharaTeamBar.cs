/*
 * Fills one rank bar from an ItemInfo: rank text, formatted points, a crown for the top three, the
 * company icon, and a tint on the player's own bar.
 */
using UnityEngine;

public class CompanyRanking_CharaTeamBar : UIBase {
  [SerializeField]
  [ObjectSet("chara_team_value_label")]
  private UILabel labelTeamRank;
  [SerializeField]
  [ObjectSet("chara_team_eventpoint_label")]
  private UILabel labelTeamPoint;
  [ObjectSet("chara_team_value_icon")]
  [SerializeField]
  private UISprite spriteRankIcon;
  [ObjectSet("chara_team_icon")]
  [SerializeField]
  private UISprite spriteCharaIcon;
  [ObjectSet("chara_team_bar_base")]
  [SerializeField]
  private UISprite spriteBarBase;

  // **********************************************************************
  // external.
  // **********************************************************************

  /// <summary>
  /// チーム情報セット
  /// </summary>
  public void Init(CompanyRankingViewController.ItemInfo info, bool bOwnTeam) {
    UIBase.SetText(this.labelTeamRank, info.Rank.ToString());
    UIBase.SetText(this.labelTeamPoint, UserInfo_Event.GetPointText(info.Score));

    var icon = this.spriteRankIcon;
    if (icon != null) {
      // Crowns appear only for ranks up to 3 with a positive score. Rank 2, for example, picks the
      // sprite ending in "01". A company without a ranking row has Rank -1 and Score 0, so its
      // icon is hidden.
      if (info.Rank <= 3 && info.Score > 0) {
        icon.spriteName = "stageselect_crown01_" + (info.Rank - 1).ToString("D2");
      } else {
        icon.enabled = false;
      }
    }

    var charaIcon = this.spriteCharaIcon;
    if (charaIcon != null) {
      info.SetSprite(charaIcon, false);
    }

    // Only the own team's base changes color; other bars keep the prefab's color.
    if (bOwnTeam) {
      var baseIcon = this.spriteBarBase;
      if (baseIcon != null) {
        baseIcon.color =
            new Color(1f, 85f / 255f, 101f / 255f, 1f);  // ff5565ff
      }
    }
  }  // public void Init(CompanyRankingViewController.ItemInfo info, bool bOwnTeam)
}  // public class CompanyRanking_CharaTeamBar : UIBase {

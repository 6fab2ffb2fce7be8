/*
 * Fills one gauge bar. It animates the slider from zero to the given fill and draws the company
 * icon in its full form. It also tints both gauge sprites with the team color and writes the rank.
 * The win mark shows only for rank 1, and only when the caller allows it. The nested tween drives
 * the slider value each frame.
 */
using UnityEngine;

public class CompanyRanking_CharaTeamGaugeBar : UIBase {
  [SerializeField]
  [ObjectSet("")]
  private UISlider slider;
  [ObjectSet("chara_team_icon_all")]
  [SerializeField]
  private UISprite spriteTeamIconAll;
  [SerializeField]
  [ObjectSet("chara_team_win_mark")]
  private UISprite spriteWinMark;
  [SerializeField]
  [ObjectSet("chara_team_gauge")]
  private UISprite spriteTteamGauge;
  [ObjectSet("chara_team_gauge_0")]
  [SerializeField]
  private UISprite spriteTteamGauge0;
  [ObjectSet("chara_team_gauge_rank_value")]
  [SerializeField]
  private UILabel labelRank;

  // **********************************************************************
  // external.
  // **********************************************************************

  /// <summary>
  /// チーム情報セット
  /// </summary>
  public void Init(CompanyRankingViewController.ItemInfo info, Color teamColor, float delta, bool bDisplayConfetti) {
    if (this.slider != null) {
      // Reset to 0 because the tween starts from the slider's current value, so the bar always
      // grows from empty over one second with ease-out.
      this.slider.value = 0;
      var anime = CompanyRanking_CharaTeamGaugeBar.TweenSlider.Begin(this.slider, 1, delta);
      anime.method = UITweener.Method.EaseOut;
    }

    info.SetSprite(this.spriteTeamIconAll, true);

    // もし一位なら演出追加
    var win = this.spriteWinMark;
    if (win != null) {
      win.gameObject.SetActive(bDisplayConfetti && info.Rank == 1);
    }

    UIBase.SetSpriteColor(this.spriteTteamGauge, teamColor);
    UIBase.SetSpriteColor(this.spriteTteamGauge0, teamColor);

    UIBase.SetText(this.labelRank, info.Rank.ToString());
  }  // public void Init()

  // ランキングのゲージのアニメ
  private class TweenSlider : UITweener {
    public float to = 0;
    public float from = 0;

    private UISlider slider;

    public static TweenSlider Begin(UISlider _slider, float duration, float _to) {
      var com = UITweener.Begin<TweenSlider>(_slider.gameObject, duration);
      com.slider = _slider;
      com.from = _slider.value;
      com.to = _to;
      // With no duration, the end value is applied at once and the tween is switched off.
      if (duration <= 0f) {
        com.Sample(1f, true);
        com.enabled = false;
      }

      return com;
    }

    /// <summary>
    /// Blends linearly from the value captured at Begin to the target, with the factor shaped by
    /// the tweener's easing. With from 0, to 0.25 and factor 0.5, the slider reads 0.125.
    /// </summary>
    protected override void OnUpdate(float factor, bool isFinished) {
      this.slider.value = from * (1f - factor) + to * factor;
    }
  }  // private class TweenSlider : UITweener {
}  // public class CompanyRanking_CharaTeamGaugeBar : UIBase {

/*
 * Shows a post-puzzle dialog that animates event points earned in a play into the player's event
 * total. StartDialog fills the labels and starts Proc, which runs the steps in a fixed order: wait
 * for the intro animation, optionally count up the bonus, move the earned points into the total,
 * then show an event tutorial. Each step waits for a tap through the shared nextButton. IsFinished
 * turns true only after the dialog hides itself, so callers can poll it.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class PuzzleResult_PointExchangeDialog : UIBase
{
	//==========================
	// Unity Editor - Inspector

	[SerializeField, ObjectSet("Label_eventpoint2_score_event")]
	private UILabel labelScore;
	[SerializeField, ObjectSet("Label_eventpoint2_get")]
	private UILabel labelGetPoint;
	[SerializeField, ObjectSet("Label_eventpoint2_total")]
	private UILabel labelTotalPoint;
	[SerializeField, ObjectSet("eventpoint2_bonus00_num_label")]
	private UILabel labelPickelBonusNum;
	[SerializeField, ObjectSet("eventpoint2_bonus01_num_label")]
	private UILabel labelStageBonusNum;
	
	[SerializeField, ObjectSet("eventpoint2_bonus_pickel")]
	private GameObject goPickelBonusRoot;
	[SerializeField, ObjectSet("eventpoint2_bonus_stage")]
	private GameObject goStageBonusRoot;
	
	[SerializeField, ObjectSet("Label_eventpoint2_get_bar/eventpoint_icon_UItexture", "Label_eventpoint2_total_bar/eventpoint_icon_UItexture")]
	private UITexture[] texPointIcons = null; 

	private GameObject nextButton;
	private	EventInfo	eventInfo;

	/// <summary>
	/// Already includes this play's boosted gain, since the starting total is pointNow minus
	/// pointGetBoost and the final total is pointNow.
	/// </summary>
	private int pointNow = 0;				// 既存ポイント
	private int pointGet = 0;				// 今回の獲得ポイント
	private int pointGetBoost = 0;			// 今回のボーナス付き獲得ポイント
	private int pickelBonus = 0;			// 各項目ごとのボーナス
	private float stageBonus = 0;

	public bool IsFinished { get; private set; }

	public void StartDialog(EventInfo _eventInfo, int score, int _pointNow, int _pointGet, int _pointGetBoost, int _pickelBonus, float _stageBonus, GameObject _nextButton)
	{
		IsFinished = false;

		eventInfo = _eventInfo;
		pointNow = _pointNow;
		pointGet = _pointGet;
		pointGetBoost = _pointGetBoost;
		pickelBonus = _pickelBonus;
		stageBonus = _stageBonus;
		nextButton = _nextButton;
		
		SetText(labelScore, UserInfo_Event.GetPointText(score));
		SetText(labelGetPoint, UserInfo_Event.GetPointText(pointGet));
		// The total starts without this play's points so CountupPoint can add them back. For
		// example, pointNow 1000 and pointGetBoost 200 show 800.
		SetText(labelTotalPoint, UserInfo_Event.GetPointText(pointNow - pointGetBoost));
		if(pickelBonus > 0) {
			SetText(labelPickelBonusNum, "+" + pickelBonus + "％");
		}
		// A multiplier within 0.01 of 1.0 counts as no stage bonus, so its label is left unset. A
		// value of 1.5 shows "×1.5".
		if(Mathf.Abs(stageBonus - 1.0f) > 0.01f) {
			SetText(labelStageBonusNum, "×" + stageBonus);
		}

		// Both bonus rows stay hidden until CountupBonus reveals the ones that apply.
		if(goPickelBonusRoot != null) {
			goPickelBonusRoot.SetActive(false);
		}
		if(goStageBonusRoot != null) {
			goStageBonusRoot.SetActive(false);
		}


		if(texPointIcons != null)
		{
			foreach(UITexture tex in texPointIcons)
			{
							eventInfo.SetTexture(
							EventInfo.eTextureKind.PointExchange,
							tex
							);
			}
		}
			
		gameObject.SetActive(true);

		StopCoroutine(Proc());
		StartCoroutine(Proc());
	}

    IEnumerator Proc()
    {
		//------------------------------------------
		// 表示アニメ
		yield return StartCoroutine(WaitAnim());
		
		//---------------------------
		// ウエイト
		yield return StartCoroutine(WaitTap());

		//---------------------------
		// ボーナス加算を含めたポイントまでカウントアップ
		int diff = pointGetBoost - pointGet;
		if (diff > 0)
		{
			yield return StartCoroutine(CountupBonus());
			//------------------------------------------
			// ウエイト
			yield return StartCoroutine(WaitTap());
		}
		
		//---------------------------
		// 今回の獲得ポイントのカウントアップ
		yield return StartCoroutine(CountupPoint());
		
		//---------------------------
		// ウエイト
		yield return StartCoroutine(WaitTap());
		
		//---------------------------
		// チュートリアル
		yield return StartCoroutine(Tutorial());
		
		//---------------------------------------
		// 終了
		gameObject.SetActive(false);

		IsFinished = true;
    }

	//---------------------------------------------------
	// 表示が終わるまで待機
	private IEnumerator WaitAnim()
	{
		// Without an Animator there is nothing to wait for, so the dialog goes straight to the
		// first tap wait.
		Animator anm = gameObject.GetComponent<Animator>();
		if (anm==null)
		{
			yield break;
		}

		AnimatorStateInfo info = anm.GetCurrentAnimatorStateInfo(0);
		while (info.normalizedTime < 1f)
		{
			// Releasing a tap during the intro jumps the animation ahead by running it at speed
			// 100.
			if (InputManager.isTouch() && InputManager.Phase() == InputManager.ePhase.Ended)
			{
				anm.StartPlayback();
				anm.speed = 100f;
				yield break;
			}
			yield return null;
			info = anm.GetCurrentAnimatorStateInfo(0);
		}
	}

	//---------------------------------------------------
	// ウエイト
	private IEnumerator WaitTap()
	{
		// With no next button every tap wait is skipped, so the steps run back to back.
		if(nextButton == null) {
			yield break;
		}
		nextButton.SetActive(true);
		// Waits one frame before polling, so a tap release from the step before is not counted
		// again.
		yield return null;
		while(!InputManager.isTouch() || InputManager.Phase() != InputManager.ePhase.Ended){
			yield return null;
		}
		nextButton.SetActive(false);
	}
	//---------------------------------------------------
	// ボーナス分の獲得ポイントのカウント表示
	private IEnumerator CountupBonus()
	{
			int diff = pointGetBoost - pointGet;	// ボーナス加算分
			if(diff <= 0) {
				yield break;
			}
			// Uses the same checks as StartDialog, so only the rows whose labels were filled
			// become visible.
			if(goStageBonusRoot != null && Mathf.Abs(stageBonus - 1.0f) > 0.01f) {
				goStageBonusRoot.SetActive(true);
			}
			if(goPickelBonusRoot != null && pickelBonus > 0) {
				goPickelBonusRoot.SetActive(true);
			}
			// The count-up lasts 0.01 seconds per point. A bonus of 150 takes 1.5 seconds and
			// moves the label from pointGet to pointGetBoost.
			float timerMax = 0.01f * diff;
			float timer = 0;
			while(timer < timerMax) {
				yield return null;
				// Any touch, in any phase, cuts the count short. The line after the loop then
				// shows the exact final value.
				if(InputManager.isTouch() == true) {
					break;
				}
				int addScore = (int)(diff * timer / timerMax);
				SetText(labelGetPoint, UserInfo_Event.GetPointText(pointGet + addScore));
				timer += Time.deltaTime;
			}
			SetText(labelGetPoint, UserInfo_Event.GetPointText(pointGetBoost));
	}

	//---------------------------------------------------
	// 今回の獲得ポイントのカウント表示
	private IEnumerator CountupPoint()
	{
		// Drains the earned points from the get label into the total, for example 200 to 0 while
		// the total goes from 800 to 1000 over 2 seconds.
		int diff = pointGetBoost;	// もとのいまのポイントから、返還してもらうことで再計算
		if(diff <= 0) {
			yield break;
		}
		float timerMax = 0.01f * diff;
		float timer = 0;
		int totalPoint = pointNow - pointGetBoost;
		while(timer < timerMax) {
			yield return null;
			if(InputManager.isTouch() == true) {
				break;
			}
			int addScore = (int)(diff * timer / timerMax);
			SetText(labelGetPoint, UserInfo_Event.GetPointText(pointGetBoost - addScore));
			SetText(labelTotalPoint, UserInfo_Event.GetPointText(totalPoint + addScore));
			timer += Time.deltaTime;
		}
		// 端数調整
		SetText(labelGetPoint, UserInfo_Event.GetPointText(0));
		SetText(labelTotalPoint, UserInfo_Event.GetPointText(pointNow));
	}

	private IEnumerator Tutorial()
	{
		eTutorialLabel eventTutorialLabel = eventInfo.GetTutorialLabel(UserInfo.PlayStage);

		//--------------------------------------
		// チュートリアル共通
		if (eventTutorialLabel == eTutorialLabel.EnumMax)
		{
			yield break;
		}

		//--------------------------------------
		// 見ていたら抜ける
		if (TutorialManager.IsSeeEvent(eventInfo.EventID, eventTutorialLabel))
		{
			yield break;
		}

		TutorialManager.SetReqDialog(eventTutorialLabel, true, false, false);
				
		// Yields at least one frame before checking whether any tutorial is still running.
		do
		{
			yield return null;
		} while (TutorialManager.IsExecAny());
			
		// The tutorial is marked as seen only after it has finished showing.
		TutorialManager.SaveFlagEvent(eventInfo.EventID, eventTutorialLabel);
	}
}

/*
 * Plays a grade-change animation on an icon for each queued grade, one grade at a time, and swaps
 * the sprite partway through the clip. SetGrade_Anim queues a target grade. Update then runs a
 * small step machine that dequeues the grade, starts the clip, switches the sprite once the change
 * point is passed, and returns to Wait when the clip ends. Callers poll IsWait and
 * IsClickedCloseButton and call Kill to remove the object. The close button also applies the
 * latest target grade to an optional synced sprite.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

//簡易連続アニメ管理コンポーネント「TeamGradeIconAnimManager」
public class TeamGradeIconAnimManager : MonoBehaviour
{
	/*Priavte Type*/
	//アニメ変更タイミング（normalizedTimeで指定）
	static readonly private float sc_fChangeTiming = (float)((((1f / 30f) * 11)) / (1f / 30f * 12));

	/// <summary>
	/// Each Update runs exactly one step and may move to the next, so a full grade change spans
	/// several frames.
	/// </summary>
	private enum eMainStep
	{
		Wait,
		Anim_Init,
		Anim_ChangeSprite_Wait,
		Anim_Wait,
	};

	/*Private Value*/
	private eMainStep	m_eMainStep = eMainStep.Wait;
	/// <summary>
	/// Set by the close button and never reset here.
	/// </summary>
	private bool		m_bClickedClose = false;
	private float		m_fAnimetionLength = 0f;
	private string		m_strAnimationName = string.Empty;
	private EventInfo.eTeamGrade m_eAfterGrade = EventInfo.eTeamGrade.EnumMax;
	private Queue<EventInfo.eTeamGrade>	m_eGradeQueue = new Queue<EventInfo.eTeamGrade>();
	private UISprite	m_scrSyncSprite = null;

	/*Public Value*/
	public UISprite		m_scrGradeIcon = null;
	public Animation	m_scrAnimation = null;
	public UIButton		m_scrCloseButton = null;

	/*Unity Function*/
	private void Awake()
	{
		if(m_scrAnimation)
		{
			m_scrAnimation.Stop();

			//アニメ情報を取得
			foreach(AnimationState scrAnimState in m_scrAnimation)
			{
				// If the Animation holds several clips, the name and length of the last one
				// enumerated are kept.
				m_strAnimationName = scrAnimState.name;
				m_fAnimetionLength = scrAnimState.length;
			}
		}

		//部品にスクリプトアタッチ
		if(m_scrCloseButton)
		{
			EventDelegate.Add(m_scrCloseButton.onClick, ClickedCloseButton);
		}
	}

	//更新
	private void Update()
	{
		eMainStep eNextStep = m_eMainStep;
		switch(m_eMainStep)
		{
			case eMainStep.Wait:
				//キュー取得成功
				if(m_eGradeQueue.Count > 0)
				{
					m_eAfterGrade = m_eGradeQueue.Dequeue();
					eNextStep = eMainStep.Anim_Init;
				}
				break;

			case eMainStep.Anim_Init:
				m_scrAnimation.Play();
				eNextStep = eMainStep.Anim_ChangeSprite_Wait;
				break;

			case eMainStep.Anim_ChangeSprite_Wait:

				//タイミングでSprite変更
				if(GetAnimeTime() > sc_fChangeTiming * m_fAnimetionLength)
				{
					// The change point is (11/30)/(12/30) = 11/12 of the clip; for example, a 1.2
					// s clip swaps the sprite once more than 1.1 s has elapsed.
					EventInfo.SetTeamGradeSprite(m_scrGradeIcon, m_eAfterGrade);
					eNextStep = eMainStep.Anim_Wait;
				}
				break;

			case eMainStep.Anim_Wait:
				//アニメ終了
				if(IsAnimeEnd())
				{
					eNextStep = eMainStep.Wait;
					m_scrAnimation.Stop();
				}
				break;
		}

		if(m_eMainStep != eNextStep)
		{
			m_eMainStep = eNextStep;
		}
	}




	//現在のアニメの時間を取得します
	private float GetAnimeTime()
	{
		// normalizedTime multiplied by the clip length gives the seconds elapsed into the clip.
		return(m_scrAnimation[m_strAnimationName].normalizedTime * m_fAnimetionLength);
	}

	//Animation終了なう？
	private bool IsAnimeEnd()
	{
		float fAnimeTime = GetAnimeTime();
		// A time at or below zero also counts as ended, not only reaching the full length.
		return( (fAnimeTime >= m_fAnimetionLength) || (fAnimeTime <= 0f) );
	}




	//=======================
	//	Call Back
	//=======================
	//閉じるボタンが押されたとき
	private void ClickedCloseButton()
	{
		m_bClickedClose = true;

		if(null != m_scrSyncSprite)
		{
			// Applies the most recently dequeued target; grades still waiting in the queue are not
			// applied.
			EventInfo.SetTeamGradeSprite(m_scrSyncSprite, m_eAfterGrade);
		}
	}



	//=============================
	// Public Functions
	//=============================
	//アニメーションでGradeを変更する命令を行います
	public void SetGrade_Anim(EventInfo.eTeamGrade eAfterGrade, EventInfo.eTeamGrade eBeforeGrade = EventInfo.eTeamGrade.EnumMax, UISprite scrSyncSprite = null)
	{
		//変更前アイコンを張り付ける（略してもよいが、最初の画像がだれの画像かしらn）
		if( (eBeforeGrade >= EventInfo.eTeamGrade.Level_00) && (eBeforeGrade <= EventInfo.eTeamGrade.Level_06) )
		{
			// Only grades Level_00 through Level_06 are drawn as the starting icon; the default
			// EnumMax skips this step.
			EventInfo.SetTeamGradeSprite(m_scrGradeIcon, eBeforeGrade);
		}

		//キューに溜め込む
		m_eGradeQueue.Enqueue(eAfterGrade);

		//同期用スプライト
		m_scrSyncSprite = scrSyncSprite;
	}

	//アニメーションを行わず、直接設定をする
	public void SetGrade_NoAnim(EventInfo.eTeamGrade eGrade)
	{
		// Sets the sprite at once without touching the queue or the step machine, so a running
		// animation can still overwrite it.
		EventInfo.SetTeamGradeSprite(m_scrGradeIcon, eGrade);
	}

	//Clickedからのキュー待機状態か
	public bool IsWait()
	{
		// True between animations, even while the queue still holds grades that the next frame
		// will dequeue.
		return(eMainStep.Wait == m_eMainStep);
	}

	//閉じるボタンが押された
	public bool IsClickedCloseButton()
	{
		return(m_bClickedClose);
	}

	//自己消滅命令
	public void Kill()
	{
		Destroy(this.gameObject);
	}
}

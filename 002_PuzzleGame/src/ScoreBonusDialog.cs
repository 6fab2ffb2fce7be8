/*
 * Runs a dialog one step per frame that shows previous and current furniture counts and score
 * bonuses. It first waits until SetStatus has filled the labels. Then it plays the tween forward
 * and waits for its finish callback. Next it waits for the OK click and plays the input sound.
 * Finally it settles in Last_Wait, where IsEnd turns true. The step machine never destroys the
 * object; removal is left to Kill.
 */
using UnityEngine;

public class ScoreBonusDialog : MonoBehaviour
{
	public enum eButtonKind
	{
		OK = 0,

		EnumMax,
	}

	public enum eLabelKind
	{
		FurnitureNum_Prev,
		FurnitureNum_Now,
		Furniture_Explain,
		ScoreBonus_Prev,
		ScoreBonus_Now,
		ScoreBonus_Explain,

		EnumMax,
	}

	private enum eMainStep
	{
		First_Init,
		First_Wait,

		BringIn_Init,
		BringIn_Wait,

		Control_Init,
		Control_Wait,

		Last_Init,
		Last_Wait,
	}



	/// <summary>
	/// Defaults to First_Init (value 0), so the first Update starts the sequence.
	/// </summary>
	eMainStep m_eMainStep;

	/// <summary>
	/// EnumMax means no button has been pressed. Control_Init resets it, so a click made before the
	/// controls step is discarded.
	/// </summary>
	eButtonKind m_eButtonKind = eButtonKind.EnumMax;

	bool m_bSetStatus;
	bool m_bTweenFinished;

	public UITweener m_scrTweener;
	public UIButton m_scrButton;
	public UILabel[] m_scrLabelList = new UILabel[(int)eLabelKind.EnumMax];


	void Awake()
	{
		// Rewinds the tween to its start so the dialog stays in that state until BringIn_Init
		// plays it.
		m_scrTweener.ResetToBeginning();

		EventDelegate.Add(m_scrButton.onClick,new EventDelegate.Callback(this.ClickedButton));
	}
	
	void Update()
	{
		// Steps advance by adding 1, so the eMainStep members must keep this exact order, with
		// each Init directly before its Wait.
		eMainStep eNext = m_eMainStep;

		switch (m_eMainStep)
		{
			case eMainStep.First_Init:
				First_Init();
				eNext += 1;
				break;
			case eMainStep.First_Wait:
				if (First_Wait())
				{
					eNext += 1;
				}
				break;

			case eMainStep.BringIn_Init:
				BringIn_Init();
				eNext += 1;
				break;
			case eMainStep.BringIn_Wait:
				if(BringIn_Wait())
				{
					eNext += 1;
				}
				break;

			case eMainStep.Control_Init:
				Control_Init();
				eNext += 1;
				break;
			case eMainStep.Control_Wait:
				if(Control_Wait())
				{
					switch(m_eButtonKind)
					{
					// Control_Wait is true for any kind other than EnumMax, but only OK is
					// handled; any other kind would leave the step unchanged.
					case eButtonKind.OK:
						eNext += 1;
						PlaySEInput();
						break;
					}
				}
				break;

			case eMainStep.Last_Init:
				Last_Init();
				eNext += 1;
				break;
			// Last_Wait returns true, yet nothing advances, so the step stays here and IsEnd keeps
			// returning true.
			case eMainStep.Last_Wait:
				if (Last_Wait())
				{
				}
				break;
		}

		if (eNext != m_eMainStep)
		{
			m_eMainStep = eNext;
		}
	}



	void First_Init()
	{
	}

	bool First_Wait()
	{
		return m_bSetStatus;
	}

	void BringIn_Init()
	{
		m_bTweenFinished = false;

		// Registered before PlayForward so that the finish of this play reaches TweenFinished.
		m_scrTweener.SetOnFinished(new EventDelegate.Callback(this.TweenFinished));

		m_scrTweener.PlayForward();
	}

	bool BringIn_Wait()
	{
		return m_bTweenFinished;
	}

	void Control_Init()
	{
		m_eButtonKind = eButtonKind.EnumMax;
	}

	bool Control_Wait()
	{
		return m_eButtonKind != eButtonKind.EnumMax;
	}

	void Last_Init()
	{
	}

	bool Last_Wait()
	{
		return true;
	}



	void SetLabel(int iPrevNum,int iNowNum,float fPrevBonus,float fNowBonus,string strWorldName)
	{
		// Counts are shown as plain decimal text. Bonuses get a leading plus, so a bonus of 1.5
		// shows as "+1.5".
		m_scrLabelList[(int)(eLabelKind.FurnitureNum_Prev)].text = "" + iPrevNum;
		m_scrLabelList[(int)(eLabelKind.FurnitureNum_Now)].text = "" + iNowNum;
		
		m_scrLabelList[(int)(eLabelKind.ScoreBonus_Prev)].text = "+" + fPrevBonus;
		m_scrLabelList[(int)(eLabelKind.ScoreBonus_Now)].text = "+" + fNowBonus;

		m_scrLabelList[(int)(eLabelKind.Furniture_Explain)].text = strWorldName+ Message.Instance.getMessage("decoration", 191); 
		m_scrLabelList[(int)(eLabelKind.ScoreBonus_Explain)].text = strWorldName+ Message.Instance.getMessage("decoration", 192); 
	}

	void TweenFinished()
	{
		m_bTweenFinished = true;
	}



	void PlaySEInput()
	{
		SystemRoot.SoundManagerScript.SePlay(SoundManager.eSe.BUTTON_INPUT, 1f);
	}



	public void SetStatus(int iPrevNum,int iNowNum,float fPrevBonus,float fNowBonus,string strWorldName)
	{
		SetLabel(iPrevNum,iNowNum,fPrevBonus,fNowBonus,strWorldName);
		m_bSetStatus = true;
	}

	public void SetStatus(FurnitureSettingSelect.ScoreBonusDialogData scrData)
	{
		if(scrData == null)
		{
			return;
		}

		// Index 0 of each list holds the previous value and index 1 the current one.
		SetStatus(	scrData.iFurnitureNumList[0],scrData.iFurnitureNumList[1] ,
						scrData.fScoreBonusList[0],scrData.fScoreBonusList[1] ,
						scrData.strWorldName );
	}
	
	public bool IsEnd()
	{
		return m_eMainStep == eMainStep.Last_Wait;
	}

	public void ClickedButton()
	{
		m_eButtonKind = eButtonKind.OK;
	}

	public void Kill(bool bImmediate = false)
	{
		if( bImmediate )
		{
			DestroyImmediate(gameObject);
		}else{
			Destroy(gameObject);
		}
	}
}

/*
 * Runs as a short-lived component on a new child object, playing a team grade change animation and
 * then a dialog of newly reached team rewards before destroying its own object. SetInfo must be
 * called before the first Update. It stores the previous and new team points, records the new
 * point as the latest team point, and selects the rewards to grant. Update then advances one step
 * per frame, waiting on each spawned child until it closes.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// チームグレードを上げた時の報酬ダイアログ
/// </summary>
public class EventMainUI_TeamGradeDialog : MonoBehaviour
{
	/// <summary>
	/// Steps run in declaration order, because Update advances by incrementing the value.
	/// </summary>
	public enum eMainStep
	{
		IconEffect_Init = 0,
		IconEffect_Wait,
		RewardDialog_Init,
		RewardDialog_Wait,
		Suicide,
	}

	private eMainStep m_eMainStep = eMainStep.IconEffect_Init;
	private EventInfo m_clsEventInfo = null;
	private int m_iPrevPoint;
	private int m_iNowPoint;
	private TeamGradeIconAnimManager m_scrIconMng = null;
	private EventMainUI_SubWindow_GetReward m_scrRewadDialog = null;
	private List<EventReward> m_clsRewardList = new List<EventReward>();
	private UISprite m_scrSyncSprite = null;

	private void Update()
	{
		// Works on a local copy that is written back at the end. After Suicide the step moves past
		// the last value, which matches no case.
		var eMainStep = this.m_eMainStep;
		switch( eMainStep )
		{
			case eMainStep.IconEffect_Init:
				IconEffect_Init();
				eMainStep++;
				break;

			case eMainStep.IconEffect_Wait:
				if( IconEffect_Wait() )
				{
					eMainStep++;
				}
				break;

			case eMainStep.RewardDialog_Init:
				RewardDialog_Init();
				eMainStep++;
				break;

			case eMainStep.RewardDialog_Wait:
				if( RewardDialog_Wait() )
				{
					eMainStep++;
				}
				break;

			case eMainStep.Suicide:
				Suicide();
				eMainStep++;
				break;
		}

		if( this.m_eMainStep != eMainStep )
		{
			this.m_eMainStep = eMainStep;
		}
	}

	/// <summary>
	/// アイコンエフェクト初期化
	/// </summary>
	private void IconEffect_Init()
	{
		// 現在のグレードと、加算後のグレードを計算
		EventInfo.eTeamGrade ePrevGrade = m_clsEventInfo.GetTeamGrade( this.m_iPrevPoint );
		EventInfo.eTeamGrade eNowGrade = m_clsEventInfo.GetTeamGrade( this.m_iNowPoint );

		// The rank-up animation is created only when the two points fall in different grades.
		// Otherwise m_scrIconMng stays null and IconEffect_Wait finishes at once.
		if( ePrevGrade != eNowGrade )
		{
			// 追加時にグレードが違う場合。
			GameObject goTeamRankUpIconMng = NGUITools.AddChild( this.gameObject, Resources.Load("Prefabs/event/event_team_rankup") as GameObject);
			m_scrIconMng = goTeamRankUpIconMng.GetComponent<TeamGradeIconAnimManager>();
			m_scrIconMng.SetGrade_Anim( eNowGrade, ePrevGrade, this.m_scrSyncSprite );
		}

	}

	/// <summary>
	/// アイコンエフェクト終了待ち
	/// </summary>
	/// <returns>終了: true</returns>
	private bool IconEffect_Wait()
	{
		if( null != this.m_scrIconMng )
		{
			// 閉じるボタンが押されたら終了
			if( this.m_scrIconMng.IsClickedCloseButton() )
			{
				this.m_scrIconMng.Kill();
				this.m_scrIconMng = null;
				return true;
			}
			
			return false;
		}
		return true;
	}

	/// <summary>
	/// 報酬ダイアログ初期化
	/// </summary>
	private void RewardDialog_Init()
	{
		// No dialog is created when no reward was selected, so RewardDialog_Wait then returns true
		// immediately.
		if( null != this.m_clsRewardList
		    && this.m_clsRewardList.Count > 0 )
		{
			// リワードダイアログ生成
			GameObject goDialog = NGUITools.AddChild(this.gameObject, Resources.Load("Prefabs/event/reward_get_dialog") as GameObject);
			this.m_scrRewadDialog = goDialog.GetComponent<EventMainUI_SubWindow_GetReward>();
			this.m_scrRewadDialog.SetEventInfo( this.m_clsEventInfo );
			this.m_scrRewadDialog.SetGetReward( this.m_clsRewardList, this.m_clsEventInfo.EventKind );
		}
	}

	/// <summary>
	/// 報酬ダイアログ終了待ち
	/// </summary>
	/// <returns>終了: true</returns>
	private bool RewardDialog_Wait()
	{
		if( null != this.m_scrRewadDialog )
		{
			if( this.m_scrRewadDialog.IsEnd() )
			{
				this.m_scrRewadDialog.Kill( false );
				this.m_scrIconMng = null;
				return true;
			}

			return false;
		}
		return true;
	}

	/// <summary>
	/// 自殺
	/// </summary>
	private void Suicide()
	{
		this.m_clsEventInfo = null;
		this.m_clsRewardList = null;
		// Destroying the object also removes its children, including any spawned animation or
		// dialog.
		GameObject.Destroy( this.gameObject );
	}

	/// <summary>
	/// 情報設定
	/// </summary>
	private void SetInfo_Common( EventInfo clsEventInfo, int iPrevPoint, int iNowPoint, UISprite scrSyncSprite )
	{
		this.m_clsEventInfo = clsEventInfo;
		this.m_iPrevPoint = iPrevPoint;
		this.m_iNowPoint = iNowPoint;
		this.m_scrSyncSprite = scrSyncSprite;

		// Storing the new point here makes it the previous value the next time a caller reads
		// GetLatestTeamPoint.
		UserInfo_Event.SetLatestTeamPoint( clsEventInfo.EventID, this.m_iNowPoint );
	}

	/// <summary>
	/// 情報設定
	/// </summary>
	public void SetInfo( EventInfo clsEventInfo, int iPrevPoint, int iNowPoint, int pointMine, UISprite scrSyncSprite = null )
	{
		SetInfo_Common( clsEventInfo, iPrevPoint, iNowPoint, scrSyncSprite );
		this.m_clsRewardList = new List<EventReward>();
		// チーム報酬
		IList<EventReward> teamReward = clsEventInfo.GetAcheiveRewardList();
		// The one-argument call yields iMaxIndex, the index the loop compares against.
		// iNewMaxIndex stays -1 unless some reward is selected.
		int iMaxIndex = UserInfo_Event.SetGetTeamRewardIndex( clsEventInfo.EventID );
		int iNewMaxIndex = -1;
		for( int i = 0;
			i < teamReward.Count;
			++i )
		{
			int iRankingBorder = 0;
			if( teamReward[ i ].GetEnableFirstItem() != null )
			{
				iRankingBorder = teamReward[ i ].GetEnableFirstItem().RankingBorder;
			}
			// A reward is skipped when it was reached before and its index is at or below
			// iMaxIndex, when the new point is below its border, or when own points miss its
			// personal border. Example: borders 1000, 2000 and 3000, previous 1500, new 3200,
			// iMaxIndex 0 and enough own points; indices 1 and 2 are granted and iNewMaxIndex
			// becomes 2.
			int iBorder = teamReward[ i ].iBorder;
			// 以前の報酬 or まだ未達成 or 貢献ポイントの条件を満たしていない
			if( iBorder <= iPrevPoint && ( i <= iMaxIndex ) ||
			    iBorder > iNowPoint ||
				pointMine < iRankingBorder )
			{
				// nothing to do
			}
			else
			{
				this.m_clsRewardList.Add( teamReward[ i ] );
				iNewMaxIndex = i;
			}
		}

		// The stored index is only ever raised, never lowered.
		if( iNewMaxIndex > iMaxIndex )
		{
			UserInfo_Event.SetGetTeamRewardIndex( clsEventInfo.EventID, iNewMaxIndex );
		}
	}
}

/*
 * Runs a per-frame state machine that, once started by SetActive(true), requests the daily mission
 * list and the challenge reward list, sends an achieve request for each list when it has entries
 * to report, and then shows one mission_clear_dialog for daily results followed by one for
 * challenge results. update() moves phase_ forward: each NetInit phase issues a request through
 * SystemRoot.Network_Ctrl_, and the matching Wait phase polls NetworkConnect_END() until it
 * returns true. Achieved entries become AchieveMissionUIData pairs of message ids, collected in
 * two lists that the dialog phases pass to MissionAchieveDialog. Reaching End sets isClose_.
 */
using System.Collections.Generic;
using System.Runtime.InteropServices;
using UnityEngine;

public class ObjectMissionAchieve : ManageObject
{
	/// <summary>
	/// Passed to MissionAchieveDialog.SetData so the dialog knows whether it received the daily
	/// list or the challenge list.
	/// </summary>
	public enum eType
	{
		DAILY,
		CHALLENGE,
	}

	/// <summary>
	/// Holds the condition and reward message ids for one achieved entry, copied from the entry's
	/// conditionsmes and rewardmes fields.
	/// </summary>
	[StructLayout(LayoutKind.Sequential, Size = 1)]
	public struct AchieveMissionUIData
	{
		public int iConditionMesId { get; private set; }
		public int iRewardMesId { get; private set; }

		public AchieveMissionUIData(int iConditionMesId, int iRewardMesId)
		{
			this.iConditionMesId = iConditionMesId;
			this.iRewardMesId = iRewardMesId;
		}
	}

	/// <summary>
	/// D_ phases work on UserInfo.dailyMissonList and C_ phases on UserInfo.AchieveRewardList. No
	/// case in update() handles Invalid, so the machine does nothing until a phase is set.
	/// </summary>
	private enum ePhase
	{
		Invalid = 0,
		Init,
		D_MissionListAllNetInit,
		D_MissionListAllNetWait,
		D_MissionAchieveNetInit,
		D_MissionAchieveNetWait,
		C_MissionListAllNetInit,
		C_MissionListAllNetWait,
		C_MissionAchieveNetInit,
		C_MissionAchieveNetWait,
		D_DialogInit,
		D_DialogWait,
		C_DialogInit,
		C_DialogWait,
		End
	}

	/// <summary>
	/// initialize() also resets this to Invalid, so nothing runs until SetActive(true) sets Init.
	/// </summary>
	private ePhase phase_				    = ePhase.Invalid;

	/// <summary>
	/// Holds the one dialog on screen; the daily dialog is destroyed before this field is reused
	/// for the challenge dialog.
	/// </summary>
	private MissionAchieveDialog scrMissionDialog_ = null;
	/// <summary>
	/// Set by CreateCommonDialog and polled by DmissionDialogProc and CmissionDialogProc.
	/// </summary>
	private CommonDialog Dialog_ = null;

	/// <summary>
	/// The lists are filled during the network phases and cleared when SetActive(true) starts
	/// a new run.
	/// </summary>
	private List<AchieveMissionUIData> dMissionAchieveList_  = new List<AchieveMissionUIData>();
	private List<AchieveMissionUIData> cMissionAchieveList_  = new List<AchieveMissionUIData>();

	//*************************************************
	// 行動
	//*************************************************
	public override void initialize()
	{
		SetupText();
		phase_ = ePhase.Invalid;
	}

	public override void update() 
	{
		//-------------------------------------------------
		// フェーズ毎の処理
		//-------------------------------------------------
		switch( phase_ ) {
			case ePhase.Init:
			    // A rank below 4 skips all network and dialog phases; for example, rank 3 goes to
			    // End here, and the next update() sets isClose_.
			    if (UserInfo.UnlockToolRank < 4)
			    {
                    phase_ = ePhase.End;
			    }
			    else
			    {
                    phase_ = ePhase.D_MissionListAllNetInit;
			    }
				break;
			//-------------------------------------------------
			case ePhase.D_MissionListAllNetInit:

                // The request is issued once, and the phase moves straight to Wait so it is not
                // sent again on the next frame.
                SystemRoot.Network_Ctrl_.D_missionListAll();
				phase_ = ePhase.D_MissionListAllNetWait;
				break;
			//-------------------------------------------------
			case ePhase.D_MissionListAllNetWait:
				// Returns without changing phase on every frame until the request has finished.
				if(!SystemRoot.Network_Ctrl_.NetworkConnect_END() ) {
					break;
				}
				phase_ = ePhase.D_MissionAchieveNetInit;

				// UpdateAchieve runs before the UI list is built because
				// SetAchieveMissionUIData_Daily reads the AchievePostList it leaves behind.
				UserInfo.dailyMissonList.UpdateAchieve();
				SetAchieveMissionUIData_Daily();
				break;
			//-------------------------------------------------
			case ePhase.D_MissionAchieveNetInit:
			    // With nothing to report, no daily achieve request is sent and the flow goes
			    // straight to the challenge list.
			    if (!UserInfo.dailyMissonList.IsSearchData())
			    {
                    phase_ = ePhase.C_MissionListAllNetInit;
			    }
			    else
			    {
                    SystemRoot.Network_Ctrl_.D_missionSetAchieve();
                    phase_ = ePhase.D_MissionAchieveNetWait;
			    }

				break;
			//-------------------------------------------------
			case ePhase.D_MissionAchieveNetWait:
				if(!SystemRoot.Network_Ctrl_.NetworkConnect_END() ) {
					break;
				}
			    // The reply of the daily achieve request is not inspected; the flow always
			    // continues to the challenge list.
			    phase_ = ePhase.C_MissionListAllNetInit;
				break;
			//-------------------------------------------------
			case ePhase.C_MissionListAllNetInit:

                SystemRoot.Network_Ctrl_.RewardListAll();
				phase_ = ePhase.C_MissionListAllNetWait;
				break;
			//-------------------------------------------------
			case ePhase.C_MissionListAllNetWait:
				if(!SystemRoot.Network_Ctrl_.NetworkConnect_END() ) {
					break;
				}
				phase_ = ePhase.C_MissionAchieveNetInit;
				break;
			//-------------------------------------------------
			case ePhase.C_MissionAchieveNetInit:

				// This phase is re-entered from C_MissionAchieveNetWait while IsAchieve stays
				// true. Each pass recomputes achievement and appends whatever AchievePostList then
				// holds to cMissionAchieveList_.
				UserInfo.AchieveRewardList.UpdateAchieve();
				SetAchieveMissionUIData_Challenge();

				if (!UserInfo.AchieveRewardList.IsSearchData())
				{
					phase_ = ePhase.D_DialogInit;
				}
				else
				{
					SystemRoot.Network_Ctrl_.RewardSetAchieve();
					phase_ = ePhase.C_MissionAchieveNetWait;
				}

				break;
			//-------------------------------------------------
			case ePhase.C_MissionAchieveNetWait:
				if(!SystemRoot.Network_Ctrl_.NetworkConnect_END() ) {
					break;
				}
				// True repeats the update-and-report cycle; false ends it and moves on to the
				// dialogs.
				if(UserInfo.AchieveRewardList.IsAchieve)
				{
					phase_ = ePhase.C_MissionAchieveNetInit;
				}
				else
				{
					phase_ = ePhase.D_DialogInit;
				}
				break;
			//-------------------------------------------------
			case ePhase.D_DialogInit:

				// An empty daily list skips the daily dialog entirely.
				if (dMissionAchieveList_.Count > 0)
				{
					// Loads the prefab, attaches a copy under this object's GameObject and keeps
					// its MissionAchieveDialog component.
					scrMissionDialog_ = NGUITools.AddChild(getGameObject(), UnityEngine.Resources.Load("Prefabs/mission_clear_dialog") as GameObject).GetComponent<MissionAchieveDialog>();
					scrMissionDialog_.SetData(eType.DAILY, dMissionAchieveList_);

					phase_ = ePhase.D_DialogWait;
				}
				else
				{
					phase_ = ePhase.C_DialogInit;
				}

				break;
			//-------------------------------------
			case ePhase.D_DialogWait:
				// Destroying the dialog before C_DialogInit means the daily and challenge dialogs
				// are never on screen together.
				if (scrMissionDialog_.IsEnd())
				{
					Destroy(scrMissionDialog_.gameObject);
					phase_ = ePhase.C_DialogInit;
				}
				break;
			//-------------------------------------
			case ePhase.C_DialogInit:

				if (cMissionAchieveList_.Count > 0)
				{
					scrMissionDialog_ = NGUITools.AddChild(getGameObject(), UnityEngine.Resources.Load("Prefabs/mission_clear_dialog") as GameObject).GetComponent<MissionAchieveDialog>();
					scrMissionDialog_.SetData(eType.CHALLENGE, cMissionAchieveList_);

					phase_ = ePhase.C_DialogWait;
				}
				else
				{
					phase_ = ePhase.End;
				}
				break;
			//-------------------------------------
			case ePhase.C_DialogWait:
				if (scrMissionDialog_.IsEnd())
				{
					Destroy(scrMissionDialog_.gameObject);
					phase_ = ePhase.End;
				}
				break;
			//-------------------------------------
			case ePhase.End:
				// Stays in End and sets isClose_ on every update until SetActive changes the
				// phase.
				isClose_ = true;
				break;
		}
	}

	//*************************************************
	// 終了
	//*************************************************
	public override bool isEnd()
	{
		return base.isEnd();
	}

	//*************************************************
	// 解放
	//*************************************************
	public override void release()
	{
		base.release();
	}

	//*************************************************
	// メッセージ
	//*************************************************
	public override void receiveButtonMessage( int sceneId, int buttonId, int subId )
	{
	}

	//-------------------------------------------------
	// ダイアログの表示切替
	// ※必ずボタンが使えなくなった時にON、使える時にOFFを呼ぶこと（消し忘れを防ぐため）
	//-------------------------------------------------
	private void CockPitDepth(bool enable)
	{
		// true sets a fixed cockpit panel depth of 29; false calls ResetPanel.
		if(enable) {
			// ウィンドウの深度を下げる
			SystemRoot.SceneManagerScript.CockpitManager.SetPanelDepth( 29 );
		}
		else {
			// ウィンドウの深度を戻す
			SystemRoot.SceneManagerScript.CockpitManager.ResetPanel();
		}
	}

	//=================================================
	// 通信
	//=================================================
	//-------------------------------------------------
	// 文言の初期化
	//-------------------------------------------------
	private void SetupText()
	{
	}
	//-------------------------------------------------
	// 実績達成ミッションUIデータ作成（day）
	//-------------------------------------------------
	private void SetAchieveMissionUIData_Daily()
	{
		Cdailymission data;
		// Walks AchievePostList in order and looks each id up in dailyMissionList, skipping ids
		// that are missing or map to null. For example, a post list of [5, 7] with only 5 in the
		// dictionary adds one entry.
		for (int i = 0; i < UserInfo.dailyMissonList.AchievePostList.Count; ++i)
		{
			if (false == UserInfo.dailyMissonList.dailyMissionList.ContainsKey(UserInfo.dailyMissonList.AchievePostList[i])) continue;
			data = UserInfo.dailyMissonList.dailyMissionList[ UserInfo.dailyMissonList.AchievePostList[ i ] ];
			if (data == null) continue;
			dMissionAchieveList_.Add(new AchieveMissionUIData( data.conditionsmes, data.rewardmes ) );
		}
	}
	//-------------------------------------------------
	// 実績達成ミッションUIデータ作成（Challenge）
	//-------------------------------------------------
	private void SetAchieveMissionUIData_Challenge()
	{
		Creward data;
		// Same lookup over rewardList. The list is not cleared here, so each call appends to what
		// earlier calls added.
		for (int i = 0; i < UserInfo.AchieveRewardList.AchievePostList.Count; ++i)
		{
			if (false == UserInfo.AchieveRewardList.rewardList.ContainsKey(UserInfo.AchieveRewardList.AchievePostList[i])) continue;
			data = UserInfo.AchieveRewardList.rewardList[UserInfo.AchieveRewardList.AchievePostList[i]];
			if (data == null) continue;
			cMissionAchieveList_.Add(new AchieveMissionUIData( data.conditionsmes, data.rewardmes ) );
		}
	}

	//-------------------------------------------------
	// ダイアログ作成
	//-------------------------------------------------
	private void CreateCommonDialog( string mes )
	{
		// Without a GameObject, no dialog is made and Dialog_ keeps its old value.
		if( getGameObject() == null ) {
			return;
		}
		// ダイアログ作成
		DialogDestroy();
		Dialog_ = GameCommon.CreateCommonDialogClose( "", mes, getGameObject() , true , getGameObject().layer );
		
		// 位置設定
		Vector3 pos = Dialog_.MainLabel.transform.localPosition;
		// Fixes the label position and size for the message text.
		pos.y = 42;
		Dialog_.MainLabel.transform.localPosition = pos;
		
		// ダイアログの文字
		Dialog_.MainLabel.SetDimensions( 534, 300 );
		Dialog_.MainLabel.fontSize = 26;
	}
	
	//-------------------------------------------------
	// ダイアログ破棄
	//-------------------------------------------------
	private void DialogDestroy()
	{
		if( Dialog_ != null ) {
			Dialog_.Destroy();
		}
	}

	//-------------------------------------------------
	// ダイアログ　day
	//-------------------------------------------------
	private void DmissionDialogProc()
	{
		// A missing dialog counts as already closed and moves on to the challenge dialog;
		// otherwise it waits for Result to become CLOSE.
		if( Dialog_ == null ) {
			// 起動していない
			phase_ = ePhase.C_DialogInit;
		}
		if( Dialog_ != null && Dialog_.Result == CommonDialog.eResult.CLOSE ) {
			DialogDestroy();
			phase_ = ePhase.C_DialogInit;
		}
	}

	//-------------------------------------------------
	// ダイアログ　Challenge
	//-------------------------------------------------
	private void CmissionDialogProc()
	{
		// Same as the daily version, but it finishes at End instead of C_DialogInit.
		if( Dialog_ == null ) {
			// 起動していない
			phase_ = ePhase.End;
		}
		if( Dialog_ != null && Dialog_.Result == CommonDialog.eResult.CLOSE ) {
			DialogDestroy();
			phase_ = ePhase.End;
		}
	}

	//-------------------------------------------------
	// 表示設定
	//-------------------------------------------------
	public void SetActive(bool enable)
	{
		// Enabling restarts from the rank check, even in the middle of a run. Disabling only sets
		// Invalid, leaving any open dialog and isClose_ as they are.
		if( enable ) {
			// 動作中にする
			phase_ = ePhase.Init;
			isClose_ = false;
			dMissionAchieveList_.Clear();
			cMissionAchieveList_.Clear();
		}
		else {
			// 非表示にする
			phase_ = ePhase.Invalid;
		}
	}

	//-------------------------------------------------
	// チャレンジミッションダイアログが閉じたか
	//-------------------------------------------------
	private bool IsCMissionDialog()
	{
		return true;
	}

	//-------------------------------------------------
	// 各種SE再生
	//-------------------------------------------------
	private void PlaySEInput()
	{
		// Each sound helper plays its sound at a volume argument of 1f.
		SystemRoot.SoundManagerScript.SePlay(SoundManager.eSe.BUTTON_INPUT, 1f);
	}

	private void PlaySECancel()
	{
		SystemRoot.SoundManagerScript.SePlay(SoundManager.eSe.BUTTON_CANCEL, 1f);
	}

	private void PlaySEWindowOpen()
	{
		SystemRoot.SoundManagerScript.SePlay(SoundManager.eSe.WINDOW_OPEN, 1f);
	}
}

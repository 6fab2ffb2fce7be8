//*************************************************************
// ロゴシーン
//*************************************************************

using UnityEngine;

//*************************************************************
// コントロールクラス
//*************************************************************
public class SceneLogo : ManageObject
{
	enum ePhase
	{
		SystemWait = 0,
		Disp,
		End,
	}

	// ロゴの表示時間(秒)
	private const float DISP_TIME = 2.0f;

	/// <summary>
	/// Nothing here sets phase_, so it starts at SystemWait, the enum's zero value.
	/// </summary>
	private ePhase phase_;
	private float time_;

	public SceneLogo(){}

	//------------------------------
	// 更新 : フェードが終わったらロゴを見せてタイトルへ
	//------------------------------
	public override void update()
	{
		switch( phase_ )
		{
			// Waits for the scene fade to finish before the display timer starts.
			case ePhase.SystemWait:
				if( !SystemRoot.SceneManagerScript.isFade() ) phase_ = ePhase.Disp;
				break;

			case ePhase.Disp:
				// time_ starts at 0. Once the frame times add up to 2 seconds, the title scene is
				// requested once and the phase stays at End.
				time_ += Time.deltaTime;
				if( time_ >= DISP_TIME )
				{
					SystemRoot.SceneManagerScript.sendMessage( SceneManager.eSendMessage.ChangeScene, define.eScenes.Title );
					phase_ = ePhase.End;
				}
				break;
		}
	}
}

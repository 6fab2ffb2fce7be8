//*************************************************************
// 空のシーン
//*************************************************************

using UnityEngine;

//*************************************************************
// コントロールクラス
//*************************************************************
public class SceneEmpty : ManageObject
{

	//*************************************************************
	// 定数定義
	//*************************************************************

	//---------------------------------------------------
	// 種別
	//---------------------------------------------------
	enum ePhase
	{
		/// <summary>
		/// phase_ is never assigned before the first update, so it starts at this value 0 and the
		/// scene begins by waiting.
		/// </summary>
		SystemWait = 0,
		End,
	}

	//*************************************************************
	// メンバ変数
	//*************************************************************
	private ePhase phase_;

	//*************************************************************
	// 更新処理
	//*************************************************************
	public SceneEmpty(){}
	public override void initialize()
	{
		
	}
	

	//------------------------------
	// 更新
	//------------------------------
	public override void update()
	{
		switch( phase_ )
		{
			//システムの待機
			case ePhase.SystemWait: 
				// The change request is held back while the scene manager reports a fade in
				// progress, then sent on the first update where no fade is running.
				if( !SystemRoot.SceneManagerScript.isFade() )
				{
					SystemRoot.SceneManagerScript.sendMessage( SceneManager.eSendMessage.ChangeScene,define.eScenes.Startup );
					// Moving to End right after sending makes the change request go out only once.
					phase_ = ePhase.End;
				}
				break;

			case ePhase.End:
				// End calls requestEnd on each later update.
				requestEnd();
				break;
		}

	}

	//------------------------------
	// 破棄
	//------------------------------
	public override bool isEnd(){return base.isEnd();}
	public override void release()
	{
		base.release();

	}

}

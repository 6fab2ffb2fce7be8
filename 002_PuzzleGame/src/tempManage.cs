/*
 * Gives a minimal ManageObject subclass that runs a phase loop. initialize caches a child named
 * "Camera" and starts in Init; update moves to Wait and then, each Wait frame, consumes the last
 * button id. Once requestEnd has set isClose_, it moves to End, which is what isEnd reports.
 */
using UnityEngine;
using static define;

public class TempManage : ManageObject {

	private ePhase phase_;
	private eButtonId buttonId_;
	public enum eButtonId
	{
		None,
		Back,
	}

	private enum ePhase
	{
		Init,
		Wait,
		End,
	}
	
	// シーンの構成オブジェクト（なくてもいいし空があっても良い）
	private string[] objectNameList = { "Camera"};
	/// <summary>
	/// Each value is an index into objectNameList, so getChildObject((int)eObject.CAMERA) returns
	/// the "Camera" object.
	/// </summary>
	private enum eObject	// シーンの構成物（順番にobjectNameList）
	{
		CAMERA,
	}
	

//	 継承して専用ルーチンを作る必要がある
	public override void initialize()
	{
		phase_ = ePhase.Init;
		buttonId_ = eButtonId.None;
		setChildObjectList(objectNameList);
	}
	
	public override void update()
	{
		switch (phase_)
		{
		case ePhase.Init:
			phase_ = ePhase.Wait;
			break;
		case ePhase.Wait:
			if (isClose_ == true)
			{
				phase_ = ePhase.End;
			}
			else {
				switch( buttonId_ )
				{
				case eButtonId.None:
					break;
				case eButtonId.Back:
					break;
				}
				// Resetting the id each Wait frame means a click is handled in only one update.
				buttonId_ = eButtonId.None;
			}
			break;
		case ePhase.End:
			break;
		}
	}

	//メッセージを通知する場合はオーバーライドする.
	public override void receiveButtonMessage(int sceneId, int buttonId, int subId)
	{
		// The raw id is cast without a check; ids outside the enum are stored and simply match no
		// case.
		buttonId_ = (eButtonId)buttonId;
		
	}
	
	public override bool isEnd()
	{
		// Because isEnd follows the phase, it turns true one update after requestEnd, not at once.
		return phase_ == ePhase.End;
	}

	public override void release()
	{
		base.release();
	}
}

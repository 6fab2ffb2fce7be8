/*
 * Records one button choice at a time. receiveButtonMessage stores the first ID that arrives while
 * in SELECT, the next update moves to DECISION, and the update after that clears the ID and
 * returns to SELECT. GetButtonId returns the stored ID during that span and -1 otherwise.
 */
using UnityEngine;

public class DecoHomeSelect : ManageObject {

    enum ePhase
	{
		INIT,				// 初期化
		SELECT,		        // 選択
        DECISION,           // 決定
    };

    private ePhase phase_;

    private int buttonId_ = -1;

    public int GetButtonId()
    {
        return buttonId_;
    }

	//--------------------------------------------------------
	// 初期化
	public override void initialize()
	{
        phase_ = ePhase.INIT;
    }

	//--------------------------------------------------------
	// 更新
	public override void update()
	{
		switch(phase_)
		{
		case ePhase.INIT:
                phase_ = ePhase.SELECT;
			break;

		
		case ePhase.SELECT:
            if (buttonId_ != -1)
            {
                phase_ = ePhase.DECISION;
			}
			
			break;

        case ePhase.DECISION:

            buttonId_ = -1;
            phase_ = ePhase.SELECT;

            break;
		}
    }

	//-------------------------------------------------------
	// ボタンコールバック
	public override void receiveButtonMessage(int sceneId, int buttonId, int subId)
	{
        if (phase_ != ePhase.SELECT)
        {
            return;
        }

        // A second tap that arrives before the stored ID is cleared is dropped.
        if (buttonId_ > -1)
        {
            return;
        }

        buttonId_ = buttonId;
    }

	//-------------------------------------------------------
	// 終了確認
	public override bool isEnd()
	{
		return base.isEnd();
	}
	
	//-------------------------------------------------------
	// 解放
	public override void release()
	{
		base.release();
    }
}

/*
 * Fills one banner from an EventInfo: the event ID goes to the ButtonMessage subId and the number
 * label, and the Banner_S texture is set on the UITexture.
 */
using UnityEngine;

public class EventSelectBanner : MonoBehaviour 
{
    /**
     * 一つのEventSelectクラスに表示したいだけ増やせるように。
     */

    //------------------------------ 外部参照用 
	public ButtonMessage m_scrBM;

    public UILabel m_scrNum;

    public UITexture m_scrTexture;


    //------------------------------ 関数 

    public void SetEvent(EventInfo scrEvent)
    {
        m_scrBM.subId = scrEvent.EventID;
        m_scrNum.text = "" + scrEvent.EventID;
        scrEvent.SetTexture(EventInfo.eTextureKind.Banner_S, m_scrTexture);
    }
}

/*
 * Forwards a click on an NGUI UIButton to BaseManager.sendButtonMessage as the triple (sceneId,
 * buttonId, subId). Awake hooks the click if a UIButton is present, and Start picks up an optional
 * Tutorial_LookingButton that decides whether a click counts. Attach sets this up from code and
 * defaults subId and sceneId to -1.
 */
using UnityEngine;


 // ボタンに直接つければその番号を送信.
public class ButtonMessage : MonoBehaviour
{
    // sceneId values of Attach: the message goes to that scene's root instead of the current one.
    public enum eBI_Flag
    {
        PASS_STAMINA = (int)define.eScenes.Cockpit,
    }

    public int buttonId;                // ボタンNo.
	Tutorial_LookingButton lookingButton_ = null;	// 監視

    public int sceneId
    {
        get { return sceneId_; }
        set { sceneId_ = value; }
    }
    private int sceneId_ = -1;

    public int subId
    {
        get { return subId_; }
        set { subId_ = value; }
    }
    private int subId_ = -1;

    void Awake()
    {
        // Without a UIButton nothing is hooked, and the message is sent only if
        // buttonMessageForBaseMng is called directly.
        if (base.gameObject.GetComponent<UIButton>() == null) return;
        EventDelegate.Add(base.gameObject.GetComponent<UIButton>().onClick, buttonMessageForBaseMng);
    }

	void Start()
	{	// 監視
		lookingButton_ = GetComponent<Tutorial_LookingButton>();

	}

    public void buttonMessageForBaseMng()
	{
		// With no watcher, a click acts only while no tutorial is running. With a watcher, its
		// IsDecideOK result replaces that tutorial check entirely.
		bool isAction = (TutorialManager.IsExecAny() == false);	// ロック中じゃなければ動く
		if(lookingButton_)
		{	// 監視
			isAction = lookingButton_.IsDecideOK();	// この監視自体が満たされていればアクション
		}

		if(isAction == true)
		{
			if(lookingButton_)
			{	// 監視
				lookingButton_.Decide();	// 対象に伝える
			}

			Common.TotalManager.GetComponent<BaseManager>().sendButtonMessage(sceneId, buttonId, subId);
		}
	}

    public static void Attach(GameObject target, int btnId)
    {
        Attach(target, btnId, -1, -1);
    }

    public static void Attach(GameObject target, int btnId, int subId)
    {
        Attach(target, btnId, subId, -1);
    }

    public static void Attach(GameObject target, int btnId, int subId, int sceneId)
    {
        // An existing component is reused, so repeated Attach calls overwrite the ids instead of
        // stacking handlers.
        var b = target.GetComponent<ButtonMessage>();
        if (b == null)
        {
            b = target.AddComponent<ButtonMessage>();
        }
        b.buttonId = btnId;
        b.subId = subId;
        b.sceneId = sceneId;
    }
}

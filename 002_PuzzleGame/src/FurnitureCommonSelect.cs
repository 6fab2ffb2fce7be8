/*
 * Controls the furniture menu buttons and is driven by ManageObject through initialize, update,
 * receiveButtonMessage and release. initialize registers the button objects by name, so each
 * eObject value indexes objectArray, and then it sets their labels. A press with an id from 10000
 * to 10012 is stored with its sound. The next update clears every highlight and lights the pressed
 * button, and the update after that drops the stored id. Other code reads the id with GetButtonId
 * in between, and ForceSell injects a press with no sound.
 */
using UnityEngine;

public class FurnitureCommonSelect : ManageObject {
	
	//--------------------------------------------------------------------------------
	//オブジェ情報
	//--------------------------------------------------------------------------------
	private enum eObject
	{
		SETTING=0,
		CREATE,
		COLLECTION,
		MATERIAL,
		SELLPRICE,
		HOME,
		RETURN,
		EVENTSELECT,
		EVENTDECIDE,
		EVENTRETURN,
		RETURNSTAGE,

		START = SETTING,
		END = EVENTRETURN,
	}
	/// <summary>
	/// The order must match eObject, because getChildObject finds each enum value by its position
	/// here.
	/// </summary>
	private string[] objectArray = 
	{
		"f_com_set_but",
		"f_com_create_but",
		"f_com_collection_but",
		"f_com_material_but",
		"f_com_sellprice_but",
		"f_com_home_but",
		"f_com_return_but",
		"f_com_create_but_event",
		"f_event_select_create_but",
		"f_event_select_btn_cls",
		"f_com_sutage_but",
	};
	
	//--------------------------------------------------------------------------------
	// Eventメッセージ用
	//--------------------------------------------------------------------------------
	private enum ePhase
	{
		INIT=0,
		SELECT,
		DECISION,
	};
	
	public enum eButtonType
	{
		HOME=0,
		RETURN,
		NUM_MAX,
	};
	
	
	/// <summary>
	/// INIT moves to SELECT on the first update. SELECT waits for a stored press and then moves to
	/// DECISION, and DECISION drops the press and goes back to SELECT, so each press is seen for
	/// one cycle.
	/// </summary>
	private ePhase phase_;
	
	private int buttonId_ = -1;
	private int subId_ = -1;
	private int selectId_ = -1;
	
	/// <summary>
	/// HOME and RETURN share a slot: enabling one hides the other, and disabling one shows the
	/// other. Any other buttonType value changes nothing.
	/// </summary>
	public void SwitchButtonEnable(int buttonType, bool enable)
	{
		switch((eButtonType)buttonType)
		{
		case eButtonType.HOME:
			getChildObject((int)eObject.HOME).SetActive(enable);
			getChildObject((int)eObject.RETURN).SetActive(!enable);
			break;
		case eButtonType.RETURN:
			getChildObject((int)eObject.HOME).SetActive(!enable);
			getChildObject((int)eObject.RETURN).SetActive(enable);
			break;
		}


	}
	/// <summary>
	/// id is an offset from START, and a child without a "select_sprite" child is skipped.
	/// </summary>
	void SelectObjectEnable(int id, bool enable)
	{
		if(id < 0)
			return;

		GameObject obj = getChildObject((int)eObject.START+id);
		
		Transform trans = null;
		if(obj != null)
		{
			trans = obj.transform.FindChild("select_sprite");
		}
		
		if(trans == null)
		{
			return;
		}
		
		trans.gameObject.SetActive(enable);
	}


	public void SelectObjEnable()
	{
		SelectObjectEnable(1, true);
		selectId_ = 1;
	}
	
	
	/// <summary>
	/// Gets the button identifier.
	/// </summary>
	/// <returns>The button identifier.</returns>
	public int GetButtonId()
	{
		return buttonId_;
	}

	public void ResetButtonID()
	{
		buttonId_ = -1;
	}

	
	/// <summary>
	/// Gets the sub identifier.
	/// </summary>
	/// <returns>The sub identifier.</returns>
	public int GetSubId()
	{
		return subId_;
	}


	//-------------------------------------------------------------------------------
	//============================================================
	// ManageObject
	//============================================================

	public override void initialize()
	{
		setChildObjectList(objectArray);

		SwitchButtonEnable((int)eButtonType.RETURN, false);
		SetupText();

		phase_ = ePhase.INIT;
	}
	
	public override void update()
	{
		switch( phase_ )
		{
		case ePhase.INIT:
			{
				phase_ = ePhase.SELECT;
			}

			break;
		case ePhase.SELECT:
			if( buttonId_ != -1 )
			{
				// Clears children 0 through 9 before lighting the selected one, so only one
				// highlight shows.
				for(int i=0 ; i<=9; ++i){
					SelectObjectEnable(i, false);
				}
				bool	bSelect = true;
				if (GetButtonId() == (int)Furniture.eButtonIdCom.RETURN &&
					GetButtonId() == (int)Furniture.eButtonIdCom.HOME)
					bSelect = false;
				SelectObjectEnable(selectId_, bSelect);

				phase_ = ePhase.DECISION;
			}
			break;
		case ePhase.DECISION:
				buttonId_ = -1;
				phase_ = ePhase.SELECT;
			break;
		default:
			break;
		}
	}
	
	public override void receiveButtonMessage(int sceneId, int buttonId, int subId)
	{
		// Presses are ignored outside SELECT and while one is still pending, so the first press
		// wins until DECISION clears it.
		if( phase_ != ePhase.SELECT )
		{
			return ;
		}
		
		if( buttonId_ > -1 )
		{
			return ;
		}

	  if( buttonId < 10000 || buttonId > 10012 )
	  {
	    // このシーンのボタンじゃない
	    return;
	  }

		switch((Furniture.eButtonIdCom)buttonId)
		{
		case Furniture.eButtonIdCom.SETTING:
		case Furniture.eButtonIdCom.CREATE:
		case Furniture.eButtonIdCom.ROOM:
		case Furniture.eButtonIdCom.MATERIAL:
		case Furniture.eButtonIdCom.SELL:
		case Furniture.eButtonIdCom.HOME:
		case Furniture.eButtonIdCom.EVENTSELECT:
		case Furniture.eButtonIdCom.EVENTDECIDE:
		case Furniture.eButtonIdCom.GO_FURNITURESTAGE:
		case Furniture.eButtonIdCom.REWARD_FURENITURESCORE:
			PlaySEInput();
			break;

		case Furniture.eButtonIdCom.RETURN:
		case Furniture.eButtonIdCom.EVENTRETURN:
		case Furniture.eButtonIdCom.RETURNSTAGE:
			PlaySECancel();
			break;
		}
		buttonId_ = buttonId;
		// Turns the button id into a child index: for example, 10003 gives 3, the fourth entry of
		// objectArray, whose select_sprite the next update lights.
		selectId_ = buttonId_%10000;
		subId_ = subId;
	}
	
	public override bool isEnd()
	{
		return base.isEnd();
	}
	
	/// <summary>
	/// Clears all highlights before the base release.
	/// </summary>
	public override void release()
	{
    Reset();
		base.release();
	}

  public void Reset()
  {
    for(int i=0 ; i<=9; ++i){
      SelectObjectEnable(i, false);
    }
  }

	/// <summary>
	/// Skips the phase and pending checks and plays no sound. The next SELECT update handles it
	/// like a real press.
	/// </summary>
	public void ForceSell()
	{
		buttonId_ = (int)Furniture.eButtonIdCom.SELL;		
		selectId_ = buttonId_%10000;
	}


	//----------------------------------------------------
	private void PlaySEInput(){
		SystemRoot.SoundManagerScript.SePlay(SoundManager.eSe.BUTTON_INPUT, 1.0f);
	}
	
	private void PlaySECancel(){
		SystemRoot.SoundManagerScript.SePlay(SoundManager.eSe.BUTTON_CANCEL, 1.0f);
	}
	
	//---------------------------------------
	
	public void AllButtonEnable ( bool value )
	{
		for(int i=0 ; i<=9; ++i){
			SetButtonEnable( i, value );
		}
	}
	/// <summary>
	/// Toggles only the UIButton component, and the object stays visible.
	/// </summary>
	private void SetButtonEnable ( int id, bool value )
	{
		if(id < 0)
			return;
		
		GameObject		obj	= getChildObject((int)eObject.START+id);
		if( null == obj )
		{
			return;
		}
		
		UIButton		button		= obj.GetComponent<UIButton>();
		if( null == button )
		{
			return;
		}
		button.enabled = value;
	}
	
  private void SetupText()
  {
    // Paired by position with object_index: the i-th message id of the "decoration" table goes to
    // the i-th object's "text" label.
    int [] text_number = { 163, 164, 165, 166, 167,
                           168, 169, 171, 172, 173, 174 };

    int [] object_index = 
    {
      (int)eObject.SETTING,
      (int)eObject.CREATE,
      (int)eObject.COLLECTION,
      (int)eObject.MATERIAL,
      (int)eObject.SELLPRICE,
      (int)eObject.HOME,
      (int)eObject.RETURN,
      //----------
      (int)eObject.EVENTSELECT,
      (int)eObject.EVENTDECIDE,
      (int)eObject.EVENTRETURN,
      (int)eObject.RETURNSTAGE
    };

		for(int i=0 ; i<object_index.Length; ++i){
			UILabel label = null;
			if( i < object_index.Length ){
				Transform trans = getChildObject( object_index[i] ).transform.FindChild("text") ;
				if( null != trans ){
					label = trans.GetComponent<UILabel>();
				}
			}
      
			if( label && i < text_number.Length ){ 
				label.text = "" + Message.Instance.getMessage("decoration",text_number[i] );
			}
		}

  }
  
  /// <summary>
  /// 自宅に返すボタンのを変化させる
  /// </summary>
  /// <param name="changedFlag">
  /// <c>true</c> 交換用<c>false</c>それ以外
  /// </param>
  public void SetupText_Home(bool changedFlag)
  {
    //text変更
    Transform trans   = getChildObject((int)eObject.HOME).transform.FindChild("text") ;
    UILabel label     = trans.GetComponent<UILabel>();
    if(null == label)
    {
      return ;
    }

    //汎用ストレージ変更
    Transform trans2   = getChildObject((int)eObject.HOME).transform.FindChild("decision_batch") ;
    UISprite sprite    = trans2.GetComponent<UISprite>();
    sprite.enabled     = changedFlag;


    // When changedFlag is false, the label gets message 168, the same id SetupText gives HOME,
    // which brings back its first text. When true, the "decision_batch" sprite is also shown.
    string	textstr = (changedFlag) ? "確定" : "" + Message.Instance.getMessage("decoration",168);
    label.text = "" + textstr;
  }

}

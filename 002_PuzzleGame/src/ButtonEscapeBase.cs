/*
 * Registers itself with ButtonEscapeManager on Awake and on every enable. When pressed, it clicks
 * the UIButton on its own GameObject, or on a child if it has none, and then clears the stored
 * tapped-button name.
 */
using UnityEngine;

public class ButtonEscapeBase : MonoBehaviour
{
	public int 			ButtonPrio 			{ get; set;}

	void Awake()
	{
		ButtonEscapeManager.GetInst().AddButton( this );
	}
	
	void OnEnable()
	{
		ButtonEscapeManager.GetInst().AddButton( this );
	}
	
	public virtual void PressButton()
	{
		// こちらでクリックイベント実行
		UIButton button = this.gameObject.GetComponent<UIButton>();
		if( null == button )
		{
			button = this.gameObject.GetComponentInChildren<UIButton>();
		}
		if( button )
		{
			button.OnClickFromOutside();
		}
		
		// タップしたボタンの名前を保持している情報の破棄
		ButtonEscapeTouch.InitButton();
	}
}

/*
 * Drives a yes/no confirmation dialog on an existing UI object. The constructor fills its labels
 * from the common message table, wires both buttons and slides the window in with a TweenPosition.
 * A button press records the choice only once, plays a sound and runs the tween in reverse. When
 * that reverse run ends, TweenFinish marks the dialog closed and deactivates it. Callers poll
 * IsOpen and Result to learn when it has closed and what was chosen.
 */
using UnityEngine;

/// <summary>
/// レビューに飛ばす確認ダイアログ
/// </summary>
public class ReviewDialog {

	//オブジェクト
	private enum eObjects { WINDOW, TEXT1, TEXT1_S, TEXT2, TEXT2_S, YES_BUT, NO_BUT, YES_BUT_TEXT, NO_BUT_TEXT };
	//オブジェクトのツリー上の名前
	private string[] objectNameList = { "reviewDialogWindow", "reviewDialog_Label", "reviewDialog_Label_s", "reviewDialog_Label2", "reviewDialog_Label2_s", 
	                                    "reviewDialog_YesButton", "reviewDialog_NoButton", "reviewDialog_YesButton_Label", "reviewDialog_NoButton_Label" };


	//ダイアログの結果
	public enum eResult { NONE, OK, NO }

	public ReviewDialog( GameObject go )
	{
		gameObject_ = go;

		//子オブジェクトを取得する
		childObjects_ = Common.GetChildObjectList(gameObject_, objectNameList );

		//テキスト
		UILabel uilabel = childObjects_[(int)eObjects.TEXT1].GetComponent<UILabel>();
		// The plain and _S label of each text line get the same message; a child without a UILabel
		// is skipped.
		if (uilabel) uilabel.text = Message.Instance.getMessage("common", 40);
		uilabel = childObjects_[(int)eObjects.TEXT1_S].GetComponent<UILabel>();
		if (uilabel) uilabel.text = Message.Instance.getMessage("common", 40);
		uilabel = childObjects_[(int)eObjects.TEXT2].GetComponent<UILabel>();
		if (uilabel) uilabel.text = Message.Instance.getMessage("common", 41);
		uilabel = childObjects_[(int)eObjects.TEXT2_S].GetComponent<UILabel>();
		if (uilabel) uilabel.text = Message.Instance.getMessage("common", 41);
		//ボタン
		uilabel = childObjects_[(int)eObjects.YES_BUT_TEXT].GetComponent<UILabel>();
		if (uilabel) uilabel.text = Message.Instance.getMessage("common", 2);//はい
		uilabel = childObjects_[(int)eObjects.NO_BUT_TEXT].GetComponent<UILabel>();
		if (uilabel) uilabel.text = Message.Instance.getMessage("common", 3);//いいえ

		//はい
		UIButton uibutton = childObjects_[(int)eObjects.YES_BUT].GetComponent<UIButton>();
		if (uibutton) EventDelegate.Add(uibutton.onClick, ButtonOk);
		//いいえ
		uibutton = childObjects_[(int)eObjects.NO_BUT].GetComponent<UIButton>();
		if (uibutton) EventDelegate.Add(uibutton.onClick, ButtonNo);

		//ダイアログ
		tweenPos_ = childObjects_[(int)eObjects.WINDOW].GetComponent<TweenPosition>();

		//開いて活性化
		go.SetActive(true);
		// isEnable_ becomes true before the opening tween and only TweenFinish sets it false.
		// Without a TweenPosition the dialog therefore keeps reporting open.
		isEnable_ = true;
		//SE開始
		PlaySEWindowOpen();
		if (tweenPos_)
		{
			tweenPos_.AddOnFinished(TweenFinish);
			tweenPos_.PlayForward();
		}
	}

	/// <summary>
	/// 結果取得
	/// </summary>
	public eResult Result { get { return result_; } }

	/// <summary>
	/// 表示オブジェクト取得
	/// </summary>
	public GameObject obj { get { return gameObject_; } }

	/// <summary>
	/// ダイアログが開いているか
	/// </summary>
	public bool IsOpen() { return isEnable_; }

	//開閉完了
	private void TweenFinish()
	{
		//閉じていたら
		if (tweenPos_.direction == AnimationOrTween.Direction.Reverse)
		{
			// The same callback also fires after the opening tween; only a finish while playing in
			// Reverse counts as closing.
			isEnable_ = false;
			gameObject_.SetActive(false);
		}
	}

	//はい
	private void ButtonOk()
	{
		//既に選択済みなら終わり
		if (result_ != eResult.NONE) return;

		//ダイアログを閉じる
		if (tweenPos_) tweenPos_.PlayReverse();

		//SE
		PlaySEInput();

		//結果をセット
		result_ = eResult.OK;
	}

	//いいえ
	private void ButtonNo()
	{
		//既に選択済みなら終わり
		if (result_ != eResult.NONE) return;

		//ダイアログを閉じる
		if (tweenPos_) tweenPos_.PlayReverse();

		//SE
		PlaySECancel();

		//結果をセット
		result_ = eResult.NO;
	}

	////////////////////////////////////////////////
	//SE再生
	private void PlaySEInput()
	{
		SystemRoot.SoundManagerScript.SePlay( SoundManager.eSe.BUTTON_INPUT );
	}
	private void PlaySECancel()
	{
		SystemRoot.SoundManagerScript.SePlay( SoundManager.eSe.BUTTON_CANCEL );
	}
	private void PlaySEWindowOpen()
	{
		SystemRoot.SoundManagerScript.SePlay( SoundManager.eSe.WINDOW_OPEN );
	}

	/// <summary>
	/// Root of the dialog, activated in the constructor and deactivated once the closing tween
	/// ends.
	/// </summary>
	private GameObject gameObject_;
	/// <summary>
	/// Children in objectNameList order, indexed by eObjects values.
	/// </summary>
	private GameObject[] childObjects_ = null;

	/// <summary>
	/// Null when the window child has no TweenPosition; every use checks for that first.
	/// </summary>
	private TweenPosition tweenPos_;

	//有効かどうか
	private bool isEnable_;

	//何を選択したか
	private eResult result_;
}

/*
 * Drives a stamina-use popup: the constructor finds three labels by name, writes the maximum
 * stamina once and hides the popup. WindowOpen shows it, writes the before and after values and
 * restarts the scale and alpha tweens on both number labels, after which callers can poll
 * isAnimationEnd; WindowClose just hides it.
 */
using UnityEngine;

public class StaminaAnimation
{
	private enum eObject
	{
		TEXT_NUM_BEFORE,
		TEXT_NUM_AFTER,
		TEXT_MAX_NUM,
	};

	/// <summary>
	/// The order must match eObject, since each enum value indexes both this list and objectList_;
	/// TEXT_MAX_NUM is the index of the maximum label, which makes the size 3.
	/// </summary>
	private string[] objectNameList = new string[(int)eObject.TEXT_MAX_NUM + 1]
	{
		"ld_life_num_before",
		"ld_life_num_after",
		"ld_life_max",
	};

	public StaminaAnimation( GameObject go )
	{
		gameObject_ = go;

		objectList_ = Common.GetChildObjectList( gameObject_, objectNameList );

		// テキスト設定
		objectList_[(int)eObject.TEXT_MAX_NUM].GetComponent<UILabel>().text = string.Empty + UserInfo.StaminaMax;
	
		// 非表示
		gameObject_.SetActive( false );
	}

	/// <summary>
	/// ゲームオブジェクトを取得
	/// </summary>
	public GameObject gameObject
	{
		get { return gameObject_; }
	}

	/// <summary>
	/// ウィンドウオープン
	/// </summary>
	public void WindowOpen( int nowStamina, int useStamina )
	{
		// 文字更新
		gameObject_.SetActive( true );
		updateText( nowStamina, useStamina );
		playAnimation();
	}

	/// <summary>
	/// ウィンドウクローズ
	/// </summary>
	public void WindowClose()
	{
		gameObject_.SetActive( false );
	}

	public void playAnimation()
	{
		beginTweenAnimation( objectList_[(int)eObject.TEXT_NUM_BEFORE].GetComponent<TweenScale>() );
		beginTweenAnimation( objectList_[(int)eObject.TEXT_NUM_BEFORE].GetComponent<TweenAlpha>() );

		beginTweenAnimation( objectList_[(int)eObject.TEXT_NUM_AFTER].GetComponent<TweenScale>() );
		beginTweenAnimation( objectList_[(int)eObject.TEXT_NUM_AFTER].GetComponent<TweenAlpha>() );
	}

	/// <summary>
	/// Reports the animation as finished only once all four tweeners report disabled.
	/// </summary>
	public bool isAnimationEnd()
	{
		if( objectList_[(int)eObject.TEXT_NUM_BEFORE].GetComponent<TweenScale>().enabled == true ) return false;
		if( objectList_[(int)eObject.TEXT_NUM_BEFORE].GetComponent<TweenAlpha>().enabled == true ) return false;

		if( objectList_[(int)eObject.TEXT_NUM_AFTER].GetComponent<TweenScale>().enabled == true ) return false;
		if( objectList_[(int)eObject.TEXT_NUM_AFTER].GetComponent<TweenAlpha>().enabled == true ) return false;

		return true;
	}

	private void updateText( int nowStamina, int useStamina )
	{
		// テキスト設定
		objectList_[(int)eObject.TEXT_NUM_BEFORE].GetComponent<UILabel>().text = string.Empty + (nowStamina+ useStamina );
		objectList_[(int)eObject.TEXT_NUM_AFTER].GetComponent<UILabel>().text = string.Empty + nowStamina;
	}

	private void beginTweenAnimation( UITweener tw )
	{
		if( tw ==null ) return;
		tw.ResetToBeginning();
		tw.PlayForward();
	}

	private GameObject gameObject_;
	private GameObject[] objectList_;
	private int prevStamina_;
}

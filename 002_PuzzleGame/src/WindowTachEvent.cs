/*
 * Hides a window when a touch ends without the pointer having moved. The position is compared each
 * frame while touching, and any change, or a click reported on this object, sets bClick, which
 * keeps the window open.
 */
using UnityEngine;

/// <summary>
/// ウィンドウ周囲のクローズ用当たり判定Script
/// </summary>
public class WindowTachEvent : MonoBehaviour {
	bool 		bClick ;			//!< クリックフラグ.
	bool		bFirst ;
	Vector2		oldpos;
	public GameObject closeObject;

	void Start () {
		bFirst = true;
	}
	
	void Update () {
		if( InputManager.isTouch() ) {
			if( bFirst == false ) {
	            if( (oldpos.x != InputManager.Position().x) || (oldpos.y != InputManager.Position().y) ) {
	                bClick = true;
	            }
			}
	        bFirst = false;
	        oldpos = InputManager.Position();
	        // With no closeObject assigned, this object deactivates itself instead.
	        if( InputManager.Phase() == InputManager.ePhase.Ended ) {
				if( bClick == false ) {
					if( closeObject == null ) {
						gameObject.SetActive(false) ;
					}else{
						closeObject.SetActive(false);
					}
				}
			}
		}else{
			bFirst = true;
			bClick = false;
		}
	}

	void OnClick(){
		bClick = true;
	}
}

/*
 * Extends NGUI's sprite animation so that Play_ or resetDeltaTime zeroes its accumulated frame
 * delta right after the next base update.
 */
using UnityEngine;

public class SpriteAnimation : UISpriteAnimation {

	private bool resetDelta_= false;

	public void resetDeltaTime() {
		resetDelta_ = true;
	}
	
	public void Play_() {
		mActive = true;
		resetDeltaTime();
	}

	protected override void Update (){
		base.Update();
		if (resetDelta_) {
			mDelta = 0f;
			resetDelta_ = false;
		}
	}
}

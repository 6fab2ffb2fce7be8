/*
 * Pairs a drawn GameObject with its position index and a one-second lifetime.
 */
using UnityEngine;

namespace PuzzleGame {
public class BomEffect {
	private int idx_;  	          //　描画位置のインデックス
	private GameObject object_;		// 描画ポインタ
	private float delTimer_;
	public BomEffect(int i, GameObject o) {
		idx_ = i;
		object_ = o;
		delTimer_ = 1.0f;
	}
	
	// ポインタ返したれ
	public GameObject Obj { get { return object_; }}
	
	public bool isPlay() {
		// Each call consumes that frame's deltaTime, so calling once per frame returns false after
		// about one second.
		delTimer_ -= 1.0f * Time.deltaTime;
		if (delTimer_ <= 0.0f) {
			return false;
		}
		return true;
	}
	
	// ポインタ返したれ
	public int Idx { get { return idx_; }}
	
	}
}

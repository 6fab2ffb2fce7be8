/*
 * Drives the sprite animations of two child objects, found by name under the given GameObject.
 * Each public call (play, restart with a chosen animation, pause, face left or right) acts on both
 * at once. A chosen animation is looked up by its eAnim index in parallel arrays of name prefixes
 * and frame rates. applicationPause turns pause and resume messages into pause and play calls,
 * acting only when the state changes.
 */
using UnityEngine;

// キャラクターアニメーションリソースを制御するクラス
public class SSCharaAnimation {

	//オブジェクトのアタッチされているゲームオブジェクト
	private GameObject gameObject_;
	//子オブジェクト
	private GameObject[] objectList_;
	private enum eObject
	{
		TOM=0,
		JERRY, 
	}

	/// <summary>
	/// The order must match eObject, because the constructor indexes the returned child list with
	/// it.
	/// </summary>
	private string[] objectNameList = {
		"tom","jery",
	};

	//子オブジェクトのアニメーション指定用クラス
	private SpriteAnimation tomAnim_;
	private SpriteAnimation jerryAnim_;
	
	//子オブジェクトのイメージ指定用クラス
	private UISprite tomImage_;
	private UISprite jerryImage_;
	
	//このコンポーネントの制御状態 一時停止中はtrue
	//アプリが休止中になったらイメージの制御をやめるために使います。
	private bool pause_;

	public enum eAnim {
		Sleepy,
		Surprised,
		Walk,
		Wait,
		Yawn,
		Run,
	}
	//キャラクターのアニメーション管理
	private string[] tomActionList= {
		"st_ch_t_op_00_",
		"st_ch_t_op_01_",
		"st_ch_t001_00_",
		"st_ch_t003_00_",
		"st_ch_t030_00_",
		"st_ch_t099_00_",
	};
	private string[] jerryActionList= {
		"st_ch_j_op_00_",
		"st_ch_j_op_01_",
		"st_ch_j002_00_",
		"st_ch_j004_00_",
		"st_ch_j008_00_",
		"st_ch_j099_00_",
	};
	
	/// <summary>
	/// Frame rates per eAnim, parallel to both prefix arrays. All three arrays need one entry for
	/// every eAnim value, in the same order. For example, Walk has index 2 and plays both
	/// characters at 10 frames per second.
	/// </summary>
	private int[] actionFrame = {
		10,
		15,
		10,
		5,
		5,
		5,
	};

	public SSCharaAnimation( GameObject go )
	{
		gameObject_ = go;
		//gameObject_から子オブジェクトを取得して
		objectList_ = Common.GetChildObjectList( gameObject_, objectNameList );
		//アニメーション用とイメージ用にコンポーネントを取得しておく
		tomAnim_ = objectList_[(int)eObject.TOM].GetComponent<SpriteAnimation>();
		tomImage_ = objectList_[(int)eObject.TOM].GetComponent<UISprite>();
		jerryAnim_ = objectList_[(int)eObject.JERRY].GetComponent<SpriteAnimation>();
		jerryImage_ = objectList_[(int)eObject.JERRY].GetComponent<UISprite>();
		//中断状況リセット
		pause_ = false;
	}

	
	public GameObject gameObject
	{
		get { return gameObject_; }
	}
	// アニメーションを一番最初から開始する
	public void playAnimation()
	{
		tomAnim_.Play_();
		jerryAnim_.Play_();
	}

	// アニメーションを指定して開始する
	public void playAnimation( eAnim anim )
	{
		beginAnimation( tomAnim_,tomActionList[(int)anim],actionFrame[(int)anim] );
		beginAnimation( jerryAnim_,jerryActionList[(int)anim],actionFrame[(int)anim] );
	}

	// スプライトアニメーションクラスのフレーム指定とスプライト名の先頭文字から制御する
	void beginAnimation( SpriteAnimation spAnim, string prefix, int frame )
	{
		if( !spAnim ) return;
		spAnim.namePrefix = prefix;
		spAnim.framesPerSecond = frame;
		// Resetting before Play_ makes the new prefix start from its first frame.
		spAnim.ResetToBeginning();
		spAnim.Play_();
	}

	// アニメーションを途中中断する
	public void pauseAnimation()
	{
		tomAnim_.Pause();
		jerryAnim_.Pause();
	}

	// application休止メッセージ受け取り時の処理
	public void applicationPause( bool pause )
	{
		// Repeated messages with the same value are ignored. Because pause_ starts false, an early
		// resume message does nothing.
		if( pause_ == pause ) {
			return;
		}
		if( pause ) {
			pauseAnimation();
		}
		else {
			// Resume calls the parameterless playAnimation on both characters.
			playAnimation();
		}
		
		pause_ = pause;
	}
	// 座標指定が右向きの時のアニメーション状態にする
	public void setAngle_Right()
	{
		tomImage_.flip = UIBasicSprite.Flip.Nothing;
		jerryImage_.flip = UIBasicSprite.Flip.Nothing;
	}
	// 座標指定が左向きの時のアニメーション状態にする
	public void setAngle_Left()
	{
		tomImage_.flip = UIBasicSprite.Flip.Horizontally;
		jerryImage_.flip = UIBasicSprite.Flip.Horizontally;
	}

	// アニメーションの状態を確認する
	public bool IsPlay()
	{
		// True while either character is still playing.
		return ( tomAnim_.isPlaying || jerryAnim_.isPlaying );
	}
}

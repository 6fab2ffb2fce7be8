/*
 * Provides a full-screen colour fade and a circular wipe for an NGUI UI. Awake builds solid 8x8
 * black and white textures, finds the UIRoot among the parents, creates a fade_obj child with a
 * collider and texture, finds the side frames, and loads an inactive mask prefab. FadeIn and
 * FadeOut set start and end colours and restart the FadeUpdate coroutine, which interpolates now_.
 * Update copies now_ to the texture every frame and shows the overlay and its collider only while
 * alpha is above zero, so the overlay blocks touches while visible. The circle-mask methods are
 * called once per frame and report whether the wipe is still running.
 */
using UnityEngine;
using System.Collections.Generic;

using System.Collections;

public class FadeScreen : MonoBehaviour 
{
    public enum FadeState
    {
        None,
        In,
        Out,
    }

    public enum eType
    {
        BLACK,
        WHITE,
    }

    /// <summary>
    /// This is the side length used for both the fade texture and its box collider.
    /// </summary>
    static readonly int fadeObjSize_ = 1500;

    GameObject fadeObject_;  // 発光体

    private string Sequence_ = null;

    public bool isFade		{ get { return isFade_; } }
    bool isFade_; //! フェード中なら真
    Color now_;     //! 現在の色
    Color to_;      // 取得地点の色
    Color from_;        // 開始時の色
    float time_;        // フェード時間
    UITexture fadeTexture_;     // フェード用のテクスチャ
    BoxCollider collision_; // 当たり判定

    Texture2D textureBlack_;
    Texture2D textureWhite_;
    GameObject[] sideObject_;
    GameObject CircleMaskTop_;
    UITexture CircleMaskTex_;
    public bool isSideEnable;
    FadeState state;

	public float fadeRate
	{
		get{ return now_.a; }
		set{ now_.a = value; }
	}

	public UITexture texture
	{
		get{ return fadeTexture_; }
	}

	public GameObject fadeObje{
		get{ return fadeObject_;}
	}


	void Awake()
	{
		textureBlack_ = new Texture2D( 8,8, TextureFormat.ARGB32, false );
		Color fillColor = Color.black;
		for( int y = 0; y < textureBlack_.height; ++y )
		{
			for( int x = 0; x < textureBlack_.width; ++x )
			{
				textureBlack_.SetPixel( x,y, fillColor );
				
			}
		}
		
		textureBlack_.Apply();


		textureWhite_ = new Texture2D(8, 8, TextureFormat.ARGB32, false);
		Color fillWhite = Color.white;
		for (int y = 0; y < textureWhite_.height; ++y)
		{
			for (int x = 0; x < textureWhite_.width; ++x)
			{
				textureWhite_.SetPixel(x, y, fillWhite);

			}

		}
		textureWhite_.Apply();
        UIRoot rootPanel = gameObject.GetComponent<UIRoot>();
		Transform parentTrans = transform.parent;
      		// The search checks up to ten ancestors, starting at the direct parent, so the value
      		// found on this object itself is overwritten on the first pass.
      		for(int i = 0; i < 10; ++i)
      		{
            rootPanel = parentTrans.GetComponent<UIRoot>();
            if (rootPanel != null) break;
            parentTrans = parentTrans.parent;
      }


		fadeObject_ = new GameObject( "fade_obj" );
		fadeObject_.transform.parent = gameObject.transform;
        // The width is twice the root's manual width, so the overlay covers more than the nominal
        // screen.
        fadeObject_.transform.localScale = new Vector3((rootPanel.manualWidth * 2), rootPanel.manualHeight);
		fadeObject_.transform.localPosition = Vector3.zero;
		fadeObject_.layer = transform.parent.gameObject.layer;

		collision_ = fadeObject_.AddComponent<BoxCollider>();
		collision_.size = new Vector3( fadeObjSize_, fadeObjSize_ );

		fadeTexture_ = fadeObject_.AddComponent<UITexture>();
		fadeTexture_.mainTexture = textureBlack_;
		// NGUI keeps the collider sized to the widget, so the collider matches the 1500 size set
		// below.
		fadeTexture_.autoResizeBoxCollider = true;
		fadeTexture_.width = fadeObjSize_;
		fadeTexture_.height = fadeObjSize_;
		fadeTexture_.depth = 100;

		// Starting fully transparent means the first Update hides the overlay and disables its
		// collider.
		now_.a = 0f;
		isFade_ = false;
		//sideFrame
		sideObject_ = new GameObject[2];
		foreach (Transform child in gameObject.GetComponentsInChildren<Transform>(true))
		{
			if (child.name.Equals("left_side"))
			{
				sideObject_[0] = child.gameObject;
			}
			if (child.name.Equals("right_side"))
			{
				sideObject_[1] = child.gameObject;
			}
            //すでに格納済みならもういらない
            if (sideObject_[0] != null && sideObject_[1] != null) break;
		}
		// isSideEnable starts out matching whether the left side frame is currently active.
		isSideEnable = sideObject_[0].activeInHierarchy;

		//CircleMask
		CircleMaskTop_ = Instantiate(Resources.Load("Prefabs/mask")) as GameObject;
		CircleMaskTop_.name = "CircleMask";
		CircleMaskTop_.transform.parent = gameObject.transform;
		CircleMaskTop_.transform.localScale = Vector3.one;
		CircleMaskTop_.transform.localPosition = Vector3.zero;
		CircleMaskTop_.layer = transform.parent.gameObject.layer;
		CircleMaskTop_.SetActive(false);
		// The width and height of this texture drive the wipe size used by the CircleMask methods.
		CircleMaskTex_ = CircleMaskTop_.transform.Find("mask_base/masu_kiri").gameObject.GetComponent<UITexture>();
	}

	/// <summary>
	/// Showing and hiding the overlay follows only the alpha of now_, whether it was set by a fade
	/// or through fadeRate. While the mask is active, its texture is disabled once its width is 2
	/// or less.
	/// </summary>
	void Update()
	{
		fadeTexture_.color = now_;
		if (now_.a > 0)
		{
			if (fadeObject_.activeSelf == false)
			{
				collision_.enabled = true;
				fadeObject_.SetActive(true);
			}
		}
		else
		{
			if (fadeObject_.activeSelf == true)
			{
				collision_.enabled = false;
				fadeObject_.SetActive(false);

			}
		}


		//マスクがぶっ壊れてたら
        if (CircleMaskTop_.activeSelf == true) CircleMaskTex_.enabled = CircleMaskTex_.width > 2;
	}

	 IEnumerator FadeUpdate()
	{
		//計測開始
		float tm = 0f;
		// If time_ is zero or negative, the loop is skipped and the colour jumps straight to to_.
		// With time_ = 0.5 and tm = 0.25, now_ is halfway. Color.Lerp clamps t, so a last step
		// past time_ still ends at to_.
		while (0 < time_ && tm < time_)
		{
			tm += Time.deltaTime;
			now_ = Color.Lerp( from_, to_ , tm / time_ );
				yield return 0;
		}

		//計測終了
		now_ = to_;
		// isFade_ is cleared only when a sequence completes. A sequence that is replaced is
		// stopped by StartSequence and never reaches this line.
		isFade_ = false;

	}

	void StartSequence( string function_name )
	{
		if( Sequence_ != null )
		{
			// StopCoroutine by name matches coroutines started by name, as StartCoroutine does
			// below.
			StopCoroutine( Sequence_ );
			Sequence_ = null;
		}

		Sequence_ = function_name;
		StartCoroutine( Sequence_ );
	}

	public void FadeIn( float tm, eType col,  bool resetAlpha = true)
	{

		// A second FadeIn is ignored until a FadeOut changes the state; nothing here returns the
		// state to None.
		if( state == FadeState.In )
			return;

		state = FadeState.In;
		isFade_ = true;
		time_ = tm;

		if( col == eType.WHITE){
			fadeTexture_.mainTexture = textureWhite_;
			from_ = to_ = Color.white;
		}
		else
		{
			fadeTexture_.mainTexture = textureBlack_;
			from_ = to_ = Color.black;
		}

		if( resetAlpha == true )
		{
			// With resetAlpha the fade runs from the opaque colour to alpha 0. Without it, from
			// and to are both opaque, so the screen stays covered.
			to_.a = 0;
		}

		StartSequence( "FadeUpdate" );
	}

	public void FadeOut(float tm, eType col, bool resetAlpha = true )
	{

		if( state == FadeState.Out )
			return;

		state = FadeState.Out;
		isFade_ = true;
		time_ = tm;

		if( col == eType.WHITE)
		{
			fadeTexture_.mainTexture = textureWhite_;
			from_ = to_ = Color.white;
		}
		else
		{
			fadeTexture_.mainTexture = textureBlack_;
			from_ = to_ = Color.black;
		}

		if( resetAlpha == true )
		{
			// With resetAlpha the fade runs from alpha 0 to the opaque colour. Without it, the
			// screen turns opaque at once.
			from_.a = 0;
		}

		StartSequence( "FadeUpdate" );
	}

	public void WhiteIn( float tm )
	{
	}

	//------------------------------------------------------------
	//! サイドフレーム表示設定
	public void sideFrameEnable(bool value)
	{
		// Only a missing array is guarded; both side entries are expected to have been found in
		// Awake.
		if (sideObject_ == null) return;
		for (int i = 0; i < sideObject_.Length; i++)
		{
			sideObject_[i].SetActive(value);
		}
		isSideEnable = value;
	}

	//円形ワイプ
	public bool CircleMaskOut()
	{
		// On the first call the mask is enlarged to 2000 and shown. Each call then shrinks it by
		// 2000 × deltaTime; at 0.016 s per frame that is 32 per call, so it closes in about 63
		// calls. It returns false at the end and stays active.
		if (CircleMaskTop_.activeSelf == false)
		{
			CircleMaskTex_.width = 2000;
			CircleMaskTex_.height = 2000;
			CircleMaskTop_.SetActive(true);
		}
		float size_x = CircleMaskTex_.width;
		float size_y = CircleMaskTex_.height;
		size_x -= 2000f * Time.deltaTime;
		size_y -= 2000f * Time.deltaTime;
		if (size_x < 0) size_x = 0;
		if (size_y < 0) size_y = 0;
		CircleMaskTex_.width = (int)size_x;
		CircleMaskTex_.height = (int)size_y;

		if (CircleMaskTex_.width <= 2 && CircleMaskTex_.height <= 2)
		{
			CircleMaskTex_.width = 0;
			CircleMaskTex_.height = 0;
			return false;
		}
		return true;
	}

	//円形ワイプ
	public bool CircleMaskIn()
	{
		// On the first call the mask only appears at size 2. Later calls grow it by 2000 ×
		// deltaTime up to 2000, and when it is full the mask is hidden and false is returned.
		if (CircleMaskTop_.activeSelf == false)
		{
			CircleMaskTex_.width = 2;
			CircleMaskTex_.height = 2;
			CircleMaskTop_.SetActive(true);
		}
		else
		{
			float size_x = CircleMaskTex_.width;
			float size_y = CircleMaskTex_.height;
			size_x += 2000 * Time.deltaTime;
			size_y += 2000 * Time.deltaTime;

			if (size_x >= 2000f) {
				size_x = 2000f;
			}
			if (size_y >= 2000f) {
				size_y = 2000f;
			}

			CircleMaskTex_.width = (int)size_x;
			CircleMaskTex_.height = (int)size_y;
		}

		if (isFade_CircleMaskIn() == false) {
			CircleMaskTop_.SetActive (false);
			return false;
		} else {
			return true;
		}
	}

	public bool isFade_CircleMaskIn()
	{
		// This returns true while either side is still under 2000, which means the opening wipe is
		// still in progress.
		if (CircleMaskTex_.width >= 2000 && CircleMaskTex_.height >= 2000) {
			return false;
		} else {
			return true;
		}
	}

	//円形ワイプ
	public void CircleMaskOff()
	{
		CircleMaskTop_.SetActive(false);
	}


	public float GetCircleMaskValue()
	{
		return CircleMaskTex_.width;
	}
}

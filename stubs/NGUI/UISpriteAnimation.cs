// Stand-in for the NGUI library: UISpriteAnimation shows, at framesPerSecond, the sprites of the
// UISprite's atlas whose names start with namePrefix, in name order.
using System.Collections.Generic;
using UnityEngine;

public class UISpriteAnimation : MonoBehaviour
{
	[SerializeField] protected string mPrefix = "";
	public int framesPerSecond = 30;
	public bool loop = true;

	protected bool mActive = true;
	protected float mDelta = 0f;
	int mIndex = 0;
	List<string> mSpriteNames = new List<string>();

	public string namePrefix { get { return mPrefix; } set { mPrefix = value; RebuildSpriteList(); } }
	public int frames { get { return mSpriteNames.Count; } }
	public bool isPlaying { get { return mActive; } }

	void Start() { RebuildSpriteList(); }

	// One frame every 1 / framesPerSecond seconds; past the last frame it starts again if looping,
	// else it stops (an animation without frames stops after one frame time).
	protected virtual void Update()
	{
		if( !mActive || framesPerSecond <= 0 ) return;
		mDelta += Time.deltaTime;
		float rate = 1f / framesPerSecond;
		while( mActive && mDelta >= rate )
		{
			mDelta -= rate;
			if( ++mIndex >= mSpriteNames.Count )
			{
				mIndex = 0;
				if( !loop ) mActive = false;
			}
			if( mActive ) ShowFrame();
		}
	}

	void ShowFrame()
	{
		UISprite sprite = GetComponent<UISprite>();
		if( sprite != null && mIndex < mSpriteNames.Count ) sprite.spriteName = mSpriteNames[mIndex];
	}

	public void RebuildSpriteList()
	{
		mSpriteNames.Clear();
		UISprite sprite = GetComponent<UISprite>();
		if( sprite == null || sprite.atlas == null ) return;
		foreach( string n in sprite.atlas.spriteList ) if( string.IsNullOrEmpty( mPrefix ) || n.StartsWith( mPrefix ) ) mSpriteNames.Add( n );
		mSpriteNames.Sort( string.CompareOrdinal );
	}

	public void Play() { mActive = true; }
	public void Pause() { mActive = false; }

	// Back to the first frame, playing.
	public void ResetToBeginning()
	{
		mActive = true;
		mIndex = 0;
		mDelta = 0f;
		ShowFrame();
	}
}

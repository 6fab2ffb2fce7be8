/*
 * Drives a home-screen banner carousel that shows one BannerInfo texture at a time and keeps a row
 * of page dots in step with the current index. The owner calls update each frame. update first
 * assigns the current texture once it has loaded and toggles the ended mark for event and
 * questionnaire banners. With two or more banners it then steps a phase machine that starts a flip
 * after a countdown or a swipe, switches the index partway through and returns to Init. Assigning
 * BannerInfoList starts every texture loading and rebuilds the dots.
 */
using UnityEngine;

//バナー情報
public class ObjectBanner
{
	/// <summary>
	/// Init arms the button, timer and dots, and Wait counts down. The change phases start the
	/// flip, wait for its midpoint to switch banners, then wait for it to finish.
	/// </summary>
	enum ePhase
	{
		Init = 0,
		Wait,
		BannerChangeInit,
		BannerAnimWait,
		NextBannerInit,
		NextBannerAnimWait,
	}

	private ePhase phase_;
	/// <summary>
	/// Seconds a banner stays on screen before the automatic change.
	/// </summary>
	private const float BANNER_CHANGE_INTERVAL = 3.0f;
	private const float BANNER_CHANGE_DURATION_OFFSET = 0.5f;

	private GameObject gameObject_;
	private BannerInfo[] infoList_;
	private UITexture imgBanner_;
	private float timer_;
	private int nowIndex_;
	private GameObject boardObject_;
	private UIButton btnBanner_;
	private bool stopTimer_;
	private bool reverse_;
	private bool isSetTexture_;

    private bool swipe_;

	public Animator rotateAnime_;
	private UIGrid grid_;

	private GameObject pageDotBase_;
	private UISprite[] spriteList_;

	private GameObject eventEnd_;
	/// <summary>
	/// Looks up its children by name under the given object. The banner button stays disabled until
	/// a non-empty list is assigned.
	/// </summary>
	public ObjectBanner( GameObject go, GameObject btnObj )
	{
		gameObject_ = go;
		boardObject_ = Common.GetChildObject( gameObject_, "deco_home_banner_acc" );
		imgBanner_ = Common.GetChildObject( boardObject_, "deco_home_etc_img_banner" ).GetComponent<UITexture>();
		rotateAnime_ = Common.GetChildObject( gameObject_,"deco_home_banner_anm").GetComponent<Animator>();
		grid_ = Common.GetChildObject( boardObject_, "Grid" ).GetComponent<UIGrid>();
		pageDotBase_ = Common.GetChildObject( boardObject_, "page_obj_00" );
		eventEnd_ = Common.GetChildObject( boardObject_, "deco_home_ranking_event_end_mark" );

		rotateAnime_.StartPlayback();
		phase_ = ObjectBanner.ePhase.Init;
		btnBanner_ = btnObj.GetComponent<UIButton>();
		btnBanner_.enabled = false;
        stopTimer_ = false;
		isSetTexture_ = false;
		swipe_ = false;
	}

	public GameObject gameObject
	{
		get{ return gameObject_; }
	}

	public BannerInfo[] BannerInfoList
	{
		get
		{
			return infoList_;
		}
		set
		{
			updateInfoList( value );
		}
	}

	public GameObject bannerObject
	{
		get
		{
			return imgBanner_.gameObject;
		}
	}

	public BannerInfo nowBannerInfo
	{
		get
		{
            if (infoList_ == null)
            {
                return null;
            }
			// Each list assignment resets nowIndex_ to 0, and SetNowBannerIndex writes it
			// directly.
			return infoList_[ nowIndex_ ];
		}
	}
	
	public void SetNowBannerIndex ( int index )
	{
		nowIndex_=index;
	}
	
	public void beginTimer()
	{
		stopTimer_ = false;
	}

	public void stopTimer()
	{
		stopTimer_ = true;	
	}

	public void resetTimer()
	{
		timer_ = BANNER_CHANGE_INTERVAL;
	}

	public bool isWaitPhase()
	{
		return phase_ == ObjectBanner.ePhase.Wait;
	}

	public void update()
	{
		if( infoList_ == null )
			return;

		updateBannerTexture();

        // A single banner still gets its texture set above but never enters the phase machine, so
        // it neither flips nor advances.
        if (infoList_.Length <= 1 )
            return;

		switch( phase_ )
		{
		case ObjectBanner.ePhase.Init:
			btnBanner_.enabled = true;
			swipe_ = false;
			resetTimer ();
			updatePage();
			phase_ = ObjectBanner.ePhase.Wait;
			break;
		case ObjectBanner.ePhase.Wait:
				// While stopTimer_ is set the countdown is frozen and Wait holds. A right or left
				// call still jumps straight to BannerChangeInit.
				timerCount ();
				if ( timer_ > 0f )
				    return;
            reverse_ = false;
			swipe_ = false;
			phase_ = ObjectBanner.ePhase.BannerChangeInit;
			break;
		case ObjectBanner.ePhase.BannerChangeInit:
			btnBanner_.enabled = false;
			bannerAnimInit();
			phase_ = ObjectBanner.ePhase.BannerAnimWait;
			break;
		case ObjectBanner.ePhase.BannerAnimWait:
			// Forward flips play upward from 0 and switch banners once past 0.2. Reverse flips
			// play downward and switch once at or below 0.21.
			if( ! reverse_ && rotateAnime_.GetCurrentAnimatorStateInfo(0).normalizedTime >= 0.2f ||
				reverse_ && rotateAnime_.GetCurrentAnimatorStateInfo(0).normalizedTime <= 0.21f)
				phase_ = ObjectBanner.ePhase.NextBannerInit; 
			break;
		case ObjectBanner.ePhase.NextBannerInit:
			nextIndex();
			phase_ = ObjectBanner.ePhase.NextBannerAnimWait;
			break;
		case ObjectBanner.ePhase.NextBannerAnimWait:
			// Back in Init the timer restarts at three seconds and the dots are redrawn.
			if( ! reverse_ && rotateAnime_.GetCurrentAnimatorStateInfo(0).normalizedTime > 0.4f
				|| reverse_ && rotateAnime_.GetCurrentAnimatorStateInfo(0).normalizedTime <= 0.0f)
				phase_ = ObjectBanner.ePhase.Init;
			break;
		}
	}

	public void right()
	{
		// right steps back one banner and left steps forward. Both skip the countdown, and swipe_
		// doubles the animation speed in bannerAnimInit.
		reverse_ = true;
		phase_ = ObjectBanner.ePhase.BannerChangeInit;
		swipe_=true;

	}

	public void left()
	{
		reverse_ = false;
		phase_ = ObjectBanner.ePhase.BannerChangeInit;
		swipe_=true;
	}

	private void nextIndex()
	{
		int offset = 1;
		if( reverse_ )
			offset = infoList_.Length - 1;
		// Adding Length - 1 modulo Length steps back without going negative. With 4 banners, index
		// 0 reversed gives (0 + 3) % 4 = 3, and index 3 forward gives (3 + 1) % 4 = 0.
		nowIndex_ = ( nowIndex_ + offset ) % infoList_.Length;
		isSetTexture_ = false;
		bannerTextureLoad();
		if ( !reverse_ )
		{
			// The new banner and the dots get the opposite orientation to the one bannerAnimInit
			// gave the image, for the second half of the flip.
			imgBanner_.transform.localRotation = Quaternion.Euler( 0, 180, 0 );
			grid_.transform.localRotation = Quaternion.Euler( 0, 180, 0 );
		}
		else
		{
			imgBanner_.transform.localRotation = Quaternion.Euler( 0, 0, 0 );
			grid_.transform.localRotation = Quaternion.Euler( 0, 0, 0 );
		}
	}
	private void timerCount()
	{
		if( stopTimer_ )
			return;


		timer_ -= Time.deltaTime;
	}

	private void updateInfoList( BannerInfo[] list )
	{
		if( spriteList_ != null )
		{
			for( int i = 0; i < spriteList_.Length; ++ i )
			{
				// Taken out of the grid first, since Destroy waits for the frame end.
				spriteList_[ i ].transform.parent = null;
				GameObject.Destroy( spriteList_[ i ].gameObject );
			}
			spriteList_ = null;
		}
		infoList_ = list;
		nowIndex_ = 0;
		// A null or empty list disables the button, clears the image and returns without new dots.
		// Earlier dots have already been removed above.
		bool enable = list != null;
		if( enable )
			enable = list.Length > 0; 
		btnBanner_.enabled = enable;
		imgBanner_.mainTexture = null;
		if( ! enable )
			return;
        // The animator is turned off for a single banner, which update never flips.
        if (list.Length <= 1)
        {
            rotateAnime_.enabled = false;
        }
        else
        {
            rotateAnime_.enabled = true;
        }
		spriteList_ = new UISprite[infoList_.Length];
		pageDotBase_.SetActive( true );
		GameObject obj = null;
		for ( int i = 0; i < infoList_.Length; ++ i )
		{
			infoList_[ i ].LoadTexture();
			// One page dot is cloned per banner; the template is hidden again afterwards. Dots
			// from an earlier list are removed first.
			obj = NGUITools.AddChild( grid_.gameObject , pageDotBase_ );
			spriteList_[ i ] = obj.GetComponent<UISprite>();
		}
		pageDotBase_.SetActive( false );
		updatePage();
	}

	private void updatePage()
	{
		grid_.gameObject.SetActive( true );
		for( int i = 0; i < infoList_.Length; ++ i )
		{
			// The dot at the current index uses page_ten_01 and all others use page_ten_00.
			spriteList_[ i ].spriteName = i == nowIndex_ ? "page_ten_01" : "page_ten_00";
		}
		grid_.Reposition();
	}
	
	private void bannerTextureLoad()
	{
		imgBanner_.mainTexture = null;

		if( infoList_ == null )
			return;
		else
			infoList_[ nowIndex_ ].LoadTexture();
	}

	private void updateBannerTexture()
	{
		if( infoList_ == null )
			return;

		// After a texture is assigned this returns early each frame. It clears the flag only when
		// the image is still empty but the banner's texture has since arrived, so the next frame
		// assigns it.
		if( isSetTexture_ )
		{
			//生成待ちかどうか
			if( imgBanner_.mainTexture == null && 
				infoList_[nowIndex_].BannerTexture != null )
			{
				isSetTexture_ = false;
			}

			return;
		}

		if( nowIndex_ > infoList_.Length -1 )
			return;

		if( infoList_[ nowIndex_ ] == null )
			return;

		// The texture is assigned even while it is still null, and the flag set at the end then
		// waits for the load as handled above.
		imgBanner_.mainTexture = infoList_[ nowIndex_ ].BannerTexture;


		// The ended mark shows for an event banner whose event is missing or not open in the
		// lobby, and for a questionnaire that is missing or not open. Other types hide it.
		bool eventEnd = false;
		switch( infoList_[ nowIndex_ ].BannerType )
		{
		case BannerInfo.eBannerType.Event:
			EventInfo eventInfo = EventListMng.GetEventInfo ( infoList_ [ nowIndex_ ].MainID );
			//存在しない
			if( eventInfo == null )
			{
				eventEnd = true;
			}else if( ! eventInfo.IsOpen( STEP_TYPE_EVENT.LOBBY ) )
			{
				eventEnd = true;
			}
			break;
		case BannerInfo.eBannerType.Questionnaire: //アンケート
			QuestionnaireInfo info = QuestionnaireListMng.GetQuestionnaireInfo( infoList_ [ nowIndex_ ].MainID );
			//存在しない
			if( info == null || ! info.IsOpen() )
			{
				eventEnd = true;
			}else if( info.IsAllAnswered() )
			{
			}
			break;
		 }
		eventEnd_.SetActive( eventEnd );

		isSetTexture_ = true;		
	}

	private void bannerAnimInit()
	{

		// Forward starts at time 0 with speed 1, or 2 when swiped. Reverse plays backwards from 1
		// at speed -1, or from 0.5 at speed -2 when swiped.
		float speed = 1f;
		float normalizedTime = 0;
		if( reverse_ )
		{
			if( swipe_ )
			{
				speed = -2;
				normalizedTime = 0.5f;
			}else{
                speed = -1;
                normalizedTime = 1;
			}
		}else{
			normalizedTime = 0;
			if( swipe_ )
			{
				speed = 2;
			}else
				speed = 1;
		}

		if( ! reverse_ )
		{
			imgBanner_.transform.localRotation = Quaternion.Euler( 0, 0, 0 );
		}
		else
		{
			imgBanner_.transform.localRotation = Quaternion.Euler( 0, 180, 0 );
		}
		rotateAnime_.speed = speed;

        // Replays the current state on layer 0 from the chosen normalized time.
        rotateAnime_.Play(rotateAnime_.GetCurrentAnimatorStateInfo(0).shortNameHash, 0, normalizedTime);

		// The page dots stay hidden during the flip, and updatePage in Init shows them again.
		grid_.gameObject.SetActive( false );
	}

	private void nextBannerAnimInit()
	{

	}

	/// <summary>
	/// Drops each banner's texture reference, so a later LoadTexture call downloads it again.
	/// </summary>
	public void releaseBannerTexture()
	{
		if( infoList_ == null )
			return;
		
		for ( int i = 0; i < infoList_.Length; ++ i )
		{
			infoList_[ i ].ReleaseTexture();
		}
	}
	
	
}

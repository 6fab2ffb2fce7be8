/*
 * Wraps a three-slot gacha banner. The constructor finds the left, centre and right child objects
 * by name and wraps each one in a GachaBannerButton. It also registers a button message for each
 * slot that carries the caller's btnId and the slot index. Callers then show or hide the whole
 * banner or single slots, and push textures into each slot's UITexture. release clears the
 * textures before it drops every reference. The banner starts hidden, so nothing appears until
 * setActive(true) is called.
 */
using UnityEngine;

/// <summary>
/// ガチャバナー
/// </summary>
public class GachaBanner
{
	/// <summary>
	/// The values are used as indices into objectList_. The constructor adds the loop index to
	/// BANNER_LEFT_PARENT, so the three parents must stay consecutive and in this order.
	/// </summary>
	private enum eObject
	{
		BANNER_LEFT_PARENT,
		BANNER_CENTER_PARENT,
		BANNER_RIGHT_PARENT,
	}

	/// <summary>
	/// One banner slot. It keeps the slot root plus its button and texture children, which are
	/// looked up by name in objectNameList order.
	/// </summary>
	private class GachaBannerButton
	{
		private enum eObject
		{
			BANNER_BUTTON,
			BANNER_TEXTURE,
		}

		private GameObject gameObject_;											// ガチャバナー(バナー)
		private GameObject[] objectList_;										// objectList
		/// <summary>
		/// The order must follow eObject, because entries are read by casting the enum to an array
		/// index.
		/// </summary>
		private string[] objectNameList = new string[]{							// 配下のgameobjectの名前
			"gacha_banner_main",		// BANNER_BUTTON,						// ボタン
			"gacha_banner_set",			// BANNER_TEXTURE,						// texture
		};

		//------------------------------------------------------------------------------------------
		// コンストラクタ
		public GachaBannerButton( GameObject go )
		{
			gameObject_ = go;

			// 配下のオブジェクト取得
			objectList_ = Common.GetChildObjectList( gameObject_, objectNameList );

			// オブジェクトをドラッグ出来るようにする
			if( objectList_[(int)eObject.BANNER_BUTTON].GetComponent<UIDragScrollView>() == null )
			{
				// The component is added only when it is missing, so the button never gets a
				// second copy. NGUI then passes drags on the button on to the enclosing scroll
				// view.
				objectList_[(int)eObject.BANNER_BUTTON].AddComponent<UIDragScrollView>();
			}
		}

		// 拡散用のobject
		public GameObject ButtonObject { get { return objectList_[(int)eObject.BANNER_BUTTON]; } }
		
		// 拡散用のtexture
		public UITexture BannerTexture { get { return objectList_[(int)eObject.BANNER_TEXTURE].GetComponent<UITexture>(); } }
	
		//-------------------------------------------------------------
		/**
		 * 有効にするかどうか
		*/
		public void setActive( bool value )
		{
			gameObject_.SetActive( value );
		}
	
		//------------------------------------------------------------------------------------------
		/**
		 * バナー解放
		*/
		public void release()
		{
			// Only the references are dropped. The GameObjects themselves are not destroyed here.
			gameObject_ = null;
			
			if( objectList_ != null )
			{
				for( int i = 0; i < objectList_.Length; ++i )
				{
					objectList_[i] = null;
				}
			
				objectList_ = null;
			}
		}
	}

	/// <summary>
	/// Number of slots. It must equal the length of objectNameList and the number of eObject
	/// parents.
	/// </summary>
	private const int BUTTON_MAX = 3;

	private GameObject gameObject_;											// ガチャバナー(バナー)
	private GameObject[] objectList_;										// objectList

	private GachaBannerButton[] btnList_;									// バナー

	private string[] objectNameList = new string[]{							// 配下のgameobjectの名前
		"gacha_banner_sub_set_1",	// BANNER_LEFT_PARENT,					// ガチャバナー(左)
		"gacha_banner_sub_set_2",	// BANNER_CENTER_PARENT,				// ガチャバナー(中央)
		"gacha_banner_sub_set_3",	// BANNER_RIGHT_PARENT,					// ガチャバナー(右)
	};

	//------------------------------------------------------------------------------------------
	// コンストラクタ
	public GachaBanner( GameObject go, int btnId )
	{
		gameObject_ = go;

		// 配下のオブジェクト取得
		objectList_ = Common.GetChildObjectList( gameObject_, objectNameList );

		// 左・中央・右の順
		btnList_ = new GachaBannerButton[BUTTON_MAX];
		// btnId and the slot index i are both given to ButtonMessage.Attach, so presses from the
		// three slots differ only in the index.
		for( int i = 0; i < BUTTON_MAX; ++i )
		{
			// Slot i takes parent BANNER_LEFT_PARENT + i, so i = 0, 1, 2 maps to left, centre,
			// right.
			btnList_[i] = new GachaBannerButton( objectList_[(int)eObject.BANNER_LEFT_PARENT + i] );

			// NGUIButtonMessage
			ButtonMessage.Attach( btnList_[i].ButtonObject, btnId, i );
		}

		// 初期は表示しない
		gameObject_.SetActive( false );
	}

	//-------------------------------------------------------------
	/**
	 * 有効にするかどうか
	*/
	public void setActive( bool value )
	{
		gameObject_.SetActive( value );
	}

	//-------------------------------------------------------------
	/**
	 * 有効にするかどうか
	*/
	public void setActiveChild( bool[] value )
	{
		for( int i = 0; i < btnList_.Length; ++i )
		{
			// The loop stops at the shorter of the two arrays. For example, a two-element array
			// updates left and centre and leaves the right slot unchanged.
			if( i >= value.Length ) { break; }
			btnList_[i].setActive( value[i] );
		}
	}

	//-------------------------------------------------------------
	/**
	 * Textureを割り当てる
	*/
	public void setTexture( Texture[] tex )
	{
		for( int i = 0; i < BUTTON_MAX; ++i )
		{
			// Slots whose texture child has no UITexture are skipped, because BannerTexture then
			// returns null.
			if( null == btnList_[i].BannerTexture ) { continue; }
			// A slot already showing the same texture object is left alone, so mainTexture is only
			// reassigned when it changes.
			if( btnList_[i].BannerTexture.mainTexture == tex[i] ) { continue; }	
			if( i >= tex.Length ) { break; }

			btnList_[i].BannerTexture.mainTexture = tex[i];
		}
	}

	//-------------------------------------------------------------
	/**
	 * Textureを取得
	*/
	public Texture getTexture( int bannerId )
	{
		// bannerId is the slot index, in the same left-centre-right order used by the constructor.
		return btnList_[bannerId].BannerTexture.mainTexture;
	}

	//-------------------------------------------------------------
	/**
	 * Textureを空にする
	*/
	public void clearTexture()
	{
		if( btnList_ == null ) { return; }
		
		for( int i = 0; i < btnList_.Length; ++i )
		{
			btnList_[i].BannerTexture.mainTexture = null;
		}
	}

	//------------------------------------------------------------------------------------------
	/**
	 * バナー解放
	*/
	public void release()
	{
		// Textures must be cleared first, because clearTexture returns at once when btnList_ is
		// null.
		clearTexture();
		
		if( btnList_ != null )
		{
			for( int i = 0; i < btnList_.Length; ++i )
			{
				btnList_[i].release();
			}
			
			btnList_ = null;
		}
		
		if( objectList_ != null )
		{
			for( int i = 0; i < objectList_.Length; ++i )
			{
				objectList_[i] = null;
			}
			
			objectList_ = null;
		}
		
		gameObject_ = null;
	}
}

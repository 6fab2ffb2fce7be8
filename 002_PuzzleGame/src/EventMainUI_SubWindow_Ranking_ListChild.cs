/*
 * Drives one row of the ranking list. SetData stores a RankingData entry and then fills the row's
 * labels, gift texture, crown and banner sprites, friend-room button and pickel frame. The
 * Facebook icon loads in its own coroutine. Pressing the friend-room button hands the row's data
 * back to the ranking window found through its static instance.
 */
using System.Collections;
using UnityEngine;

/// <summary>
/// ランキング順位表示子
/// </summary>
public class EventMainUI_SubWindow_Ranking_ListChild : MonoBehaviour
{
	/* ----- 定数 ----- */

	/// <summary>
	/// UILabel関連
	/// </summary>
	public enum eLabelKind
	{
		/// <summary>
		/// Values index m_scrLabelList, so the prefab's label array must follow this order.
		/// </summary>
		Rank,
		Name,
		RankLabel,
		UserRank,
		Message,
		Point,
		GoFriendRoom,
		EnumMax // 最大数
	}

	/// <summary>
	/// UITexture関連
	/// </summary>
	public enum eTextureKind
	{
		FaceBookIcon,
		Gift,
		EnumMax // 最大数
	}

	/// <summary>
	/// UISprite関連
	/// </summary>
	public enum eSpriteKind
	{
		Crown,
		Banner,
		PointSideIcon,
		EnumMax	// 最大数
	}

	/// <summary>
	/// バナーの色
	/// </summary>
	private static readonly Color32 [] sc_cBannerColor =
	{
		new Color32(240, 51,  80,  255),
		new Color32(145, 207, 240, 255),
		new Color32(105, 127, 240, 255),
		new Color32(255, 230, 225, 255)
	};

	/* ----- private変数 ----- */

	EventMainUI_SubWindow_Ranking_Base.RankingData m_scrRankingData;

	/* ----- public変数 ----- */

	public UILabel [] m_scrLabelList = new UILabel[(int)eLabelKind.EnumMax];
	public UITexture [] m_scrTextureList = new UITexture[(int)eTextureKind.EnumMax];
	public UISprite [] m_scrSpriteList = new UISprite[(int)eSpriteKind.EnumMax];
	
	public UIButton m_scrGoFriendButton;
	public GameObject m_goPickelFrameRoot;

	/* ----- private関数 ----- */

	private void Awake()
	{
		// ラベルの代入
		m_scrLabelList[(int)eLabelKind.RankLabel].text = Message.Instance.getMessage("decoration", 90);
		// Fixed texts are set once when the row is created; SetLabel fills the per-user texts.
		m_scrLabelList[(int)eLabelKind.GoFriendRoom].text = Message.Instance.getMessage("eventui", (int)message.e_eventui.BUTTON_GOFRIENDROOM);

		// フレンドルームボタンに処理を登録
		if(null != m_scrGoFriendButton)
		{
			EventDelegate.Add(m_scrGoFriendButton.onClick, ClickedGoFriendButton);
		}
	}

	/// <summary>
	/// UIの設定
	/// </summary>
	private void SetUI(EventMainUI_SubWindow_Ranking_Base.eBannerType eBanner, EventInfo.eRankingType eRankType, bool bEnableGoFriendRoom, eEventKind eEvent, Texture textureIcon)
	{
		// ラベルの設定
		SetLabel();

		// テクスチャの設定
		SetTexture(textureIcon);
		
		// スプライトの設定
		SetSprite(eBanner, eRankType, eEvent, textureIcon);

		// ボタンの設定
		SetButton(bEnableGoFriendRoom);

		// ピッケルの設定
		SetPickel();
	}

	/// <summary>
	/// ラベルの設定
	/// </summary>
	private void SetLabel()
	{
		// Every label setter reads m_scrRankingData, so SetData must have stored it first.
		m_scrLabelList[(int)eLabelKind.Rank].text = UserInfo_Event.GetRankText(m_scrRankingData.iRank);
		m_scrLabelList[(int)eLabelKind.Name].text = m_scrRankingData.strUserName;
		m_scrLabelList[(int)eLabelKind.UserRank].text = m_scrRankingData.iUserRank.ToString();
		m_scrLabelList[(int)eLabelKind.Message].text = m_scrRankingData.strMessage;
		m_scrLabelList[(int)eLabelKind.Point].text = UserInfo_Event.GetPointText(m_scrRankingData.iPoint);
	}

	/// <summary>
	/// テクスチャの設定
	/// </summary>
	private void SetTexture(Texture textureIcon)
	{
		// フェイスブックアイコンをロード
		StartCoroutine(LoadFaceBookIcon());

		// ギフトアイコン設定
		if(textureIcon != null)
		{
			// The gift texture is only switched on when an icon is given; otherwise it keeps the
			// prefab's state.
			m_scrTextureList[(int)eTextureKind.Gift].gameObject.SetActive(true);
			m_scrTextureList[(int)eTextureKind.Gift].mainTexture = textureIcon;
		}
	}
	
	/// <summary>
	/// スプライトの設定
	/// </summary>
	private void SetSprite(EventMainUI_SubWindow_Ranking_Base.eBannerType eBanner, EventInfo.eRankingType eRankType, eEventKind eEvent, Texture textureIcon)
	{
		// クラウンのスプライトを変更
		m_scrSpriteList[(int)eSpriteKind.Crown].spriteName = m_scrRankingData.GetCrownSpriteName();

		// バナーの色を変更する
		m_scrSpriteList[(int)eSpriteKind.Banner].color = sc_cBannerColor[(int)eBanner];

		// 得点関係のスプライト設定
		if(textureIcon != null)
		{
			// With a gift icon, the point-side sprite is hidden and not given a sprite name.
			m_scrSpriteList[(int)eSpriteKind.PointSideIcon].enabled = false;
		}
		else
		{
			m_scrSpriteList[(int)eSpriteKind.PointSideIcon].spriteName = EventInfo.GetRankingIconSpriteName(eRankType, eEvent);
		}
	}

	/// <summary>
	/// ボタンの設定
	/// </summary>
	private void SetButton(bool bEnableGoFriendRoom)
	{
		// フレンドルームへ行けるボタン
		if(null != m_scrGoFriendButton)
		{
			// The button's visibility follows the window's setting, but it is disabled on the
			// player's own row.
			m_scrGoFriendButton.gameObject.SetActive(bEnableGoFriendRoom);
			m_scrGoFriendButton.isEnabled = (m_scrRankingData.iUserId != UserInfo.Id);
		}
	}

	/// <summary>
	/// フレンドルームへ行けるボタンを押したならば
	/// </summary>
	private void ClickedGoFriendButton()
	{
		EventMainUI_SubWindow_Ranking_Base scrRanking = EventMainUI_SubWindow_Ranking_Base.GetInst();
		if(null != scrRanking)
		{
			// Nothing happens if the ranking window is no longer registered.
			scrRanking.ClickedGoFriendRoomButton(m_scrRankingData);
		}
	}

	private void SetPickel()
	{
		// Each call adds a new pickel frame under the root, so calling SetData again stacks
		// another frame.
		GameObject goChild = NGUITools.AddChild(m_goPickelFrameRoot, Resources.Load("Prefabs/friend/friend_pickel_root") as GameObject);
		PickelFrame scrPickelFrame = goChild.GetComponent<PickelFrame>();
		
		scrPickelFrame.SetPickelData(m_scrRankingData.clsPickelList, m_scrRankingData.strUserName, null);
	}

	/// <summary>
	/// フェイスブックアイコンをロード
	/// </summary>
	/// <returns>コルーチン</returns>
	private IEnumerator LoadFaceBookIcon()
	{
		// Rows without a Facebook ID keep the prefab's default icon.
		if (string.IsNullOrEmpty(m_scrRankingData.strFBId))
		{
			yield break;
		}

		string strIconUrl = GameCommon.GetFacebookIconUrl(m_scrRankingData.strFBId);

		WWW wwwIcon = new WWW(strIconUrl);
		yield return wwwIcon;

		// On a download error the texture is left unchanged; the request is disposed in both
		// cases.
		if (string.IsNullOrEmpty(wwwIcon.error))
		{
			m_scrTextureList[(int)eTextureKind.FaceBookIcon].mainTexture = wwwIcon.texture;
		}

		wwwIcon.Dispose();
	}

	/* ----- パブリック関数 ----- */

	/// <summary>
	/// ランキング表示用データを代入
	/// </summary>
	/// <param name="scrData">ランキング表示用データ</param>
	/// <param name="eBanner">表彰台の種類</param>
	/// <param name="eRankType">ランキング種類</param>
	/// <param name="bEnableGoFriendRoom">フレンドルームへ行けるならtrue</param>
	/// <param name="eEvent">イベント種別</param>
	/// <param name="textureIcon">特別枠表示アイコン</param>
	public void SetData(EventMainUI_SubWindow_Ranking_Base.RankingData scrData, EventMainUI_SubWindow_Ranking_Base.eBannerType eBanner, EventInfo.eRankingType eRankType, bool bEnableGoFriendRoom, eEventKind eEvent, Texture textureIcon)
	{
		// The data is stored before SetUI because every setter and the button handler read it.
		m_scrRankingData = scrData;

		SetUI(eBanner, eRankType, bEnableGoFriendRoom, eEvent, textureIcon);
	}
}

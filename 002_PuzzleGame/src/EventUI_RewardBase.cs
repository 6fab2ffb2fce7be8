/*
 * Base component for one reward entry. On Awake it hides its root and item visuals, then runs the
 * subclass Init hook. SetItem stores an item and clears the done flag. The next Update then runs
 * SetOtherData (a subclass hook) and SetItemData, and shows the root. The item's kind decides
 * whether a sprite or a texture is shown and how its label is worded. The m_bInited flag makes
 * each assigned item build its display only once.
 */
using System.Collections.Generic;
using UnityEngine;

public class EventUI_RewardBase : MonoBehaviour
{
	protected EventReward.EventRewardItem	m_scrRewardItem;	// パーツ元のデータ
	protected UserPickel					m_scrPickel;		// その他のデータ（下層にも持っていかないとダメそうなやつ）
	
	protected bool			m_bInited			= false;		// 初期化済のフラグ

	public GameObject		m_goRoot;							// 親のGameObject
	public UILabel			m_scrLabel_Item;					// アイテム説明文
	public UITexture		m_scrTexture_Item;					// アイテム画像用
	public UISprite			m_scrSprite_Item;					// アイテム画像用

	protected Dictionary<string, GameObject>		m_dicAtlasList	= new Dictionary<string, GameObject>();
	
	protected static readonly int sc_iBufferSize	= 5;		// アトラス参照用の数

	protected void Awake()
	{
		// Hiding happens before Init, so subclass setup starts from the hidden state; m_goRoot is
		// used without a null check and must be assigned.
		SetInitDeactive();
		Init();
	}

	protected virtual void Init()
	{
	}

	private void SetInitDeactive()
	{
		m_goRoot.SetActive(false);

		if(m_scrSprite_Item)
		{
			m_scrSprite_Item	.gameObject.SetActive(false);
		}
		
		if(m_scrTexture_Item)
		{
			m_scrTexture_Item	.gameObject.SetActive(false);
		}

		if(m_scrLabel_Item)
		{
			m_scrLabel_Item		.text = string.Empty;
		}
	}
	
	protected void Update() 
	{
		// Polls every frame until an item is assigned; after SetData sets m_bInited, nothing more
		// happens until SetItem clears it.
		if(false == m_bInited && null != m_scrRewardItem)
		{
			SetData();
		}
	}

	protected void SetData()
	{
		// Subclass data is set first, and the root becomes visible only after both steps, so a
		// half-filled entry is never shown.
		SetOtherData();
		SetItemData();

		m_goRoot.SetActive(true);

		m_bInited = true;
	}

	protected virtual void SetOtherData()
	{

	}

	//================================================
	// アイテム表示の設定
	//================================================
	private void SetItemData()
	{
		// Gold uses a format message with the count; stone, drop, pickel and furniture append "×"
		// plus the count and 個, and tickets use 枚. Pickels and furniture show the texture, and the
		// other kinds show the sprite.
		switch(m_scrRewardItem.eKind)
		{
		case GameCommon.eGoodType.eGold:
			m_scrSprite_Item.gameObject.SetActive(true);

			m_scrSprite_Item.spriteName		= "item_gold";
			m_scrLabel_Item.text			= string.Format(Message.Instance.getMessage("decoration", 10), m_scrRewardItem.iNum);
			break;

		case GameCommon.eGoodType.eStone:
			m_scrSprite_Item.gameObject.SetActive(true);

			m_scrSprite_Item.spriteName		= "item_stone";
			m_scrLabel_Item.text			= Message.Instance.getMessage("decoration", 11) + " ×" + m_scrRewardItem.iNum + "個";
			break;
			
		case GameCommon.eGoodType.eDROP:
			m_scrSprite_Item.gameObject.SetActive(true);

			m_scrSprite_Item.spriteName		= "item_shizuku";
			m_scrLabel_Item.text			= Message.Instance.getMessage("decoration", 12) + " ×" + m_scrRewardItem.iNum + "個";
			break;


		case GameCommon.eGoodType.ePickel:
		case GameCommon.eGoodType.ePickelMaterial:
			m_scrTexture_Item.gameObject.SetActive(true);

			GetPickelMatTextureName(m_scrTexture_Item, m_scrRewardItem.iItemID);
				
			m_scrLabel_Item.text			= UserPickel.GetPickelName(m_scrRewardItem.iItemID) + " ×" + m_scrRewardItem.iNum + "個";

			// Only the pickel kinds replace m_scrPickel; other kinds, and SetItem, leave whatever
			// it held before.
			m_scrPickel						= new UserPickel(0, m_scrRewardItem.iItemID, m_scrRewardItem.iLevel, false);

			break;

		case GameCommon.eGoodType.eFurniture:
			m_scrTexture_Item.gameObject.SetActive(true);

			DecorationDataList.Instance.SetIconTexture(m_scrRewardItem.iItemID, m_scrTexture_Item);
			m_scrLabel_Item.text			= DecorationDataList.Instance.GetFurnitureName(m_scrRewardItem.iItemID) + " ×" + m_scrRewardItem.iNum + "個";
			break;

		case GameCommon.eGoodType.eTicket:
			TicketInfo	scrTicket			= TicketListMng.GetTicketInfo(m_scrRewardItem.iItemID);
			// When the ticket ID is unknown, nothing is set, so the entry shows its root with a
			// blank label and no icon.
			if(null != scrTicket)
			{
				m_scrLabel_Item.text		= scrTicket.strName + " ×" + m_scrRewardItem.iNum + "枚";
				m_scrSprite_Item.gameObject.SetActive(true);
				m_scrSprite_Item.spriteName	= "item_coupon";
			}
			break;

		default:
			// Unknown kinds clear the sprite name and label; the sprite stays hidden from
			// SetInitDeactive.
			m_scrSprite_Item.spriteName		= string.Empty;
			m_scrLabel_Item.text			= string.Empty;
			break;
		}
	}

	//================================================
	// セッター
	//================================================
	public void SetItem(EventReward.EventRewardItem scrItem)
	{
		// Resets the visuals first so the old item never shows while the new one waits for Update;
		// passing null keeps the entry hidden, because Update needs a non-null item.
		SetInitDeactive();

		m_scrRewardItem	= scrItem;

		m_bInited		= false;

	}

	public bool IsInited()
	{
		return m_bInited;
	}


	public void GetPickelMatTextureName(UITexture tex, int pickelId)
	{
		// A null texture is ignored and no image change is requested.
		if( tex == null ) return;
		GameCommon.ChangePickelImage(tex, pickelId, AssetManager.ePicType.Small);
	}
}

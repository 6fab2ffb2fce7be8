/*
 * Models one reward tier of an event: an id, a border value, a received flag, and its reward
 * items. AddItem appends items, scrItemList exposes them read-only, and GetBundleNameList passes
 * each item's bundle name to AssetManager.AddAssetNameToList to build the returned array.
 */
using System.Collections;
using System.Collections.Generic;

public class EventReward
{
	public class EventRewardItem
	{
		private GameCommon.eGoodType kind_;
		public GameCommon.eGoodType eKind
		{
			get { return this.kind_; }
			set { this.kind_ = value; }
		}
		private int itemId_;
		public int iItemID
		{
			get { return this.itemId_; }
			set { this.itemId_ = value; }
		}
		private int num_;
		public int iNum
		{
			get { return this.num_; }
			set { this.num_ = value; }
		}
		private int level_;
		public int iLevel
		{
			get { return this.level_; }
			set { this.level_ = value; }
		}
		/// <summary>
		/// Set only by the constructor, so an item carries its own border apart from the tier's
		/// iBorder.
		/// </summary>
		public int RankingBorder { get; private set; }


		public EventRewardItem(GameCommon.eGoodType eKind, int iItemId, int iNum, int iLevel = 0 , int border = 0 )
		{
			this.kind_ = eKind;
			this.itemId_ = iItemId;
			this.num_ = iNum;
			this.iLevel = iLevel;
			this.RankingBorder = border;
		}

		/// <summary>
		/// 各アイテムのバンドル名を返します
		/// </summary>
		public string GetBundleName()
		{
			return null;
		}
	}
	public System.Collections.Generic.IList<EventRewardItem> scrItemList
	{
		get
		{
			// AsReadOnly wraps the live list, so callers can't add or remove items but do see
			// later AddItem calls; the items stay changeable through their setters.
			return itemList_.AsReadOnly();
		}
	}

	private int id_;
	public int iID
	{
		get{return this.id_;}
		set{this.id_ = value;}
	}
	private int border_;
	/// <summary>
	/// EventRewardList sorts its tiers by this value in ascending order.
	/// </summary>
	public int iBorder
	{
		get{return this.border_;}
		set{this.border_=value;}
	}
	private bool isGet_;
	public bool bGet
	{
		get{return this.isGet_;}
		set{this.isGet_=value;}
	}
	private List<EventRewardItem> itemList_ = new List<EventRewardItem>();

	
	/// <summary>
	/// Constructor
	/// </summary>
	public EventReward(int iId, int iBorder)
	{
		this.id_ = iId;
		this.border_ = iBorder;
	}

	/// <summary>
	/// 報酬アイテム一つを追加します
	/// </summary>
	public void AddItem(GameCommon.eGoodType eKind, int iItemId, int iNum, int iLevel, int border )
	{
		EventRewardItem item = new EventRewardItem(eKind, iItemId, iNum, iLevel, border);
		this.itemList_.Add(item);
	}
	
	/// <summary>
	/// 報酬アイテムのバンドル名リストを返します
	/// </summary>
	public string[] GetBundleNameList()
	{
		List<string> bundleNameList = new List<string>();
		
		string bundleName = string.Empty;
		for (int i = 0; i < this.itemList_.Count; i++)
		{
			bundleName = this.itemList_[i].GetBundleName();
			AssetManager.AddAssetNameToList(bundleName, bundleNameList);				
		}
		return bundleNameList.ToArray();
	}

	public EventRewardItem GetEnableFirstItem()
	{
		// Returns the first non-null item, or null when the list is empty.
		for (int i = 0; i < itemList_.Count; i++)
		{
			if (itemList_[i] != null)
			{
				return itemList_[i];
			}
		}
		return null;
	}
	//イベントアイテムの数を返す。
	public int GetItemCount()
	{
		// Counts only non-null entries.
		int cnt = 0;
		for (int i = 0; i < itemList_.Count; i++)
		{
			if (itemList_[i] != null)
			{
				++cnt;
			}
		}
		return cnt;
	}
}

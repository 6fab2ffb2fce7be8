/*
 * Holds the data for one row of a scroll list: a list index, an item ID, and references to the
 * row's sprites, child objects, collider and drag-scroll component. The static Attach overloads
 * only look up a component that is already on the GameObject and fill in its values, so nothing is
 * set when the component is absent. ItemEnable switches the collider, drag-scroll and child
 * objects together. The position and size getters let a scroll controller test where the row sits
 * against the clipped view.
 */
using UnityEngine;

//=============================================================================
//! @file InformationItemData.cs
//! @brief ScrollViewで管理されるItemが持つデータのスクリプト
//=============================================================================
public class InformationItemData : MonoBehaviour
{
	/// <summary>
	/// Stays -1 until an Attach call assigns a position in the list.
	/// </summary>
	int listIndex_ = -1;		// リストの番号
	int itemId_ = 0;			// アイテムのID

	public delegate void onEvent( InformationItemData iid, int index );

	[SerializeField]
	public UISprite[] sprites = new UISprite[ 0 ];
	[SerializeField]
	public GameObject[] objects = new GameObject[ 0 ];

	// 触れれないように
	[SerializeField]
	public BoxCollider boxCollider = null;
	// 上にScrollViewが乗っているときスクロールさせる
	[SerializeField]
	public UIDragScrollView dragScrollView = null;

#region プロパティ
	//! リストの番号 getter/setter
	public int listIndex {
		get { return listIndex_; }
		set { listIndex_ = value; }
	}
	//! 家具ID
	public int itemId
	{
		get { return itemId_; }
		set { itemId_ = value; }
	}
#endregion

#region 公開メソッド
	//! InformationItemDataコンポーネントを付与
	/*!
		リストの番号やアイテムIDなどの保持するデータに値から呼び出す用
		@param[out] listIndex_	リストの番号
		@param[out] itemId_		アイテムのID
		@return	InformationItemDataコンポーネント
	 */
	public static InformationItemData Attach( GameObject obj, int index, int itemId )
	{
		// This only fetches the component and never adds one; if the object lacks it, no values
		// are set and the lookup result is returned as is.
		InformationItemData iid = obj.GetComponent< InformationItemData >();
		if( iid ) {
			iid.listIndex = index;
			iid.itemId = itemId;
		}
		return iid;
	}
	//! InformationItemDataコンポーネントを付与
	/*!
		リストの番号のみ入れる
		@param[out] listIndex_	リストの番号
	 */
	static public void Attach( GameObject obj, int index )
	{
		InformationItemData iid = obj.GetComponent< InformationItemData >();
		if( iid ) {
			iid.listIndex = index;
		}
	}
	//! アイテム使用可能状況変更
	/*!
		有効と無効にします
		@param[in] enable 有効がtrue、無効化はfalse
	*/
	public void ItemEnable( bool enable )
	{
		if( boxCollider ) { boxCollider.enabled = enable; }
		if( dragScrollView ) { dragScrollView.enabled = enable; }
		if( objects != null ) {
			for( int i = 0; i < objects.Length; ++i ) {
				// Null slots in the array are skipped, and every remaining object is shown or
				// hidden to match enable.
				if( objects[ i ] ) { objects[ i ].SetActive( enable ); }
			}
		}
	}

	//! ローカル座標取得
	/*!
		@return ローカル座標
	*/
	public Vector3 GetLocalPosition()
	{
		return this.gameObject.transform.localPosition;
	}

	//! ワールド座標取得
	/*!
		@return ワールド座標
	*/
	public Vector3 GetWorldPosition()
	{
		return gameObject.transform.position;
	}

	//! ワールド座標取得
	/*!
		指定位置からのワールド座標を取得
		@param[in] position 指定座標
		@return ワールド座標
	*/
	public Vector3 GetWorldPosition( Vector3 position )
	{
		// The conversion goes through the parent transform, which matches the space of
		// localPosition, so a value from GetLocalPosition that has been shifted locally maps
		// correctly to world space.
		return gameObject.transform.parent.TransformPoint( position );
	}

	//! UIのサイズ取得
	/*!
		@return UIWidgetのサイズ
	*/
	public Vector2 GetUIWidgetSize()
	{
		// Needs a UIWidget on the same object; localSize is the widget's size in its own local
		// units.
		return GetComponent< UIWidget >().localSize;
	}
#endregion
}

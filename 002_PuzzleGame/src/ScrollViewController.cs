/*
 * Recycles the rows of a scrolling list. Each Update measures how far the view's local position
 * moved since the last frame and walks the child rows in the direction of travel. Rows that have
 * passed one item height beyond the visible area are queued as top or bottom events, which fire
 * only after every row has been checked. Rows beyond a wider margin of two item heights are
 * disabled, and they are re-enabled when they come back. Each row's listIndex plus or minus range
 * gives the data index that a callback receives.
 */
using UnityEngine;
using System.Collections.Generic;

//=============================================================================
//! @file ScrollViewController.cs
//! @brief UIScrollViewを制御するコントローラー
//=============================================================================
public class ScrollViewController
{
	//! コールバック
	public delegate void onEvent( InformationItemData iid, int index );

		//! UIScrollView
	UIScrollView view = null;
	//! アイテムの数
	int				totalCount = 0;
	//! アイテムを挿入、破棄する余裕区分
	int				range = 0;
	//! 直前の位置
	Vector3 prevPos = Vector3.zero;
	//! イベントデータ
	List< EventData >	eventData_ = new List< EventData >();
	//! UIScrollViewのアイテム高さ
	static readonly public float SCROLLVIEW_ITEM_HEIGHT = 87.0f;
	//! 上端のアイテムが到達したら呼ばれるイベント
	public onEvent onTop = null;
	//! 下端のアイテムが到達したら呼ばれるイベント
	public onEvent onBottom = null;

	public ScrollViewController(){}
	/// <summary>
	/// view is read here straight away, so the first Update measures no movement.
	/// </summary>
	public ScrollViewController( UIScrollView view, onEvent onTop, onEvent onBottom, int count, int range )
	{
		this.view = view;
		this.onTop = onTop;
		this.onBottom = onBottom;
		totalCount = count;
		this.range = range;
		prevPos = view.transform.localPosition;
	}

	//! アイテム数の設定
	/*!
		アイテム数を更新します
		@param[in] count アイテム数
	 */
	public void SetCount( int count )
	{
		// This bounds the indices passed to onTop; indices for onBottom are bounded by zero
		// instead.
		totalCount = count;
	}
	//! 更新
	/*!
		毎フレームの更新
		スクロールビューの位置により各アイテムの
		挿入、破棄のイベントを呼び出します
	*/
	public void Update()
	{
		if( view ) {
			Vector3 dir = view.transform.localPosition - prevPos;
			// Upward movement visits the children first to last, and any other movement last to
			// first. Zero movement takes the downward branch, where no event can be queued because
			// dir.y is not negative.
			if( 0.0f < dir.y ) {	//上移動の場合
				for( int i = 0; i < view.transform.childCount; ++i ) {
					ItemRangeEvent( i, dir );
					ItemObservation( i );
				}
			} else {				//下移動の場合
				for( int i = view.transform.childCount - 1; -1 < i; --i ) {
					ItemRangeEvent( i, dir );
					ItemObservation( i );
				}
			}
			// Stored after the walk so that the next frame measures only its own movement.
			prevPos = view.transform.localPosition;

			EventUpdate();
		}
	}
	//! スクロール範囲内外を比較
	/*!
		スクロールビュー内にいるかどうかを見る
		範囲外にいるアイテムが制限を超えていれば
		上端、下端用のイベントデータを登録し
		次のフレームで呼び出す
		@param[in] index リスト番号
	*/
	private void ItemRangeEvent( int index, Vector3 dir )
	{
		InformationItemData iid = view.transform.GetChild( index ).GetComponent< InformationItemData >();
		Vector2 area = view.panel.GetViewSize();

		//表示領域 + 1列のアイテム高さ
		Vector3 topCenter = view.transform.TransformPoint( new Vector3( 0.0f, view.panel.clipOffset.y + (area.y / 2.0f) + SCROLLVIEW_ITEM_HEIGHT ) );
		//表示領域 - 1列のアイテム高さ
		Vector3 bottomCenter = view.transform.TransformPoint( new Vector3( 0.0f, view.panel.clipOffset.y - (area.y / 2.0f) - SCROLLVIEW_ITEM_HEIGHT ) );

		// The row's bottom edge is tested against the top margin. For example, with a view height
		// of 500 and clipOffset.y of 0, the margin is 250 + 87 = 337; a row 87 high at local y 400
		// has its bottom at 356.5, which passes the margin and queues an event.
		Vector3 pos = iid.GetLocalPosition();
		pos.y -= iid.GetUIWidgetSize().y / 2.0f;
		pos = iid.GetWorldPosition( pos );

		//範囲を超えた場合
		if( pos.y > topCenter.y ) {
			if( 0.0f < dir.y ) {	//上移動の場合
				// The row leaving the top is given the index range entries after its own; for
				// example, listIndex 3 with range 10 gives 13, which is queued only if it is below
				// totalCount.
				int idx = iid.listIndex + range;
				if( onTop != null && idx < totalCount ) {
					eventData_.Add( new EventData( 0, iid, idx ) );
				}
			}
		}

		pos = iid.GetLocalPosition();
		// The top edge is tested against the bottom margin, so the row must lie entirely below it.
		pos.y += iid.GetUIWidgetSize().y / 2.0f;
		pos = iid.GetWorldPosition( pos );
		//範囲を超えた場合
		if( pos.y < bottomCenter.y ) {
			if( 0.0f > dir.y ) {	//下移動の場合
				// This mirrors the top case: listIndex 13 with range 10 gives 3, which is queued
				// only if it is not negative.
				int idx = iid.listIndex - range;
				if( onBottom != null && idx > -1 ) {
					eventData_.Add( new EventData( 1, iid, idx ) );
				}
			}
		}
	}
	//! イベントデータから各イベントの呼び出し
	/*!
		登録されているイベントデータから
		それぞれのイベントを呼び出す
	*/
	private void EventUpdate()
	{
		for( int i = 0; i < eventData_.Count; ++i ) {
			switch( eventData_[ i ].type ) {
			// Type 0 goes to onTop and type 1 to onBottom; each callback was checked for null when
			// its event was queued.
			case 0:	onTop.Invoke( eventData_[ i ].iid, eventData_[ i ].index );		break;
			case 1:	onBottom.Invoke( eventData_[ i ].iid, eventData_[ i ].index );	break;
			}
		}

		// Cleared after firing so that each queued event runs once.
		eventData_.Clear();
	}

	//! 各アイテムの使用状況確認
	/*!
		アイテムがスクロールビュー内にいるかどうかを見る
		@param[in] index リスト番号
	*/
	private void ItemObservation( int index )
	{
		if( view ) {
			InformationItemData iid = view.transform.GetChild( index ).GetComponent< InformationItemData >();
			Vector2 area = view.panel.GetViewSize();

			//表示領域 + 2列のアイテム高さ
			Vector3 topCenter = view.transform.TransformPoint( new Vector3( 0.0f, view.panel.clipOffset.y+ (area.y / 2.0f) + (SCROLLVIEW_ITEM_HEIGHT * 2.0f) ) );
			//表示領域 - 2列のアイテム高さ
			Vector3 bottomCenter = view.transform.TransformPoint( new Vector3( 0.0f, view.panel.clipOffset.y - (area.y / 2.0f) - (SCROLLVIEW_ITEM_HEIGHT * 2.0f) ) );

			Vector3 pos = Vector3.zero;
			// Uses the row's pivot position rather than an edge, with a margin of two item
			// heights, wider than the one-row margin used for events.
			pos = iid.GetWorldPosition();
			//範囲を超えた場合
			if( pos.y > topCenter.y || pos.y < bottomCenter.y ) {
				// A disabled row loses its collider and drag component and hides its child
				// objects.
				iid.ItemEnable( false );	//使えないように
			} else {
				//範囲内だった場合
				if( iid.boxCollider && !iid.boxCollider.enabled ) {
					// The collider's state stands for the row's state, so re-enabling happens only
					// when a collider exists and is currently off.
					iid.ItemEnable( true );	//使えるように
				}
			}
		}
	}

	//! イベントデータ
	private class EventData
	{
		/// <summary>
		/// 0 marks a top event and 1 a bottom event.
		/// </summary>
		public int	type;
		public InformationItemData  iid;
		public int	index;

		public EventData( int type, InformationItemData iid, int index )
		{
			this.type = type;
			this.iid = iid;
			this.index = index;
		}
	}
}

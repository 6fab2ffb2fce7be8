/*
 * Shows a skill list as a row of icons drawn from a pool of prefab copies. Init returns any live
 * icons to the pool, and it fills the pool with twenty copies only when the pool is empty. Set
 * returns icons whose skill is no longer listed, then calls Regist for each skill so that new or
 * kept icons slide to their slot. IsAnimEnd reports when all slide tweens have stopped.
 */
using UnityEngine;
using System.Collections.Generic;
using Database;
using System;

namespace PuzzleGame
{
	public class PuzzleEnableSkillIcon
	{
		#region 内部クラス

		/// <summary>
		/// One shown icon: its slot index, skill ID, sprite and the pooled object it uses.
		/// </summary>
		public class Icon
		{
			public int iIndex;
			public int iSkillID;
			public UISprite sSprite;
			public GameObject goRoot;
		}

		#endregion

		#region マジックナンバー

		private const int ciSTOCK_NUM = 20;

		#endregion


		#region フィールド

		private List<Icon> m_vIconList = new List<Icon>();
		private List<GameObject> m_vgoPrefabStock = new List<GameObject>();

		private GameObject m_goIconRoot;
		private GameObject m_goIconPrefab;

		#endregion

		public void Init( GameObject root, GameObject prefab )
		{
			m_goIconRoot = root;
			m_goIconPrefab = prefab;
			// The template stays hidden; only its copies are shown.
			m_goIconPrefab.SetActive( false );

			// Walks backwards so RemoveAt does not skip entries.
			for( var i = m_vIconList.Count - 1; 0 <= i; i-- )
			{
				m_vgoPrefabStock.Add( m_vIconList[ i ].goRoot );
				m_vIconList[ i ].goRoot.transform.parent = m_goIconRoot.transform;
				m_vIconList[ i ].goRoot.SetActive( false );
				m_vIconList.RemoveAt( i );
			}
			
			if( 0 >= m_vgoPrefabStock.Count )
			{//ストック分、Prefab作る
				for( var i = 0; i < ciSTOCK_NUM; i++ )
				{
					var node = UnityEngine.Object.Instantiate( m_goIconPrefab ) as GameObject;
					node.name = "skillicon_" + i.ToString( "D2" );
					node.SetActive( false );
					node.transform.parent = m_goIconRoot.transform;
					m_vgoPrefabStock.Add( node );
				}
			}
		}

		public void Set( List<SkillParam> skills )
		{
			for( var i = m_vIconList.Count - 1; 0 <= i; i-- )
			{
				// An icon stays only if the new list still has a skill with its ID; a null list
				// returns every icon to the pool.
				var param = null != skills ? skills.Find( x => { return x.id == m_vIconList[ i ].iSkillID; } ) : null;
				if( null == param )
				{
					m_vgoPrefabStock.Add( m_vIconList[ i ].goRoot );
					m_vIconList[ i ].goRoot.transform.parent = m_goIconRoot.transform;
					m_vIconList[ i ].goRoot.SetActive( false );
					m_vIconList.RemoveAt( i );
				}
			}

			if( null != skills )
			{ 
				for( var i = 0; i < skills.Count; i++ )
				{
					// Slots are reversed, so the last skill gets slot 0 and the first gets Count -
					// 1.
					Regist( skills.Count - i - 1, skills[ i ] );
				}
			}
		}

		private void Regist( int index, SkillParam param )
		{
			// Icons are matched by skill ID, so an existing icon is moved rather than recreated.
			var icon = m_vIconList.Find( x => { return x.iSkillID == param.id; } );
			if( null == icon )
			{
				var prefab = GetPrefab();
				
				prefab.transform.parent = m_goIconRoot.transform;
				prefab.transform.localScale = m_goIconPrefab.transform.localScale;
				prefab.transform.localPosition = Vector3.zero;
				prefab.SetActive( true );

				// 追加
				icon = new Icon();
				icon.iSkillID = param.id;
				// The first UISprite under the object, inactive ones included, becomes the icon
				// image.
				icon.sSprite = prefab.GetComponentsInChildren< UISprite >( true )[ 0 ];
				icon.goRoot = prefab;
				icon.iIndex = index;
				icon.sSprite.spriteName = PuzzleEnableSkillUI.GetSpriteName( param );
				var tweens = icon.sSprite.GetComponentsInChildren< TweenPosition >( true );
				for( var j = 0; j < tweens.Length; j++ )
				{
					if( 0 == tweens[ j ].tweenGroup )
					{
						tweens[ j ].from = Vector3.zero;
						// New icons slide from the origin 39 units left per slot over 0.2 s per
						// slot, e.g. slot 3 ends at x = -117 after 0.6 s; slot 0 has zero
						// duration.
						tweens[ j ].to = new Vector3( -39.0f * index, 0.0f );
						tweens[ j ].duration = 0.2f * index;
						tweens[ j ].ResetToBeginning();
						tweens[ j ].PlayForward();
					}
				}

				m_vIconList.Add( icon );
			}
			else
			{
				var tweens = icon.sSprite.GetComponentsInChildren< TweenPosition >( true );
				for( var j = 0; j < tweens.Length; j++ )
				{
					if( 0 == tweens[ j ].tweenGroup )
					{
						// Kept icons slide from where they are, timed by the slots moved, e.g.
						// going from slot 1 to 3 takes 0.4 s.
						tweens[ j ].SetStartToCurrentValue();
						tweens[ j ].to = new Vector3( -39.0f * index, 0.0f );
						tweens[ j ].duration = 0.2f * Mathf.Abs( icon.iIndex - index );
						tweens[ j ].ResetToBeginning();
						tweens[ j ].PlayForward();
					}
				}

				icon.iIndex = index;
			}
		}

		private GameObject GetPrefab()
		{
			GameObject node = null;
			
			if( 0 < m_vgoPrefabStock.Count )
			{
				// Takes from the front of the pool; when the pool is empty a fresh hidden copy is
				// made and Regist parents it.
				node = m_vgoPrefabStock[ 0 ];
				m_vgoPrefabStock.RemoveAt( 0 );
			}
			
			if( ( null == node ) )
			{
				node = UnityEngine.Object.Instantiate( m_goIconPrefab ) as GameObject;
				node.SetActive( false );
			}

			return node;
		}

		public bool IsAnimEnd()
		{
			for( var i = m_vIconList.Count - 1; 0 <= i; i-- )
			{
				// Without the include-inactive flag only tweens on active children are checked;
				// any one still enabled means a slide is running.
				TweenPosition[] tween = m_vIconList[ i ].goRoot.GetComponentsInChildren< TweenPosition >();
				for( int l = 0; l < tween.Length; l++ )
				{
					if( true == tween[ l ].enabled )
					{
						return false;
					}
				}
			}

			return true;
		}
	}
}

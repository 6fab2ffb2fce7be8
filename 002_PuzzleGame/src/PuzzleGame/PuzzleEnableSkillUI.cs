/*
 * Keeps the list of skills in effect during the puzzle and shows it. Init prepares the skill
 * database and the icon row and hides the text prefab. Each Set call rebuilds the list from the
 * always-on skills plus those for the given period, adds a name label for every skill that was not
 * in the previous list, and passes the list to the icons and, if there is one, to the skill
 * window. Update removes all pending labels together once their shared timer runs out.
 */
using UnityEngine;
using System.Collections.Generic;
using Database;

namespace PuzzleGame
{
	/// <summary>
	/// 有効スキルの表示. スキルアイコンの列とスキルウィンドウの一覧を更新し、
	/// 新しく効くようになったスキルは名前をしばらく出す
	/// </summary>
	public class PuzzleEnableSkillUI
	{
		private const float ciTEXT_TIME = 3.0f;

		private PuzzleEnableSkillDatabase m_sDatabase = new PuzzleEnableSkillDatabase();
		private PuzzleEnableSkillIcon m_sIcon = new PuzzleEnableSkillIcon();
		private SkillWindow m_sWindow;

		private GameObject m_goTextRoot;
		private GameObject m_goTextPrefab;
		private List<GameObject> m_vgoText = new List<GameObject>();
		private float m_fTextTimer;

		private List<SkillParam> m_vEnableList = new List<SkillParam>();

		public List<SkillParam> EnableList { get { return m_vEnableList; } }

		public void Init( StageParam stage, World world, List<UserPickel> pickelList, SkillWindow window,
			GameObject textRoot, GameObject textPrefab, GameObject iconRoot, GameObject iconPrefab )
		{
			m_sDatabase.Init( stage, world, pickelList );
			m_sIcon.Init( iconRoot, iconPrefab );
			m_sWindow = window;
			m_goTextRoot = textRoot;
			m_goTextPrefab = textPrefab;
			// The prefab itself stays hidden; AddText activates each copy it makes.
			m_goTextPrefab.SetActive( false );
		}

		/// <param name="period">PuzzleEnableSkillDatabase.Setと同じ</param>
		public void Set( int period )
		{
			m_sDatabase.Set( period );

			List<SkillParam> list = new List<SkillParam>( m_sDatabase.AllwaysList );
			list.AddRange( m_sDatabase.List );

			for( int i = 0; i < list.Count; i++ )
			{
				// Skills are matched by id, so a skill that was already in effect gets no new
				// label. On the first Set every skill gets one.
				if( !m_vEnableList.Exists( x => x.id == list[ i ].id ) )
				{
					AddText( list[ i ] );
				}
			}

			m_vEnableList = list;
			m_sIcon.Set( list );
			if( null != m_sWindow )
			{
				m_sWindow.SetSkillList( list );
			}
		}

		public void Update()
		{
			if( 0 == m_vgoText.Count )
			{
				return;
			}
			m_fTextTimer -= Time.deltaTime;
			if( 0f < m_fTextTimer )
			{
				return;
			}
			for( int i = 0; i < m_vgoText.Count; i++ )
			{
				Object.Destroy( m_vgoText[ i ] );
			}
			m_vgoText.Clear();
		}

		private void AddText( SkillParam skill )
		{
			GameObject node = NGUITools.AddChild( m_goTextRoot, m_goTextPrefab );
			node.SetActive( true );
			UILabel[] labels = node.GetComponentsInChildren< UILabel >( true );
			if( 0 < labels.Length )
			{
				labels[ 0 ].text = skill.GetNameWithoutPower();
			}
			m_vgoText.Add( node );
			// Each new label restarts the one shared timer, so labels added in a row all disappear
			// together 3 seconds after the last one.
			m_fTextTimer = ciTEXT_TIME;

			UIGrid grid = m_goTextRoot.GetComponent< UIGrid >();
			if( null != grid )
			{
				grid.Reposition();
			}
		}

		public static string GetSpriteName( SkillParam param )
		{
			// A category1 of 3 gives "icon_skill_03".
			return "icon_skill_" + param.category1.ToString( "00" );
		}
	}
}

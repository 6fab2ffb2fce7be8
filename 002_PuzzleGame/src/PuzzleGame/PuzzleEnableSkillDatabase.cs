/*
 * Builds the lists of skills that apply on the current stage, taken from the skills of the user's
 * pickels, for display. Init stores the stage, world and pickels, gathers the stage colors and
 * gimmicks, and builds the always-on list once. Set must follow Init; it rebuilds the per-period
 * list. Each skill ID must pass IsEnableSkill, which checks world, event and type conditions and
 * then uses IsExistTarget to match stage colors, gimmicks or motifs. MergeSameSkill then folds
 * passing IDs into entries whose levels are summed. m_vMotifList is shared state: each list build
 * replaces it and IsExistTarget reads it.
 */
using UnityEngine;
using System.Collections.Generic;
using Database;

namespace PuzzleGame
{
	#region 全有効スキル群
	/// <summary>
	/// 全有効スキル群
	/// </summary>
	public class PuzzleEnableSkillDatabase
	{
		private List<UserPickel> m_vPickelList;
		private World m_sWorld;
		private StageParam m_sStageParam;

		/// <summary>
		/// Colors, gimmick kinds and motif values present on the stage; IsExistTarget checks skill
		/// targets against these.
		/// </summary>
		private List<int> m_vColorList;
		private List<int> m_vGimmickList;
		/// <summary>
		/// MakeAllwaysSKillList reloads this for the whole stage and Set reloads it for the given
		/// period, so the current content depends on which ran last.
		/// </summary>
		private	List<int> m_vMotifList;

		//====================スキルIDリスト========================
		private List<int> m_vAllways_Row = new List<int>();
		/// <summary>
		/// Raw IDs gathered by Set; m_vAllways_Row above holds the always-on IDs and may contain
		/// repeats, which MergeSameSkill then sums.
		/// </summary>
		private List<int> m_vList_Row = new List<int>();

		//====================スキルリスト========================
		private List<SkillParam> m_vAllways = new List<SkillParam>();
		/// <summary>
		/// Merged entries built by Set; each entry is added as a Clone result and its level is
		/// raised in place when later IDs match it.
		/// </summary>
		private List<SkillParam> m_vList = new List<SkillParam>();

		public List<SkillParam> List{ get { return m_vList; }}
		public List<SkillParam> AllwaysList { get { return m_vAllways; }}

	    #region 初期化
		/// <param name="stage">Stage.</param>
		/// <param name="world">World.</param>
		/// <param name="pickelList">Pickel list.User中のPickelリスト</param>
	    public void Init( StageParam stage, World world, List<UserPickel> pickelList )
	    {
			m_sWorld = world;
			m_sStageParam = stage;

			m_vColorList = stage.GetAllColor();
			m_vGimmickList = stage.GetAllGimmick();
			// The extra gimmick kind is added only when a world is given and its is_set_fossile
			// value is positive.
			if ( world != null && 0 < world.is_set_fossile )
			{
				// 化石
				m_vGimmickList.Add( 20 );
			}

			m_vPickelList = pickelList;
			// Must run after the fields above are set, because the always-on check reads the
			// world, color and gimmick lists.
			MakeAllwaysSKillList();
	    }
		#endregion

		#region スキルデータベース設定
		/// <param name="period">Period. ピッケルの配置順(３面でのみ）１面２面は　-1　1面2面のスキルを表示する
		///												３面はピケルの配置順で表示　３面だけはAllwaysの出力に影響する</param>
		public void Set( int period )
		{
			// Cleared first; on a null pickel list the method returns before m_vList is rebuilt.
			m_vList_Row.Clear();

			if ( m_vPickelList == null )
			{
				return;
			}

			m_vMotifList = m_sStageParam.GetMotifDigCount( period );

			// Negative period: every pickel's four skills are checked and each enabled ID is kept
			// once, without looking at the always list.
			if( 0 > period )
			{//1&2面
				for( int i = 0; i < m_vPickelList.Count; i++ )
				{
					//Pickelのスキルを洗い出す
					int[] skills = new int[] { m_vPickelList[i].MasterData.skill1
						, m_vPickelList[i].MasterData.skill2, m_vPickelList[i].MasterData.skill3
						, m_vPickelList[i].MasterData.skill4 };
					for( int j = 0; j < skills.Length; j++ )
					{
						if( IsEnableSkill( skills[ j ] ) )
						{
							if( !m_vList_Row.Contains( skills[ j ] ) )
							{
								m_vList_Row.Add( skills[ j ] );
							}
						}
					}
				}
			}
			else
			{//3面	※Allwaysの影響を受けるのはこの３面の時だけ
				// An out-of-range period falls back to the first pickel, e.g. period 5 with 3
				// pickels uses pickel 0.
				if( period >= m_vPickelList.Count )
				{
					period = 0;
				}
				//Pickelのスキルを洗い出す。
				int[] skills = new int[]{ m_vPickelList[ period ].MasterData.skill1, m_vPickelList[ period ].MasterData.skill2, m_vPickelList[ period ].MasterData.skill3, m_vPickelList[ period ].MasterData.skill4 };

				for( int j = 0; j < skills.Length; j++ )
				{
					// IDs already on the always list are skipped so they are not shown twice;
					// repeats within this pickel are kept here and merged by level later.
					if( !m_vAllways_Row.Contains( skills[ j ] ) && IsEnableSkill(skills[  j ] )  )
					{//Allwaysリストに存在しない&&自分が有効なスキルならば
						m_vList_Row.Add( skills[ j ] );
					}
				}
			}

			#region 該当スキルSkillParamリスト
			m_vList.Clear();
			for (int i = 0; i < m_vList_Row.Count; i++)
			{
				MergeSameSkill (m_vList, m_vList_Row [i]);
			}
			#endregion
		}
		#endregion

		#region 同じスキルごとに効果値を足してデータベースを作る
		/// <summary>
		/// 同じスキルごとに効果値を足してデータベースを作る
		/// </summary>
		/// <param name="list">List.</param>
		/// <param name="skillID">Skill I.</param>
		private void MergeSameSkill( List<SkillParam> list, int skillID )
		{
			bool isAdd = true;
			
			// Two IDs fold into one entry when category1, category2 and param1-3 are all equal,
			// and for special gimmicks effectval as well.
			SkillParam skill = MasterData.Skill.Find( skillID );
			
			for( int i = 0; i < list.Count; i++ )
			{
				SkillParam target = list[ i ];
				bool flag = true;

				//ScoreUp,	Collect,	Item
				flag &= skill.category1 == target.category1;
				
				flag &= skill.category2 == target.category2;
				
				flag &= skill.param1 == target.param1;
				
				flag &= skill.param2 == target.param2;
				
				flag &= skill.param3 == target.param3;
				
				//ギミック
				ESkillMajorCategory major = (ESkillMajorCategory)skill.category1;
				EGimmickType type = ( EGimmickType )skill.category2;
				
				//Specialスキルの場合、モチーフ番号一致
				if( major == ESkillMajorCategory.Gimmick && type == EGimmickType.eSpecial )
				{
					// IsExistTarget treats effectval of a special gimmick as a motif value, so
					// different motifs stay separate entries.
					flag &= skill.effectval == target.effectval;
				}
				
				if( flag )
				{
					#region 対象スキル効果値の増加
					// Levels add up and are capped at 12, e.g. 7 + 8 gives 12; the loop does not
					// stop, so every matching entry is raised.
					target.level = Mathf.Clamp( skill.level + target.level, 0, 12 );
					#endregion
					
					isAdd = false;
				}			
			}
			
			if( isAdd )
			{
				#region リストへスキル詳細を追加
				// A clone is added only when no entry matched, so later matches raise this clone's
				// level.
				list.Add( skill.Clone() );
				#endregion
			}
		}
		#endregion

		#region Allwaysスキルリスト作成
		/// <summary>
		/// Allwaysスキルリスト作成
		/// </summary>
		private void MakeAllwaysSKillList()
		{
			//現在のステージ、入っているモチーフの個数を取得
			m_vMotifList = m_sStageParam.GetMotifDigCount();

			//常時効果を発動させられるスキルのIDを格納する
			m_vAllways_Row.Clear();
			// Every pickel is scanned with no duplicate check, so the same always-on skill on two
			// pickels merges into one entry with a summed level.
			for( int i = 0; i < m_vPickelList.Count; i++ )
			{
				//Pickelが持つスキルIDを洗い出す
				int[] skills = new int[] {  m_vPickelList[ i ].MasterData.skill1, m_vPickelList[ i ].MasterData.skill2, m_vPickelList[ i ].MasterData.skill3, m_vPickelList[ i ].MasterData.skill4 };
				for( int j = 0; j < skills.Length; j++ )
				{
					if( IsAllwaysSkill( skills[ j ] ) )
					{
						//　スキルIDを常時発動リストに格納する
						m_vAllways_Row.Add( skills[ j ] );
					}
				}
			}

			//常時表示のスキル内容をリストに格納
			m_vAllways.Clear();
			for( int i = 0; i < m_vAllways_Row.Count; i++ )
			{
				MergeSameSkill(m_vAllways, m_vAllways_Row [i]);
			}
		}
		#endregion
		#region 常時発動スキルかを判定
		/// <summary>
		/// 常時発動スキルかを判定
		/// </summary>
		/// <returns>The allways skill.</returns>
		/// <param name="skillID">Skill I.</param>
		private bool IsAllwaysSkill( int skillID )
		{//発動のパターン判定
			// IDs of zero or below are rejected before any lookup.
			if( skillID <= 0 )
			{
				return false;
			}
			
			// The category cases below can only keep or clear this result; ScoreUp and unknown
			// categories always clear it.
			bool result = IsEnableSkill( skillID );
			
			SkillParam skill = MasterData.Skill.Find( skillID );
			
			ESkillMajorCategory major = (ESkillMajorCategory)skill.category1;
			switch( major )
			{
			case ESkillMajorCategory.ScoreUp://スコア倍率
				result = false;
				break;
			case ESkillMajorCategory.Collect://ドロップ増加
				// Collect kinds in the power-up list clear the result; TREASURE_BOX_RATIO and any
				// kind not listed keep the eRATIO_UP default and pass.
				ESkillEffectKind param = ESkillEffectKind.eRATIO_UP;
				eSkillCollectKind kind = (eSkillCollectKind)skill.param1;
				switch( kind )
				{
				case eSkillCollectKind.TREASURE_BOX_RATIO:
					param = ESkillEffectKind.eRATIO_UP;
					break;
				case eSkillCollectKind.GIFT:
				case eSkillCollectKind.MOTIF:
				case eSkillCollectKind.PICKEL:
				case eSkillCollectKind.SCORE:
				case eSkillCollectKind.DEFINITE_SRARE:
				case eSkillCollectKind.GOLD_BONUS:
				case eSkillCollectKind.EVENT_POINT_BONUS:
				case eSkillCollectKind.VISIBLE_TREASURE:
					param = ESkillEffectKind.ePOWER_UP;
					break;
				}
				result &= ( ESkillEffectKind.eRATIO_UP == param );
				break;
			// Item skills pass only when param1 is eRATIO_UP.
			case ESkillMajorCategory.Item:
				ESkillEffectKind effectType = (ESkillEffectKind)skill.param1;
				result &= ( ESkillEffectKind.eRATIO_UP == effectType );
				break;
			case ESkillMajorCategory.Gimmick:
				EGimmickType type = ( EGimmickType )skill.category2;
				if( type == EGimmickType.eSpecial || !PuzzleSkill.IsEnableSkill( skill.id ) )
				{//スペシャルスキルまたは無効なスキルは対象外
					result = false;
				}
				else
				{
					ESkillEffectKind paramType = (ESkillEffectKind)skill.param1;
					result &= ( ESkillEffectKind.eRATIO_UP == paramType );
				}
				break;
			default:
				result = false;
				break;
			}
			
			return result;
		}
		#endregion

		#region 有効なスキルかを判定
		/// <summary>
		/// 有効なスキルかを判定
		/// </summary>
		/// <returns><c>true</c>, if enable skill was ised, <c>false</c> otherwise.</returns>
		/// <param name="skillID">Skill I.</param>
		private bool IsEnableSkill( int skillID )
		{
			// An ID with no master entry is never enabled.
			SkillParam skill = MasterData.Skill.Find( skillID );
			if( skill == null )
			{
				return false;
			}
			
			bool isEnable = true;
			
			// ワールド条件
			if( 0 < skill.world_id )
			{
				// world_id, event_id and world_type each become a condition only when positive,
				// and a null world fails any such condition.
				isEnable &= ( m_sWorld != null && m_sWorld.world_id == skill.world_id );
			}
			
			// イベント条件
			if( 0 < skill.event_id )
			{
				isEnable &= ( m_sWorld != null && m_sWorld.event_id == skill.event_id );
			}
			
			// タイプ条件
			if( 0 < skill.world_type )
			{
				isEnable &= ( m_sWorld != null && m_sWorld.type == skill.world_type );
			}
			
			// 対象がステージに登場しているかチェック
			if( isEnable )
			{
				// The stage-presence check runs only when the world conditions passed.
				isEnable = IsExistTarget( skill );
			}
			
			return isEnable;
		}
		#endregion

		#region 対象がステージに登場しているかチェック
		/// <summary>
		/// 対象がステージに登場しているかチェック
		/// </summary>
		/// <returns><c>true</c>, if exist target was ised, <c>false</c> otherwise.</returns>
		/// <param name="master">Master.</param>
		private bool IsExistTarget( SkillParam master )
		{			
			// Categories not handled below stay false.
			bool result = false;
			
			ESkillMajorCategory major = (ESkillMajorCategory)master.category1;
			switch( major )
			{
			case ESkillMajorCategory.ScoreUp:
				// param1 is one-based against the color list, e.g. param1 3 needs color 2 on the
				// stage.
				result = m_vColorList.Contains( master.param1 - 1 );
				break;
			case ESkillMajorCategory.Collect:
				result = true;
				break;
			case ESkillMajorCategory.Item:
				result = true;
				break;
			case ESkillMajorCategory.Gimmick:
				// Other gimmick types must map to a kind in the stage gimmick list and also pass
				// PuzzleSkill.IsEnableSkill.
				EGimmickType type = ( EGimmickType )master.category2;
				if( EGimmickType.eSpecial == type )
				{
					// A special gimmick needs the played motif to equal param1 and its effectval
					// to be in the current motif list.
					result = ( UserInfo.PlayMotif == master.param1 );
					result &= m_vMotifList.Contains( master.effectval );
				}
				else
				{
					// 出現するギミックに含まれているか
					result = m_vGimmickList.Contains( (int)GameCommon.GimmickType2Kind( type ) )
                        && PuzzleSkill.IsEnableSkill( master.id );
				}
				break;
			}
			
			return result;
		}
		#endregion
	}
	#endregion
}

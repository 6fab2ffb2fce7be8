/*
 * Drives a dialog that lists achieved missions. SetData clears the close state, sets the title
 * label from the mission type, and rebuilds the rows by cloning a template once for each entry.
 * Once data is set, Update runs the scroll arrow helper, and it performs a pending table
 * reposition in a frame after the rows were added. A button component reports clicks through
 * ClickedButton, and the caller polls IsEnd to learn when Close was pressed.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// ミッション控えEzリボン以外達成ダイアログ.
/// </summary>
public class MissionAchieveDialog : MonoBehaviour
{
	/// <summary>
	/// ダイアログボタン種別.
	/// </summary>
	public enum eButtonKind
	{
		Close = 0,			// ダイアログを閉じる.

		EnumMax,			// ここに来たら誤動作なので再チェック.
	}
	/// <summary>
	/// EnumMax means no button has been pressed yet, and IsEnd stays false until Close is stored.
	/// </summary>
	private eButtonKind m_eButtonKind = eButtonKind.EnumMax;

	/// <summary>
	/// ラベル種別.
	/// </summary>
	public enum eLabelKind
	{
		AchieveMessage = 0,	// 称号、ミッション、限定.

		EnumMax,			// ここに来たら誤動作なので再チェック.
	}
	/// <summary>
	/// The array is sized by eLabelKind.EnumMax so that each label kind maps to one slot.
	/// </summary>
	public UILabel[] m_scrLabelList = new UILabel[ (int)eLabelKind.EnumMax ];

	public UITable m_scrTable = null;
	public UIScrollView m_scrScrollView = null;
	public UIScrollBar m_scrScrollBar = null;
	public GameObject[] m_goArrowList = new GameObject[ 2 ];
	public GameObject m_goListChildBase = null;

	private ScrollViewArrowMng m_scrArrowMng = new ScrollViewArrowMng();
	private GridTable_Wrapper m_scrGridWrapper = new GridTable_Wrapper();

	private bool m_bInited = false;
	private bool m_bReposition = false;

	private void Awake()
	{
		// Both helpers are wired with the inspector references as they stand when the object
		// wakes.
		m_scrArrowMng.SetObject( m_goArrowList, m_scrScrollView, null );
		m_scrGridWrapper.SetObject( m_scrTable );
	}

	private void Update()
	{
		if( true == m_bInited )
		{
			m_scrArrowMng.UpdateArrow();
		}

		if( true == m_bReposition )
		{
			// The flag is cleared before repositioning, so one request from MakeChild leads to a
			// single Reposition, done in a later Update than the one that created the rows.
			m_bReposition = false;
			m_scrGridWrapper.Reposition();
		}
	}

	/// <summary>
	/// 初期化直前状態セット.
	/// </summary>
	private void SetInit()
	{
		m_eButtonKind = eButtonKind.EnumMax;
	}

	/// <summary>
	/// ラベル一括セット.
	/// </summary>
	/// <param name="eType">達成ミッション種別.</param>
	private void SetAllLabel( ObjectMissionAchieve.eType eType )
	{
		string strTitle = string.Empty;

		// Any type other than DAILY or CHALLENGE leaves the title as an empty string.
		switch( eType )
		{
		case ObjectMissionAchieve.eType.DAILY:
			strTitle = Message.Instance.getMessage( "decoration", 152 );
			break;
		case ObjectMissionAchieve.eType.CHALLENGE:
			strTitle = Message.Instance.getMessage( "decoration", 153 );
			break;
		}

		SetLabel( eLabelKind.AchieveMessage, strTitle );
	}

	/// <summary>
	/// 文字表示.
	/// </summary>
	private void SetLabel( eLabelKind eLabel, string strText )
	{
		if( null == m_scrLabelList )
		{
			return;
		}

		int iIndex = (int)eLabel;

		// An inspector array shorter than the enum makes the missing labels get skipped without
		// error.
		if( iIndex >= m_scrLabelList.Length )
		{
			return;
		}

		if( null == m_scrLabelList[ iIndex ] )
		{
			return;
		}

		m_scrLabelList[ iIndex ].text = strText;
	}

	/// <summary>
	/// リスト作る.
	/// </summary>
	private void MakeChild( List< ObjectMissionAchieve.AchieveMissionUIData > strctDataList )
	{
		GameObject goChild = null;
		MissionAchieveDialog_ListChild scrChild = null;

		if( null == m_scrTable )
		{
			return;
		}

		//子ども朝露→Activeが呼ばれるため、ActiveをTrueにしないと通らない子が出てくる
		// ますは子供を全員殺す.
		KillChild();

		// The template is active only while cloning, so the copies start active; it is then hidden
		// again so the template itself does not appear in the list.
		m_goListChildBase.SetActive( true );

		// An empty list leaves the table with no rows and raises no reposition request.
		for( int i = 0; i < strctDataList.Count; ++i )
		{
			goChild = NGUITools.AddChild( m_scrGridWrapper.GetGameObject(), m_goListChildBase );
			scrChild = goChild.GetComponent< MissionAchieveDialog_ListChild >();

			if( null == scrChild )
			{
				continue;
			}

			scrChild.SetTextData( strctDataList[ i ] );

			// The flag is raised only when at least one clone carried a
			// MissionAchieveDialog_ListChild.
			m_bReposition = true;
		}

		m_goListChildBase.SetActive( false );
	}
	/// <summary>
	/// 子供殺す.
	/// </summary>
	private void KillChild()
	{
		if( null == m_scrTable )
		{
			return;
		}

		var child = m_scrGridWrapper.GetTransform();
		// Destroy takes effect at the end of the frame, so the old rows still exist while new ones
		// are added in the same call; the deferred Reposition in Update then lays out only the new
		// rows.
		foreach( Transform tf in child )
		{
			Destroy( tf.gameObject );
		}
	}

	/// <summary>
	/// データセット.
	/// </summary>
	/// <param name="eType">達成ミッション種別.</param>
	/// <param name="strctDataList">ダイアログ表示データ.</param>
	public void SetData( ObjectMissionAchieve.eType eType, List<ObjectMissionAchieve.AchieveMissionUIData> strctDataList )
	{
		//1フレーム猶予を作る
		m_bInited = false;
		// 初期化直前状態セット.
		SetInit();

		// ラベル処理.
		SetAllLabel( eType );

		// 実績表示リスト作成処理
		MakeChild( strctDataList );

		// Arrow updates start only after the rows exist.
		m_bInited = true;
	}

	/// <summary>
	/// ボタンが押された.
	/// </summary>
	/// <param name="eButton">イベントが呼ばれた側.</param>
	public void ClickedButton( eButtonKind eButton )
	{
		// There is no guard here, so a later click overwrites an earlier one.
		m_eButtonKind = eButton;
	}

	/// <summary>
	/// ワールドへ戻る画面終了チェック.
	/// </summary>
	/// <returns>true.終了.</returns>
	public bool IsEnd()
	{
		return ( eButtonKind.Close == m_eButtonKind );
	}
}

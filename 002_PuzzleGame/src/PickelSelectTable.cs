/*
 * Shows the owned pickels as a paged, sortable table from which the player builds a selection.
 * Init takes the pickel list, reads the saved sort settings from PlayerPrefs, creates the sort
 * dialog and sets up swipe input; after that, Update runs a small step machine, but only while
 * control is allowed. The slot and button components call ClickedPickel and ClickedButton. A
 * button click is stored and handled by the next Update, while a pickel click changes the
 * selection at once, redraws the page and passes the selected list to the OnSelected callback.
 * Page changes and sort changes both return to Control_Init, which redraws the page through
 * UpdatePage.
 */
using System.Collections.Generic;
using UnityEngine;

public class PickelSelectTable : MonoBehaviour
{
	/// <summary>
	/// EnumMax also means "no button clicked" when stored in m_eClickedButton.
	/// </summary>
	public enum eButtonKind
	{
		LeftArrow = 0,
		RightArrow,
		SortKind,
		SortOrder,
		Pickel,

		EnumMax
	}
	/// <summary>
	/// These values index m_goArrowList.
	/// </summary>
	public enum eArrowKind
	{
		Left = 0,
		Right,

		EnumMax
	}
	/// <summary>
	/// These values index m_scrLabelList.
	/// </summary>
	public enum eLabelKind
	{
		SortKind = 0,
		SortOrder,

		EnumMax
	}
	/// <summary>
	/// The callback receives the table's own selected list, not a copy, so later selections change
	/// the same instance.
	/// </summary>
	public delegate void OnSelected( List<UserPickel> clsSelectedPickelList );
	
	// メインステップ.
	public enum eMainStep
	{
		Control_Init = 0,				// 操作初期化.
		Control_Wait,					// 操作待ち.
		
		SortDialog_Init,				// ソートダイアログ初期化.
		SortDialog_Wait,				// ソートダイアログ待ち.
	}
	/// <summary>
	/// This is written only at the end of Update; ClickedButton and ReceiveButtonID read it to
	/// decide whether input is accepted.
	/// </summary>
	private eMainStep m_eMainStep;

	/// <summary>
	/// This sets how many pickels fit on one page; m_iPageMax divides by its length, so it must not
	/// be empty.
	/// </summary>
	public PickelSelectTable_Pickel[] m_scrPickelButtonList = null;
	public Collider m_scrSwipeCollider = null;
	public GameObject[] m_goArrowList = new GameObject[2];
	public GameObject m_goPickelSortDialogRoot = null;
	public UILabel[] m_scrLabelList = new UILabel[2];

	/// <summary>
	/// Init replaces this value with iSelectNumMax.
	/// </summary>
	private int m_iPickelNumMax = 10;
	
	/// <summary>
	/// After Init this is the caller's own list reference, and SetSort reorders it in place.
	/// </summary>
	private List<UserPickel> m_clsOwnRarityPickelList = new List<UserPickel>();
	private List<UserPickel> m_clsSelectedPickelList = new List<UserPickel>();
	
	private int m_iPageNow_ = 0;
	/// <summary>
	/// This holds the page index at the last redraw; IsChangedPage compares against it to detect a
	/// page turn.
	/// </summary>
	private int m_iPageNow_Log = 0;
	
	private eButtonKind m_eClickedButton = eButtonKind.EnumMax;
	
	private bool m_bAscOrderSort = false;
	private PickelSort.eType m_eSortType = PickelSort.eType.DigNum;
	private PickelSortDialog m_clsPickelSortDialog = null;

	private bool m_bControlOK = false;
	/// <summary>
	/// This remembers the previous control flag, so Update can detect the frame where control
	/// switches back on.
	/// </summary>
	private bool m_bControlOK_Log = false;

	private OnSelected m_delOnSelected = null;

	private string m_strSortOrderKey = string.Empty;
	private string m_strSortKindKey = string.Empty;

	private int m_iPageNow
	{
		get
		{
			return m_iPageNow_;
		}
		set
		{
			// Clamping keeps the index in the range 0 to m_iPageMax, so turning past either edge
			// leaves the page unchanged and IsChangedPage stays false.
			m_iPageNow_ = Mathf.Clamp( value, 0, m_iPageMax );
		}
	}
	private int m_iPageMax
	{
		get
		{
			// For example, 25 pickels and 10 buttons give (24)/10 = 2, so pages run 0..2; with no
			// pickels, (-1)/10 truncates to 0.
			return ( m_clsOwnRarityPickelList.Count - 1 ) / m_scrPickelButtonList.Length;
		}
	}

	private void Update()
	{
		if( false == m_bControlOK )
		{
			// While disabled, Update only records the flag, so the next re-enable is seen as a
			// change.
			if( m_bControlOK_Log != m_bControlOK )
			{
				m_bControlOK_Log = m_bControlOK;
			}
			return;
		}
		else
		{
			// Nothing.
		}

		eMainStep eStep = m_eMainStep;
		if( m_bControlOK_Log != m_bControlOK )
		{
			// 本来ならOFF(Stop)中にm_eMainStepを書き換えれば、
			// 次ON(Resume)した時に、その初期化処理に入ると思った。
			// しかしする前に処理されているような動きをしていたので、
			// ここでやっかいになる。
			eStep = eMainStep.Control_Init;
			m_bControlOK_Log = m_bControlOK;
		}
		else
		{
			// Nothing.
		}

		switch( eStep )
		{
		case eMainStep.Control_Init:
			Control_Init();
			// This relies on enum order to move from Control_Init to Control_Wait; the SortDialog
			// step below does the same.
			eStep++;
			break;

		case eMainStep.Control_Wait:
			if( Control_Wait() )
			{
				// Swipe is switched off on any button press; Control_Init turns it back on. The
				// arrow cases stay in Control_Wait and reach Control_Init only through the
				// IsChangedPage check below.
				InputManager.Swipe.SetEnable( false );

				switch( m_eClickedButton )
				{
				case eButtonKind.LeftArrow:
					SystemRoot.SoundManagerScript.SePlay( SoundManager.eSe.TAP_SE );
					ChangePage( eChangePage.Prev_1 );
					break;

				case eButtonKind.RightArrow:
					SystemRoot.SoundManagerScript.SePlay( SoundManager.eSe.TAP_SE );
					ChangePage( eChangePage.Next_1 );
					break;

				case eButtonKind.SortKind:
					{
						SystemRoot.SoundManagerScript.SePlay( SoundManager.eSe.WINDOW_OPEN );
						eStep = eMainStep.SortDialog_Init;
					}
					break;

				case eButtonKind.SortOrder:
					{
						SystemRoot.SoundManagerScript.SePlay( SoundManager.eSe.TAP_SE );
						// Flipping the order resorts the list in place, and Control_Init then
						// redraws the current page with the new order.
						m_bAscOrderSort = !m_bAscOrderSort;
						SetSort();
						eStep = eMainStep.Control_Init;
					}
					break;

				default:
					// Nothing.
					break;
				}
			}
			else
			{
				InputManager.Swipe.update();

				switch( InputManager.Swipe.State )
				{
				// A left swipe advances the page and a right swipe goes back.
				case InputManager.CSwipe.eState.Left:
					ChangePage( eChangePage.Next_1 );
					break;

				case InputManager.CSwipe.eState.Right:
					ChangePage( eChangePage.Prev_1 );
					break;

				default:
					// Nothing.
					break;
				}
			}

			// This runs after both branches, so page turns from arrows and from swipes both end
			// the swipe and go back through Control_Init to redraw.
			if( true == IsChangedPage() )
			{
				InputManager.Swipe.end();
				eStep = eMainStep.Control_Init;
			}
			break;

		case eMainStep.SortDialog_Init:
			SortDialog_Init();
			eStep++;
			break;

		case eMainStep.SortDialog_Wait:
			if ( true == SortDialog_Wait() )
			{
				eStep = eMainStep.Control_Init;
			}
			break;

		default:
			// Nothing.
			break;
		}

		if( m_eMainStep != eStep )
		{
			m_eMainStep = eStep;
		}
		else
		{
			// Nothing.
		}
	}
	private void First_Init()
	{
	}
	private bool First_Wait()
	{
		return true;
	}
	private void Control_Init()
	{
		// Clearing the pending click here stops Control_Wait from handling the same press again.
		m_eClickedButton = eButtonKind.EnumMax;
		UpdatePage();

		InputManager.Swipe.SetEnable( true );
	}
	private bool Control_Wait()
	{
		return ( eButtonKind.EnumMax != m_eClickedButton );
	}
	private void SortDialog_Init()
	{
		m_clsPickelSortDialog.Open();
	}
	private bool SortDialog_Wait()
	{
		// The dialog is polled each frame. When it ends, its chosen type is adopted and the list
		// is resorted before the table redraws.
		if( true == m_clsPickelSortDialog.IsEnd )
		{
			m_clsPickelSortDialog.Close();
			m_eSortType = m_clsPickelSortDialog.ActiveType;
			SetSort();

			return true;
		}
		else
		{
			// Nothing.
		}

		return false;
	}
	private void SetSort()
	{
		PickelSort.Sort( m_clsOwnRarityPickelList, m_eSortType, m_bAscOrderSort );
		// SetSort needs m_clsPickelSortDialog to exist because it reads sortShortName, so Init
		// creates the dialog first; the order label uses message 127 for ascending and 128 for
		// descending.
		SetLabelText( eLabelKind.SortKind, m_clsPickelSortDialog.sortShortName() );
		SetLabelText( eLabelKind.SortOrder, m_bAscOrderSort ? Message.Instance.getMessage("decoration", 127) : Message.Instance.getMessage("decoration", 128) );
	}
	private bool GetSortOrder()
	{
		// This pairs with SaveSortOrder, which stores 1 or 0.
		return ( 0 < PlayerPrefs.GetInt( m_strSortOrderKey, 0 ) );	// Keyがなかったら=0だから、falseになる.
	}
	private PickelSort.eType GetSortKind()
	{
		// Keyがなかったら=3になる.
		return (PickelSort.eType)PlayerPrefs.GetInt( m_strSortKindKey, 3 );
	}
	private void SetLabelText( eLabelKind eLabel, string strText )
	{
		int iIndex = (int)eLabel;
		// A label index out of range, or an unassigned label, is silently ignored.
		if( iIndex < 0 || iIndex >= m_scrLabelList.Length )
		{
			return;
		}
		if( null == m_scrLabelList[ iIndex ] )
		{
			return;
		}

		m_scrLabelList[ iIndex ].text = strText;
	}

	public enum eChangePage
	{
		Prev_1 = 0,
		Next_1,
	}
	private void ChangePage( eChangePage eChangeKind )
	{
		int iAdd = 0;
		switch( eChangeKind )
		{
		case eChangePage.Prev_1:
			iAdd = -1;
			break;

		case eChangePage.Next_1:
			iAdd =  1;
			break;
		}
		
		// Adding through the clamped property means a step past either end changes nothing.
		m_iPageNow += iAdd;
	}
	private bool IsChangedPage()
	{
		return ( m_iPageNow != m_iPageNow_Log );
	}

	private void UpdatePage()
	{
		// This is computed once per redraw. When it is false, only slots that are already selected
		// stay enabled, so the player can still deselect but cannot add.
		bool bSelectable = ( ( false == IsMaxSelected() )&&
							 ( false == IsLessThanMinPickelNum() ) );
		for( int i = 0 ; i < m_scrPickelButtonList.Length ; i++ )
		{
			// 非表示可能な入れ物を見直してゆく.

			if( null == m_scrPickelButtonList[ i ] )
			{
				continue;
			}
			else
			{
				// Nothing.
			}
			
			// ページ先頭インデックス + 1個を足してゆく.
			int iPickelIndex = ( m_iPageNow * m_scrPickelButtonList.Length ) + i;
			
			// 参照可能なリストか.
			if( iPickelIndex < m_clsOwnRarityPickelList.Count )
			{
				m_scrPickelButtonList[ i ].gameObject.SetActive( true );
				m_scrPickelButtonList[ i ].SetPickel( m_clsOwnRarityPickelList[ iPickelIndex ] );
				// バーの下に「選択状態だよね」のオブジェクトがある. = 実質透過的なものであり...
				bool bSelectted = m_clsSelectedPickelList.Exists( 
					(UserPickel d)=>{ return ( ( m_clsOwnRarityPickelList[ iPickelIndex ].UniqueId ) == ( d.UniqueId ) ); } );
				// ON / OFF = Yes / No
				m_scrPickelButtonList[ i ].SetEnable( bSelectable || bSelectted );
				m_scrPickelButtonList[ i ].SetActiveSelectObj( bSelectted );
			}
			else
			{
				// 表示しない.
				m_scrPickelButtonList[ i ].gameObject.SetActive( false );
			}
		}
		
		// Each arrow is shown only when a move in that direction is possible.
		m_goArrowList[ (int)eArrowKind.Left ].SetActive(  0 < m_iPageNow );
		m_goArrowList[ (int)eArrowKind.Right ].SetActive( ( m_iPageNow < m_iPageMax ) );
		
		// Recording the drawn page here resets IsChangedPage to false.
		m_iPageNow_Log = m_iPageNow;
	}
	private bool IsMaxSelected()
	{
		// これは上限
		return ( m_iPickelNumMax <= m_clsSelectedPickelList.Count );
	}
	private bool IsLessThanMinPickelNum()
	{
		// これは下限 =　所持 - 選択 <= 最低所持数
		return ( ( UserInfo.Pickel.Count - m_clsSelectedPickelList.Count ) <= UserInfo.PICKEL_MIN );
	}
	
	private void PlaySEInput()
	{
		SystemRoot.SoundManagerScript.SePlay( SoundManager.eSe.BUTTON_INPUT );
	}
	private void PlaySECancel()
	{
		SystemRoot.SoundManagerScript.SePlay( SoundManager.eSe.BUTTON_CANCEL );
	}

	#region アクセス関数

	public void Init( Camera scrSwipeCamera, 
					  List<UserPickel> clsOwnPickelList,
					  int iSelectNumMin, int iSelectNumMax,
					  string strSortKindKey, string strSortOrderKey,
					  OnSelected delOnSelected,
					  bool bControlOK = true )
	{
		// The keys must be set before GetSortOrder and GetSortKind read PlayerPrefs.
		m_strSortKindKey = strSortKindKey ?? string.Empty;
		m_strSortOrderKey = strSortOrderKey ?? string.Empty;

		m_clsOwnRarityPickelList = clsOwnPickelList;
		m_bAscOrderSort = GetSortOrder();
		m_eSortType = GetSortKind();

		GameObject goSortTool = NGUITools.AddChild( m_goPickelSortDialogRoot, Resources.Load( "Prefabs/stageselect/" + PickelSortDialog.SORT_OBJECT_NAME ) as GameObject );
		m_clsPickelSortDialog = new PickelSortDialog( goSortTool, 
													  37564,		// 解体に偶然使われていないIDでOK.
													  m_eSortType, PickelSort.eType.MaterialFirst, 
													  true );
		SetSort();

		//フリックの初期化
		InputManager.Swipe.initialize();
		InputManager.Swipe.setDistance( 70.0f );
		InputManager.Swipe.setCollider( m_scrSwipeCollider, scrSwipeCamera );

		// Every slot starts hidden, and the first Control_Init shows the slots that are in use.
		for( int i = 0 ; i < m_scrPickelButtonList.Length ; i++ )
		{
			m_scrPickelButtonList[i].gameObject.SetActive( false );
		}

		m_iPickelNumMax = iSelectNumMax;
		m_delOnSelected = delOnSelected;

		SetControlOK( bControlOK );
	}

	public void SetControlOK( bool bOK )
	{
		// Switching this on makes the next Update restart at Control_Init whatever step was
		// stored.
		m_bControlOK = bOK;
	}

	public void SaveSortOrder()
	{
		// Sort settings are saved only when the owner calls these two methods.
		PlayerPrefs.SetInt( m_strSortOrderKey, ( m_bAscOrderSort ? 1 : 0 ) );
	}
	public void SaveSortKind()
	{
		PlayerPrefs.SetInt( m_strSortKindKey, (int)m_eSortType );
	}

	public void ClickedButton( eButtonKind eButton )
	{
		// Clicks that arrive outside Control_Wait, such as while the sort dialog is open, are
		// dropped.
		if( eMainStep.Control_Wait != m_eMainStep ) return;
		
		m_eClickedButton = eButton;
	}

	public void ClickedPickel( uint iUniqueID )
	{
		UserPickel selectedPickel = null;
		// If the id is already selected, the pickel is removed; removal is always allowed.
		for( int i = 0 ; i < m_clsSelectedPickelList.Count ; i++ )
		{
            if( iUniqueID == m_clsSelectedPickelList[ i ].UniqueId )
			{
				selectedPickel = m_clsSelectedPickelList[i];
			}
		}

        bool bSelectOn = ( null != selectedPickel );
		if( bSelectOn )
		{
			m_clsSelectedPickelList.Remove( selectedPickel );
		}
		else
		{
			// A refused add shows a message and returns early, so the page is not redrawn and the
			// callback does not run.
			if( true == IsMaxSelected() )
			{
				CreateCommonDialog( Message.Instance.getMessage( "pickelmanage", 10 ), CommonDialog.eType.CLOSE_ONLY_MINI, true );
				return;
			}
			else
			if( true == IsLessThanMinPickelNum() )
			{
				CreateCommonDialog( Message.Instance.getMessage( "pickelmanage", 11 ), CommonDialog.eType.CLOSE_ONLY_MINI, true );
				return;
			}
			else
			{
				// The pickel object is taken from the table list by UniqueId.
				m_clsSelectedPickelList.Add(
					m_clsOwnRarityPickelList.Find(
						(UserPickel d)=>{ return ( d.UniqueId == iUniqueID ); } ) );
			}
		}
		
		UpdatePage();

		if( null != m_delOnSelected )
		{
			m_delOnSelected( m_clsSelectedPickelList );
		}
		else
		{
			// Nothing.
		}

		SystemRoot.SoundManagerScript.SePlay( SoundManager.eSe.BUTTON_INPUT );
	}

	public void ReceiveButtonID( int iButtonId, int iSubId )
	{
		if( null != m_clsPickelSortDialog)
		{
			switch( m_eMainStep )
			{
			// Dialog button events are forwarded only while the sort dialog is being waited on.
			case eMainStep.SortDialog_Wait:
				m_clsPickelSortDialog.buttonEvent( iButtonId, iSubId );
				break;
			
			default:
				break;
			}
		}
		else
		{
			// Nothing.
		}
	}
	#endregion

	#region 共通ダイアログ

	/// <summary>
	/// Only one dialog exists at a time; creating a new one destroys the previous one.
	/// </summary>
	CommonDialog Dialog_;

	// MiniDialog生成
	private void CreateCommonDialog( string mes ) {
		if( Dialog_ != null ) Dialog_.Destroy();
		GameObject dialog = NGUITools.AddChild( this.gameObject, Resources.Load( "Prefabs/common_dialog/common_dialog" ) as GameObject);
		Dialog_ = dialog.GetComponent<CommonDialog>();
		
		Dialog_.anmSkip = false;
		Dialog_.Init();

		Dialog_.mainText = mes;
		Dialog_.closeBtnText = Message.Instance.getMessage("common", 4);
	}
	private void CreateCommonDialog( string mes, CommonDialog.eType type, bool animSkip = true  ) {
		
		CreateCommonDialog( mes );
		// The dialog type is set after the base dialog has been created and initialised.
		Dialog_.Type = type;
	}
	#endregion
}

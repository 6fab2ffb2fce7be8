using UnityEngine;

/// <summary>
/// ポスターダイアログ.
/// </summary>
public class Result_CreateFurniture_Dialog : MonoBehaviour
{
	/// <summary>
	/// Set by the OK button's onClick and cleared each time new data is shown, so one press ends
	/// one display.
	/// </summary>
	private bool m_bClickedOKButton = false;

	/// <summary>
	/// 親オブジェ.
	/// </summary>
	public GameObject m_goRoot = null;

	/// <summary>
	/// OKボタン.
	/// </summary>
	public UIButton m_scrOKButton = null;

	/// <summary>
	/// 家具アイコン、家具名称.
	/// </summary>
	public UITexture m_scrFurnitureThumbnail = null;
	public UILabel m_scrFurnitureName = null;

	/// <summary>
	/// 家具レア度表示オブジェ.
	/// </summary>
	public GameObject[] m_goRarityObjList = new GameObject[4];

	private void Awake()
	{
		if( m_scrOKButton )
		{
			m_bClickedOKButton = false;
			// The handler is registered only when the button is assigned; without it
			// IsClickedOKButton never becomes true.
			EventDelegate.Add( m_scrOKButton.onClick, ClickedOKButton );
		}
	}

	/// <summary>
	/// セットアップUI.
	/// </summary>
	/// <param name="clsDeco">家具データ.</param>
	private void SetUI( DecorationData clsDeco )
	{
		if( m_scrFurnitureThumbnail)
		{
			m_scrFurnitureThumbnail.mainTexture = clsDeco.GetIconTexture();
		}
		if( m_scrFurnitureName)
		{
			m_scrFurnitureName.text = clsDeco.GetFurnitureName();
		}
		// Same rule as the scene view: only the object at index rera is active.
		for( int i = 0; i < 4; i++ )
		{
			if( m_goRarityObjList[i] )
			{
				m_goRarityObjList[i].SetActive( i == clsDeco.rera );
			}
		}

		SetActive( true );
	}
	/// <summary>
	/// OKボタンが押された後の処理.
	/// </summary>
	private void ClickedOKButton()
	{
		m_bClickedOKButton = true;
	}
	/// <summary>
	/// アクティブ状態変更.
	/// </summary>
	/// <param name="bActive">true.有効化.</param>
	private void SetActive( bool bActive )
	{
		m_goRoot.SetActive( bActive );
	}
	/// <summary>
	/// ポスターに表示する家具情報.
	/// </summary>
	/// <param name="clsDeco">家具情報.</param>
	public void SetDecorationData( DecorationData clsDeco )
	{
		// OKボタンが押されたフラグを初期化.
		m_bClickedOKButton = false;

		// 表示家具データを元にセットアップする.
		SetUI( clsDeco );
	}
	/// <summary>
	/// OKボタンが押された.
	/// </summary>
	/// <returns></returns>
	public bool IsClickedOKButton()
	{
		return m_bClickedOKButton;
	}
}

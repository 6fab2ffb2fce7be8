/*
 * Test screen that adds one button under the grid for each ETapjoyKind value and connects to the
 * observer on request. Buttons for kinds with no label remove themselves during Init, so the grid
 * lays out only the labelled ones.
 */
using UnityEngine;

public class TapjoyObserverTest : MonoBehaviour
{
    public GameObject m_goBasePrefab;
    public UIGrid m_sGrid;
    public UILabel m_sPoint;

    void Awake()
    {
    }

	// Use this for initialization
	void Start ()
    {
        // Enum.GetValues returns every declared value, so a new kind gets a button with no change
        // here.
        System.Array arValue = System.Enum.GetValues(typeof(ETapjoyKind));

        foreach( ETapjoyKind eValue in arValue )
        {
            GameObject goInstance = NGUITools.AddChild( m_sGrid.gameObject, m_goBasePrefab );
            TapjoyObserverTestButton sInstance = goInstance.GetComponent<TapjoyObserverTestButton>();

            sInstance.Init( eValue );
        }

        // Reposition runs after all buttons are added so the grid arranges them in one pass.
        m_sGrid.Reposition();

        m_sPoint.text = string.Empty;
	}

    /// <summary>
    /// タップジョイ起動ボタンを押した
    /// </summary>
    /// <param name="type"></param>
    public void PressButton( ETapjoyKind type )
    {
        // The second argument is passed as null.
        TapjoyObserver.Disp( type, null );
    }

    /// <summary>
    /// Connection呼び出し
    /// </summary>
    public void PressConnection()
    {
        // This check means Connection is only called again when no connection exists.
        if( ! TapjoyObserver.IsConnected() )
        {
            TapjoyObserver.Connection();
        }
    }

    /// <summary>
    /// Connectionが終了時に帰ってくる
    /// </summary>
    /// <param name="result"></param>
    public void Receive( bool result )
    {
    }

    /// <summary>
    /// ゲットポイント
    /// </summary>
    /// <param name="point"></param>
    public void Receive( int point )
    {
    }
}

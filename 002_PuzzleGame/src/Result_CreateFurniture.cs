/*
 * Runs a furniture-creation scene as a step machine advanced once per Update. It requests the
 * furniture catalog, randomly picks a creatable entry, loads that entry's icon and material
 * assets, shows its details, may show a tutorial, and then waits for a Create or Cancel press.
 * Create sends a creation request, updates local counts and shows a result dialog until OK is
 * pressed. Cancel, or a pick that found nothing, skips to the closing steps. Buttons reach the
 * scene through the static instance, and callers poll IsEnd.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// ポスター獲得シーン.
/// </summary>
public class Result_CreateFurniture : MonoBehaviour
{
	/// <summary>
	/// メインステップ.
	/// </summary>
	public enum eMainStep
	{
		NetWork_NewFlag_Init,	// New:フラグ 情報取得接続開始.
		NetWork_NewFlag_Wait,	// New:フラグ 情報取得接続待ち.
		Asset_Init,				// IDから素材を選ぶ前の準備.
		Asset_Wait,				// IDから素材を選び終わるまで待ち.
		First_Init,				// 制御開始前の前準備.
		First_Wait,				// 制御開始前の前準備処理待ち.
		Tutorial_Init,			// チュートリアルの開始指定.
		Tutorial_Wait,			// チュートリアルの情報センター配下終了まで待ち.
		Control_Init,			// システム制御開始前の準備.
		Control_Wait,			// システム制御のメインループ.
		NetWork_Create_Init,	// 家具作成:サーバー接続開始.
		NetWork_Create_Wait,	// 家具作成:サーバー接続待ち.
		Dialog_Init,			// 作成家具表示開始.
		Dialog_Wait,			// 作成家具表示待ち.
		Last_Init,				// 終了処理準備.
		Last_Wait,				// 終了処理実行.
		End,					// 終了.
	}

	/// <summary>
	/// Each Init step runs once and moves to its Wait step, which is polled every frame until it
	/// returns true.
	/// </summary>
	private eMainStep m_eMainStep = eMainStep.NetWork_NewFlag_Init;

	/// <summary>
	/// ボタン種別.
	/// </summary>
	public enum eButtonKind
	{
		Create = 0,			// 作成.
		Cancel,				// キャンセル.

		EnumMax,			// ここに来たら誤動作なので再チェック.
	}

	/// <summary>
	/// EnumMax means no choice has been made; ClickedButton accepts only the first press after
	/// Control_Init resets this field.
	/// </summary>
	private eButtonKind m_eButtonKind = eButtonKind.EnumMax;

	// 家具作成決定情報.
	private DecorationData m_clsNewDecoration = null;

	/// <summary>
	/// ルートオブジェ.
	/// </summary>
	public GameObject m_goRoot = null;

	/// <summary>
	/// 家具詳細情報スクリプト.
	/// </summary>
	public FurnitureDetail m_scrFurnitureDetail = null;

	/// <summary>
	/// 作成時表示ダイアログのスクリプト.
	/// </summary>
	public Result_CreateFurniture_Dialog m_scrCreateDialog = null;

	/// <summary>
	/// 家具アイコン、家具名称.
	/// </summary>
	public UITexture m_scrFurnitureThumbnail = null;
	public UILabel m_scrFurnitureName = null;

	/// <summary>
	/// 家具レア度表示オブジェ.
	/// </summary>
	public GameObject[] m_goRarityObjList = new GameObject[4];

	/// <summary>
	/// インスタンス.
	/// </summary>
	private static Result_CreateFurniture g_instance = null;

	/// <summary>
	/// 初期化処理.
	/// </summary>
	private void Awake()
	{
		// The most recently woken instance becomes the shared one.
		g_instance = this;

		// The root stays hidden until Control_Init, so nothing is shown during loading or the
		// tutorial.
		m_goRoot.SetActive( false );

		if( m_scrCreateDialog )
		{
			m_scrCreateDialog.gameObject.SetActive( false );
		}
	}

	/// <summary>
	/// 削除時処理.
	/// </summary>
	void OnDestroy()
	{
		// The reference comparison keeps a newer instance that replaced this one from being
		// cleared.
		if( System.Object.ReferenceEquals( g_instance, this ) )
		{
			g_instance = null;
		}
	}

	/// <summary>
	/// 更新.
	/// </summary>
	private void Update()
	{
		switch( m_eMainStep )
		{
		case eMainStep.NetWork_NewFlag_Init :	// New:フラグ 情報取得接続開始.
			NetWork_NewFlag_Init();
			m_eMainStep = eMainStep.NetWork_NewFlag_Wait;
			break;
		case eMainStep.NetWork_NewFlag_Wait :	// New:フラグ 情報取得接続待ち.
			if( NetWork_NewFlag_Wait() )
			{
				// PickFurniture has already run at this point; an empty pick means there are no
				// assets to load and nothing to show.
				if( IsNoFurniture() ==  true )
				{
					// 何もせずに終了.
					m_eMainStep = eMainStep.Last_Init;
				}
				else
				{
					m_eMainStep = eMainStep.Asset_Init;
				}
			}
			break;

		case eMainStep.Asset_Init :				// IDから素材を選ぶ前の準備.
			Asset_Init();
			m_eMainStep = eMainStep.Asset_Wait;
			break;
		case eMainStep.Asset_Wait :				// IDから素材を選び終わるまで待ち.
			if( Asset_Wait() )
			{
				m_eMainStep = eMainStep.First_Init;
			}
			break;

		case eMainStep.First_Init :				// 制御開始前の前準備.
			First_Init();
			m_eMainStep = eMainStep.First_Wait;
			break;
		case eMainStep.First_Wait :				// 制御開始前の前準備処理待ち.
			if( First_Wait() )
			{
				m_eMainStep = eMainStep.Tutorial_Init;
			}
			break;

		case eMainStep.Tutorial_Init :			// チュートリアルの開始指定.
			Tutorial_Init();
			m_eMainStep = eMainStep.Tutorial_Wait;
			break;
		case eMainStep.Tutorial_Wait :			// チュートリアルの情報センター配下終了まで待ち.
			if( Tutorial_Wait() )
			{
				m_eMainStep = eMainStep.Control_Init;
			}
			break;

		case eMainStep.Control_Init :			// システム制御開始前の準備.
			Control_Init();
			m_eMainStep = eMainStep.Control_Wait;
			break;
		case eMainStep.Control_Wait :			// システム制御のメインループ.
			if( Control_Wait() )
			{
				// ボタンが押された.
				switch( m_eButtonKind )
				{
				case eButtonKind.Create :	// 作成.
					SystemRoot.SoundManagerScript.SePlay( SoundManager.eSe.BUTTON_INPUT, 1f );
					m_eMainStep = eMainStep.NetWork_Create_Init;
					break;
				// Any kind other than Create is handled as a cancel.
				case eButtonKind.Cancel :	// キャンセル.
				default :
					SystemRoot.SoundManagerScript.SePlay( SoundManager.eSe.BUTTON_CANCEL, 1f );
					// Counts one declined creation for today.
					UserInfo.AddTodayCount( UserInfo.eTodayCount.Result_CreateFurniture_No, 1 );
					m_eMainStep = eMainStep.Last_Init;
					break;
				}
			}
			break;

		case eMainStep.NetWork_Create_Init :	// 家具作成:サーバー接続開始.
			NetWork_Create_Init();
			m_eMainStep = eMainStep.NetWork_Create_Wait;
			break;
		case eMainStep.NetWork_Create_Wait :	// 家具作成:サーバー接続待ち.
			if( NetWork_Create_Wait() )
			{
				// The confirm sound plays in the same frame the server reply is seen, just before
				// the dialog step.
				SystemRoot.SoundManagerScript.SePlay( SoundManager.eSe.BUTTON_INPUT, 1f );
				m_eMainStep = eMainStep.Dialog_Init;

				AdjustManager.Instance.ResultMakeFurnitureBtn();
			}
			break;

		case eMainStep.Dialog_Init :	// 家具作成ダイアログ 表示開始.
			Dialog_Init();
			m_eMainStep = eMainStep.Dialog_Wait;
			break;
		case eMainStep.Dialog_Wait :	// 家具作成ダイアログ 表示待ち.
			if( Dialog_Wait() )
			{
				m_eMainStep = eMainStep.Last_Init;
			}
			break;

		case eMainStep.Last_Init :	// 終了処理準備.
			Last_Init();
			m_eMainStep = eMainStep.Last_Wait;
			break;
		case eMainStep.Last_Wait :	// 終了処理実行.
			if( Last_Wait() )
			{
				m_eMainStep = eMainStep.End;
			}
			break;
		}
	}
	/// <summary>
	/// New:フラグ 情報取得接続開始.
	/// </summary>
	private void NetWork_NewFlag_Init()
	{
		// Starts the catalog request; the next step polls NetworkConnect_END for its completion.
		SystemRoot.Network_Ctrl_.FurnitureCatalog();
	}
	/// <summary>
	/// New:フラグ 情報取得接続待ち.
	/// </summary>
	/// <returns></returns>
	private bool NetWork_NewFlag_Wait()
	{
		// The pick runs once, in the first frame the connection is reported as ended.
		if( SystemRoot.Network_Ctrl_.NetworkConnect_END() )
		{
			// New:フラグ済みの家具から抽選を実施する.
			PickFurniture();

			return true;
		}

		return false;
	}
	/// <summary>
	/// IDから素材を選ぶ前の準備.
	/// </summary>
	private void Asset_Init()
	{
		List<string> strAssetNameList = new List<string>();

		// The icon name and the material name list are gathered into one request.
		AssetManager.AddAssetNameToList( m_clsNewDecoration.GetIconTextureAssetName(), strAssetNameList );
		AssetManager.AddAssetNameToList( m_clsNewDecoration.GetMaterialAssetNameList(), strAssetNameList );

		// When nothing needs loading, the loading indicator is never shown, and Asset_Wait only
		// checks IsRequestEndAll.
		if( 0 < strAssetNameList.Count )
		{
			SystemRoot.AssetManagerScript.AssetBandleDataLoad
				( strAssetNameList.ToArray(), false, true );
			SystemRoot.SetLoadingObjectActive( true );
		}
	}
	/// <summary>
	/// IDから素材を選び終わるまで待ち.
	/// </summary>
	/// <returns></returns>
	private bool Asset_Wait()
	{
		if( SystemRoot.AssetManagerScript.IsRequestEndAll() )
		{
			// This also runs when Asset_Init never showed the indicator.
			SystemRoot.SetLoadingObjectActive( false );
			return true;
		}

		return false;
	}
	/// <summary>
	/// 制御開始前の前準備.
	/// </summary>
	private void First_Init()
	{
		// This runs after the assets have loaded, so the icon texture and materials are available
		// here.
		m_scrFurnitureDetail.SetFurnitureID( m_clsNewDecoration.id, true );

		if( m_scrFurnitureThumbnail)
		{
			m_scrFurnitureThumbnail.mainTexture = m_clsNewDecoration.GetIconTexture();
		}
		if( m_scrFurnitureName)
		{
			m_scrFurnitureName.text = m_clsNewDecoration.GetFurnitureName();
		}
		// At most one rarity object is shown, the slot whose index equals rera; for example, rera
		// 2 shows only the third slot, and a value outside 0–3 hides all four.
		for( int i = 0; i < 4; i++ )
		{
			if( m_goRarityObjList[i] )
			{
				m_goRarityObjList[i].SetActive( i == m_clsNewDecoration.rera );
			}
		}
	}
	/// <summary>
	/// 制御開始前の前準備処理待ち.
	/// </summary>
	private bool First_Wait()
	{
		// Passes as soon as the shared network controller's NetworkConnect_END returns true.
		return SystemRoot.Network_Ctrl_.NetworkConnect_END();
	}
	/// <summary>
	/// チュートリアルの開始指定.
	/// </summary>
	private void Tutorial_Init()
	{
		// The tutorial dialog is requested only if it has not been seen; otherwise the next step
		// passes once no tutorial is running.
		if( TutorialManager.IsSee( eTutorialLabel.RESULT_CreateFurniture_01 ) == false )
		{
			TutorialManager.SetReqDialog( eTutorialLabel.RESULT_CreateFurniture_01, false, false, true );
		}
	}
	/// <summary>
	/// チュートリアルの情報センター配下終了まで待ち.
	/// </summary>
	/// <returns></returns>
	private bool Tutorial_Wait()
	{
		// Waits for any tutorial to finish, not only the one requested here.
		return !TutorialManager.IsExecAny();
	}
	/// <summary>
	/// システム制御開始前の準備.
	/// </summary>
	private void Control_Init()
	{
		m_goRoot.SetActive( true );

		// Clearing this discards any press made before the root was shown, so the next press is
		// the one taken.
		m_eButtonKind = eButtonKind.EnumMax;
	}
	/// <summary>
	/// システム制御のメインループ.
	/// </summary>
	/// <returns></returns>
	private bool Control_Wait()
	{
		// Becomes true on the first accepted click.
		return ( eButtonKind.EnumMax != m_eButtonKind );
	}
	/// <summary>
	/// 家具作成:サーバー接続開始.
	/// </summary>
	private void NetWork_Create_Init()
	{
		// Sends the creation request for the id chosen by PickFurniture.
		SystemRoot.Network_Ctrl_.FurnitureCreate( m_clsNewDecoration.id );
	}
	/// <summary>
	/// 家具作成:サーバー接続待ち.
	/// </summary>
	private bool NetWork_Create_Wait()
	{
		if( SystemRoot.Network_Ctrl_.NetworkConnect_END() )
		{
			// Local data changes only after the connection ends; for example, an owned count of 2
			// becomes 3 for one completed request.
			m_clsNewDecoration.count++;
			UserInfo.AddFurnitureType( m_clsNewDecoration.id );
			return true;
		}

		return false;
	}
	/// <summary>
	/// 家具作成ダイアログ 表示開始.
	/// </summary>
	private void Dialog_Init()
	{
		// The dialog is activated first, and its UI is then filled through SetDecorationData.
		m_scrCreateDialog.gameObject.SetActive( true );
		m_scrCreateDialog.SetDecorationData( m_clsNewDecoration );
	}
	/// <summary>
	/// 家具作成ダイアログ 表示待ち.
	/// </summary>
	/// <returns></returns>
	private bool Dialog_Wait()
	{
		// Polled every frame; SetDecorationData clears the dialog's flag, so an earlier press is
		// not seen here.
		if( m_scrCreateDialog.IsClickedOKButton() )
		{
			m_scrCreateDialog.gameObject.SetActive( false );
			return true;
		}

		return false;
	}
	/// <summary>
	/// 終了処理準備.
	/// </summary>
	private void Last_Init()
	{
	}
	/// <summary>
	/// 終了処理実行.
	/// </summary>
	/// <returns></returns>
	private bool Last_Wait()
	{
		// This finishes at once, so End is set in the frame after Last_Init runs.
		return true;
	}

	/// <summary>
	/// 家具抽選処理.
	/// 開催中イベントコラボ家具を優先的に、続いて開催中ワールド家具を作成可能かつ入手可能なもの
	/// から乱数にてどれを作成するかを抽選する.
	/// 作成家具決定は m_clsNewDecoration変数 にセットする.
	/// </summary>
	private void PickFurniture()
	{
		// 作成可能家具リスト(通常).
		List<DecorationData> clsResultList = new List<DecorationData>();
		// 作成可能家具リスト(ミッション制開催中限定家具).
		List<DecorationData> clsSpeciallyLimitedList = new List<DecorationData>();

		// Walks every furniture definition. Entries whose id is in UserInfo.UnsetNewFurniture are
		// dropped before any other test.
		Dictionary<int, DecorationData> decorationDataList = DecorationDataList.Instance.getDecorationDataList_();

		// リストにデータが存在すれば.
		// DecorationDataのValuesがDictionaryの値リストを取得する値.
		// こちらは DecorationData値の反復可能な 形式 Valueだけのリストが返ってくる.
		foreach( DecorationData clsData in decorationDataList.Values )
		{
			// New:フラグをチェックして作成可能リストに含めない対象なら.
			if( UserInfo.UnsetNewFurniture.ContainsKey( clsData.id ) == true )
			{
				// リストに含めない.
				continue;
			}

			// Creatable entries are split by IsMatchWorld against the current world, world type
			// and event, and matching ones go to the priority list.
			if( clsData.IsCreateEnable() == true )
			{
				// ミッション制限付き家具なら.
				if( clsData.IsMatchWorld(
						 UserInfo.PlayWorld
						,UserInfo.PlayWorldType
						,UserInfo.PlayEvent ) == true )
				{
					// ミッション制開催中限定家具リストに登録.
					clsSpeciallyLimitedList.Add( clsData );
				}
				else
				{
					// 作成可能家具リストに登録.
					clsResultList.Add( clsData );
				}
			}
		}

		// The priority list is used whenever it has any entry, and the normal list only when it is
		// empty. Integer Random.Range excludes the upper bound, so with 3 entries the index is 0,
		// 1 or 2. When both lists are empty the field stays null, which IsNoFurniture reports.
		if( 0 < clsSpeciallyLimitedList.Count )
		{
			// 最も優先的に 開催中ミッション制限付きの家具限定作成.
			// 乱数で筐体を設定.
			m_clsNewDecoration = clsSpeciallyLimitedList[
				Random.Range( 0, ( clsSpeciallyLimitedList.Count ) ) ];
		}
		else if(0 < clsResultList.Count )
		{
			// 通常の作成可能家具抽選に移る.
			// 乱数で作成可能家具リストから作成家具を設定.
			m_clsNewDecoration = clsResultList[
				Random.Range( 0, ( clsResultList.Count ) ) ];
		}
	}

	/// <summary>
	/// インスタンスの取得.
	/// </summary>
	/// <returns>インスタンス.</returns>
	public static Result_CreateFurniture GetInst()
	{
		// Returns null before any instance has woken and after the shared instance is destroyed.
		return g_instance;
	}

	/// <summary>
	/// ボタンが押された.
	/// </summary>
	/// <param name="eButton">押されたボタン種別.</param>
	public void ClickedButton( eButtonKind eButton )
	{
		// Only the first press after Control_Init is kept, and later presses are ignored until the
		// field is reset.
		if( eButtonKind.EnumMax != m_eButtonKind )
		{
			// 既に押された後ならスルー.
			return;
		}

		m_eButtonKind = eButton;
	}

	/// <summary>
	/// 終了チェック.
	/// </summary>
	/// <returns>true.終了後.</returns>
	public bool IsEnd()
	{
		return ( eMainStep.End == m_eMainStep );
	}

	/// <summary>
	/// 家具ナシチェック.
	/// </summary>
	/// <returns>家具ナシ.</returns>
	public bool IsNoFurniture()
	{
		// True when PickFurniture found nothing, and also before it has run.
		return ( null == m_clsNewDecoration );
	}
}

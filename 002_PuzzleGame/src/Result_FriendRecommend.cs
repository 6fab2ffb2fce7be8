/*
 * Runs a one-time friend recommendation popup as a step machine advanced once per frame in Update.
 * It asks the server for one player near the user's rank and skips to the end if none comes back.
 * Otherwise it fills the UI, shows it and waits for Apply or Cancel, which arrive through the
 * static instance and ClickedButton. Apply sends a friend request and shows a success dialog, or
 * an error dialog for three known codes. Cancel adds one to a daily count. Callers poll IsEnd to
 * know when the sequence is done.
 */
using UnityEngine;
using System.Collections.Generic;

public class Result_FriendRecommend : MonoBehaviour
{//================================================================================
	//========================================
	// 定数・列挙型
	//========================================
	//ボタンの種類
	public enum eButtonKind
	{
		Apply,
		Cancel,

		EnumMax,
	}
	//ラベルの種類
	public enum eLabelKind
	{
		Title,		//タイトル
		Title_s,	//タイトル。
		Explain,	//説明
		Apply,		//申請
		Cancel,		//キャンセル

		EnumMax,
	}
	//メインステップ
	public enum eMainStep
	{
		NetWork_GetUser_Init,
		NetWork_GetUser_Wait,

		First_Init,
		First_Wait,

		Control_Init,
		Control_Wait,

		NetWork_Apply_Init,
		NetWork_Apply_Wait,

		Dialog_Init,
		Dialog_Wait,
		FriendRequestFailed_Dialog_Wait,

		Last_Init,
		Last_Wait,

		End,
	}
	
	//========================================
	// Inspector用
	//========================================
	public GameObject m_goRoot;
	/// <summary>
	/// Indexed by eLabelKind, so it has one slot per label kind, five in all.
	/// </summary>
	public UILabel[] m_scrLabelList = new UILabel[(int)eLabelKind.EnumMax];
	public FriendListItem m_scrFriendItem;

	//========================================
	// メンバー変数
	//========================================
	//メインステップ
	private eMainStep m_eMainStep;

	private CommonDialog m_clsCommonDialog;
	
	/// <summary>
	/// Stays null when the rank search returns no player, and IsNoRecommend checks this.
	/// </summary>
	private FriendData.Data m_clsFriendData;
	
	/// <summary>
	/// EnumMax means no button has been pressed yet.
	/// </summary>
	private eButtonKind m_eClickedButton = eButtonKind.EnumMax;
	
	private CommonDialog		m_FbRequestResDialog_		= null;
	
	
	
	//================================================================================
	// 実装部
	//================================================================================
	//================================================================================
	// NGUI - コールバック
	//================================================================================
	//========================================
	// 初期化
	//========================================
	private static Result_FriendRecommend g_instance = null;
	/// <summary>
	/// Registers this component as the shared instance and hides the popup root until Control_Init.
	/// </summary>
	protected void Awake()
	{
		g_instance = this;
		m_goRoot.SetActive( false );
	}
	
	//========================================
	//破棄時
	//========================================
	void OnDestroy()
	{
		//自身の参照なら
		if( this == GetInst() )
		{
			// Clears the static only while it still points here, so a newer instance stays
			// registered.
			g_instance = null;
		}
	}

	/// <summary>
	/// Destroys any earlier error dialog first, so only one is open.
	/// </summary>
	private void CreateResFbDialog(string message)
	{
		if(m_FbRequestResDialog_ != null)
		{
			m_FbRequestResDialog_.Destroy();
		}
		m_FbRequestResDialog_ = GameCommon.CreateCommonDialogClose( string.Empty, message, this.gameObject, true , this.gameObject.layer);
	}
	private void CloseFbDialog ()
	{
		if(m_FbRequestResDialog_ != null)
		{
			m_FbRequestResDialog_.Destroy();
		}
	}
	//================================================================================
	// 内部メソッド群 - フレーム
	//================================================================================
	//========================================
	// 更新
	//========================================
	void Update()
	{//--------------------------------------------------
		// m_eMainStep is never assigned before the first Update, so it starts at the enum's first
		// value, NetWork_GetUser_Init.
		switch( m_eMainStep )
		{case eMainStep.NetWork_GetUser_Init:
				NetWork_GetUser_Init();
				m_eMainStep ++;
				break;
		 case eMainStep.NetWork_GetUser_Wait:
				if( NetWork_GetUser_Wait() )
				{//ユーザー取得完了。
					//おすすめがあるかチェック。
					if( IsNoRecommend() )
					{//おすすめなし。
						m_eMainStep = eMainStep.Last_Init;
					}
					else
					{
						m_eMainStep = eMainStep.First_Init;
					}
				}
				break;
		 case eMainStep.First_Init:
				First_Init();
				m_eMainStep ++;
				break;
		 
		 case eMainStep.First_Wait:
				if( First_Wait() )
				{
					m_eMainStep ++;
				}
				break;
		case eMainStep.Control_Init:
				Control_Init();
				m_eMainStep ++;
				break;
		 case eMainStep.Control_Wait:
				if( Control_Wait() )
				{//終了
					// The first click decides, and anything other than Apply is handled as Cancel.
					switch( m_eClickedButton )
					{case eButtonKind.Apply:
							//申請。
							m_eMainStep = eMainStep.NetWork_Apply_Init;
							//SE
							SystemRoot.SoundManagerScript.SePlay(SoundManager.eSe.BUTTON_INPUT, 1.0f);
							break;
					 case eButtonKind.Cancel:
					 default:
							//キャンセル。
							m_eMainStep = eMainStep.Last_Init;
							//SE
							SystemRoot.SoundManagerScript.SePlay(SoundManager.eSe.BUTTON_CANCEL, 1.0f);
							UserInfo.AddTodayCount(UserInfo.eTodayCount.Result_ApplyFriend_No, 1);
							break;
					}
				}
				break;
		case eMainStep.NetWork_Apply_Init:
				NetWork_Apply_Init();
				m_eMainStep ++;
				break;
		 case eMainStep.NetWork_Apply_Wait:
				if( NetWork_Apply_Wait() )
				{
					// 申請成功
					AdjustManager.Instance.ResultApplyFriendBtn();
					m_eMainStep = eMainStep.Dialog_Init;
				}
				else{
						// This branch runs on every frame before the request reports its end. Only
						// these three codes cut the wait short with an error dialog, and any other
						// code keeps waiting.
						if(SystemRoot.Network_Ctrl_.Code == ENetworkCode.eErrorId_EachOther_FriendRequest)
						{
							// 共に申請済み
							CreateResFbDialog( "既に相手より申請が届いています。\n承認待ちリストをご覧ください。" );
							m_eMainStep = eMainStep.FriendRequestFailed_Dialog_Wait;
						}
						else if(SystemRoot.Network_Ctrl_.Code == ENetworkCode.eErrorId_Target_Friend_Max)
						{
							// 相手のフレンド数が上限です。
							CreateResFbDialog( "相手のフレンド数が上限に達しています。" );
							m_eMainStep = eMainStep.FriendRequestFailed_Dialog_Wait;
						}
						else if(SystemRoot.Network_Ctrl_.Code == ENetworkCode.eErrorId_Player_Friend_Max)
						{
							// 自分のフレンド数が上限です。
							CreateResFbDialog( "フレンドが上限です。" );
							m_eMainStep = eMainStep.FriendRequestFailed_Dialog_Wait;
						}
				}
				break;

		 case eMainStep.Dialog_Init:
				Dialog_Init();
				m_eMainStep ++;
				break;
		 case eMainStep.Dialog_Wait:
				if( Dialog_Wait() )
				{//終了
					m_eMainStep = eMainStep.Last_Init;
				}
				break;
		case eMainStep.FriendRequestFailed_Dialog_Wait:
			// Also moves on when no dialog exists.
			if( m_FbRequestResDialog_ == null || m_FbRequestResDialog_.Result == CommonDialog.eResult.CLOSE )
			{//終了
				m_eMainStep = eMainStep.Last_Init;
			}
			break;
		case eMainStep.Last_Init:
				Last_Init();
				m_eMainStep ++;
				break;
		 case eMainStep.Last_Wait:
				if( Last_Wait() )
				{//終了
					m_eMainStep = eMainStep.End;
				}
				break;

		 case eMainStep.End:
				break;
		}//switch( m_eMainStep );
	}//void Update();
	
	//========================================
	// ネットワークAPI - プレイヤー取得
	//========================================
	//初期化
	private void NetWork_GetUser_Init()
	{
		//ランクの近いプレイヤーを一人取得。
		SystemRoot.Network_Ctrl_.FriendSearchRandomByRank();
	}
	//待機
	private bool NetWork_GetUser_Wait()
	{
		if (SystemRoot.Network_Ctrl_.NetworkConnect_END() == true)
		{
			// Only the first player in the list is used. An empty or null list leaves
			// m_clsFriendData null.
			List<apiData_Friend> param = SystemRoot.Network_Ctrl_.paramReceiveFriendRandomByRank.friend.list;

			//リストの先頭を使う。
			if( param != null && 0 < param.Count )
			{
				SetFriendData(  param[0].friend_id,
											  param[0].status,
												param[0].facebook_id,
												param[0].facebook_name,
												param[0].rank,
											  param[0].last_login,
											  param[0].name,
											  param[0].message,
												param[0].used_pickel );
			}

			return true;
		}

		return false;
	}
	
	//========================================
	// 初期化 - 序盤
	//========================================
	private void First_Init()
	{
		SetLabel();
		SetFriendItem();
	}
	
	//待機
	private bool First_Wait()
	{
		return true;
	}
	
	//========================================
	// 初期化 - 操作受付
	//========================================
	private void Control_Init()
	{
		//操作開始
		m_goRoot.SetActive ( true );
		
		// Resets the click, so a press counts only once the popup is shown.
		m_eClickedButton = eButtonKind.EnumMax;
	}
	
	//操作待ち
	private bool Control_Wait()
	{
		//ボタンが押されたら
		return ! ( eButtonKind.EnumMax == m_eClickedButton );
	}

	//========================================
	// ネットワークAPI - フレンド申請
	//========================================
	//初期化
	private void NetWork_Apply_Init()
	{
		//フレンド申請。
		SystemRoot.Network_Ctrl_.FriendRequest( (int)(m_clsFriendData.user_id) );
	}
	//待機
	private bool NetWork_Apply_Wait()
	{//通信が終わったらtrue
		return SystemRoot.Network_Ctrl_.NetworkConnect_END();
	}
	
	//========================================
	// ダイアログ作成
	//========================================
	void Dialog_Init()
	{
		//成功通知。
		CreateCommonDialog( string.Format( Message.Instance.getMessage( "friend", 6 ), m_clsFriendData.name ) );
	}
	
	//待機
	private bool Dialog_Wait()
	{
		//閉じたら。
		if( ! m_clsCommonDialog.isOpen() )
		{
			// Ends once the success dialog is no longer open.
			return true;
		}
		
		return false;
	}
	
	//========================================
	// 初期化 - 終盤
	//========================================
	private void Last_Init()
	{
	}
	
	//待機
	private bool Last_Wait()
	{
		return true;
	}
	
	//================================================================================
	// 内部メソッド群 - ユーザーデータ
	//================================================================================
	//ラベル設定
	private void SetLabel()
	{
	}
	/// <summary>
	/// Ignores a missing list, an out-of-range kind or an empty slot instead of throwing.
	/// </summary>
	private void SetLabelText( eLabelKind eLabel, string strText )
	{//ごみ排除
		if( null == m_scrLabelList )
		{
			return;
		}
		
		int i = (int)( eLabel );
		
		if( i < 0 || m_scrLabelList.Length <= i )
		{
			return;
		}
		
		if( null == m_scrLabelList[ i ] )
		{
			return;
		}
		
		m_scrLabelList[ i ].text = strText;
	}
	//フレンドアイテムを設定
	private void SetFriendItem()
	{
		// Fills the shown entry from m_clsFriendData, so it needs SetFriendData to have run with a
		// player.
		m_scrFriendItem.Init(	m_clsFriendData.user_id,
		                      m_clsFriendData.name,
		                      m_clsFriendData.nameFB_,
		                      m_clsFriendData.rank,
		                      m_clsFriendData.comment,
		                      m_clsFriendData.idFB_,
		                      m_clsFriendData.lastLogin,
		                      FriendListItem.eType.Result,
		                      m_clsFriendData.isTodayApplause,
							            m_clsFriendData.GetPickelList(),
		                      m_clsFriendData.status,
		                      false );
	}

	private void CreateCommonDialog( string mes, GameObject parent = null)
	{
		// parent が null の場合は呼び出し元のゲームオブジェクトを親に設定
		if ( m_clsCommonDialog != null)
		{
			m_clsCommonDialog.Destroy();
		}
		// The dialog takes both its parent and its layer from parent, which defaults to this
		// object.
		if (parent == null)
		{
			parent = this.gameObject;
		}
		m_clsCommonDialog = GameCommon.CreateCommonDialogClose( string.Empty, mes, parent, true , parent.layer);
	}
	//================================================================================
	// 外部クラスパブリックメソッド群
	//================================================================================
	//========================================
	/**
	@brief 自身の参照を返す。
	*/
	//========================================
	public static Result_FriendRecommend GetInst()
	{
		// Null before Awake and after the registered instance is destroyed.
		return g_instance;
	}

	//========================================
	/**
	@brief フレンドデータを設定。
	*/
	//========================================
	public void SetFriendData( int iUserId, int iFriendStatus, string strFbId, string strFbName, int iRank, string strLastLogin, string strUserName, string strMessage, List<apiData_UserPickel> clsPickelList )
	{
		//フレンドデータを設定
		m_clsFriendData = new FriendData.Data( iUserId, iFriendStatus, strFbId, strFbName );

		//ユーザーの残りデータを設定していく。
		m_clsFriendData.rank		= iRank;
		// Each call builds a new record, so a second call drops the earlier pickel entries.
		m_clsFriendData.lastLogin	= Common.ConvertToDateTime( strLastLogin, m_clsFriendData.lastLogin );
		m_clsFriendData.name		= strUserName;
		m_clsFriendData.comment		= strMessage;
		m_clsFriendData.AddPickel( clsPickelList );
	}

	//========================================
	/**
	@brief ボタンが押されたか。
	*/
	//========================================
	public void ClickedButton( eButtonKind eButton )
	{
		// Keeps the first press until Control_Init resets it, and later presses are dropped.
		if( eButtonKind.EnumMax != m_eClickedButton )
		{
			return;//押された済。
		}

		m_eClickedButton = eButton;
	}
	
	//========================================
	/**
	@brief 終了しているかの取得。
	*/
	//========================================
	public bool IsEnd()
	{
		// True only after Last_Wait, including the case where no player was found.
		return ( eMainStep.End == m_eMainStep );
	}

	//========================================
	/**
	@brief おすすめがないか。
	*/
	//========================================
	public bool IsNoRecommend()
	{
		return ( null == m_clsFriendData );
	}
}

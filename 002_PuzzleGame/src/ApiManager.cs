/*
 * Declares shared enumerations: error kinds for failed communication, the status of a network
 * request and of an API call, which auxiliary configuration features are enabled, and the location
 * ids attached to logs being sent.
 */
using UnityEngine;

//----------------------------------------------------------------------
// マクロ多重定義や特殊状態の定義
//----------------------------------------------------------------------
public enum EErrorCode
{
	eNone = 0,
	eOffline,		// オフラインエラー
	eTimeOut,		// タイムアウトエラー
	eNetwork,		// その他のネットワークエラー
};

public enum ENetworkBaseStatus
{
	eNone = 0,
	eConnecting,			// 通信中
	eNormalTerminate,		// 正常終了
	eErrorTerminate,		// 異常終了
}

public enum EApiStatus
{
	/// <summary>
	/// eError is pinned to -1 so that eNone takes 0 and eNormalTerminate takes 1.
	/// </summary>
	eError = -1,
	eNone,
	eNormalTerminate,		// 正常終了
}

//----------------------------------------------------------------------
// 補助情報の有効フラグ
//----------------------------------------------------------------------
public enum EConfigFlag
{
	eNONE = 0,
	eSERIALCODE,
	eFACEBOOK,
	eREVIEW,
	eTAPJOY,
	eEnablePurchase,
};

//----------------------------------------------------------------------
// ログ送信を行う際のlocationId
//----------------------------------------------------------------------
public enum ELogLocation
{
	eLog_LocationId_Puzzle_Goal = 0,		// パズルクリア
	eLog_LocationId_Furniture_Create,		// 家具作成
}

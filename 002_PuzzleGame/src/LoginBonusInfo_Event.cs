/*
 * Event version of the login bonus state. Rather than holding its own reward rows, it looks them
 * up from the event whose id is in eventID.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// ログインに必要な情報を詰めた構造体
/// </summary>
public class LoginBonusInfo_Event
{
	public LoginBonusInfo_Event(){}
	
	public int				dayNum		= 0;		// 連続ログイン日数
	public bool 			IsCheck		= false;	// 本日のボーナスを受け取ったか

	public int				eventID		= -1;

	public List<LoginBonusData> GetList()
	{
		// Returns null when EventListMng has no info for eventID; otherwise it returns that
		// event's LoginBonusList.
		EventInfo info = EventListMng.GetEventInfo( eventID );

		if( info != null )
		{
			return info.LoginBonusList;
		}

		return null;
	}
	
	// データのスタンプは-1で初期化。サーバーからの返答で-1が帰ってくることはなく、
	// スタンプをもらっていない場合は0が帰ってくる。ボーナスをもらっていない場合は1が帰ってくるのでどっちも正の値
	// そのためスタンプが未設定かどうかはこれが0か1か使って判断することができる！
	public int				newStamp	= -1;

}

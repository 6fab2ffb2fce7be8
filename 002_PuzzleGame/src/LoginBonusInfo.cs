/*
 * Daily login bonus state for the player: streak length, whether today's bonus was taken, the
 * reward rows in data, and the stamp value.
 */
using System.Collections.Generic;
using UnityEngine;

public class LoginBonusInfo
{
	public LoginBonusInfo(){}
	
	public int				dayNum		= 0;		// 連続ログイン日数
	public bool 			IsCheck		= false;	// 本日のボーナスを受け取ったか
	// 本日分のボーナスデータ
	public List<LoginBonusData>	data		= new List<LoginBonusData>();
	// データのスタンプは-1で初期化。サーバーからの返答で-1が帰ってくることはなく、
	// スタンプをもらっていない場合は0が帰ってくる。ボーナスをもらっていない場合は1が帰ってくるのでどっちも正の値
	// そのためスタンプが未設定かどうかはこれが0か1か使って判断することができる！
	public int				newStamp	= -1;
}

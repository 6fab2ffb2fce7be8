/*
 * Builds outgoing request bodies. CPostBase<U> holds a user part of type U and a session part.
 * SetRequestParameter copies the player id and the session id from SystemRoot.Network_Ctrl_, so it
 * must run before the object is sent. Derived classes add their own nested data blocks next to
 * user and session.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// U needs a parameterless constructor because the user field is created with new U().
/// </summary>
public class CPostBase<U> 
where U : CPostBaseUser, new ()// Xユーザデータを作成するGenericsコード、削る事ができない
{
	public U user                = new U ();
	public CPostSession session  = new CPostSession();

	/// @note送信データにユーザー共通パラメータを付加し、送信データを作成します
	public void SetRequestParameter()
	{
		user.player_id = SystemRoot.Network_Ctrl_.rsv_player_id;
		session.id     = SystemRoot.Network_Ctrl_.Network.SessionID;
	}
	
	//＜＜＜＜＜＜＜＜＜＜以下、送信データを定義する独自クラス＞＞＞＞＞＞＞＞＞＞

	// セッションデータ
	public class CPostSession{
		public string id;
	}
}

public class CPostBaseUser{
	public int player_id;						// プレイヤーID					≪送信データ≫
}

public class CPostUser : CPostBase<CPostBaseUser>
{
}

//＜＜＜＜＜＜＜＜＜＜以下、いろいろ独自システムで使ってる変数色々＞＞＞＞＞＞＞＞＞＞


// Model共通利用データ
public class CPostEventBase : CPostUser
{
	public CPostEvent event_info    = new CPostEvent();

	public class CPostEvent{
		public int event_id;
	}
}
/// <summary>
/// 実績報酬送信用パラメータ定義
/// </summary>
public class CPostRewardAchieve : CPostUser 
{
	public CPostReward reward = new CPostReward();
	
	public class CPostReward{
		public List<CPostRewardData> list = new List<CPostRewardData>();
		/// <summary>
		/// Each call appends one entry; duplicate ids are not checked.
		/// </summary>
		public void Add(int id){
			list.Add (new CPostRewardData(){achievement_id = id});
		}
		
		public class CPostRewardData{
			public int achievement_id;	// achievement
		}
	}
}

// フレンド情報
public class CPostFriend : CPostUser{
	public CPostFriendData friend = new CPostFriendData();

	public class CPostFriendData{
		public int friend_id;
	}
}

// ガチャ引く用送信データ
public class CPostGachaData
{
	/// <summary>
	/// Number of draws, the gacha id and a ticket-use flag, sent as plain ints.
	/// </summary>
	public int num;
	public int gacha_id;
	public int ticket_use_flg;
}

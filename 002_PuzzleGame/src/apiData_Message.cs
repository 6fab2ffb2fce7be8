using System.Collections.Generic;

#region apiData_Message

/// <summary>
/// Message API(apiData_Message)
/// </summary>
public class apiData_Message
{
	// 送信者のplayer_id
	public int post_player_id;
	// メッセージ
	public string message;
	// 投稿日時
	public string post_date;
	// ユーザが読んだかどうかのフラグ
	public bool is_read;
};

/// <summary>
/// Message View API(CAPIData_Message)
/// </summary>
public class CAPIData_Message
{
	// アイテム情報
	public System.Collections.Generic.List<apiData_Message> list;
}

#endregion // apiData_Message

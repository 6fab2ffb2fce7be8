using System.Collections.Generic;

#region apiData_Ticket

/// <summary>
/// own_count is the amount held; ticket_num is the amount obtained. gacha_id names the gacha that
/// accepts this ticket.
/// </summary>
public class APIData_Ticket
{
	// チケットID
	public int ticket_id;
	// チケットタイプ
	public int ticket_type;
	// 名前
	public int name;
	// 開始日
	public string start_date;
	// 終了日
	public string end_date;
	// 所持数
	public int own_count;
	// 説明文
	public string note;
	// 利用可能ガチャID
	public int gacha_id;
	// 有効フラグ
	public int is_enabled;
	// チケット取得数
	public int ticket_num;
}

public class CAPIData_Ticket
{
	// チケットリスト
	public List<APIData_Ticket> list;
}

#endregion // apiData_Ticket

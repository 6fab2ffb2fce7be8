/// <summary>
/// 部屋情報のAPIレスポンス
/// </summary>

/// <summary>
/// 部屋情報
/// </summary>
public class apiData_Room
{
	// roomID
	public int room_id;
	// grade
	public int grade;
	// category
	public int category;
	// width
	public int width;
	// height
	public int height;
	// applauseCount
	public int applause_count;
	//家具リンク	
	public int room_link;
	//家具リンク	
	public int room_link_1;
	//家具リンク	
	public int room_link_2;
}

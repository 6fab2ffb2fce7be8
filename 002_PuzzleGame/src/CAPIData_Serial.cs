// 公開コード応募API---------
public class CAPIData_Serial
{
	/// <summary>
	/// The code fields echo what was submitted; status and message give the outcome.
	/// </summary>
	public string serial_code;
	public string campaign_code;
	public string message; // APIの戻り値がNGの場合に表示されるメッセージ
	public int status; // 0:成功 1:失敗
}

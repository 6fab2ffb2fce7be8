#region CAPIData_UserInherit

/// <summary>
/// ユーザー引き継ぎAPIレスポンス(apiData_UserInherit)
/// </summary>
public class apiData_UserInherit
{	
	// パスワード
	public string password;
	// 1：成功/0：失敗
	public int result;
};

#endregion // CAPIData_UserInherit

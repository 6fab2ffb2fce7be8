using UnityEngine;

/// <summary>
/// The "user" block of a request and of an answer. Sub-blocks stay null unless the answer
/// holds them.
/// </summary>
public class CAPIData_User
{
	public int player_id;
	public int os_type;
	public int other_player_id;
	public string name;
	public string message;
	public string review_page;
	public int ng_word_flag;	// setName/setProfile: 0 ok, 1 not hiragana, 2 NG word, 3 other
	public apiData_UserStatus status;
	public apiData_UserInherit inherit;
}

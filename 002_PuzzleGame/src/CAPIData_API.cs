using UnityEngine;

/// <summary>
/// Common reply header.
/// </summary>
public class CAPIData_API
{
	public int status = 0;
	public int code = 0;
	public string message = null;
	// Run Level: 0[Release] 1[Debug] 2[Debug or UnitTest] 3[Internal or Mente]
	public int run_level = 0;
	string server_time_ = null;
	public string server_time
	{
		get
		{
			return server_time_;
		}
		set
		{
			// Each assignment, null included, also updates the shared server clock in Common
			// before the value is stored, so filling this field moves the game's notion of now.
			Common.SetServerTime( value );
			server_time_ = value;
		}
	}

	public string dialog_message = null;
	public string store_url = null;
}

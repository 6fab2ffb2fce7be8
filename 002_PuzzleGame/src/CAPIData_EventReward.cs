using System.Collections.Generic;

/// <summary>
/// One reward set of an event's multi_reward_list: its ranking reward type, the ranking
/// sequence it belongs to, and the rewards.
/// </summary>
public class CAPIData_EventReward
{
	public int reward_type;
	public int seq_id;
	public List<apiData_EventReward> list;
}

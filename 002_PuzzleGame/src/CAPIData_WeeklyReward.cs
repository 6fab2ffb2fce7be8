/*
 * Shape only: apiData_WeeklyReward wraps a list of entries, and each entry holds four integer
 * reward fields.
 */
using System.Collections.Generic;

#region apiData_WeeklyReward_List

public class apiData_WeeklyReward_List
{
	public int present_id;
	public int param_id;
	public int present_num;
	public int level;
};

public class apiData_WeeklyReward
{
    public List<apiData_WeeklyReward_List> list;
}

#endregion // apiData_WeeklyReward_List

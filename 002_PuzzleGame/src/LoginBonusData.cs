/*
 * Plain data for one login bonus reward: its day index, reward type, item id and count, plus
 * display fields filled from outside.
 */
using UnityEngine;

public class LoginBonusData
{
	public LoginBonusData() {}
	/// <summary>
	/// The day argument goes into index. id, rarityId, isStanp and the display strings keep their
	/// defaults.
	/// </summary>
	public LoginBonusData( int day, int type, int item_id, int num )
	{
		index = day;
		this.type = type;
		this.item_id = item_id;
		this.num = num;
	}
	
	public int	id			= 0;
	public int	index		= 0;
	public int	type		= 0;
	public int	item_id		= 0;
	public int	num			= 0;
	public int	rarityId	= 0;
	public bool isStanp		= false;
	public string atlasName = string.Empty;
	public string spriteName = string.Empty;
	public string itemName = string.Empty;
}

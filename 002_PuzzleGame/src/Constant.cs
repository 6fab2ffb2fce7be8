/// <summary>
/// Common.Flag bits set from system/init's config list.
/// </summary>
public class Constant
{
	public enum eINIT_FLAG
	{
		REWARD_ADVERTISING = (int)Common.eFlag.TAPJOY_ENABLE_DATE,
	}
}

/// <summary>
/// Common.Flag numbers set from the answer's run_level: CockpitManager shows the update dialog
/// for 13 and the maintenance dialog for 14.
/// </summary>
public class Flag
{
	public enum eFlg
	{
		RunLevel_0 = 13,
		RunLevel_2 = 14,
	}
}

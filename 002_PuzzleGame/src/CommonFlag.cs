/// <summary>
/// Common.Flag bit names; the numbers are those of Common.eFlag and Flags.eType.
/// </summary>
public class CommonFlag
{
	public enum Flag
	{
		ForceMoveStageAppeal = (int)Flags.eType.BOOK_SE,
	}
}

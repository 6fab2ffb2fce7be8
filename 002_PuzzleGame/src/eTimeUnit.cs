/// <summary>
/// Units of JapaneseTimeSpan, from the smallest; EnumMax is "no limit".
/// </summary>
public enum eTimeUnit
{
	Second = 0,
	Minute,
	Hour,
	Day,
	Week,
	Month,
	Year,

	EnumMax,
}

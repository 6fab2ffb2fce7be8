/// <summary>
/// Where a Tapjoy placement is shown (TapjoyObserver's placement names).
/// </summary>
public enum ETapjoyKind
{
	eNONE = 0,
	eSHOP,
	eTV,
	eGACHA,
	eEXPAND,
	eNOT_ENOUGH_JEM,
	eNOT_ENOUGH_FREE_JEM,
	ePUZZLE_NOT_ENOUGH_JEM,
	ePUZZLE_NOT_ENOUGH_FREE_JEM,
	ePUZZLE,
}

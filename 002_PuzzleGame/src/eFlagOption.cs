/// <summary>
/// Common.Flag bits of the home screen's friend and bonus prompts; the numbers follow Common.FlagKind.
/// </summary>
public enum eFlagOption
{
	JUST_ENTRY = 38,
	TUTORIAL,
	OTHER_CLAP,
}

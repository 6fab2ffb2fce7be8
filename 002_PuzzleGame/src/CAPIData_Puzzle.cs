/// <summary>
/// Puzzle block of the puzzle/start answer.
/// </summary>
public class CAPIData_Puzzle
{
	public int bonus_pickelrest;
	public int bonusrate_pickelbonus;	// %
	public int jerry_score_coef;		// 1/1000
}

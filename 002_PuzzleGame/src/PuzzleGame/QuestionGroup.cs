/*
 * Plain data holder for a question string, an answer string and a string array.
 */
namespace PuzzleGame
{
	public class QuestionGroup
	{
		// メンバ変数
		public string Question_;
		public string CorrectAnswer_;
		public string[] AnswerBlock_;
	};
}

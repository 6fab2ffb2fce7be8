/*
 * Holds the puzzle master tables in lazily loaded static fields. Each property asks JsonLoad for
 * its table on first access and keeps the result. A table that fails to load leaves its name in
 * Error and is tried again on the next access. LoadAll drops every table, releasing JsonLoad's
 * copy of any that was loaded, then touches each property so that all of them are read anew.
 */
using Database;

//-------------------------------
// パズルのマスターデータ
// JsonLoadで読み込み、起動時(LoadAll)にまとめて持っておく
// 読まれていない表は最初に触った時に読む
//-------------------------------
public static class MasterData
{
	private static BlockGroupDatabase block_;
	private static ColorSetDatabase color_;
	private static MotifDatabase motif_;
	private static GimmickSetDatabase gimmick_;
	private static PeriodDatabase period_;
	private static WorldDatabase world_;
	private static ExStarDatabase exStar_;
	private static KidsQuizDatabase quiz_;
	private static KidsQuizAnswerDatabase quizAnswer_;
	private static SkillDatabase skill_;
	private static GameCommon.MovieInfo[] movie_;

	public static bool IsLoading { get; private set; }
	public static string Error { get; private set; }

	public static BlockGroupDatabase Block { get { return Load(ref block_, "blockgroup"); } }
	public static ColorSetDatabase Color { get { return Load(ref color_, "stefc_color"); } }
	public static MotifDatabase Motif { get { return Load(ref motif_, "stefc_motif"); } }
	public static GimmickSetDatabase Gimmick { get { return Load(ref gimmick_, "stefc_gimmick"); } }
	public static PeriodDatabase Period { get { return Load(ref period_, "period"); } }
	public static WorldDatabase World { get { return Load(ref world_, "world"); } }
	public static ExStarDatabase ExStar { get { return Load(ref exStar_, "ex_star"); } }
	public static KidsQuizDatabase Quiz { get { return Load(ref quiz_, "quizgroup"); } }
	public static KidsQuizAnswerDatabase QuizAnswer { get { return Load(ref quizAnswer_, "ansquizgroup"); } }
	public static GameCommon.MovieInfo[] Movie { get { return Load(ref movie_, "movie"); } }

	public static SkillDatabase Skill
	{
		get
		{
			// Skill is built from the raw CskillList rather than read directly, so it cannot use
			// Load, but it follows the same Error rule and retries while null.
			if (skill_ == null)
			{
				CskillList master = JsonLoad.Load<CskillList>("skill", JsonLoad.NO_SAVE_TAG);
				if (master == null)
				{
					Error = "skill";
					return null;
				}
				skill_ = new SkillDatabase(master);
			}
			return skill_;
		}
	}

	//---------------------
	// 全部読み直す. 読めなかった表の名前がErrorに入る
	//---------------------
	public static void LoadAll()
	{
		IsLoading = true;
		// Error is cleared first. Each failing load overwrites it, so only the last failing
		// table's name remains.
		Error = null;
		Drop(ref block_, "blockgroup");
		Drop(ref color_, "stefc_color");
		Drop(ref motif_, "stefc_motif");
		Drop(ref gimmick_, "stefc_gimmick");
		Drop(ref period_, "period");
		Drop(ref world_, "world");
		Drop(ref exStar_, "ex_star");
		Drop(ref quiz_, "quizgroup");
		Drop(ref quizAnswer_, "ansquizgroup");
		Drop(ref skill_, "skill");

		// The discarded reads only force each getter to load its table now.
		_ = Block;
		_ = Color;
		_ = Motif;
		_ = Gimmick;
		_ = Period;
		_ = World;
		_ = ExStar;
		_ = Quiz;
		_ = QuizAnswer;
		_ = Skill;
		// The movie table is dropped and read last, and the fresh array is published to
		// GameCommon.MovieFileInfo.
		Drop(ref movie_, "movie");
		GameCommon.MovieFileInfo = Movie;
		IsLoading = false;
	}

	// A table read before is dropped from JsonLoad too (as Message.ClearAll does), so that a db.zip
	// downloaded since is read.
	private static void Drop<T>(ref T data, string name) where T : class
	{
		if (data != null)
		{
			JsonLoad.Remove(name);
		}
		data = null;
	}

	/// <summary>
	/// Returns the cached table and reads it only while the field is null; a null result sets Error
	/// to this table name.
	/// </summary>
	private static T Load<T>(ref T data, string name) where T : class
	{
		if (data == null)
		{
			data = JsonLoad.Load<T>(name, JsonLoad.NO_SAVE_TAG);
			if (data == null)
			{
				Error = name;
			}
		}
		return data;
	}
}

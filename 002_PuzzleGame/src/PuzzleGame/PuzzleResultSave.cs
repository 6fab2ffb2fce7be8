/*
 * Static holders for the results of one play. AddScoreType is the score breakdown, and its Adjust
 * makes the parts add up to the real total. ScoreType is the score from one chain, kept with the
 * pickel that dug it. PuzzleResultSave keeps items, scores, gold and other totals in static fields
 * so they last across scenes, and Clear resets every one of those fields.
 */
using System.Collections.Generic;

namespace PuzzleGame
{
	//---------------------------------------------------------------------
	// スコアの内訳
	//---------------------------------------------------------------------
	public class AddScoreType
	{
		public int RankScore;
		public int FurnitureScore;
		public int PickelScore;			// ピッケル倍率込み(PickelBonusScoreを含む)
		public int RestPickelScore;
		public int BonusScore;			// ボーナスステージ
		public int PickelBonusScore;	// ピッケル倍率で増えた分

		// 内訳の合計を実際のスコアに合わせる. 端数の差はピッケルの分に入れる
		public void Adjust(int score)
		{
			// PickelBonusScore is left out of the sum because PickelScore already includes it.
			// Example: a score of 1000 with parts 400 + 300 + 200 + 50 + 0 = 950 raises
			// PickelScore to 450. If the parts add up to more than the score, PickelScore goes
			// down instead.
			PickelScore += score - (PickelScore + RankScore + FurnitureScore + RestPickelScore + BonusScore);
		}
	}

	//---------------------------------------------------------------------
	// 連鎖1回分の得点. NormalScoreを少しずつスコアに足していく
	//---------------------------------------------------------------------
	public class ScoreType
	{
		public UserPickel Pickel;
		public int NormalScore;
		public int PickelScore;
		public int RankScore;
		public int FurnitureScore;

		public ScoreType(UserPickel pickel, int normalScore, int pickelScore, int rankScore, int furnitureScore)
		{
			Pickel = pickel;
			NormalScore = normalScore;
			PickelScore = pickelScore;
			RankScore = rankScore;
			FurnitureScore = furnitureScore;
		}
	}

	//---------------------------------------------------------------------
	// パズルの結果. パズル→ボーナスステージ→リザルトへ持ち越す
	//---------------------------------------------------------------------
	public static class PuzzleResultSave
	{
		public static List<GetItem> ItemList = new List<GetItem>();
		public static List<GetItem> BonusItemList = new List<GetItem>();
		/// <summary>
		/// Keyed by material ID, so there is one entry per material, holding its overflow count.
		/// </summary>
		public static Dictionary<int, int> ExcessItem = new Dictionary<int, int>();	// 持ち切れない素材(ID, 数)
		public static AddScoreType AddScoreType = new AddScoreType();

		public static int Score;
		public static int BonusScore;
		public static int Gold;
		public static int BonusGold;
		public static int Gift;
		public static int BonusGift;
		public static int GachaPoint;		// パズル終了時のガチャポイント
		public static int GetGachaPoint;
		public static int Exp;
		public static int Star;				// 獲得した星(0～3)
		public static int ClearStage;
		public static int Period;			// ボーナスステージに入った時のピリオド
		public static int BonusEventPointRaito;	// イベントポイントの追加(%)
		public static float PickelBonusRate;
		public static bool WeekMaterialOver;

		public static void Clear()
		{
			// New collections are assigned instead of clearing the old ones, so anything still
			// holding an old list keeps its contents.
			ItemList = new List<GetItem>();
			BonusItemList = new List<GetItem>();
			ExcessItem = new Dictionary<int, int>();
			AddScoreType = new AddScoreType();
			Score = 0;
			BonusScore = 0;
			Gold = 0;
			BonusGold = 0;
			Gift = 0;
			BonusGift = 0;
			GachaPoint = 0;
			GetGachaPoint = 0;
			Exp = 0;
			Star = 0;
			ClearStage = 0;
			Period = 0;
			BonusEventPointRaito = 0;
			PickelBonusRate = 0f;
			WeekMaterialOver = false;
		}
	}
}

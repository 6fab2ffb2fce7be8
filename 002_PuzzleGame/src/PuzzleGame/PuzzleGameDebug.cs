using UnityEngine;

namespace PuzzleGame
{
	/// <summary>
	/// パズルのデバッグ用. 値をインスペクタから変えるとScenePuzzleが読む
	/// Pause:一時停止(止めた時のフェーズをPhaseに入れる) clearStage_:ステージクリア jerryStage_:ボーナスステージへ
	/// </summary>
	public class PuzzleGameDebug : MonoBehaviour
	{
		public define.eScenes CurrentScene;
		public int Phase;
		public bool Pause;
		public bool clearStage_;
		public bool jerryStage_;
	}
}

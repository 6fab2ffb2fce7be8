//-------------------------------
// 星の種類
//-------------------------------

// 通常の星(3つ)かスペシャルスター(拡張スター2つ)か
public enum eStarKind
{
	Normal,
	Special,
}

// 拡張スターの枠. AnotherStarManagerで配列の添え字にもなる
public enum eSpStarKind
{
	/// <summary>
	/// Explicit values starting at 0 let these serve as array indexes.
	/// </summary>
	First = 0,
	Second = 1,
}

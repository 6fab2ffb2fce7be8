//-------------------------------
// マスターの行(他の表と同じ形)
//-------------------------------

// Cstefc_color2_6Listの行
public class Cstefc_color2_6
{
}

// デイリーミッション「dailymission」の行
public class Cdailymission
{
	public int id;
	public int difficultymes;
	public int conditionsmes;
	public int rewardmes;
	public int dailymission_value;	// 達成に必要な回数
}

// 実績報酬(Creward)の達成条件 rewardconditions. 画面の一覧でも同じ番号を見ている
public enum eQUESTCONDITION
{
	RANK_UP = 50,		// ランク
	FRIEND_NUM = 52,	// フレンド数
}

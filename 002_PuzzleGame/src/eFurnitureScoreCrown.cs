/// <summary>
/// 家具コンテストの王冠種別(サーバーの border_type)
/// </summary>
public enum eFurnitureScoreCrown
{
}

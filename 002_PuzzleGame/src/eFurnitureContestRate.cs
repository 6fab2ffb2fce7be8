/// <summary>
/// 家具コンテストのレート種別(サーバーの rate_type)
/// </summary>
public enum eFurnitureContestRate
{
	None = 0,
}

/// <summary>
/// キャンペーンの種類(サーバーの campaign_kind)
/// </summary>
public enum eCampaignKind
{
	None = 0,
	ExpUp,			// 経験値アップ
	MaterialUp,		// 素材アップ
	CombineUp,		// 合成アップ
}

using UnityEngine;

/// <summary>
/// The title's notice that the service is ending: the end date and, during the repayment period,
/// the server's repayment text.
/// </summary>
public class ServiceEnd : MonoBehaviour
{
	public UILabel dateLabel;
	public UILabel returnTextLabel;

	public void Init(GameCommon.eServiceType serviceType)
	{
		gameObject.SetActive(serviceType != GameCommon.eServiceType.Normal);
		if (serviceType == GameCommon.eServiceType.Normal)
		{
			return;
		}
		if (dateLabel != null)
		{
			dateLabel.text = GameCommon.ServerRemovalDate.ToString("yyyy/MM/dd");
		}
		if (returnTextLabel != null && GameCommon.PurchaseReturnInfo != null)
		{
			returnTextLabel.text = GameCommon.PurchaseReturnInfo.purchase_return_text;
		}
	}
}

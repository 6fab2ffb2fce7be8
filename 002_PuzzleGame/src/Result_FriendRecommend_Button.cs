/*
 * Forwards each decided press to the shared Result_FriendRecommend instance as this button's
 * configured kind.
 */
using UnityEngine;

// おすすめフレンド - ボタン
public class Result_FriendRecommend_Button : NGUI_UIButtonWrapper
{
	public Result_FriendRecommend.eButtonKind m_eButtonKind = Result_FriendRecommend.eButtonKind.EnumMax;

	protected override void Decide()
	{
		base.Decide();
		Result_FriendRecommend.GetInst().ClickedButton( m_eButtonKind );
	}
}

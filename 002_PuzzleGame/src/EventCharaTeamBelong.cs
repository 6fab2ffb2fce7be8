/*
 * Shows a panel with the player's own company icon and one icon per company in the list it is
 * given. The icons are made by cloning a template sprite into a grid. It also fills three labels
 * from the message table and wires the close button. A caller runs Init once and then polls
 * IsFinished, which turns true when the close button hides the panel.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

/// <summary>
/// チーム所属確認UI.
/// </summary>
public class EventCharaTeamBelong : UIBase {
	//--------------------------------
	[SerializeField][ObjectSet("chara_team_icon_mine")]
	private UISprite spriteIconMine = null;					/// 自分の会社のアイコン
	[SerializeField][ObjectSet("chara_team_icon00")]
	private UISprite spriteCharaTeamIcon = null;			/// キャラチーム会社アイコン表示用
	[SerializeField][ObjectSet("event_chara_team_all_grid")]
	private UIGrid gridTeamAll = null;						/// 会社アイコン表示用
	[SerializeField][ObjectSet("event_chara_team_mine_label00")]
	private UILabel labelMine00 = null;						/// 自分の会社のラベル
	[SerializeField][ObjectSet("event_chara_team_mine_label01")]
	private UILabel labelMine01 = null;						/// 会社名

	[SerializeField][ObjectSet("event_chara_team_all_label00")]
	private UILabel labelTeamAll = null;					/// この会社全体です
	[SerializeField][ObjectSet("event_chara_team_belong_close_btn")]
	private UIButton buttonClose = null;					/// 戻る
	//--------------------------------

	/// <summary>
	/// 終了しているか.
	/// </summary>
	public bool IsFinished {
		get;
		private set;
	}
	/// <summary>
	/// 初期化.
	/// </summary>
	public void Init(
		int myCompanyId,
		List<EventInfo.CompanyInfo> companies
		) {
		// 自分の会社アイコン
		if (spriteIconMine != null) {
			// Find returns null when no entry has myCompanyId, and the own-company icon is then
			// hidden.
			EventInfo.CompanyInfo myCompany = companies.Find (
				delegate(EventInfo.CompanyInfo p) {
					return p.CompanyId == myCompanyId;
				}
			);
			if (myCompany == null) {
				spriteIconMine.enabled = false;
			} else {
				myCompany.SetSprite (spriteIconMine);
			}
		}
		// この会社全体のアイコン一覧
		if (gridTeamAll != null) {
			GameObject goTeamIcon = null;
			if (spriteCharaTeamIcon != null) {
				goTeamIcon = spriteCharaTeamIcon.gameObject;
			}
			if (goTeamIcon != null) {
				// 会社アイコン表示
				foreach (EventInfo.CompanyInfo company in companies) {
					// Each company gets its own clone of the template under the grid, so four
					// companies yield four icons.
					GameObject teamIcon = BehaviourBase.Instantiate (goTeamIcon, gridTeamAll.transform);
					UISprite sprite = teamIcon.GetComponent<UISprite>();
					if (sprite != null) {
						company.SetSprite (sprite);
					}
					teamIcon.SetActive (true);
				}
				// The template is hidden after cloning, so only the clones stay visible.
				goTeamIcon.SetActive (false);
			}
			// Asks the grid to lay out the newly added children.
			gridTeamAll.repositionNow = true;
		}
		
		// テキスト情報
		SetText (this.labelMine00, Message.Instance.getMessage ("eventui", 46));
		SetText (this.labelMine01, Message.Instance.getMessage ("eventui", 47));

		// The list size fills the message placeholder; three companies put 3 into it.
		SetText (this.labelTeamAll, string.Format (Message.Instance.getMessage ("eventui", 48), companies.Count));	//"この会社全体は"

		// 戻るボタン
		SetButtonListener (this.buttonClose, OnClose);
		
		// 終了
		IsFinished = false;
	}
	/// <summary>
	/// 戻る.
	/// </summary>
	private void OnClose() {
		// The flag is set before the panel hides itself, so a caller polling IsFinished sees the
		// close.
		IsFinished = true;
		this.gameObject.SetActive (false);
	}
}

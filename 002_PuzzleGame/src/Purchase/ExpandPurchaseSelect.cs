/*
 * Runs a sub-window where the player spends paid or free gems to raise either the pickel or the
 * furniture capacity, as a phase state machine that update advances each tick. initialize binds
 * the named child objects, attaches button ids and caches the labels. SetVisible then fills in the
 * texts and moves to WAIT, the only phase in which receiveButtonMessage reacts. A gem button first
 * checks the capacity cap and the balance, and on failure shows a dialog and stays in WAIT.
 * Otherwise it moves to NET_INIT, and update sends the extend request, polls it and shows a result
 * dialog. Dialog_ holds at most one dialog, and each creation replaces it.
 */
using UnityEngine;

namespace Purchase
{
	public class ExpandPurchaseSelect : ManageObject
	{
		/// <summary>
		/// The order matters because IsVisible compares values numerically: WAIT and every later
		/// phase count as visible. INVALID has no case in update, so the object idles there until
		/// SetVisible.
		/// </summary>
		private enum ePhase
		{
			INVALID = 0,
			INIT,
			WAIT,
			NET_INIT,
			NET_WAIT,
			GOSHOP_DIALOG_WAIT,
			RESULT_DIALOG_WAIT,
			END,
		}

		/// <summary>
		/// NetworkInit sends this as its integer value, so JEM goes as 1 and FREEJEM as 2.
		/// </summary>
		private enum ePurchase
		{
			NONE = 0,
			JEM,
			FREEJEM,
		}

		/// <summary>
		/// Each value is an index into objectNameList, which is handed to setChildObjectList, so
		/// both lists must keep the same order; e.g. SUBWIN_EXPLAIN (5) selects
		/// "option_h_panel_txt_00".
		/// </summary>
		private enum eObjects
		{
			SUBWIN = 0,
			JEM_BUT,
			FREEJEM_BUT,
			SUBWIN_TITLE,
			SUBWIN_TITLE_S,
			SUBWIN_EXPLAIN,
			SUBWIN_MY_FREEJEM_NUM,
			SUBWIN_MY_JEM_NUM,
			SUBWIN_JEM_NUM,

			SUBWIN_FREEJEM_NUM,
			SUBWIN_JEM_BUT_TEXT,
			SUBWIN_FREEJEM_BUT_TEXT,
			GET_FREE_JEM,
		}

		/// <summary>
		/// Ids are shifted by offsetButtonId_ when attached and shifted back on receipt; with an
		/// offset of 100 the JEM button sends 103, and 103 - 100 maps back to JEM.
		/// </summary>
		private enum eButtonId
		{
			NONE = 0,

			CLOSE,

			FREEJEM,
			JEM,
			GET_FREE_JEM,
		}

		private ePhase phase_;
		private ePurchase purchaseType_;
		private eType type_ = eType.PIKEL;

		//プレートオブジェクトの名前リスト
		private string[] objectNameList =
		{
			"option_h",
			"option_h_panel_btn_00",
			"option_h_panel_btn_01",
			"option_h_panel_txt_title",
			"option_h_panel_txt_title_s",
			"option_h_panel_txt_00",
			"option_h_gd_num",
			"option_h_gm_num",
			"option_h_panel_btn_00_num",
			"option_h_panel_btn_01_num",
			"option_h_panel_btn_00_txt_01",
			"option_h_panel_btn_01_txt_01",
			"option_h_sizukufree_ad_btn",
		};

		private UILabel subWinTitle_;
		private UILabel subWinTitle_s_;
		private UILabel subWinExplain_;
		private UILabel subWinJemNum_;
		private UILabel subWinFreeJemNum_;
		private UILabel subWinMyFreeJemNum_;
		private UILabel subWinMyJemNum_;
		private UILabel subWinJemButText_;
		private UILabel subWinFreeJemButText_;

		/// <summary>
		/// Raised only after the result dialog of a finished request closes; cleared by Setup and
		/// Reset.
		/// </summary>
		private bool isPurchase_ = false;
		/// <summary>
		/// Must be set through OffsetButtonId before initialize, because the ids are attached there
		/// with the value in effect at that moment.
		/// </summary>
		private int offsetButtonId_;
		private CommonDialog Dialog_;

		public int OffsetButtonId { set { offsetButtonId_ = value; } }

		public override void initialize()
		{
			setChildObjectList(objectNameList);	//プレートオブジェクトの名前リストを設定
			// The close button sits under "option_h_win"; SetButtonMessage looks one level deeper
			// for it and does nothing if either child is absent.
			Transform obj = getChildObject((int)eObjects.SUBWIN).transform.FindChild("option_h_win");
			if( obj )
				SetButtonMessage( obj, (int)eButtonId.CLOSE + offsetButtonId_ );

			ButtonMessage.Attach(getChildObject((int)eObjects.JEM_BUT), (int)eButtonId.JEM + offsetButtonId_);
			ButtonMessage.Attach(getChildObject((int)eObjects.FREEJEM_BUT), (int)eButtonId.FREEJEM + offsetButtonId_);

			GameObject subWindow = getChildObject((int)eObjects.GET_FREE_JEM);
			if (null != subWindow)
			{
				ButtonMessage.Attach(subWindow, (int)eButtonId.GET_FREE_JEM + offsetButtonId_);
			}

			subWinTitle_			= getChildObject((int)eObjects.SUBWIN_TITLE).GetComponent<UILabel>();
			subWinTitle_s_			= getChildObject((int)eObjects.SUBWIN_TITLE_S).GetComponent<UILabel>();
			subWinExplain_			= getChildObject((int)eObjects.SUBWIN_EXPLAIN).GetComponent<UILabel>();
			subWinMyFreeJemNum_		= getChildObject((int)eObjects.SUBWIN_MY_FREEJEM_NUM).GetComponent<UILabel>();
			subWinMyJemNum_			= getChildObject((int)eObjects.SUBWIN_MY_JEM_NUM).GetComponent<UILabel>();
			subWinJemNum_			= getChildObject((int)eObjects.SUBWIN_JEM_NUM).GetComponent<UILabel>();
			subWinFreeJemNum_		= getChildObject((int)eObjects.SUBWIN_FREEJEM_NUM).GetComponent<UILabel>();
			subWinJemButText_		= getChildObject((int)eObjects.SUBWIN_JEM_BUT_TEXT).GetComponent<UILabel>();
			subWinFreeJemButText_	= getChildObject((int)eObjects.SUBWIN_FREEJEM_BUT_TEXT).GetComponent<UILabel>();

			UpdateJemNum();

			GameObject tapjoy = getChildObject((int)eObjects.GET_FREE_JEM);
			if (null != tapjoy)
			{
				tapjoy.SetActive( Common.Flag.Get(Common.eFlag.TAPJOY_ENABLE_DATE) );
			}

			SetupText();
			// update turns INIT into INVALID on the first tick, leaving the window idle until
			// SetVisible.
			phase_ = ePhase.INIT;
		}
		public override void update()
		{
			switch (phase_)
			{
				case ePhase.INIT:
					phase_ = ePhase.INVALID;
					break;

				case ePhase.WAIT:
					//なにも起きないのでawake状態
					break;

				case ePhase.NET_INIT:
					NetworkInit();
					phase_ = ePhase.NET_WAIT;
					break;

				// NetworkWait returns true while the connection is still running, so this phase
				// holds until it ends.
				case ePhase.NET_WAIT:
					if (NetworkWait())
					{
						break;
					}
					if (Result())
					{
						phase_ = ePhase.RESULT_DIALOG_WAIT;
					}
					else
					{
						phase_ = ePhase.WAIT;
					}
					break;

				case ePhase.GOSHOP_DIALOG_WAIT:
					DialogProc();
					break;

				// Polled each tick until the player closes the result dialog; only then is the
				// window hidden and the purchase flag raised, so IsPurchase turns true after the
				// dialog is gone.
				case ePhase.RESULT_DIALOG_WAIT:
					if (Dialog_.isOpen())
					{
						break;
					}

					Dialog_.Destroy();
					Dialog_ = null;
					SwitchSubWindow(false);
					isPurchase_ = true;
					phase_ = ePhase.INVALID;
					break;

				case ePhase.END:
					break;
			}
		}
		public override bool isEnd()
		{
			return phase_ == ePhase.END;
		}

		public override void release()
		{
			base.release();
		}

		/// <summary>
		/// Input outside WAIT is dropped, which blocks a second request while one is in flight or a
		/// dialog is awaited.
		/// </summary>
		public override void receiveButtonMessage(int sceneId, int buttonId, int subId)
		{
			if (phase_ != ePhase.WAIT)
			{
				return;
			}

			switch ((eButtonId)(buttonId - offsetButtonId_))
			{
				case eButtonId.CLOSE:
					SwitchSubWindow(false);
					purchaseType_ = ePurchase.NONE;

					phase_ = ePhase.INVALID;
					break;

				case eButtonId.FREEJEM:
					// SubWindowCommon returns true once it has shown the cap dialog; the phase
					// stays WAIT so the window can still be closed.
					if ( SubWindowCommon() )	break;

					// On a short balance the dialog is already shown and the phase may have
					// changed, so nothing more happens here.
					if (NotJemSubWindow(ePurchase.FREEJEM) == false)
					{
						break;
					}

					// NetworkInit reads purchaseType_ on the next tick, so it is set before
					// switching phase.
					purchaseType_ = ePurchase.FREEJEM;
					phase_ = ePhase.NET_INIT;
					break;

				case eButtonId.JEM:
					if ( SubWindowCommon() )	break;

					if (NotJemSubWindow(ePurchase.JEM) == false)
					{
						break;
					}

					purchaseType_ = ePurchase.JEM;
					phase_ = ePhase.NET_INIT;
					break;

				case eButtonId.GET_FREE_JEM:
					SystemRoot.SoundManagerScript.SePlay(SoundManager.eSe.BUTTON_INPUT, 1f);
					// CloseTapjoyWnd is the callback for the free-gem offer window; the phase
					// stays WAIT.
					TapjoyObserver.Disp( ETapjoyKind.eEXPAND, CloseTapjoyWnd );
					break;
			}
		}

		/// <summary>
		/// Chooses which capacity the window sells and clears the purchase flag; SetVisible(eType,
		/// bool) calls it first.
		/// </summary>
		public void Setup(eType type)
		{
		    type_ = type;
		    isPurchase_ = false;
		}

		//ショップが表示出来る状態かの確認
		public bool IsVisible() { return (int)phase_ >= (int)ePhase.WAIT; }
		public bool IsPurchase() { return isPurchase_; }
		public void Reset()
		{
		    isPurchase_	= false;
		}

		public void SetVisible(eType type, bool enable)
		{
			Setup(type);
			SetVisible(enable);
		}

		/// <summary>
		/// Picks the title, explanation and both prices for type_, then shows or hides the window.
		/// The phase becomes WAIT whatever enable is. Another eType leaves the texts unchanged.
		/// </summary>
		public void SetVisible(bool enable)
		{
			switch (type_)
			{
				case eType.PIKEL:
					SwitchSubWindow(string.Format(Message.Instance.getMessage("decoration", 100), GameCommon.ExtendPickelNumCount),
									string.Format(Message.Instance.getMessage("decoration", 101), GameCommon.ExtendPickelNumCount),
									UserInfo.ExpandPickelUseJem,
									UserInfo.ExpandPickelUseFreeJem,
									enable
									);
					break;
				case eType.FURNITURE:
					SwitchSubWindow(string.Format(Message.Instance.getMessage("decoration", 98), GameCommon.ExtendFurnitureNumCount),
									string.Format(Message.Instance.getMessage("decoration", 99), GameCommon.ExtendFurnitureNumCount),
									UserInfo.ExpandFurnitureUseJem,
									UserInfo.ExpandFurnitureUseFreeJem,
									enable
									);
					break;
			}
			phase_ = ePhase.WAIT;
		}

		/// <summary>
		/// Concatenating with "" turns a null title into an empty string and a price into its
		/// decimal text; labels that failed to bind are skipped.
		/// </summary>
		private void SwitchSubWindow(string title, string explain, int jemNum, int freeJemNum, bool enable)
		{
			if (subWinTitle_)
			{
				subWinTitle_.text = "" + title;
			}
			if (subWinTitle_s_)
			{
				subWinTitle_s_.text = "" + title;
			}
			if (subWinExplain_)
			{
				subWinExplain_.text = "" + explain;
			}
			if (subWinJemNum_)
			{
				subWinJemNum_.text = "" + jemNum;
			}
			if (subWinFreeJemNum_)
			{
				subWinFreeJemNum_.text = "" + freeJemNum;
			}

			SwitchSubWindow(enable);
		}

		/// <summary>
		/// The balance labels are refreshed before each toggle, so the window opens with current
		/// counts.
		/// </summary>
		private void SwitchSubWindow( bool enable)
		{
			UpdateJemNum();

			getChildObject((int)eObjects.SUBWIN).SetActive(enable);
		}

		//ButtonMessageを割り当てている場合
		private void SetButtonMessage(Transform subWindowTf, int id)
		{
			if( subWindowTf )
			{
				Transform obj = subWindowTf.transform.FindChild("option_btn_cls");
				if( obj )
					ButtonMessage.Attach( obj.gameObject, id );
			}
		}

		/// <summary>
		/// The second line shows the maximum minus the per-expansion increment, then the maximum;
		/// e.g. PickelMaxNum 30 with ExtendPickelNumCount 5 gives "25 → 30".
		/// </summary>
		private bool Result()
		{
			UpdateJemNum();

			string mes1;
			string mes2;

			if (type_ == eType.PIKEL)
			{
				mes1 = Message.Instance.getMessage("common", 53);
				mes2 = mes1 + "\r\n" + (UserInfo.PickelMaxNum - GameCommon.ExtendPickelNumCount) + " → " + UserInfo.PickelMaxNum;
			}
			else
			{
				mes1 = Message.Instance.getMessage("common", 54);
				mes2 = mes1 + "\r\n" + (UserInfo.FurnitureMaxNum - GameCommon.ExtendFurnitureNumCount) + " → " + UserInfo.FurnitureMaxNum;
			}
			CreateCommonDialogMini(mes2);
			return true;
		}

		//これ以上マイルーム拡張不可能か判定
		private bool IsExpandPurchaseLimit(eType type)
		{
			// Returns true once the maximum has reached its cap. Any other type also returns true,
			// but SubWindowCommon has no case for it and returns false.
			switch (type)
			{
				case eType.PIKEL:
					if (UserInfo.PICKEL_LIMIT <= UserInfo.PickelMaxNum) return true;
					return false;
				case eType.FURNITURE:
					if (UserInfo.FurnitureExtendMax <= UserInfo.FurnitureMaxNum) return true;
					return false;
				default:
					return true;
			}
		}

		//ジェムで購入できるかの判定(ウィンドウを開かない)
		private bool NotJemSubWindow(ePurchase purchaseType)
		{
			// Compares the price for type_ with the matching balance. It returns false after
			// showing a dialog when the balance is short, and true otherwise, including for NONE.
			switch (purchaseType)
			{
				case ePurchase.FREEJEM:
					{
						int num = type_ == eType.FURNITURE ? UserInfo.ExpandFurnitureUseFreeJem : UserInfo.ExpandPickelUseFreeJem;

						if (UserInfo.FreeJemNum < num)
						{

							CreateCommonDialog( Message.Instance.getMessage("decoration", 108), ETapjoyKind.eNOT_ENOUGH_JEM );
							return false;
						}
					}
					break;
				case ePurchase.JEM:
					{
						int num = type_ == eType.FURNITURE ? UserInfo.ExpandFurnitureUseJem : UserInfo.ExpandPickelUseJem;

						if (UserInfo.JemNum < num)
						{
							// With purchases stopped, only a close dialog appears and the phase
							// stays WAIT. Otherwise a two-choice dialog appears and
							// GOSHOP_DIALOG_WAIT hands its answer to DialogProc.
							if (GameCommon.IsPurchaseStop)
							{
								CreateCommonDialog(Message.Instance.getMessage("decoration", 108), ETapjoyKind.eNOT_ENOUGH_JEM);
							}
							else
							{
								CreateCommonDialog(Message.Instance.getMessage("common", 2), Message.Instance.getMessage("common", 3), Message.Instance.getMessage("common", 9), ETapjoyKind.eNOT_ENOUGH_JEM);
								phase_ = ePhase.GOSHOP_DIALOG_WAIT;
							}
							return false;
						}
					}
					break;
			}

			return true;
		}

		//ウィンドウ表示の際に共通の判定を行う
		private bool SubWindowCommon()
		{
			// 拡張できない場合（拡張済み）
			if (IsExpandPurchaseLimit(type_))
			{
				switch (type_)
				{
					case eType.FURNITURE:
						CreateCommonDialog(Message.Instance.getMessage("decoration", 103));
						return true;
					case eType.PIKEL:
						CreateCommonDialog(Message.Instance.getMessage("decoration", 104));
						return true;
				}
			}

			return false;
		}

		/// <summary>
		/// Called at initialize, on each toggle and after a request ends, so the shown balances
		/// follow UserInfo.
		/// </summary>
		private void UpdateJemNum()
		{
			if (subWinMyFreeJemNum_)
			{
				subWinMyFreeJemNum_.text = "" + UserInfo.FreeJemNum_Disp;
			}

			if (subWinMyJemNum_)
			{
			    subWinMyJemNum_.text	= "" + UserInfo.JemNum_Disp;
			}
		}

		/// <summary>
		/// Both price buttons get the same caption; the close caption is found by path and set only
		/// if its label exists.
		/// </summary>
		private void SetupText()
		{
			if (subWinJemButText_)
			{
				subWinJemButText_.text = Message.Instance.getMessage("decoration", 102);
			}
			if (subWinFreeJemButText_)
			{
				subWinFreeJemButText_.text = Message.Instance.getMessage("decoration", 102);
			}

			Transform tf = getChildObject((int)eObjects.SUBWIN).transform.FindChild("option_h_win/option_btn_cls/option_btn_cls_txt");
			UILabel label = null;
			if (tf)
			{
				label = tf.GetComponent<UILabel>();
				if (label)
				{
					label.text = Message.Instance.getMessage("common", 4);
				}
			}
		}

		private void NetworkInit()
		{
			switch (type_)
			{
				case eType.PIKEL:
					SystemRoot.Network_Ctrl_.PickelExtend((int)purchaseType_);
					break;
				case eType.FURNITURE:
					SystemRoot.Network_Ctrl_.FurnitureExtend((int)purchaseType_);
					break;
			}
		}

		private bool NetworkWait()
		{
			if (SystemRoot.Network_Ctrl_.NetworkConnect_END())
			{
				return false;
			}
			return true;
		}

		/// <summary>
		/// Instantiates the dialog prefab under this object and copies this object's layer onto
		/// every transform, inactive ones included. Its depth is set one above the sub-window panel
		/// so it draws on top.
		/// </summary>
		private void CreateCommonDialog(string param1, string param2, string mes, ETapjoyKind kind )
		{
			if (Dialog_ != null)
			{
				Dialog_.Destroy();
			}

			GameObject Obj2 = NGUITools.AddChild(getGameObject(), Resources.Load("Prefabs/common_dialog/common_dialog") as GameObject);
			Transform[] list = Obj2.GetComponentsInChildren<Transform>(true);
			foreach (Transform transform in list)
			{
				transform.gameObject.layer = getGameObject().layer;
			}

			Dialog_ = Obj2.GetComponent<CommonDialog>();
			Dialog_.Init(string.Empty, mes, param1, param2, string.Empty, true);
			Dialog_.SetTapjoy( kind );
			Dialog_.GetComponent<UIPanel>().depth = getChildObject((int)eObjects.SUBWIN).GetComponent<UIPanel>().depth + 1;
			Dialog_.Type = CommonDialog.eType.TWO_SELECT;
		}

		private void CreateCommonDialog(string param1, string param2, string mes)
		{
			if (Dialog_ != null)
			{
				Dialog_.Destroy();
			}

			GameObject Obj2 = NGUITools.AddChild(getGameObject(), Resources.Load("Prefabs/common_dialog/common_dialog") as GameObject);
			Transform[] list = Obj2.GetComponentsInChildren<Transform>(true);
			foreach (Transform transform in list)
			{
				transform.gameObject.layer = getGameObject().layer;
			}

			Dialog_ = Obj2.GetComponent<CommonDialog>();
			Dialog_.Init(string.Empty, mes, param1, param2, string.Empty, true);
			Dialog_.GetComponent<UIPanel>().depth = getChildObject((int)eObjects.SUBWIN).GetComponent<UIPanel>().depth + 1;
			Dialog_.Type = CommonDialog.eType.TWO_SELECT;
		}

		/// <summary>
		/// Close-only dialog carrying the given kind, used when a balance is short.
		/// </summary>
		private void CreateCommonDialog( string mes, ETapjoyKind kind )
		{
			if (Dialog_ != null)
			{
				Dialog_.Destroy();
			}
			Dialog_ = GameCommon.CreateCommonDialogClose("", mes, getGameObject(), true, getGameObject().layer);
			Dialog_.GetComponent<UIPanel>().depth = getChildObject((int)eObjects.SUBWIN).GetComponent<UIPanel>().depth + 1;
			Dialog_.SetTapjoy( kind );
		}

		private void CreateCommonDialog(string mes)
		{
			if (Dialog_ != null)
			{
				Dialog_.Destroy();
			}
			Dialog_ = GameCommon.CreateCommonDialogClose("", mes, getGameObject(), true, getGameObject().layer);
			Dialog_.GetComponent<UIPanel>().depth = getChildObject((int)eObjects.SUBWIN).GetComponent<UIPanel>().depth + 1;
		}

		/// <summary>
		/// Mini close-only dialog for the purchase result; RESULT_DIALOG_WAIT polls it through
		/// isOpen.
		/// </summary>
		private void CreateCommonDialogMini( string mes)
		{
			if (Dialog_ != null)
			{
				Dialog_.Destroy();
			}
			Dialog_ = GameCommon.CreateCommonDialogClose("", mes, getGameObject(), true, getGameObject().layer);
			Dialog_.GetComponent<UIPanel>().depth = getChildObject((int)eObjects.SUBWIN).GetComponent<UIPanel>().depth + 1;
			Dialog_.Type = CommonDialog.eType.CLOSE_ONLY_MINI;
		}

		/// <summary>
		/// NON means the shop prompt is still unanswered, so the check repeats each tick. OK opens
		/// the shop and NO returns to WAIT, and the dialog is then destroyed and the reference
		/// cleared.
		/// </summary>
		private void DialogProc()
		{
			if (Dialog_ != null)
			{
				if (Dialog_.Result != CommonDialog.eResult.NON)
				{
					switch(Dialog_.Result)
					{
						case CommonDialog.eResult.OK:
							//ショップを開く
							SystemRoot.SceneManagerScript.CockpitManager.ShopOpen();

							phase_ = ePhase.WAIT;
							break;

						case CommonDialog.eResult.NO:
							phase_ = ePhase.WAIT;
							break;
					}

					Dialog_.Destroy();
					Dialog_ = null;
				}
			}
		}
		/// <summary>
		/// Body is empty, so closing the offer window only hands control back.
		/// </summary>
		private void					CloseTapjoyWnd(bool result)
		{// 閉じるのみ

		}
	}
}

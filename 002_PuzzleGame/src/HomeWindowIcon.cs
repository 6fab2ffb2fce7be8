/*
 * Wraps an NGUI icon object that floats over a decoration object and leads to a home feature. One
 * constructor sets up a fixed feature icon, with its icon, arrow, label, sub-icon, button id and
 * depth band; the other sets up a collaboration icon from a collaboration id. Callers register
 * target objects with setPositionObject, and the first one in the list is what updateIcon follows.
 * updateIcon turns that target's position from the decoration camera into the UI camera's space
 * and raises it. It then clamps the result to the screen limits and switches the arrow sprite
 * toward the edge that was clipped. release destroys the objects and drops every reference.
 */
using UnityEngine;
using System.Collections.Generic;

public class HomeWindowIcon
{
	// 600x960の画面でウインドウアイコンが遊べる範囲の上下左右限界値
	public const int LIMIT_TOP = 428;
	public const int LIMIT_BOTTOM = -528;
	public const int LIMIT_RIGHT = 300;
	public const int LIMIT_LEFT = -300;

	// 600x960の画面でウインドウアイコンが継続ダイアログと干渉しない限界値
	public const int LIMIT_TOP2 = 428 - 160;
	/// <summary>
	/// With the continue dialog the limits shrink to top 268, bottom -378, right 220 and left -220.
	/// </summary>
	public const int LIMIT_BOTTOM2 = -528 + 150;
	public const int LIMIT_RIGHT2 = 300 - 80;
	public const int LIMIT_LEFT2 = -300 + 80;

	/// <summary>
	/// While an icon sits near the top-left corner, these tighten the left limit by 80 or the top
	/// limit by 200, via adjustPhase_ in updateIcon.
	/// </summary>
	public const int SCALE_BTN_ADJUST_X = 80;
	public const int SCALE_BTN_ADJUST_Y = -200;

	/// <summary>
	/// Added to the projected local position so the icon sits 100 units above its target.
	/// </summary>
	public static readonly Vector3 WINDOW_ICON_OFFSET = new Vector3(0f, 100f);
	
	private enum eObject
	{
		IMG_WINDOW_ICON		= 0,
		IMG_WINDOW_ICON_ARROW,
		IMG_COLLABO_ICON,
		TEXT_WINDOW_ICON,
	}

	/// <summary>
	/// Records which limit updateIcon is tightening; it is chosen on one call and first applied on
	/// the next.
	/// </summary>
	private enum eAdjustPhase
	{
		None = 0,
		Left,
		Top,
	}

	/// <summary>
	/// The integer value picks the sprite suffix, the label entry in sc_iWindowIconLabel, the depth
	/// band and the collider radius step.
	/// </summary>
	public enum eWindowIcon
	{
		Door		= 0,
		Bookshelf,
		Post,
		TV,
		Blacksmith,
		Gacha,
		Tell,
		ETC,		// その他
		Kids,		// 子供
		MAX,
	}

	public const int NOT_COLLABO_ID = -1;
	
	// ウインドウアイコンのラベルに表示する文言
	private static readonly int[] sc_iWindowIconLabel = 
	{
		193,
		194,
		195,
		196,
		197,
		198,
		199,
		200,
		201
	};
	
	private	GameObject			parentObj_ = null;
	private GameObject			iconObj_ = null;
	private GameObject			arrowObj_ = null;
	private GameObject			subObject_ = null;
	private UILabel				textLabel_ = null;
	private bool				updateSubObjPos_ = false;

	private bool				isFurniture_ = false;
	private bool				active_ = false;
	private bool				autoActive_ = false;
	private bool				subActive_ = false;
	private int					collaboId_ = NOT_COLLABO_ID;
	private int					baseDepth_ = 0;
	private	eWindowIcon			iconType_ = eWindowIcon.Door;
	private eAdjustPhase		adjustPhase_ = eAdjustPhase.None;
	/// <summary>
	/// Duplicates are rejected, and only element 0 is used as the target.
	/// </summary>
	private List<GameObject>	posObjList_ = null;
	/// <summary>
	/// Indices 0, 1 and 3 are searched by the feature constructor and index 2 by the collaboration
	/// constructor; entry 0 is also the sprite-name prefix.
	/// </summary>
	private string[]			objectNameList = { "de_window_icon", "home_window_arrow", "de_collabo_icon", "de_window_label"};
	
	public GameObject gameObject
	{ get { return parentObj_; } }


	public GameObject subObject
	{ get { return subObject_; } }

	public UISprite IconSprite
	{
		get { return iconObj_.GetComponent<UISprite>(); }
	}

	public UISprite ArrowSprite
	{
		get { return arrowObj_.GetComponent<UISprite>(); }
	}

	public bool IsFurniture
	{
		get { return isFurniture_; }
	}

	public bool IsActive
	{
		get { return active_; }
	}

	public bool AutoActive
	{
		get { return autoActive_; }
	}

	public bool IsCollaboIcon
	{
		// The feature constructor keeps -1, so only the collaboration constructor can make this
		// true, given an id of 0 or more.
		get { return collaboId_ > NOT_COLLABO_ID; }
	}

	public bool IsSubActive
	{
		get { return subActive_; }
		// Also toggles the sub-object when there is one, so state and display stay in step.
		set
		{
			subActive_ = value;
			if (subObject_ != null)
			{
				subObject_.SetActive(value);
			}
		}
	}

	public int CollaboID
	{
		get { return collaboId_; }
	}

	public eWindowIcon IconType
	{
		get { return iconType_; }
	}

	/// <summary>
	/// initialize must run first because it resets the fields and strips the old physics
	/// components. The child search includes inactive objects and stops once icon, arrow and label
	/// are all found. Example: Gacha (5) gets the sprite "de_window_icon0005".
	/// </summary>
	public HomeWindowIcon(GameObject parent, eWindowIcon icon, bool continueDialog = false)
	{
		initialize(parent);
		collaboId_ = NOT_COLLABO_ID;

		Transform[] childList = parent.GetComponentsInChildren<Transform>(true);
		foreach (Transform child in childList)
		{
			if (child.name.Equals(objectNameList[0]))
			{
				iconObj_ = child.gameObject;
			}
			if (child.name.Equals(objectNameList[1]))
			{
				arrowObj_ = child.gameObject;
			}
			if (child.name.Equals(objectNameList[3]))
			{
				textLabel_ = child.GetComponent<UILabel>();
			}

			if (iconObj_ != null && arrowObj_ != null && textLabel_ != null)
				break;
		}

		if (!continueDialog)
		{
			iconObj_.GetComponent<UISprite>().spriteName = objectNameList[0] + ((int)icon).ToString("0000");
		}

		Tutorial_LookingButton tmpComponent = null;
		switch (icon)
		{
			case eWindowIcon.Door:
				// Each type attaches its home button id to the arrow. The furniture types set
				// isFurniture_, which makes getCollisionObject resolve the target through
				// FurnitureObjectData.
				ButtonMessage.Attach(arrowObj_, (int)SceneDecoration.eButtonIdHome.COMMUNITY);
				isFurniture_ = true;
				break;
			case eWindowIcon.Bookshelf:
				ButtonMessage.Attach(arrowObj_, (int)SceneDecoration.eButtonIdHome.BOOK);
				isFurniture_ = true;
				break;
			case eWindowIcon.Post:
				ButtonMessage.Attach(arrowObj_, (int)SceneDecoration.eButtonIdHome.POST);
				break;
			case eWindowIcon.TV:
				// TV makes its own sub-object and sets updateSubObjPos_ so that updateIcon places
				// and scales it.
				createSubObject(gameObject, "Prefabs/decoration/tv_movie_icon");
				ButtonMessage.Attach(arrowObj_, (int)SceneDecoration.eButtonIdHome.TV);
				updateSubObjPos_ = true;
				isFurniture_ = true;
				break;
			case eWindowIcon.Blacksmith:
				ButtonMessage.Attach(arrowObj_, (int)SceneDecoration.eButtonIdHome.PICKEL);
				tmpComponent = arrowObj_.AddComponent<Tutorial_LookingButton>();
				tmpComponent.SetButtonID(eTutorialButtonID.Home_PickelForge);
				break;
			case eWindowIcon.Gacha:
				ButtonMessage.Attach(arrowObj_, (int)SceneDecoration.eButtonIdHome.GACHA);
				tmpComponent = arrowObj_.AddComponent<Tutorial_LookingButton>();
				tmpComponent.SetButtonID(eTutorialButtonID.Home_GachaTent);
				break;
			case eWindowIcon.Tell:
				ButtonMessage.Attach(arrowObj_, (int)SceneDecoration.eButtonIdHome.FURNITURE);
				tmpComponent = arrowObj_.AddComponent<Tutorial_LookingButton>();
				tmpComponent.SetButtonID(eTutorialButtonID.Home_CallBox);
				break;
			case eWindowIcon.ETC:
				ButtonMessage.Attach(arrowObj_, (int)SceneDecoration.eButtonIdHome.ETC);
				isFurniture_ = true;
				break;
			case eWindowIcon.Kids:
				ButtonMessage.Attach(arrowObj_, (int)SceneDecoration.eButtonIdHome.KIDS_BOOK);
				isFurniture_ = true;
				break;
		}

		if (!continueDialog)
		{
			// Every other type gets a post_icon sub-object; with continueDialog only TV has one.
			if(subObject_ == null) 
				createSubObject(gameObject, "Prefabs/decoration/post_icon");

			subObject_.name = "subicon_" + icon.ToString().ToLower();
		}
		
		if (textLabel_ != null)
		{
			textLabel_.text = Message.Instance.getMessage("decoration", sc_iWindowIconLabel[(int)icon]);
		}

		// Runs after the sub-object exists, so it starts hidden.
		IsSubActive = false;

		if( tmpComponent )
		{
			tmpComponent.SetCoverFlag( false );
		}

		// Depth設定.
		baseDepth_ = 11 + ((int)icon * 3);
		if (subObject_)
		{
			GameObject logoObj = Common.GetChildObject(subObject_, "post_icon_logo");
			if (logoObj != null)
			{
				logoObj.GetComponent<UISprite>().depth = baseDepth_ + 2;
			}
		}
		if (textLabel_)
		{
			textLabel_.depth = baseDepth_ + 2;
		}
		iconObj_.GetComponent<UISprite>().depth = baseDepth_ + 1;
		arrowObj_.GetComponent<UISprite>().depth = baseDepth_;
		CircleCollider2D collider = parentObj_.GetComponent<CircleCollider2D>();
		if (collider != null)
		{
			// Radius grows by 0.001 per enum value; Kids adds 0.008.
			collider.radius = collider.radius + (0.001f * (float)icon);
		}

		iconType_ = icon;
	}
	
	/// <summary>
	/// Only the collaboration child is looked up. The button, carrying the id, goes on the icon
	/// itself, and no arrow, label or sub-object is set.
	/// </summary>
	public HomeWindowIcon(GameObject parent, int collaboId)
	{
		initialize(parent);
		collaboId_ = collaboId;

		Transform[] childList = parent.GetComponentsInChildren<Transform>(true);
		foreach (Transform child in childList)
		{
			if (!child.name.Equals(objectNameList[2]))
				continue;
			
			iconObj_ = child.gameObject;
			break;
		}

		ButtonMessage.Attach(iconObj_, (int)SceneDecoration.eButtonIdHome.COLLABO_ICON, collaboId_);
		isFurniture_ = true;

		CircleCollider2D collider = parentObj_.GetComponent<CircleCollider2D>();
		if (collider != null)
		{
			// Uses step 9, one past Kids.
			collider.radius = collider.radius + (0.001f * 9);
		}
	}

	/// <summary>
	/// Shared by both constructors: sets autoActive_ true and removes any Rigidbody2D and
	/// CircleCollider2D on the parent.
	/// </summary>
	private void initialize(GameObject parent)
	{
		parentObj_ = parent;
		posObjList_ = new List<GameObject>();
		isFurniture_ = false;
		autoActive_ = true;
		adjustPhase_ = eAdjustPhase.None;
		subObject_ = null;
		baseDepth_ = 0;
		updateSubObjPos_ = false;

		// 既存のCOLLIDERは削除.
		UnityEngine.Object coll = parentObj_.GetComponent<Rigidbody2D>();
		if (coll != null)
		{
			GameObject.Destroy(coll);
		}
		coll = parentObj_.GetComponent<CircleCollider2D>();
		if (coll != null)
		{
			GameObject.Destroy(coll);
		}
	}

	private void createSubObject(GameObject parent, string path)
	{
		// Instantiates the prefab as a child of the parent through NGUITools and places it 32
		// units to the left.
		subObject_ = NGUITools.AddChild(parent, Resources.Load(path) as GameObject);
		subObject_.transform.localPosition = new Vector3(-32.0f, 0.0f);
	}
	
	// サブアイコン(投稿通知)のオブジェクトを上書くする
	public void SetPostUnreadObject(GameObject go)
	{
		// Takes the given object as the sub-icon and renames it after the current icon type.
		subObject_ = go;
		subObject_.name = "subicon_" + iconType_.ToString().ToLower();
	}

	public void setActive(bool value, bool auto=true)
	{
		// The auto mode is stored even when the parent is gone.
		autoActive_ = auto;

		if (parentObj_ == null)
			return;

		active_ = value;

		// Calls SetActive only when the hierarchy state differs from the requested one.
		if(parentObj_.activeInHierarchy != active_ )
		{
			parentObj_.SetActive(active_);
		}
	}

	// コレクションを落ち着いてみているための強制非表示
	public  void setActive_Zoom( bool value )
	{
		// Touches only the GameObject and leaves active_ and autoActive_ as they are.
		parentObj_.SetActive( value );
	}

	/// <summary>
	/// Order matters: visibility from the target and autoActive_, then projection, offsets, the
	/// home-icon option, clamping and the arrow. The option check comes after positioning, so a
	/// hidden icon keeps its last position.
	/// </summary>
	public void updateIcon(Camera uiCam, Camera decoCam, bool continueDialog = false)
	{
		// 衝突物からなくなったのでウインドウアイコンを消す.
		Transform target = getCollisionObject();
		if (target == null)
		{
			if (active_)
				setActive(false, autoActive_);

			return;
		}
		else
		{
			if (autoActive_)
			{
				if (!active_)	// 未表示なら衝突物が見つかればウインドウアイコン表示を再開する。Zoom時はActive解除してるから復活させる
					setActive(true, autoActive_);
			}
			else
			{
				setActive(false, autoActive_);
			
				// 自動Deactiveは無視する.
				if (!active_)
					return;
			}
		}

		// 座標を更新する.
		Vector3 screenPos = decoCam.WorldToScreenPoint(target.position);
		Vector3 pos = uiCam.ScreenToWorldPoint(screenPos);
		parentObj_.transform.position = pos;

		// メールの座標を変更する
		if (iconType_ == eWindowIcon.Post)
		{
			parentObj_.transform.localPosition += (Vector3.down * 28.0f);
		}
		if (updateSubObjPos_ && subObject_ != null)
		{
			subObject_.transform.position = parentObj_.transform.position;
			// Offset and scale are divided by orthographicSize; at size 2 the offset is (-25, -50)
			// and the scale 0.5.
			subObject_.transform.localPosition += new Vector3(-50.0f, -100.0f) / decoCam.orthographicSize;
			subObject_.transform.localScale = Vector3.one / decoCam.orthographicSize;
		}

		parentObj_.transform.localPosition += WINDOW_ICON_OFFSET;

		// 設定でアイコンOFFを反映
		if (!UserInfo.Option.IsHomeIcon && !continueDialog)
		{
			setActive(false, autoActive_);
			return;
		}

		// 画面からはみ出していたらトリミングする.
		bool isCutTop = false;
		bool isCutBottom = false;
		bool isCutLeft = false;
		bool isCutRight = false;
		// cutPos is clamped while localPosition keeps the unclamped value, which the arrow logic
		// compares against.
		Vector3 cutPos = parentObj_.transform.localPosition;
		int limit_top = (continueDialog == false) ? LIMIT_TOP :LIMIT_TOP2;	// ウインドウアイコンの配置Yの限界値
		int limit_left = (continueDialog == false ) ? LIMIT_LEFT : LIMIT_LEFT2;	// ウインドウアイコンの配置Xの限界値.
		// The triggers use the normal limits even with the continue dialog. Example: y above 228
		// enters Left, which moves the left limit to -220, and y below 228 leaves it. With x below
		// -220 instead, Top moves the top limit to 228.
		switch (adjustPhase_)
		{
			case eAdjustPhase.None:
				if (cutPos.y > LIMIT_TOP + SCALE_BTN_ADJUST_Y)
					adjustPhase_ = eAdjustPhase.Left;
				else if (cutPos.x < LIMIT_LEFT + SCALE_BTN_ADJUST_X)
					adjustPhase_ = eAdjustPhase.Top;
				break;
			case eAdjustPhase.Left:
				limit_left += SCALE_BTN_ADJUST_X;
				if (cutPos.y < LIMIT_TOP + SCALE_BTN_ADJUST_Y)
					adjustPhase_ = eAdjustPhase.None;
				break;
			case eAdjustPhase.Top:
				limit_top += SCALE_BTN_ADJUST_Y;
				if (cutPos.x > LIMIT_LEFT + SCALE_BTN_ADJUST_X)
					adjustPhase_ = eAdjustPhase.None;
				break;
		}
		if (cutPos.x > (( continueDialog == false ) ? LIMIT_RIGHT : LIMIT_RIGHT2))
		{
			cutPos.x = ( continueDialog == false ) ? LIMIT_RIGHT : LIMIT_RIGHT2;
			isCutRight = true;
		}
		if (cutPos.x < limit_left)
		{
			cutPos.x = limit_left;
			isCutLeft = true;
		}
		if (cutPos.y > limit_top)
		{
			cutPos.y = limit_top;
			isCutTop = true;
		}
		if (cutPos.y < (( continueDialog == false ) ? LIMIT_BOTTOM : LIMIT_BOTTOM2))
		{
			cutPos.y = ( continueDialog == false ) ? LIMIT_BOTTOM : LIMIT_BOTTOM2;
			isCutBottom = true;
		}

		if (!IsCollaboIcon && continueDialog == false)	// 継続ダイアログ表示でも矢印表示を出さない(ボタンはタップできる)
		{
			// 画面外にはみ出した場合は、矢印を表示しなおす.
			float diffX = Mathf.Abs(parentObj_.transform.localPosition.x - cutPos.x);
			float diffY = Mathf.Abs(parentObj_.transform.localPosition.y - cutPos.y);

			string newArrowPic = "de_window_set00";
			if (diffY >= diffX)
			{
				if (isCutTop)
				{
					newArrowPic = "de_window_set02";
				}
				if (isCutBottom)
				{
					newArrowPic = "de_window_set02";
				}
			}
			else
			{
				if (isCutRight)
				{
					newArrowPic = "de_window_set03";
				}
				if (isCutLeft)
				{
					newArrowPic = "de_window_set01";
				}
			}
			ArrowSprite.spriteName = newArrowPic;
			ArrowSprite.MakePixelPerfect();
			// Keeps the button's normal-state sprite equal to the new arrow.
			arrowObj_.GetComponent<UIButton>().normalSprite = newArrowPic;
		}

		// Applied only after the diffs have been measured against the unclamped position.
		parentObj_.transform.localPosition = cutPos;
	}

	public void setPositionObject(GameObject go)
	{
		if (posObjList_.Contains(go))
			return;

		posObjList_.Add(go);
	}
	/// <summary>
	/// A null entry is ignored.
	/// </summary>
	public void setPositionObject(DecorationObjectData.DecoOnObject dOnObj)
	{
		if (dOnObj == null)
		{
			return;
		}

		if (posObjList_.Contains(dOnObj.gObj))
			return;

		posObjList_.Add(dOnObj.gObj);
	}

	public void clearPositionObject()
	{
		posObjList_.Clear();
	}

	/// <summary>
	/// 座標を決めたいオブジェクトの参照値を返す.
	/// </summary>
	public Transform getCollisionObject()
	{
		if (posObjList_.Count < 1)
			return null;

		if (posObjList_[0] == null)
		{
			cleanPossitionObject();

			if (posObjList_.Count < 1)
				return null;
		}

		if (isFurniture_)
		{
			FurnitureObjectData data = posObjList_[0].GetComponent<FurnitureObjectData>();
			if (data == null)
				return null;

			return data.getCollisionObject();
		}
		else
			return posObjList_[0].transform;
	}

	/// <summary>
	/// Unlike getCollisionObject, this does not purge destroyed entries.
	/// </summary>
	public FurnitureObjectData getFurnitureObjectData()
	{
		if (posObjList_.Count < 1)
			return null;

		if (posObjList_[0] == null)
			return null;

		return posObjList_[0].GetComponent<FurnitureObjectData>();
	}

	/// <summary>
	/// 削除中のオブジェクトをListから削除する.
	/// </summary>
	private void cleanPossitionObject()
	{
		List<int> removeQueue = new List<int>();
		for (int i=0; i<posObjList_.Count; ++i)
		{
			if (posObjList_[i] == null)
			{
				removeQueue.Add(i);
			}
		}

		int count = removeQueue.Count;
		for (int i=0; i<count; ++i)
		{
			// Indices were collected in ascending order, and each earlier removal shifts later
			// ones down by one. Nulls at 1 and 3 are removed at 1, then at 2.
			posObjList_.RemoveAt(removeQueue[i] - i);
		}
	}

	public void release()
	{
		// DestroyImmediate takes effect at once, unlike Destroy.
		if(parentObj_ != null)
		GameObject.DestroyImmediate(parentObj_);

		if(subObject_ != null)
		GameObject.DestroyImmediate(subObject_);

		parentObj_ = null;
		iconObj_ = null;
		arrowObj_ = null;
		subObject_ = null;

		if (posObjList_ != null)
		{
			posObjList_.Clear();
			posObjList_ = null;
		}
	}
}

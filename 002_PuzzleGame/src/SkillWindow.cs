/*
 * Paged skill list window. The constructor turns one template row into ten reusable
 * SkillWindowItem rows, SetSkillList supplies the data, and OpenWindow resets to the first page
 * and plays the slide tween. NextPage and PrevPage move within the page range and toggle the arrow
 * buttons, while SetPageInfo redraws the rows for the current page. Each SkillWindowItem finds its
 * child widgets by name and fills the icon, name and power arrows from a SkillParam.
 */
using UnityEngine;
using System.Collections.Generic;
using Database;
using PuzzleGame;

public class SkillWindow
{
	private const int ItemCount = 10; // 1ページあたりのアイテム数
	private GameObject gameObject_;
	private TweenPosition TweenAnime_;
	List<SkillWindowItem> SkillItem_ = new List<SkillWindowItem>();

	GameObject leftPageBtn_;
	GameObject rightPageBtn_;
	int nowPageNum_ = 0;
	int pageNum_ = 0;

	List<SkillParam> Skilllist_ = new List<SkillParam>();

	public SkillWindow(GameObject Obj, GameObject GridObj, GameObject ItemBase, GameObject leftPageBtn, GameObject rightPageBtn)
	{
		// The template is hidden; every row, including the reused template, also hides itself in
		// its constructor.
		ItemBase.SetActive(false);		

		for ( int i = 0; i < ItemCount; i++)
		{
			if ( i == 0 )
			{	// 先頭は既存のアイテムを利用する
				SkillItem_.Add(new SkillWindowItem(ItemBase));
			}
			else
			{	// 二つ目以降は生成して追加する
				// Clones are parented under GridObj, so they appear as rows inside that grid.
				SkillItem_.Add(new SkillWindowItem(NGUITools.AddChild(GridObj,ItemBase)));
			}
		}

		gameObject_ = Obj;
		TweenAnime_ = gameObject_.GetComponent<TweenPosition>();

		gameObject_.SetActive(false);

		this.leftPageBtn_ = leftPageBtn;
		this.rightPageBtn_ = rightPageBtn;
	}

	public void SetSkillList( List<SkillParam> Skilllist)
	{
		// Stored by reference. The page count is only recomputed in OpenWindow, so call it after
		// changing the list.
		Skilllist_ = Skilllist;
	}

	public void OpenWindow()
	{
		// This is the last zero-based page index. For example, 25 skills give 24/10 = 2 (pages
		// 0–2), and an empty list gives -1/10, which truncates to 0: one empty page.
		pageNum_ = ((Skilllist_.Count - 1) / ItemCount );
		nowPageNum_ = 0;

		SetPageInfo();
	
		gameObject_.SetActive(true);
		TweenAnime_.PlayForward();

		// The first page never shows a left button; the right button appears only when more pages
		// exist.
		leftPageBtn_.SetActive(false);
		if (pageNum_ > 0)
		{
			rightPageBtn_.SetActive(true);
		}
		else
		{
			rightPageBtn_.SetActive(false);
		}
	}

	public void CloseWindow()
	{
		// The window stays active so the reverse tween is visible while it slides out.
		gameObject_.SetActive(true);
		TweenAnime_.PlayReverse();
	}

	public bool IsOpenWindow()
	{
		// The open state is read from position, so this depends on the tween placing the open
		// window above y 1000.
		if (gameObject_.transform.localPosition.y > 1000.0f)
		{
			return (true);
		}

		return (false);
	}

	public void NextPage()
	{
		// Clamped at the last page; at the end the right button hides below.
		if (nowPageNum_ < pageNum_)
		{
			nowPageNum_++;
			SetPageInfo();
			leftPageBtn_.SetActive(true);
		}


		if (nowPageNum_ == pageNum_)
		{
			rightPageBtn_.SetActive(false);
		}
	}

	public void PrevPage()
	{
		if (nowPageNum_ > 0)
		{
			nowPageNum_--;
			SetPageInfo();
			rightPageBtn_.SetActive(true);
		}

		if (nowPageNum_ == 0)
		{
			leftPageBtn_.SetActive(false);
		}
	}
	private void SetPageInfo()
	{
		// 既存の表示を消す
		foreach( var item in SkillItem_)
		{
			// Hides every row first so rows past the end of the data stay hidden.
			item.gameObject.SetActive(false);
		}

		// 表示したいデータを進める
		int localDataNum = (nowPageNum_ * ItemCount);

		// 1ページにあるデータ数だけ、データセットを行う
		for ( int i = 0; i < ItemCount; i++)
		{
			// ページあたりの数を超えない。または、データがない時に終了する
			if ( localDataNum == Skilllist_.Count )
			{
				break;
			}

			// For example, page 2 of 25 skills starts at index 20 and fills rows 0–4, leaving rows
			// 5–9 hidden.
			SkillItem_[i].gameObject.SetActive(true);
			SkillItem_[i].SetSkillData(Skilllist_[localDataNum]);

			localDataNum++;
		}
	}
}

public class SkillWindowItem
{
	enum eObject
	{
		SKILL_ICON = 0, // スキルアイコン
		SKILL_NAME_LABEL,	// スキル名
		SKILL_BACK_COLOR,	// スキルの背景色
		SKILL_ARROW_BASE,	// 強化値のベース
	};

	enum ArrowType
	{
		UP_ARROW0 = 0, // 強化値１の矢印
		UP_ARROW1,
		UP_ARROW2,
		UP_ARROW3,
		UP_ARROW4,

		// 終端
		end 
	};

	GameObject gameObject_;
	GameObject[] objectList_;
	GameObject[] arrorwList_;

	/// <summary>
	/// Entries are read back by eObject value, so this order pairs each name with its enum member.
	/// </summary>
	string[] objectNameList = { "icon_skill_00", 
								"skill_name_label",
								"skill_list_bar_base",
								"skill_up_arrow_base"
	};

	/// <summary>
	/// Five names, matching ArrowType.end (5), which bounds the clearing loop.
	/// </summary>
	string[] arrorwNameList = { "skill_up_arrow00",
								"skill_up_arrow01",
								"skill_up_arrow02",
								"skill_up_arrow03",
								"skill_up_arrow04"
	};

	public SkillWindowItem(GameObject obj)
	{
		gameObject_ = obj;
		objectList_ = Common.GetChildObjectList(gameObject_,objectNameList);
		arrorwList_ = Common.GetChildObjectList(gameObject_, arrorwNameList);

		gameObject_.SetActive(false);
	}	

	public GameObject gameObject
	{
		get { return gameObject_; }
	}

	public void SetSkillData(SkillParam master)
	{
		// アイコンセット
		objectList_[(int)eObject.SKILL_ICON].GetComponent<UISprite>().spriteName = PuzzleEnableSkillUI.GetSpriteName(master);

		// タイトル
		objectList_[(int)eObject.SKILL_NAME_LABEL].GetComponent<UILabel>().text 
		= master.GetNameWithoutPower();

		// 一度全て消す
		for( int i = 0;i < (int)ArrowType.end;i++)
		{
			// Clears every arrow so a skill with fewer arrows than the previous one leaves none
			// lingering.
			arrorwList_[i].SetActive(false);
		}

		//　強化分の処理
		int powerNum = master.GetArrowNum();
		// The arrow base is shown only when the skill has at least one arrow.
		objectList_[(int)eObject.SKILL_ARROW_BASE].SetActive((powerNum > 0));

		if ( powerNum > 0)
		{
			for ( int i = 0; i < powerNum; i++)
			{
				// Lights the first powerNum arrows, so 3 shows arrow00 to arrow02.
				arrorwList_[i].SetActive(true);
			}
		}
	}
}

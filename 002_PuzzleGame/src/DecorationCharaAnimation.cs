using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 装飾キャラアニメーション.
/// </summary>
public class DecorationCharaAnimation
{
	/// <summary>
	/// ルート探索.
	/// </summary>
	protected RouteSearch routeSearch_;

	/// <summary>
	/// 装飾ベースデータ.
	/// </summary>
	protected DecorationObjectData.DecoBase decoBase_;

	/// <summary>
	/// 移動ルート.
	/// </summary>
	protected List<int> routeList_;

	/// <summary>
	/// キャラオブジェクト.
	/// </summary>
	protected GameObject charaObj_;

	/// <summary>
	/// スプライトアニメーション.
	/// </summary>
	protected UISpriteAnimation anim_;

	/// <summary>
	/// 処理時間用のタイマー.
	/// </summary>
	protected float timer_;

	/// <summary>
	/// 移動する座標.
	/// </summary>
	protected Vector3 toPos_;

	/// <summary>
	/// 移動するインデックス.
	/// </summary>
	protected int moveIndex_;

	/// <summary>
	/// 左上、右上、右下、左下のオブジェクトから見ての向き.
	/// </summary>
	protected eDirection dir_;

	/// <summary>
	/// オブジェクトから見ての向きを判定する為のフラグ.
	/// </summary>
	protected bool isBackPos_;

	/// <summary>
	/// アクションをしている間キャラクターがいる座標を保存.
	/// 戻ってくる座標.
	/// </summary>
	protected Vector3 actionStartPos_;

	/// <summary>
	/// アクションの目的地になる装飾オブジェクトデータ.
	/// </summary>
	protected DecorationObjectData.DecoOnObject actionTargetObj_;

	/// <summary>
	/// キャラクターを左右反転させているかのフラグ.
	/// </summary>
	protected bool viewRight_;

	/// <summary>
	/// 基準になるデプス.
	/// </summary>
	protected int charaDepth_;

	/// <summary>
	/// セットできたかのフラグを保存.
	/// </summary>
	protected bool isSetCharacter_;

	/// <summary>
	/// ボタンなどを微調整したいときの深度を調整.
	/// </summary>
	private int adjustDepth_;

	/// <summary>
	/// アプリポーズのフラグ.
	/// </summary>
	private bool pause_;

	/// <summary>
	/// ルート探索.
	/// </summary>
	protected class RouteSearch
	{
		/// <summary>
		/// ノードリスト.
		/// </summary>
		private List<Node> NodeList_;

		/// <summary>
		/// オープンリスト.
		/// </summary>
		private List<Node> OpenList_;

		/// <summary>
		/// ルート.
		/// </summary>
		private List<int> root_;

		/// <summary>
		/// ノード配列.
		/// </summary>
		private Node[,] NodeArray_;

		/// <summary>
		/// ブロックリスト.
		/// </summary>
		private List<bool> BlockList_;

		/// <summary>
		/// コスト.
		/// </summary>
		private int Cost_;

		/// <summary>
		/// ブロック数.
		/// </summary>
		private int AllBlockNum_;

		/// <summary>
		/// ノード数.
		/// </summary>
		private int NodeNum_;

		/// <summary>
		/// 開始場所.
		/// </summary>
		private int StartIdx_;

		/// <summary>
		/// 終点場所.
		/// </summary>
		private int GoalIdx_;

		/// <summary>
		/// 基点X座標.
		/// </summary>
		private int BaseNodeX_;

		/// <summary>
		/// 基点Y座標.
		/// </summary>
		private int BaseNodeY_;

		/// <summary>
		/// 配列の最大Y座標.
		/// </summary>
		private int ArryMaxY_;

		/// <summary>
		/// 列数.
		/// </summary>
		private int Column_;

		/// <summary>
		/// Initializes a new instance of the <see cref="RouteSearch"/> class.
		/// コンストラクタ.
		/// </summary>
		/// <param name="blockList">ブロックリスト.</param>
		/// <param name="column">列数.</param>
		public RouteSearch(List<bool> blockList, int column)
		{
			// The list is shared, not copied; true marks a walkable cell, so changes made to it
			// later are seen by searches.
			BlockList_ = blockList;
			Column_ = column;
			NodeList_ = new List<Node>();
			OpenList_ = new List<Node>();
			root_ = new List<int>();
			// Integer division drops a short last row: 10 cells with 4 columns gives 2 rows, and
			// cells 8 and 9 then have no slot in the array.
			ArryMaxY_ = blockList.Count / Column_;
			// Indexed [idx % column, idx / column], the same order the search writes.
			NodeArray_ = new Node[Column_, ArryMaxY_];
		}

		/// <summary>
		/// ルート探索開始.
		/// </summary>
		/// <param name="startIdx">スタート座標.</param>
		/// <param name="goalIdx">終点座標.</param>
		/// <returns>移動座標のリスト.</returns>
		public List<int> SearchStart(int startIdx, int goalIdx)
		{
			// Every slot is cleared so that nodes from the previous search never count as already
			// visited.
			for (int h = 0; h < ArryMaxY_; ++h)
			{
				for (int w = 0; w < Column_; ++w)
				{
					NodeArray_[w, h] = null;
				}
			}

			NodeList_.Clear();
			OpenList_.Clear();

			StartIdx_ = startIdx;
			GoalIdx_ = goalIdx;
			Cost_ = 0;
			NodeNum_ = 0;

			// Column and row are swapped compared with Node, which takes x as idx % column; the
			// array access below relies on this swapped order.
			BaseNodeX_ = startIdx / Column_;
			BaseNodeY_ = startIdx % Column_;

			NodeArray_[BaseNodeY_, BaseNodeX_] = new Node(Cost_, startIdx, goalIdx, null, Column_);

			OpenList_.Add(NodeArray_[BaseNodeY_, BaseNodeX_]);

			// Each call to NodeOpen expands one node and then recurses into the best open node, so
			// recursion depth grows with the number of expanded nodes.
			Node root = NodeOpen(StartIdx_);
			root_.Clear();
			// A null result means no route was found within the limit; callers then get an empty
			// list.
			if (root != null)
			{
				do
				{
					// The path is collected from the goal back through the parent links, which
					// puts the start last until it is reversed.
					root_.Add(root.idx_);
					root = root.parent_;
				} while (root != null);
				root_.Reverse();
			}

			return root_;
		}

		/// <summary>
		/// ノードを開く.
		/// </summary>
		/// <returns>親ノードのアドレスを返す.</returns>
		/// <param name="centerIdx">検索対象の座標.</param>
		private Node NodeOpen(int centerIdx)
		{
			bool upOpen = false;
			bool downOpen = false;
			bool leftOpen = false;
			bool rightOpen = false;
			// The cost is a counter of how many nodes have been expanded, not the length of the
			// path, so nodes created later score higher even when they are nearby.
			Cost_++;
			NodeNum_++;
			BaseNodeX_ = centerIdx / Column_;
			BaseNodeY_ = centerIdx % Column_;
			// This is the neighbour one row up (index minus column), and it is only checked when
			// that index is not negative.
			if ((centerIdx - Column_) >= 0)
			{
				int i = centerIdx - Column_;
				if (NodeArray_[BaseNodeY_, BaseNodeX_ - 1] == null)
				{
					if (BlockList_[i] == true)
					{
						NodeArray_[BaseNodeY_, BaseNodeX_ - 1] = new Node(Cost_, i, GoalIdx_, NodeArray_[BaseNodeY_, BaseNodeX_], Column_);
						OpenList_.Add(NodeArray_[BaseNodeY_, BaseNodeX_ - 1]);
						downOpen = true;
					}
				}

				// This goal test runs even when the cell is blocked or already visited, so it can
				// return a node created by an earlier expansion, or a null slot.
				if (i == GoalIdx_)
				{
					return NodeArray_[BaseNodeY_, BaseNodeX_ - 1];
				}
			}

			if ((centerIdx + Column_) < BlockList_.Count)
			{
				int j = centerIdx + Column_;
				if (NodeArray_[BaseNodeY_, BaseNodeX_ + 1] == null)
				{
					if (BlockList_[j] == true)
					{
						NodeArray_[BaseNodeY_, BaseNodeX_ + 1] = new Node(Cost_, j, GoalIdx_, NodeArray_[BaseNodeY_, BaseNodeX_], Column_);
						OpenList_.Add(NodeArray_[BaseNodeY_, BaseNodeX_ + 1]);
						upOpen = true;
					}
				}

				if (j == GoalIdx_)
				{
					return NodeArray_[BaseNodeY_, BaseNodeX_ + 1];
				}
			}

			// Column bounds are tested with idx % column so that left and right steps do not wrap
			// onto the next row.
			if ((centerIdx % Column_) > 0)
			{
				int k = centerIdx - 1;
				if (NodeArray_[BaseNodeY_ - 1, BaseNodeX_] == null)
				{
					if (BlockList_[k] == true)
					{
						NodeArray_[BaseNodeY_ - 1, BaseNodeX_] = new Node(Cost_, k, GoalIdx_, NodeArray_[BaseNodeY_, BaseNodeX_], Column_);
						OpenList_.Add(NodeArray_[BaseNodeY_ - 1, BaseNodeX_]);
						leftOpen = true;
					}
				}

				if (k == GoalIdx_)
				{
					return NodeArray_[BaseNodeY_ - 1, BaseNodeX_];
				}
			}

			if ((centerIdx % Column_) < (Column_ - 1))
			{
				int l = centerIdx + 1;
				if (NodeArray_[BaseNodeY_ + 1, BaseNodeX_] == null)
				{
					if (BlockList_[l] == true)
					{
						NodeArray_[BaseNodeY_ + 1, BaseNodeX_] = new Node(Cost_, l, GoalIdx_, NodeArray_[BaseNodeY_, BaseNodeX_], Column_);
						OpenList_.Add(NodeArray_[BaseNodeY_ + 1, BaseNodeX_]);
						rightOpen = true;
					}
				}

				if (l == GoalIdx_)
				{
					return NodeArray_[BaseNodeY_ + 1, BaseNodeX_];
				}
			}

			// A diagonal step is only taken when both orthogonal neighbours next to it were opened
			// during this expansion, so diagonals never cut round the corner of a piece of
			// furniture.
			if (((centerIdx - Column_ - 1) >= 0) && ((centerIdx % Column_) > 0))
			{
				int i = centerIdx - Column_ - 1;
				if (downOpen && leftOpen)
				{
					if (NodeArray_[BaseNodeY_ - 1, BaseNodeX_ - 1] == null)
					{
						if (BlockList_[i] == true)
						{
							NodeArray_[BaseNodeY_ - 1, BaseNodeX_ - 1] = new Node(Cost_, i, GoalIdx_, NodeArray_[BaseNodeY_, BaseNodeX_], Column_);
							OpenList_.Add(NodeArray_[BaseNodeY_ - 1, BaseNodeX_ - 1]);
						}
					}
				}

				if ((i == GoalIdx_) && (NodeArray_[BaseNodeY_ - 1, BaseNodeX_ - 1] != null))
				{
					return NodeArray_[BaseNodeY_ - 1, BaseNodeX_ - 1];
				}
			}

			if (((centerIdx + Column_ + 1) < BlockList_.Count) && ((centerIdx % Column_) < (Column_ - 1)))
			{
				int j = centerIdx + Column_ + 1;
				if (upOpen && rightOpen)
				{
					if (NodeArray_[BaseNodeY_ + 1, BaseNodeX_ + 1] == null)
					{
						if (BlockList_[j] == true)
						{
							NodeArray_[BaseNodeY_ + 1, BaseNodeX_ + 1] = new Node(Cost_, j, GoalIdx_, NodeArray_[BaseNodeY_, BaseNodeX_], Column_);
							OpenList_.Add(NodeArray_[BaseNodeY_ + 1, BaseNodeX_ + 1]);
						}
					}
				}

				if ((j == GoalIdx_) && (NodeArray_[BaseNodeY_ + 1, BaseNodeX_ + 1] != null))
				{
					return NodeArray_[BaseNodeY_ + 1, BaseNodeX_ + 1];
				}
			}

			if (((centerIdx % Column_) > 0) && ((centerIdx + Column_ - 1) < BlockList_.Count))
			{
				int k = centerIdx + Column_ - 1;
				if (upOpen && leftOpen)
				{
					if (NodeArray_[BaseNodeY_ - 1, BaseNodeX_ + 1] == null)
					{
						if (BlockList_[k] == true)
						{
							NodeArray_[BaseNodeY_ - 1, BaseNodeX_ + 1] = new Node(Cost_, k, GoalIdx_, NodeArray_[BaseNodeY_, BaseNodeX_], Column_);
							OpenList_.Add(NodeArray_[BaseNodeY_ - 1, BaseNodeX_ + 1]);
						}
					}
				}

				if ((k == GoalIdx_) && (NodeArray_[BaseNodeY_ - 1, BaseNodeX_ + 1] != null))
				{
					return NodeArray_[BaseNodeY_ - 1, BaseNodeX_ + 1];
				}
			}

			if (((centerIdx % Column_) < (Column_ - 1)) && ((centerIdx - Column_ + 1) >= 0))
			{
				int l = centerIdx - Column_ + 1;

				if (downOpen && rightOpen)
				{
					if (NodeArray_[BaseNodeY_ + 1, BaseNodeX_ - 1] == null)
					{
						if (BlockList_[l] == true)
						{
							NodeArray_[BaseNodeY_ + 1, BaseNodeX_ - 1] = new Node(Cost_, l, GoalIdx_, NodeArray_[BaseNodeY_, BaseNodeX_], Column_);
							OpenList_.Add(NodeArray_[BaseNodeY_ + 1, BaseNodeX_ - 1]);
						}
					}
				}

				if ((l == GoalIdx_) && (NodeArray_[BaseNodeY_ + 1, BaseNodeX_ - 1] != null))
				{
					return NodeArray_[BaseNodeY_ + 1, BaseNodeX_ - 1];
				}
			}

			// The expanded node is closed and removed, then the open node with the lowest cost
			// plus heuristic is expanded next.
			NodeArray_[BaseNodeY_, BaseNodeX_].status_ = Node.eStatus.Closed;
			OpenList_.Remove(NodeArray_[BaseNodeY_, BaseNodeX_]);
			// The search stops after 999 expansions, which also limits how deep the recursion
			// goes.
			if ((OpenList_.Count > 0) && (NodeNum_ < 999))
			{
				OpenList_.Sort((mca1, mca2) =>
				{
					// Subtraction is used as the comparer; the scores are small and non-negative,
					// so it cannot overflow.
					return mca1.score_ - mca2.score_;
				});
				return NodeOpen(OpenList_[0].idx_);
			}

			return null;
		}

		/// <summary>
		/// ノード情報.
		/// </summary>
		private class Node
		{
			/// <summary>
			/// Status.
			/// </summary>
			public enum eStatus
			{
				/// <summary>
				/// 生成前.
				/// </summary>
				None,

				/// <summary>
				/// オープン.
				/// </summary>
				Open,

				/// <summary>
				/// クローズ.
				/// </summary>
				Closed,
			}

			/// <summary>
			/// The status_
			/// </summary>
			public eStatus status_;

			/// <summary>
			/// The cost_
			/// </summary>
			public int cost_;

			/// <summary>
			/// The heuristic_
			/// </summary>
			public int heuristic_;

			/// <summary>
			/// The score_
			/// </summary>
			public int score_;

			/// <summary>
			/// The parent_
			/// </summary>
			public Node parent_;

			/// <summary>
			/// ノードインデックス.
			/// </summary>
			public int idx_;

			/// <summary>
			/// The colmn_
			/// </summary>
			public int colmn_;

			/// <summary>
			/// Initializes a new instance of the <see cref="Node"/> class.
			/// コンストラクタ.
			/// </summary>
			/// <param name="cost">コスト.</param>
			/// <param name="current">現在座標・インデックス..</param>
			/// <param name="goal">終点座標.</param>
			/// <param name="parent">親ノード.</param>
			/// <param name="colmn">列数.</param>
			public Node(int cost, int current, int goal, Node parent, int colmn)
			{
				idx_ = current;
				colmn_ = colmn;
				cost_ = cost;
				int goalX = goal % colmn_;
				int goalY = goal / colmn_;
				int x = current % colmn_;
				int y = current / colmn_;
				int xABS = Mathf.Abs(goalX - x);
				int yABS = Mathf.Abs(goalY - y);

				// Manhattan distance to the goal; for example, cell 5 to cell 11 with 4 columns is
				// |3-1| + |2-1| = 3.
				heuristic_ = xABS + yABS;
				score_ = cost_ + heuristic_;
				parent_ = parent;
				status_ = eStatus.Open;
			}
		}
	}

	/// <summary>
	/// 向きのENUM.
	/// </summary>
	protected enum eDirection
	{
		/// <summary>
		/// 右上.
		/// </summary>
		RightUp = 0,

		/// <summary>
		/// 右下.
		/// </summary>
		RightBottom,

		/// <summary>
		/// 左下.
		/// </summary>
		LeftBottom,

		/// <summary>
		/// 左上.
		/// </summary>
		LeftUp
	}

	/// <summary>
	/// おじゃまキャラの初期化.
	/// </summary>
	/// <param name="anim">アニメーション.</param>
	/// <param name="dBase">装飾ベースデータ.</param>
	public void initialize(UISpriteAnimation anim, DecorationObjectData.DecoBase dBase)
	{
		//アニメーションは使うので保存しておく.
		anim_ = anim;

		//装飾ベースデータを保存する.
		decoBase_ = dBase;

		//アニメーションからゲームオブジェクトを取得し保存する.
		charaObj_ = anim_.gameObject;

		//向きを保存.
		dir_ = eDirection.LeftBottom;

		//向きの向き分岐用フラグを設定する.
		isBackPos_ = false;

		//アクション前座標保存.
		actionStartPos_ = Vector3.zero;

		//左右反転を保存.
		viewRight_ = false;

		//キャラクターセットのフラグ.
		isSetCharacter_ = false;

		//次の行動時間を設定する.
		setTimer();

		//アクションの初期化.
		actionInitialize();
	}

	/// <summary>
	/// 初期化.
	/// </summary>
	public virtual void actionInitialize()
	{
	}

	/// <summary>
	/// タイマーをセットする.
	/// </summary>
	protected void setTimer()
	{
		//次の行動時間を設定する.
		timer_ = Random.Range(3f, 5f);
	}

	/// <summary>
	/// 深度を設定.
	/// </summary>
	protected void setDepth()
	{
		// Raising AdjustDepth lowers the sprite's depth, so the character draws further back.
		charaObj_.GetComponent<UISprite>().depth = charaDepth_ - adjustDepth_;
	}

	/// <summary>
	/// アニメーション変更.
	/// </summary>
	/// <param name="id">アニメーションID.</param>
	/// <param name="loop">ループするか.</param>
	/// <param name="fps">1秒間のコマ数.</param>
	/// <param name="beginning">先頭から再生するかのフラグ.</param>
	public virtual void changeAnimation(int id, bool loop, int fps, bool beginning = true)
	{
	}

	/// <summary>
	/// アニメーション変更.
	/// </summary>
	/// <param name="anm">スプライトアニメーション.</param>
	/// <param name="name">アニメーション名.</param>
	/// <param name="loop">ループするか.</param>
	/// <param name="fps">1秒間のコマ数.</param>
	/// <param name="beginning">先頭から再生するかのフラグ.</param>
	protected void changeAnimation(UISpriteAnimation anm, string name, bool loop, int fps, bool beginning)
	{
		anm.namePrefix = name;
		anm.loop = loop;
		anm.framesPerSecond = fps;
		if (beginning)
		{
			// When this is false, the animation keeps its current frame, which lets walking
			// continue smoothly from one tile to the next.
			anm.ResetToBeginning();
		}
		anm.Play();
	}

	/// <summary>
	/// ルート探索初期化.
	/// </summary>
	public void routeSearchInit()
	{
		//どこに置物があるか保存するリスト.
		List<bool> blockList = new List<bool>();
		// Each floor cell becomes walkable only if no object sits on it; the grid is row-major,
		// with roomSizeZ as its column count.
		for (int i = 0; i < decoBase_.floorList.Length; ++i)
		{
			//置物がなければ通れる.
			blockList.Add(decoBase_.floorList[i].baseOnObj == null);
		}

		//ルート探索初期化.
		routeSearch_ = new RouteSearch(blockList, decoBase_.roomSizeZ);
	}

	/// <summary>
	/// 向きをチェック.
	/// </summary>
	protected void checkRotation()
	{
		Vector3 checkDir = toPos_ - charaObj_.transform.localPosition;
		// A zero x offset counts as facing left, and a zero y offset counts as facing down.
		if (checkDir.x > 0.0f)
		{
			if (checkDir.y > 0.0f)
			{
				dir_ = eDirection.RightUp;
			}
			else
			{
				dir_ = eDirection.RightBottom;
			}
		}
		else
		{
			if (checkDir.y > 0.0f)
			{
				dir_ = eDirection.LeftUp;
			}
			else
			{
				dir_ = eDirection.LeftBottom;
			}
		}
	}

	/// <summary>
	/// 移動処理.
	/// </summary>
	/// <param name="walkId">移動アニメーションID.</param>
	/// <param name="speed">移動速度.</param>
	/// <param name="fps">1秒間のコマ数.</param>
	/// <returns>移動中ならtrue、移動し終えたかセットされていなければfalse.</returns>
	protected bool move(int walkId, float speed, int fps)
	{
		// A character with no free floor to stand on never moves.
		if (isSetCharacter_ == false)
		{
			return false;
		}

		//座標を補間して移動.
		Vector3 vec = toPos_ - charaObj_.transform.localPosition;
		vec.Normalize();
		// The step is a fixed distance per call, not scaled by frame time.
		charaObj_.transform.localPosition += vec * speed;
		float dist = Vector3.Distance(charaObj_.transform.localPosition, toPos_);
		// This snapping threshold must stay larger than the speed, otherwise the character could
		// keep overshooting the target.
		if (dist < 5f)
		{
			//差分で少なくなったので完全に座標を合わせる.
			charaObj_.transform.localPosition = toPos_;

			// Depth and facing are updated at the moment each tile is reached, so the draw order
			// matches the next tile.
			if (routeList_.Count > 0)
			{
				//次に向かう座標を設定.
				toPos_ = decoBase_.floorList[routeList_[0]].gObj.transform.localPosition;
				charaDepth_ = decoBase_.floorList[routeList_[0]].depth;
				setDepth();

				//次の向きをチェック.
				checkRotation();

				//アニメーション再生.
				changeAnimation(walkId, true, fps, false);

				//移動座標保存用リストから一つ削っておく.
				routeList_.RemoveAt(0);
			}
			else
			{
				//最後まで移動したのでfalseを返す.
				return false;
			}
		}
		
		return true;
	}

	/// <summary>
	/// 座標初期化.
	/// </summary>
	public void posInit()
	{
		//設置できる座標を探す.
		List<int> floorIndexList = new List<int>();
		for (int i = 0; i < decoBase_.floorList.Length; ++i)
		{
			if (decoBase_.floorList[i].baseOnObj == null)
			{
				floorIndexList.Add(i);
			}
		}

		// If every floor cell is occupied, the character is hidden and move always returns false.
		if (floorIndexList.Count == 0)
		{
			//設置できる場所がなかったのでOFF.
			charaObj_.SetActive(false);
			isSetCharacter_ = false;
			return;
		}

		charaObj_.SetActive(true);
		isSetCharacter_ = true;

		//ランダムで床を選択して座標を設定する.
		int rand = Random.Range(0, floorIndexList.Count);
		charaDepth_ = decoBase_.floorList[floorIndexList[rand]].depth;
		setDepth();
		// The world position is copied here, while move works in local positions.
		charaObj_.transform.position = decoBase_.floorList[floorIndexList[rand]].gObj.transform.position;
		// The starting floor index is stored so it can act as the start of a later route search.
		moveIndex_ = floorIndexList[rand];
	}


	/// <summary>
	/// Gets or sets the 深度調整.
	/// </summary>
	/// <value>The 深度調整.</value>
	public int AdjustDepth
	{
		get
		{
			return adjustDepth_;
		}
		set
		{
			if (adjustDepth_ != value)
			{
				adjustDepth_ = value;
				setDepth();
			}
		}
	}

	/// <summary>
	/// 座標情報.
	/// </summary>
	/// <value>座標情報.</value>
	public Vector3 CharPos
	{
		get
		{
			if (charaObj_ == null)
			{
				return Vector3.zero;
			}

			return charaObj_.transform.localPosition;
		}
	}

	/// <summary>
	/// アプリが背面、前面に行ったらこの関数を呼び出す.
	/// </summary>
	/// <param name="pause">TRUEならポーズ.</param>
	public void appPause(bool pause)
	{
		// Repeated calls with the same state do nothing, so the animation is never paused or
		// resumed twice.
		if (this.pause_ == pause)
		{
			return;
		}

		if (pause)
		{
			anim_.Pause();
		}
		else
		{
			// Resuming goes through a different component from the one paused above.
			anim_.GetComponent<SpriteAnimation>().Play_();
		}

		this.pause_ = pause;
	}
}

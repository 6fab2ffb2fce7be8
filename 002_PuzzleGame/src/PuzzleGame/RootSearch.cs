/*
 * Finds a path between two cells of a block grid stored as one flat list, read row by row, using
 * an A*-style search. SearchStart clears the node grid and open list, seeds the start node, then
 * calls NodeOpen. NodeOpen expands the lowest-scoring open node, recursing until a neighbour index
 * equals the goal, the open list empties, or 999 expansions pass. A cell can be entered only when
 * its block object exists and is inactive. The goal's chain of parents is walked back to return
 * the route as indices from start to goal, or an empty list when none is found.
 */
using System.Collections.Generic;
using UnityEngine;

namespace PuzzleGame
{
	public class RootSearch
	{
		List<Node> NodeList_;
		List<Node> OpenList_;
		List<int> root_;
		/// <summary>
		/// Grid of nodes indexed [row, column]. A non-null entry means the cell was already reached
		/// in this search, so it never gets a second node.
		/// </summary>
		Node[,] NodeArray_;

		List<GameObject> BlockList_;
		/// <summary>
		/// Counts NodeOpen calls over the whole search, so a new node's cost is the number of
		/// expansions so far, not its step distance from the start.
		/// </summary>
		int Cost_;
		int AllBlockNum_;
		int NodeNum_;
		int StartIdx_;
		int GoalIdx_;
		int BaseNodeX_;
		int BaseNodeY_;
		int ArryMaxY_;
		int Column_;

		// ブロックリスト、ブロックの総数、探している場面
		public RootSearch(List<GameObject> blockList, int blockMax, define.eScenes scene)
		{
			// The list is shared, not copied, so the search reads each block's activeSelf as it
			// stands when SearchStart runs.
			BlockList_ = blockList;
			// The column count depends on the scene: Puzzle uses one constant, every other scene
			// the other.
			Column_ = scene == define.eScenes.Puzzle? GameCommon.TOM_BLOCK_COLUMN_MAX : GameCommon.JERRY_BLOCK_COLUMN_MAX;
			
			NodeList_ = new List<Node>();
			OpenList_ = new List<Node>();
			// Rows needed to hold blockMax indices, plus one spare. For example, blockMax 30 with
			// Column_ 6 gives 6 rows covering indices 0–35.
			ArryMaxY_ = blockMax / Column_ + 1;
			NodeArray_ = new Node[ArryMaxY_, Column_];
		}

		// ルートを探す
		// 開始位置、ゴール位置
		public List<int> SearchStart(int startIdx, int goalIdx)
		{
			// 全ノードの初期化
			for (int y = 0; y < ArryMaxY_; y++)
				for (int x = 0; x < Column_; x++)
					NodeArray_[y, x] = null;

			// ノードリストを初期化
			NodeList_.Clear();
			OpenList_.Clear();

			// An index maps to x = column and y = row. For example, index 14 with 6 columns is x
			// 2, y 2.
			StartIdx_ = startIdx;
			GoalIdx_ = goalIdx;
			Cost_ = 0;
			NodeNum_ = 0;
			BaseNodeX_ = startIdx % Column_;
			BaseNodeY_ = startIdx / Column_;

			// 開始ブロックノードを作成
			NodeArray_[BaseNodeY_, BaseNodeX_] = new Node(Cost_, startIdx, goalIdx, null, Column_);
			// The start node has cost 0 and no parent; the null parent is what ends the walk back
			// below.
			OpenList_.Add(NodeArray_[BaseNodeY_, BaseNodeX_]);

			// ノードを開き終わる
			Node endNode = NodeOpen(StartIdx_);
			List<int> tmpRoot = new List<int>();
			if (endNode != null)
			{
				// Follows parent links from the goal node back to the start, then reverses so the
				// list begins with startIdx.
				do
				{
					tmpRoot.Add(endNode.idx_);
					endNode = endNode.parent_;
				} while (endNode != null);
				tmpRoot.Reverse();

			}
			// Empty when NodeOpen returned null.
			return (tmpRoot);
		}

		// ゴールにたどり着くまでノードを開き続ける
		Node NodeOpen(int centerIdx)
		{
			Cost_++;
			NodeNum_++;
			// The centre cell's coordinates are reused for all four neighbours and for closing the
			// centre at the end.
			BaseNodeX_ = centerIdx % Column_;
			BaseNodeY_ = centerIdx / Column_;

			// 上を開く
			if (centerIdx - Column_ >= 0)
			{
				int tmpIdx = centerIdx - Column_;
				if (tmpIdx < BlockList_.Count)
				{
					if (BlockList_[tmpIdx] != null)
					{
						// Only an unvisited cell whose block is inactive becomes a new open node,
						// with the centre as its parent.
						if (NodeArray_[BaseNodeY_ - 1, BaseNodeX_] == null)
							if (!BlockList_[tmpIdx].activeSelf)
							{
								NodeArray_[BaseNodeY_ - 1, BaseNodeX_] = new Node(Cost_, tmpIdx, GoalIdx_, NodeArray_[BaseNodeY_, BaseNodeX_], Column_);
								OpenList_.Add(NodeArray_[BaseNodeY_ - 1, BaseNodeX_]);
							}

						// The search stops as soon as the goal is a neighbour, before the
						// remaining directions are tried.
						if (tmpIdx == GoalIdx_)
							return (NodeArray_[BaseNodeY_ - 1, BaseNodeX_]);
					}
				}
			}

			// 下を開く
			if (centerIdx + Column_ <= BlockList_.Count)
			{
				int tmpIdx = centerIdx + Column_;
				if (tmpIdx < BlockList_.Count)
				{
					if (BlockList_[tmpIdx] != null)
					{
						if (NodeArray_[BaseNodeY_ + 1, BaseNodeX_] == null)
							if (!BlockList_[tmpIdx].activeSelf)
							{
								NodeArray_[BaseNodeY_ + 1, BaseNodeX_] = new Node(Cost_, tmpIdx, GoalIdx_, NodeArray_[BaseNodeY_, BaseNodeX_], Column_);
								OpenList_.Add(NodeArray_[BaseNodeY_ + 1, BaseNodeX_]);
							}

						if (tmpIdx == GoalIdx_)
							return (NodeArray_[BaseNodeY_ + 1, BaseNodeX_]);
					}
				}
			}

			// 左を開く
			if ((centerIdx % Column_) > 0)
			{
				// The column check prevents wrapping onto the last cell of the previous row.
				int tmpIdx = centerIdx - 1;
				if (tmpIdx < BlockList_.Count)
				{
					if (BlockList_[tmpIdx] != null)
					{
						if (NodeArray_[BaseNodeY_, BaseNodeX_ - 1] == null)
							if (!BlockList_[tmpIdx].activeSelf)
							{
								NodeArray_[BaseNodeY_, BaseNodeX_ - 1] = new Node(Cost_, tmpIdx, GoalIdx_, NodeArray_[BaseNodeY_, BaseNodeX_], Column_);
								OpenList_.Add(NodeArray_[BaseNodeY_, BaseNodeX_ - 1]);
							}

						if (tmpIdx == GoalIdx_)
							return (NodeArray_[BaseNodeY_, BaseNodeX_ - 1]);
					}
				}
			}

			// 右を開く
			if ((centerIdx % Column_) < Column_ - 1)
			{
				// The column check prevents wrapping onto the first cell of the next row.
				int tmpIdx = centerIdx + 1;
				if (tmpIdx < BlockList_.Count)
				{
					if (BlockList_[tmpIdx] != null)
					{
						if (NodeArray_[BaseNodeY_, BaseNodeX_ + 1] == null)
							if (!BlockList_[tmpIdx].activeSelf)
							{
								NodeArray_[BaseNodeY_, BaseNodeX_ + 1] = new Node(Cost_, tmpIdx, GoalIdx_, NodeArray_[BaseNodeY_, BaseNodeX_], Column_);
								OpenList_.Add(NodeArray_[BaseNodeY_, BaseNodeX_ + 1]);
							}

						if (tmpIdx == GoalIdx_)
							return (NodeArray_[BaseNodeY_, BaseNodeX_ + 1]);
					}
				}
			}

			// 自分の周りに開けるノードがない→ノードを閉じる
			NodeArray_[BaseNodeY_, BaseNodeX_].status_ = Node.eStatus.Closed;
			// With all four directions tried, the centre is closed and dropped from the open list.
			OpenList_.Remove(NodeArray_[BaseNodeY_, BaseNodeX_]);
			// The search continues only while open nodes remain and fewer than 999 expansions have
			// happened. Each continuation is a nested call, so recursion depth grows with the
			// number of expansions.
			if (OpenList_.Count > 0 && NodeNum_ < 999)
			{
				// Sorts by ascending score so the cheapest node is expanded next.
				OpenList_.Sort(delegate (Node mca1, Node mca2) { return (mca1.score_ - mca2.score_); });
				return (NodeOpen(OpenList_[0].idx_));
			}
			else
				return (null);
		}

		// A*探索アルゴリズム用ノードクラス
		class Node
		{
			// ノードステータス
			public enum eStatus
			{
				Nonw,
				Open,
				Closed,
			};

			/// <summary>
			/// The heuristic is the Manhattan distance on the grid. For example, goal 3 and current
			/// 14 with 6 columns: row/column differences 2 and 1 give a heuristic of 3.
			/// </summary>
			public Node(int cost, int current, int goal, Node parent, int colmn)
			{
				idx_ = current;
				colmn_ = colmn;
				cost_ = cost;
				int gy = goal % colmn_;
				int gx = goal / colmn_;
				int cy = current % colmn_;
				int cx = current / colmn_;
				int dx = Mathf.Abs(gx - cx);
				int dy = Mathf.Abs(gy - cy);
				heuristic_ = dy + dx;
				score_ = cost_ + heuristic_;
				parent_ = parent;
				status_ = eStatus.Open;
			}

			// ステータス
			public eStatus status_;
			// コスト
			public int cost_;
			// ヒューリスティック
			public int heuristic_;
			// スコア
			public int score_;
			// 親ノード
			public Node parent_;
			// 配列のインデックス
			public int idx_;
			// 配列の列の長さ
			public int colmn_;
		};
	}
}

/*
 * Generic holder that wraps a list, which the constructor creates empty.
 */
using System.Collections.Generic;
using UnityEngine;

namespace PuzzleGame
{
	public class BlockGroup<T>
	{
		public List<T> list;

		// コンストラクタ
		public BlockGroup()
		{
			list = new List<T>();

		}
	};
}

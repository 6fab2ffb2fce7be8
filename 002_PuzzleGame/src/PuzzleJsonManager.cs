/*
 * Lazily finds or creates a single persistent component holding a string-keyed table of
 * Cblockgroup_start_5List entries, which callers read, replace or empty through the property and
 * Clear.
 */
using UnityEngine;
using System.Collections.Generic;

public class PuzzleJsonManager : MonoBehaviour {
	public enum eType
	{
		eNone,
		eBlockGroupStartList
	};

	private static PuzzleJsonManager Instance;
	private Dictionary<string, Cblockgroup_start_5List> blockgroup_start_5List_ = new Dictionary<string, Cblockgroup_start_5List>();

	public static PuzzleJsonManager getInstance()
	{
		// An existing component in the scene is reused before a new GameObject is created, and
		// either one is kept across scene loads.
		if(Instance == null)
		{
			Instance = FindObjectOfType(typeof(PuzzleJsonManager)) as PuzzleJsonManager;
			if(Instance == null)
			{
				GameObject obj = new GameObject("PuzzleJsonManager");
				Instance = obj.AddComponent<PuzzleJsonManager>();
			}
			DontDestroyOnLoad(Instance.gameObject);
		}
		return Instance;
	}

	public Dictionary<string, Cblockgroup_start_5List> BlockGroupStartList
	{
		get{return blockgroup_start_5List_;}
		set{blockgroup_start_5List_ = value;}
	}

	public void Clear()
	{
		if( blockgroup_start_5List_ != null )
		{
			blockgroup_start_5List_.Clear();
		}
	}
}

/*
 * Serializable tutorial content. TutorialData holds one page's textures, message and button id;
 * TutorialDataUnit groups pages, and TutorialDataList groups units. TutorialCondition matches a
 * stage and line number to a tutorial label.
 */
using UnityEngine;
using System.Collections.Generic;//リスト使用用

[System.Serializable]
public class TutorialData
{
	public string textureName      = "";
	public string textureName_Tuffy = "";
	public string message          = "";
	public bool   activeTexture    = true;
	public int    buttonId         = 23;

	public TutorialData(){}

	public TutorialData( string texName, bool activeTex, string texName_T, string mes, int button=23 ){
		// Concatenating with an empty string turns null arguments into empty strings, so these
		// fields never hold null.
		textureName       = "" + texName;
		textureName_Tuffy = "" + texName_T;
		message           = "" + mes;
		activeTexture     = activeTex;
		buttonId          = button;
	}
}

[System.Serializable]
public class TutorialDataUnit
{
	public List<TutorialData> list;
	public TutorialDataUnit(){}
}

[System.Serializable]
public class TutorialDataList
{
	public List<TutorialDataUnit> list;
	public TutorialDataList(){}
}

public class TutorialCondition
{
	private int				stageNum           = 0;
	private int				lineNum            = 0;
	private eTutorialLabel	tutorialKind       = eTutorialLabel.EnumMax;

	public TutorialCondition( int stage, int line, eTutorialLabel tutorial ){
		stageNum = stage;
		lineNum  = line;
		tutorialKind = tutorial;
	}

	/// <summary>
	/// Matches only the same stage at or past the stored line. For a condition of (3, 5): (3, 7)
	/// matches, while (3, 4) and (2, 9) do not.
	/// </summary>
	public bool IsMatch( int stage, int line ){
		bool	bMatch	= false;
		if( stage != stageNum ){
			return bMatch;
		}
		
		//----------------------------------------
		if( line < lineNum ){
			return bMatch;
		}
		
		//----------------------------------------
		bMatch	= true;
		
		return	bMatch;
	}

	public eTutorialLabel GetTutorialLebel(){
		return tutorialKind;
	}
}

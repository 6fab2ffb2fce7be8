/*
 * Defines one main decoration character by supplying its wait and unique action tables, reacting
 * with a laugh when a trap is caught near it, and mapping furniture categories to its sprite ids.
 */
using UnityEngine;
public class JerryAnimation : DecorationCharaAnimation_Main
{
	public JerryAnimation(UISpriteAnimation anim , DecorationObjectData.DecoBase dBase)
	{
		base.initialize(anim , dBase , (int)GameCommon.eDecoCharaMain.Jerry);
	}

	/// <summary>
	/// Eight entries, one per eWaitAction in declaration order, from Wait to SetTrap.
	/// </summary>
	protected static readonly string[] waitActionIDList_ = new string[]{
		"004",
		"006",
		"008",
		"016",
		"025",
		"031",
		"033",
		"023"
	};

	protected static readonly bool[] waitActionEnableList_ = new bool[]{
		true,
		true,
		true,
		true,
		true,
		true,
		true,
		true
	};

	/// <summary>
	/// Only the first entry, plain Wait, has a back-facing sprite.
	/// </summary>
	protected static readonly bool[] waitActionEnableBackList_ = new bool[]{
		true,
		false,
		false,
		false,
		false,
		false,
		false,
		false
	};

	protected static readonly SoundManager.eVoice[] waitActionVoiceList_ = new SoundManager.eVoice[]{
		SoundManager.eVoice.NONE,
		SoundManager.eVoice.NONE,
		SoundManager.eVoice.JERRY_YAWN,
		SoundManager.eVoice.JERRY_SONG,
		SoundManager.eVoice.NONE,
		SoundManager.eVoice.JERRY_QUESTION,
		SoundManager.eVoice.JERRY_NOD,
		SoundManager.eVoice.NONE
	};
	
	protected static readonly SoundManager.eSe[] waitActionSeList_ = new SoundManager.eSe[]{
		SoundManager.eSe.NONE,
		SoundManager.eSe.NONE,
		SoundManager.eSe.NONE,
		SoundManager.eSe.NONE,
		SoundManager.eSe.NONE,
		SoundManager.eSe.NONE,
		SoundManager.eSe.NONE,
		SoundManager.eSe.NONE
	};

	/// <summary>
	/// Indexed by eJerryAnime, so Laugh is entry 2 in each unique table.
	/// </summary>
	protected static readonly string[] uniqueActionIDList_ = new string[]{
		"018",
		"020",
		"022"
	};

	protected static readonly bool[] uniqueActionEnableBackList_ = new bool[]{
		false,
		false,
		false
	};

	protected static readonly SoundManager.eVoice[] uniqueActionVoiceList_ = new SoundManager.eVoice[]{
		SoundManager.eVoice.JERRY_SURPRISE,
		SoundManager.eVoice.NONE,
		SoundManager.eVoice.JERRY_LAUGH2
	};
	
	protected static readonly SoundManager.eSe[] uniqueActionSeList_ = new SoundManager.eSe[]{
		SoundManager.eSe.REACTION_JERRY,
		SoundManager.eSe.NONE,
		SoundManager.eSe.NONE
	};
	
	protected override string[] waitActionIDList {get{return waitActionIDList_;}}
	protected override bool[] waitActionEnableList {get{return waitActionEnableList_;}}
	protected override bool[] waitActionEnableBackList {get{return waitActionEnableBackList_;}}
	protected override SoundManager.eVoice[] waitActionVoiceList {get{return waitActionVoiceList_;}}
	protected override SoundManager.eSe[] waitActionSeList {get{return waitActionSeList_;}}
	
	protected override string[] uniqueActionIDList { get { return uniqueActionIDList_; } }
	protected override bool[] uniqueActionEnableBackList {get{return uniqueActionEnableBackList_;}}
	protected override SoundManager.eVoice[] uniqueActionVoiceList {get{return uniqueActionVoiceList_;}}
	protected override SoundManager.eSe[] uniqueActionSeList {get{return uniqueActionSeList_;}}
	
	private enum eJerryAnime
	{
		Surprised,
		Escape,
		Laugh,
		EnumMax
	}
	
	/// <summary>
	/// Accepts a caught trap only if lastCaughtIndex is a valid floor cell within 500 units; every
	/// path resets lastCaughtIndex to -1. On success, a walk is cut short at its next waypoint, the
	/// idle lasts 2.5 seconds, the route grid is rebuilt and the character faces the trap cell.
	/// </summary>
	private bool checkLaughRange()
	{
		if(decoBase_.lastCaughtIndex < 0 || decoBase_.lastCaughtIndex >= decoBase_.floorList.Length)
		{
			decoBase_.lastCaughtIndex = -1;
			return false;
		}
		float dist = Vector3.Distance(decoBase_.floorList[decoBase_.lastCaughtIndex].gObj.transform.localPosition ,charaObj_.transform.localPosition );
		if(dist > 500.0f)
		{
			decoBase_.lastCaughtIndex = -1;
			return false;
		}
		
		if(state_ == eState.Walk && routeList_.Count > 0)
		{
			moveIndex_ = routeList_[0];
		}
		timer_ = 2.5f;
		routeSearchInit();
		dir_ = getRotation(decoBase_.floorList[decoBase_.lastCaughtIndex].gObj.transform.localPosition);
		
		decoBase_.lastCaughtIndex = -1;
		return true;
	}

	/// <summary>
	/// Runs before the state switch each frame; the trap flag is consumed whether or not the laugh
	/// plays, and forcing Wait stops any walk in progress.
	/// </summary>
	public override void MyUpdate ()
	{
		if(decoBase_.isCaughtTrap)
		{
			if(checkLaughRange())
			{
				changeAnimation_Unique((int)eJerryAnime.Laugh , dir_);
				state_ = eState.Wait;
			}
			decoBase_.isCaughtTrap = false;
		}	
	}

	protected override string GetAnimationSpriteID_ActionCategory(int iActionCategory)
	{
		switch((DecorationData.eActionCategory)iActionCategory)
		{
		// Known categories get fixed sprite ids padded to three digits, so 14 becomes "014"; any
		// other category pads its own number, so 3 gives "003".
		case DecorationData.eActionCategory.Bathing: return 14.ToString("000");
		case DecorationData.eActionCategory.Eat : return 12.ToString("000");
		case DecorationData.eActionCategory.Sit : return 27.ToString("000");
		case DecorationData.eActionCategory.Sleep : return 10.ToString("000");
		case DecorationData.eActionCategory.View : return 29.ToString("000");
		default: return iActionCategory.ToString("000");
		}
	}
}

/*
 * Drives a main decoration character on a room's floor grid as a two-state machine. While waiting,
 * update counts down a random 3–5 second timer, then picks a free cell, finds a route with the
 * nested RouteSearch, and steps along it each frame. When the route runs out, a furniture, unique
 * or random idle animation is tried. Subclasses supply parallel lookup tables, indexed by
 * eWaitAction or by unique action number, giving sprite ids, enable flags, back-facing flags,
 * voices and sound effects. routeSearchInit must run before any walk, and posInit must place the
 * character, since update and move do nothing until isSetCharacter_ is true.
 */
using UnityEngine;
using System.Collections.Generic;

public abstract class DecorationCharaAnimation_Main : DecorationCharaAnimation_Base
{
	/// <summary>
	/// Wait covers idle, unique and furniture animations with the countdown running; Walk means
	/// move is advanced on every update.
	/// </summary>
	protected enum eState
	{
		Wait = 0,
		Walk = 1
	}

	/// <summary>
	/// Values double as indexes into the subclass wait tables, so each table must follow this
	/// order; EnumMax is the count used by loops and random picks, not an action.
	/// </summary>
	protected enum eWaitAction
	{
		Wait = 0,
		LieDown,
		Yawn,
		Sing,
		Phew,
		Worry,
		Nod,
		SetTrap,
		EnumMax
	}

	/// <summary>
	/// Parallel per-action tables; any index past a table's length is read as NONE, an empty string
	/// or false by the getters further down.
	/// </summary>
	protected abstract string[] waitActionIDList {get;}
	protected abstract bool[] waitActionEnableList {get;}
	protected abstract bool[] waitActionEnableBackList {get;}
	protected abstract SoundManager.eVoice[] waitActionVoiceList {get;}
	protected abstract SoundManager.eSe[] waitActionSeList {get;}
	
	protected abstract string[] uniqueActionIDList {get;}
	protected abstract bool[] uniqueActionEnableBackList {get;}
	protected abstract SoundManager.eVoice[] uniqueActionVoiceList {get;}
	protected abstract SoundManager.eSe[] uniqueActionSeList {get;}

	protected static readonly string[] WALK_SPRITE_IDLIST = new string[]{
		"001",
		"002"
	};
	/// <summary>
	/// Indexed by charaType_, so only character types 0 and 1 have a walk sprite id.
	/// </summary>
	protected string WALK_SPRITE_ID {get{return WALK_SPRITE_IDLIST[charaType_];}}
	
	protected eState state_;
	protected RouteSearch routeSearch_;
	/// <summary>
	/// Remaining waypoint floor indexes after toPos_; each arrival in move pops the head into
	/// toPos_.
	/// </summary>
	protected List<int> routeList_;
	protected float timer_;
	protected Vector3 toPos_;
	/// <summary>
	/// Floor index the character stands on, or, once a route is set, that route's destination.
	/// </summary>
	protected int moveIndex_;

	/// <summary>
	/// Set when a furniture action moved the character away from actionStartPos_, so the next walk
	/// first puts it back there.
	/// </summary>
	protected bool isBackPos_;
	protected bool isSetCharacter_;
	protected Vector3 actionStartPos_;

	protected FurnitureObjectData actionTargetObj_;

	/// <summary>
	/// True between a sleep-category yawn and the furniture animation played when the timer next
	/// expires.
	/// </summary>
	protected bool isSleep_;

	public override void initialize(UISpriteAnimation anim, DecorationObjectData.DecoBase dBase, int charaType)
	{
		base.initialize(anim, dBase, charaType);
		charaCategory_ = GameCommon.eCharaCategory.Main;

		isBackPos_ = false;
		isSetCharacter_ = false;
		actionStartPos_ = Vector3.zero;

		// The timer is set before actionInitialize, so the first idle lasts 3–5 seconds.
		setTimer();

		actionInitialize();
	}

	public void actionInitialize()
	{
		state_ = eState.Wait;

		changeAnimation_Wait(eWaitAction.Wait , dir_);
	}

	public virtual void update()
	{
		if(isSetCharacter_ == false)
		{
			return;
		}

		// MyUpdate runs before the state switch, so a subclass can change state_, dir_ or timer_
		// for this frame.
		MyUpdate();

		switch(state_)
		{
		case eState.Wait:
			timer_ -= Time.deltaTime;
			if(timer_ <= 0.0f)
			{
				// Pending sleep: the yawn has played, so the timer is reset and category 1 is
				// requested; because isSleep_ is still true, changeAnimation_Furniture skips its
				// yawn branch and calls the base animation.
				if(isSleep_)
				{
					setTimer();
					changeAnimation_Furniture(actionTargetObj_ , 1);
				}
				else
				{
					// The route search starts from moveIndex_, so the character is moved back from
					// the furniture spot to its recorded start before a new walk.
					if(isBackPos_)
					{
						charaObj_.transform.position = actionStartPos_;
						SetCharaDepth_BasedMass(moveIndex_);
						isBackPos_ = false;
					}
					
					walkStart();
				}
			}
			break;
		case eState.Walk:
			// move returns false once the last waypoint is reached, or if the character is not
			// placed.
			if(move() == false)
			{
				isSleep_ = false;

				// A furniture or unique animation next to the arrival cell is tried first; a
				// random enabled idle plays only when none fits.
				if(TryAnimation_WalkEnd() == false)
				{
					changeAnimation_Wait_Random(dir_);
				}

				state_ = eState.Wait;

			}
			break;
		}
	}

	public virtual void MyUpdate()
	{
		
	}

	/// <summary>
	/// Same path as changeAnimation_Wait but reads the unique-action tables by index; an
	/// out-of-range id gives an empty sprite id and no sound.
	/// </summary>
	protected virtual void changeAnimation_Unique(int iId , eDirection eDir)
	{
		UIBasicSprite.Flip eFlip = GetFlip(eDir);
		string sSpriteId = GetDirectionPartSpriteName(eDir ,IsEnableBackUniqueAction(iId));

		changeAnimation(GetAnimationSpriteID_Unique(iId) , sSpriteId , eFlip , true , true , GetAnimationVoice_Unique(iId) , GetAnimationSE_Unique(iId));
	}

	/// <summary>
	/// Collects every eWaitAction whose enable flag is true and picks one uniformly; int
	/// Random.Range excludes its upper bound, so each list entry can be chosen.
	/// </summary>
	protected void changeAnimation_Wait_Random(eDirection eDir)
	{
		List<eWaitAction> list = new List<eWaitAction>();

		for(int i = 0 ; i < (int)eWaitAction.EnumMax ; i++)
		{
			if(IsEnableWaitAction((eWaitAction)i))
			{
				list.Add((eWaitAction)i);
			}
		}

		changeAnimation_Wait(list[UnityEngine.Random.Range(0,list.Count)] , eDir);
	}

	protected void changeAnimation_Wait(eWaitAction eAction , eDirection eDir)
	{
		// SetTrap plays only if the current cell accepts a trap, which is then placed there first;
		// otherwise the plain Wait animation plays instead.
		if(eAction == eWaitAction.SetTrap)
		{
			if(decoBase_.isSetTrap(moveIndex_))
			{
				decoBase_.setTrap(charaObj_ , moveIndex_);
			}
			else
			{
				eAction = eWaitAction.Wait;
			}
		}

		UIBasicSprite.Flip eFlip = GetFlip(eDir);
		string sSpriteId = GetDirectionPartSpriteName(eDir ,IsEnableBackWaitAction(eAction));

		changeAnimation(GetAnimationSpriteID_WaitAction(eAction) , sSpriteId , eFlip , true , true , GetAnimationVoice_Wait(eAction) , GetAnimationSE_Wait(eAction));
	}

	private string GetAnimationSpriteID_WaitAction(eWaitAction eAction)
	{
		return GetWaitActionId(eAction);
	}

	private string GetAnimationSpriteID_Unique(int iUniqueId)
	{
		return GetUniqueActionId(iUniqueId);
	}

	protected void setTimer()
	{
		// Float Random.Range, so any duration from 3 to 5 seconds.
		timer_ = UnityEngine.Random.Range(3.0f , 5.0f);
	}

	/// <summary>
	/// One walkability entry per floor cell, true where nothing stands on it, on a grid roomSizeZ
	/// cells wide; it is a snapshot, so it must be rebuilt after objects on the floor change.
	/// </summary>
	public void routeSearchInit()
	{
		List<bool> list = new List<bool>();
		
		for(int i = 0 ; i < decoBase_.floorList.Length ; i++)
		{
			list.Add(decoBase_.floorList[i].baseOnObj == null);
		}
		
		routeSearch_ = new RouteSearch(list , decoBase_.roomSizeZ);
	}

	protected bool move()
	{
		if(isSetCharacter_ == false)
		{
			return false;
		}

		// A fixed step per call, not scaled by deltaTime: 15 units when heading for a unique
		// action target, otherwise 10.
		float moveDist =  targetUniqueId_ >= 0 ? 15.0f : 10.0f;
		Vector3 moveVec = toPos_ - charaObj_.transform.localPosition;
		moveVec.Normalize();
		charaObj_.transform.localPosition += moveVec * moveDist;

		float distance = Vector3.Distance(charaObj_.transform.localPosition , toPos_);

		// Arrival snaps to the waypoint once within half a step; with step 10, a position 4 units
		// away snaps, while one 6 away takes another step.
		if(distance < moveDist / 2.0f)
		{
			charaObj_.transform.localPosition = toPos_;

			// Pops the next waypoint, updates draw depth for that cell and turns the walk sprite
			// toward it.
			if(routeList_.Count > 0)
			{
				toPos_ = decoBase_.floorList[routeList_[0]].gObj.transform.localPosition;
				SetCharaDepth_BasedMass(routeList_[0]);
				changeAnimation_Walk();
				routeList_.RemoveAt(0);
			}
			else
			{
				return false;
			}
		}

		return true;
	}

	public override void posInit()
	{
		// Lists the cells with nothing on them and places the character on a random one; with no
		// free cell the object is hidden and update stops until it is placed again.
		List<int> list = new List<int>();
		
		for(int i = 0 ; i < decoBase_.floorList.Length ; i++)
		{
			if(decoBase_.floorList[i].baseOnObj == null)
			{
				list.Add(i);
			}
		}
		
		if(list.Count == 0)
		{
			charaObj_.SetActive(false);
			isSetCharacter_ = false;
			return;
		}

		charaObj_.SetActive(true);
		isSetCharacter_ = true;

		int idx = UnityEngine.Random.Range(0 , list.Count);
		SetCharaDepth_BasedMass(list[idx]);
		charaObj_.transform.position = decoBase_.floorList[list[idx]].gObj.transform.position;
		moveIndex_ = list[idx];
	}

	/// <summary>
	/// Records the pre-action world position so update can restore it before the next walk; a null
	/// target clears the flag and returns false without calling the base.
	/// </summary>
	protected override bool moveFurnitureActionPos(FurnitureObjectData actionTarget)
	{
		if(actionTarget != null)
		{
			isBackPos_ = true;
			actionStartPos_ = charaObj_.transform.position;
		}
		else
		{
			isBackPos_ = false;
			return false;
		}

		return base.moveFurnitureActionPos(actionTarget);
	}

	protected bool moveFurnitureActionPos()
	{
		if(null == actionTargetObj_)
		{
			return false;
		}

		return moveFurnitureActionPos(actionTargetObj_);
	}
	
	/// <summary>
	/// Starts a walk to a given cell, optionally tagged with a unique action target; returns false
	/// when the cell equals moveIndex_. The timer is also reset, though Walk does not count it
	/// down.
	/// </summary>
	public virtual bool SetWalkToIndex(int iIndex , int iTargetUniqueId = -1)
	{
		if(moveIndex_ == iIndex){return false;}

		// Mid-walk, the new search starts from the next queued waypoint rather than from the old
		// destination.
		if(routeList_ != null && routeList_.Count > 0)
		{
			moveIndex_ = routeList_[0];
		}
		SetMoveIndex(iIndex);
		targetUniqueId_ = iTargetUniqueId;

		changeAnimation_Walk();
		setTimer();
		state_ = eState.Walk;

		return true;
	}

	/// <summary>
	/// Clears any unique target and tries to pick a destination; if moveIndex_ did not change, a
	/// wait action chosen from every eWaitAction, without checking the enable table, plays instead.
	/// </summary>
	private void walkStart()
	{
		targetUniqueId_ = -1;

		int oldIdx = moveIndex_;

		DecideMoveIndex();

		if(oldIdx == moveIndex_)
		{
			eWaitAction action = (eWaitAction)UnityEngine.Random.Range(0 , (int)eWaitAction.EnumMax);

			changeAnimation_Wait(action , dir_);
			setTimer();
			state_ = eState.Wait;
		}
		else
		{
			changeAnimation_Walk();
			setTimer();
			state_ = eState.Walk;
		}
	}

	/// <summary>
	/// Tries random entries of floorEmptyList until one is free of objects and characters and has a
	/// route; it gives up after 11 failed tries, leaving moveIndex_ unchanged.
	/// </summary>
	protected void DecideMoveIndex()
	{
		int count = 0;
		
		while(true)
		{
			if(count > 10){break;}
			
			int idx = UnityEngine.Random.Range(0 , decoBase_.floorEmptyList.Length);
			
			
			if(decoBase_.IsEmptyAndNoCharacter(idx) == false)
			{
				count += 1;
				continue;
			}
			
			if(SetMoveIndex(decoBase_.floorEmptyList[idx]))
			{
				break;
			}
			
			count += 1;
		}
	}

	/// <summary>
	/// On success, the first route entry (the start cell itself) becomes toPos_, so the walk first
	/// settles onto that cell's centre. moveIndex_ becomes the destination, which is registered
	/// with decoBase_, and any furniture action is cleared. An empty route returns false and leaves
	/// moveIndex_ alone, though routeList_ then holds the empty list.
	/// </summary>
	protected bool SetMoveIndex(int iIndex)
	{
		routeList_ = null;
		// The returned list is RouteSearch's own root_, so the next search clears and refills it.
		routeList_ = routeSearch_.SearchStart(moveIndex_ , iIndex);
		
		if(routeList_ != null && routeList_.Count > 0)
		{
			toPos_ = decoBase_.floorList[routeList_[0]].gObj.transform.localPosition;
			routeList_.RemoveAt(0);
			moveIndex_ = iIndex;
			
			decoBase_.SetToMoveIndex((GameCommon.eDecoCharaMain)charaType_ ,moveIndex_);
			
			SetActionFurniture(null , -1);

			return true;
		}

		return false;
	}

	/// <summary>
	/// Gathers the eight neighbour indexes of moveIndex_ from room-direction deltas; a set unique
	/// target is tried first, then it is cleared and one untargeted try follows.
	/// </summary>
	private bool TryAnimation_WalkEnd()
	{
		int[] iDirectionCheckIndexArray = new int[8];
		for(int i = 0 ; i < 8 ; i++)
		{
			iDirectionCheckIndexArray[i] = moveIndex_ + decoBase_.GetDeltaIndex_RoomDirection((GameCommon.eRoomDirection)i);
		}

		if(targetUniqueId_ >= 0 && TrySetAnimation(iDirectionCheckIndexArray))
		{
			return true;
		}

		targetUniqueId_ = -1;


		return TrySetAnimation(iDirectionCheckIndexArray);
	}

	protected override bool TrySetAnimation_Indirect(int iFurnitureIndex , FurnitureObjectData scrFurnitureObject , int iActionCategory)
	{
		// Supplies moveIndex_ as the character's own cell to the base overload.
		return TrySetAnimation_Indirect(moveIndex_ , iFurnitureIndex , scrFurnitureObject , iActionCategory);
	}

	protected void changeAnimation_Walk()
	{
		// Faces toward toPos_ and loops the walk sprite with back-facing sprites allowed and no
		// sound.
		dir_ = getRotation(toPos_);
		changeAnimation(WALK_SPRITE_ID , GetDirectionPartSpriteName(dir_,true) , GetFlip(dir_), true , false , SoundManager.eVoice.NONE , SoundManager.eSe.NONE);
	}

	/// <summary>
	/// A first sleep-category request only stores the target, sets isSleep_ and yawns; when update
	/// repeats the call with isSleep_ already true, the base furniture animation runs. If the base
	/// refuses, the plain wait animation plays.
	/// </summary>
	protected override bool changeAnimation_Furniture(FurnitureObjectData scrFurnitureObject , int iActionCategory)
	{
		actionTargetObj_ = scrFurnitureObject;

		if(isSleep_ == false)
		{
			isSleep_ = (iActionCategory == (int)DecorationData.eActionCategory.Sleep);
			if(isSleep_)
			{
				changeAnimation_Wait(eWaitAction.Yawn , dir_);
				return true;
			}
		}
		
		isSleep_ = false;

		if(base.changeAnimation_Furniture(scrFurnitureObject , iActionCategory) == false)
		{
			changeAnimation_Wait(eWaitAction.Wait , dir_);
			return false;
		}

		return true;
	}

	protected override SoundManager.eVoice GetAnimationVoice(int iActionCategory)
	{
		// Furniture actions of a main character get no voice; only their sound effect depends on
		// the category.
		return SoundManager.eVoice.NONE;
	}

	protected SoundManager.eVoice GetAnimationVoice_Wait(eWaitAction eAction)
	{
		if((int)eAction < 0 || (int)eAction >= waitActionVoiceList.Length){return SoundManager.eVoice.NONE;}
		return waitActionVoiceList[(int)eAction];
	}

	protected SoundManager.eVoice GetAnimationVoice_Unique(int iUniqueId)
	{
		if(iUniqueId < 0 || iUniqueId >= uniqueActionVoiceList.Length){return SoundManager.eVoice.NONE;}
		return uniqueActionVoiceList[iUniqueId];
	}

	protected override SoundManager.eSe GetAnimationSE(int iActionCategory)
	{
		switch((DecorationData.eActionCategory)iActionCategory)
		{		
		case DecorationData.eActionCategory.Sleep:	return SoundManager.eSe.REACTION_BED;
		case DecorationData.eActionCategory.Eat:	return SoundManager.eSe.REACTION_EAT;
		case DecorationData.eActionCategory.Bathing:return SoundManager.eSe.REACTION_BATH;
		case DecorationData.eActionCategory.Sit:	return SoundManager.eSe.REACTION_CHAIR;
		default:return SoundManager.eSe.NONE;
		}
	}

	protected SoundManager.eSe GetAnimationSE_Wait(eWaitAction eAction)
	{
		if((int)eAction < 0 || (int)eAction >= waitActionSeList.Length){return SoundManager.eSe.NONE;}
		return waitActionSeList[(int)eAction];
	}
	
	protected SoundManager.eSe GetAnimationSE_Unique(int iUniqueId)
	{
		if(iUniqueId < 0 || iUniqueId >= uniqueActionSeList.Length){return SoundManager.eSe.NONE;}
		return uniqueActionSeList[iUniqueId];
	}

	protected string GetWaitActionId(eWaitAction eAction)
	{
		if((int)eAction < 0 || (int)eAction >= waitActionIDList.Length){return string.Empty;}
		return waitActionIDList[(int)eAction];
	}

	protected bool IsEnableWaitAction(eWaitAction eAction)
	{
		if((int)eAction < 0 || (int)eAction >= waitActionEnableList.Length){return false;}
		return waitActionEnableList[(int)eAction];
	}

	protected bool IsEnableBackWaitAction(eWaitAction eAction)
	{
		if((int)eAction < 0 || (int)eAction >= waitActionEnableBackList.Length){return false;}
		return waitActionEnableBackList[(int)eAction];
	}

	protected string GetUniqueActionId(int iUniqueActionId)
	{
		if(iUniqueActionId < 0 || iUniqueActionId >= uniqueActionIDList.Length){return string.Empty;}
		return uniqueActionIDList[iUniqueActionId];
	}

	protected bool IsEnableBackUniqueAction(int iUniqueActionId)
	{
		if(iUniqueActionId < 0 || iUniqueActionId >= uniqueActionEnableBackList.Length){return false;}
		return uniqueActionEnableBackList[iUniqueActionId];
	}

	public bool IsWalking()
	{
		return state_ == eState.Walk;
	}
	
	public bool IsActioning()
	{
		// True for the whole Wait state, plain idle included, and false only while walking.
		switch(state_)
		{
		case eState.Wait:return true;
		default:return false;
		}
	}

	/// <summary>
	/// A* style search over floor cells stored row-major with Column_ cells per row; BlockList_ is
	/// true where a cell can be entered, and each cell gets at most one Node per search, kept in
	/// NodeArray_[column, row].
	/// </summary>
	protected class RouteSearch
	{
		private List<Node> NodeList_;
		private List<Node> OpenList_;
		private List<int> root_;
		private Node[, ] NodeArray_;
		private List<bool> BlockList_;
		private int Cost_ = 0;
		private int AllBlockNum_;
		private int NodeNum_;
		private int StartIdx_;
		private int GoalIdx_;
		private int BaseNodeX_;
		private int BaseNodeY_;
		private int ArryMaxY_;
		private int Column_;
		
		private class Node
		{
			public enum eStatus
			{
				None,
				Open,
				Closed
			}
			
			public eStatus status_;
			public int cost_ = 0;
			public int heuristic_;
			public int score_;
			public Node parent_;
			public int idx_;
			public int colmn_;
			
			/// <summary>
			/// The heuristic is the Manhattan distance to the goal: with 5 columns, current 7
			/// (column 2, row 1) and goal 19 (column 4, row 3) give 2 + 2 = 4, and score = cost +
			/// 4.
			/// </summary>
			public Node(int cost, int current, int goal, Node parent, int colmn)
			{
				idx_ = current;
				colmn_ = colmn;
				cost_ = cost;
				int goalNodeX = goal % colmn_;
				int goalNodeY = goal / colmn_;
				int currentNodeX = current % colmn_;
				int currentNodeY = current / colmn_;
				int rateX = Mathf.Abs(goalNodeX - currentNodeX);
				int rateY = Mathf.Abs(goalNodeY - currentNodeY);
				
				
				heuristic_ = rateX + rateY;
				score_ = cost_ + heuristic_;
				
				parent_ = parent;
				status_ = eStatus.Open;
			}
			
		}
		
		public RouteSearch(List<bool> blockList, int column)
		{
			BlockList_ = blockList;
			Column_ = column;
			NodeList_ = new List<Node>();
			OpenList_ = new List<Node>();
			root_ = new List<int>();
			
			// Rows = cell count / Column_, so any partial last row is dropped.
			ArryMaxY_ = blockList.Count / Column_;
			NodeArray_ = new Node[Column_, ArryMaxY_];
		}
		/// <summary>
		/// Resets the node grid and lists, seeds the start node and expands from it; the goal
		/// node's parent chain is followed back and reversed, so the result runs start first and
		/// goal last, and it stays empty when no route is found.
		/// </summary>
		public List<int> SearchStart(int startIdx, int goalIdx)
		{
			for (int i = 0; i < ArryMaxY_; i++)
			{
				for (int j = 0; j < Column_; j++)
				{
					NodeArray_[j, i] = null;
				}
			}
			NodeList_.Clear();
			OpenList_.Clear();
			
			
			StartIdx_ = startIdx;
			GoalIdx_ = goalIdx;
			Cost_ = 0;
			NodeNum_ = 0;
			
			// Despite the names, BaseNodeX_ holds the row and BaseNodeY_ the column, matching
			// NodeArray_'s [column, row] order.
			BaseNodeX_ = startIdx / Column_;
			BaseNodeY_ = startIdx % Column_;
			NodeArray_[BaseNodeY_, BaseNodeX_] = new Node(Cost_, startIdx, GoalIdx_, null , Column_);
			OpenList_.Add(NodeArray_[BaseNodeY_, BaseNodeX_]);
			
			Node goalNode = NodeOpen(StartIdx_);
			
			root_.Clear();
			if (goalNode != null)
			{
				do
			   	{
					root_.Add(goalNode.idx_);
					goalNode = goalNode.parent_;
				}
				while (goalNode != null);
				root_.Reverse();
			}
			return root_;
		}
		/// <summary>
		/// Expands one cell: each unvisited, walkable neighbour is opened with this cell as parent,
		/// returning at once if it is the goal. Then this cell is closed, the open list sorted by
		/// score, and the best node expanded recursively, ending with null when none remain or 999
		/// cells have been expanded.
		/// </summary>
		private Node NodeOpen(int centerIdx,bool bOutDebug = false)
		{
			bool isTateOpen = false;
			bool isTateUnderOpen = false;
			bool isYokoLeftOpen = false;
			bool isYokoRightOpen = false;
			
			
			
			// Cost_ counts expansions, so nodes opened later get a higher cost whatever their path
			// length.
			Cost_++;
			NodeNum_++;
			BaseNodeX_ = centerIdx / Column_;
			BaseNodeY_ = centerIdx % Column_;

			//=======
			//上Upper
			//=======
			if (centerIdx - Column_ >= 0)
			{
				int upIdx = centerIdx - Column_;
				if (NodeArray_[BaseNodeY_, BaseNodeX_ - 1] == null && BlockList_[upIdx])
				{
					NodeArray_[BaseNodeY_, BaseNodeX_ - 1] = new Node(
						Cost_,
						upIdx,
						GoalIdx_,
						NodeArray_[BaseNodeY_, BaseNodeX_],this.Column_);
					OpenList_.Add(NodeArray_[BaseNodeY_, BaseNodeX_ - 1]);
					isTateOpen = true;
					if (upIdx == GoalIdx_)
					{
						return NodeArray_[BaseNodeY_, BaseNodeX_ - 1];
					}
				}
			}
						
			//========
			//下Under
			//========
			
			if (centerIdx + Column_ < BlockList_.Count )
			{
				
				int downIdx = centerIdx + Column_;
				if (NodeArray_[BaseNodeY_, BaseNodeX_ + 1] == null && BlockList_[downIdx])
				{
					NodeArray_[BaseNodeY_, BaseNodeX_ + 1] = new Node(
						Cost_,
						downIdx,
						GoalIdx_,
						NodeArray_[BaseNodeY_, BaseNodeX_],this.Column_);
					OpenList_.Add(NodeArray_[BaseNodeY_, BaseNodeX_ + 1]);
					isTateUnderOpen = true;
					if (downIdx == GoalIdx_)
					{
						return NodeArray_[BaseNodeY_, BaseNodeX_ + 1];
					}
				}
			}
			
			//========
			//左Left
			//========
			
			if (centerIdx % Column_ > 0)
			{
				// centerIdx % Column_ > 0 keeps the left neighbour on the same row; with 5
				// columns, cell 5 has none.
				int LeftIdx = centerIdx - 1;
				if (NodeArray_[BaseNodeY_ - 1, BaseNodeX_] == null && BlockList_[LeftIdx])
				{
					NodeArray_[BaseNodeY_ - 1, BaseNodeX_] = new Node(
						Cost_,
						LeftIdx,
						GoalIdx_,
						NodeArray_[BaseNodeY_, BaseNodeX_],this.Column_);
					OpenList_.Add(NodeArray_[BaseNodeY_ - 1, BaseNodeX_]);
					isYokoLeftOpen = true;
					if (LeftIdx == GoalIdx_)
					{
						return NodeArray_[BaseNodeY_ - 1, BaseNodeX_];
					}

				}
			}
			
			//========
			//右Right
			//========
			
			if (centerIdx % Column_ < Column_ - 1)
			{
				int RightIdx = centerIdx + 1;
				if (NodeArray_[BaseNodeY_ + 1, BaseNodeX_] == null && BlockList_[RightIdx])
				{
					NodeArray_[BaseNodeY_ + 1, BaseNodeX_] = new Node(
						Cost_,
						RightIdx,
						GoalIdx_,
						NodeArray_[BaseNodeY_, BaseNodeX_],this.Column_);
					OpenList_.Add(NodeArray_[BaseNodeY_ + 1, BaseNodeX_]);
					isYokoRightOpen = true;
					if (RightIdx == GoalIdx_)
					{
						return NodeArray_[BaseNodeY_ + 1, BaseNodeX_];
					}
				}
			}
			
			//=================
			//左斜め上UpperLeft
			//=================
			
			if (centerIdx - Column_ -1 >= 0 && centerIdx % Column_ > 0)
			{
				int upLeftIdx = centerIdx - Column_-1;
				
				// A diagonal opens only if both orthogonal cells beside it were opened in this
				// same call, so a diagonal step never passes a blocked side cell.
				if (isTateOpen && isYokoLeftOpen && NodeArray_[BaseNodeY_ - 1, BaseNodeX_ - 1] == null && BlockList_[upLeftIdx])
				{
					NodeArray_[BaseNodeY_ - 1, BaseNodeX_ - 1] = new Node(
						Cost_,
						upLeftIdx,
						GoalIdx_,
						NodeArray_[BaseNodeY_, BaseNodeX_],this.Column_);
					OpenList_.Add(NodeArray_[BaseNodeY_ - 1, BaseNodeX_ - 1]);
					if (upLeftIdx == GoalIdx_)
					{
						return NodeArray_[BaseNodeY_ - 1, BaseNodeX_ - 1];
					}
				}
			}
			
			//====================
			//右斜め下UnderRight
			//====================
			
			if (centerIdx + Column_ + 1 < BlockList_.Count && centerIdx % Column_ < Column_ - 1)
			{
				int underRightIdx = centerIdx + Column_+ 1;
				
				if (isTateUnderOpen && isYokoRightOpen && NodeArray_[BaseNodeY_ + 1, BaseNodeX_ + 1] == null &&  BlockList_[underRightIdx])
				{
					NodeArray_[BaseNodeY_ + 1, BaseNodeX_ + 1] = new Node(
						Cost_,
						underRightIdx,
						GoalIdx_,
						NodeArray_[BaseNodeY_, BaseNodeX_],this.Column_);
					OpenList_.Add(NodeArray_[BaseNodeY_ + 1, BaseNodeX_ + 1]);
					if (underRightIdx == GoalIdx_)
					{
						return NodeArray_[BaseNodeY_ + 1, BaseNodeX_ + 1];
					}
				}
			}
			
			//====================
			//左斜め下UnderLeft
			//====================
			
			if (centerIdx % Column_ > 0 && centerIdx + Column_ - 1 < BlockList_.Count)
			{
				int underLeftIdx = centerIdx + Column_- 1;
				
				if (isTateUnderOpen && isYokoLeftOpen && NodeArray_[BaseNodeY_ - 1, BaseNodeX_ + 1] == null && BlockList_[underLeftIdx])
				{
					NodeArray_[BaseNodeY_ - 1, BaseNodeX_ + 1] = new Node(
						Cost_,
						underLeftIdx,
						GoalIdx_,
						NodeArray_[BaseNodeY_, BaseNodeX_],this.Column_);
					OpenList_.Add(NodeArray_[BaseNodeY_ - 1, BaseNodeX_ + 1]);
					if (underLeftIdx == GoalIdx_)
					{
						return NodeArray_[BaseNodeY_ - 1, BaseNodeX_ + 1];
					}
				}
			}
			
			//====================
			//右斜め上UpperRight
			//====================
			
			if (centerIdx % Column_ < Column_ - 1 && centerIdx - Column_ + 1 >= 0)
			{
				int upperRightIdx = centerIdx - Column_+ 1;
				
				if (isTateOpen && isYokoRightOpen && NodeArray_[BaseNodeY_ + 1, BaseNodeX_ - 1] == null && BlockList_[upperRightIdx])
				{
					NodeArray_[BaseNodeY_ + 1, BaseNodeX_ - 1] = new Node(
						Cost_,
						upperRightIdx,
						GoalIdx_,
						NodeArray_[BaseNodeY_, BaseNodeX_],this.Column_);
					OpenList_.Add(NodeArray_[BaseNodeY_ + 1, BaseNodeX_ - 1]);
					if (upperRightIdx == GoalIdx_)
					{
						return NodeArray_[BaseNodeY_ + 1, BaseNodeX_ - 1];
					}
				}
			}
			
			
			
			//探索済みにする
			NodeArray_[BaseNodeY_, BaseNodeX_].status_ = Node.eStatus.Closed;
			OpenList_.Remove(NodeArray_[BaseNodeY_, BaseNodeX_]);

			// The 999 cap bounds both the expansions and the recursion depth.
			if (OpenList_.Count > 0 && NodeNum_ < 999)
			{
				OpenList_.Sort((Node mca1, Node mca2) =>
			   	{return mca1.score_ - mca2.score_;});
				return NodeOpen(OpenList_[0].idx_,false);
			}
			return null;
		}
	}
}

using UnityEngine;

/// <summary>
/// The furniture being placed in the decoration scene: where it stands, where it started, and
/// its create animation.
/// </summary>
public class SelectInfo
{
	public DecorationObjectData.DecoBase.BaseType type = DecorationObjectData.DecoBase.BaseType.MAX;
	public DecorationObjectData.DecoBase.BaseType startType = DecorationObjectData.DecoBase.BaseType.MAX;
	public int index = -1;
	public int adjustIndex = 0;
	public int startIndex = -1;
	public int rotation = 0;
	public int startRot = 0;
	public int uniqueId = 0;
	public int furnitureId = 0;
	public GameObject gameObject = null;
	public bool isFloorAcce = false;
	public bool createAnimation = false;	//!< 作成アニメーションを再生した

	/// <summary>
	/// The player's furniture entry of the selected piece.
	/// </summary>
	public UserFurniture ufData
	{
		get { return UserInfo.GetFurniture(uniqueId); }
	}

	/// <summary>
	/// The create animation (the drop onto its spot) is still playing.
	/// </summary>
	public bool isCreateAnimation()
	{
		if (!createAnimation || gameObject == null)
		{
			return false;
		}
		TweenPosition tween = gameObject.GetComponent<TweenPosition>();
		return tween != null && tween.enabled;
	}
}

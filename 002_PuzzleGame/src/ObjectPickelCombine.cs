/// <summary>
/// ピクル合成画面. ScenePickelManage makes it for its Combine mode under the scene's camera; its
/// life (setupObject, button messages, requestEnd and isEnd) is ManageObject's.
/// </summary>
public class ObjectPickelCombine : ManageObject
{
	public ObjectPickelCombine( UnityEngine.Camera cam )
	{
	}
}

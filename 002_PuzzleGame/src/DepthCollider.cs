/*
 * Moves a BoxCollider's center along z by the NGUI depth of the nearest ancestor UIPanel plus the
 * depth of a child sprite, so colliders on deeper layers get a more negative z. Awake caches the
 * collider and Start computes the offset once.
 */
using UnityEngine;

public class DepthCollider : MonoBehaviour
{
	BoxCollider collider_;

	void Awake()
	{
		collider_ = GetComponent<BoxCollider>();
	}
	/// <summary>
	/// Use this for initialization
	/// </summary>
	void Start ()
	{
		int depth = 0;

		if ( collider_ )
		{
			Transform parent = collider_.transform.parent;
			for (;;){
				if( parent == null ){
					break;
				}
				UIPanel panel = parent.GetComponent<UIPanel>();
				if( panel ){
					depth = panel.depth;
					Vector3 colliderCenter = collider_.center;
					// Each depth step is -0.025 in z: a panel depth of 4 gives z = -0.1.
					colliderCenter.z = -0.025f * depth;
					collider_.center = colliderCenter;
					break;
				}
				
				parent = parent.parent; 
			}
				// Only the first sprite found counts, inactive ones included, because the loop
				// breaks after one pass; it overwrites the z set above with panel plus sprite
				// depth, e.g. 4 + 2 gives -0.15. With no panel found, depth stays 0.
				UISprite[] sprites = collider_.transform.GetComponentsInChildren<UISprite>(true);
				foreach( UISprite ses in sprites ){
				Vector3 colliderCenter = collider_.center;
				colliderCenter.z = -0.025f * ( depth + ses.depth );
				collider_.center = colliderCenter;
				break;
			}
		}
	}
	
	/// <summary>
	/// Update is called once per frame
	/// </summary>
	void Update ()
	{
	}
}

/*
 * On start, sets the render queue rQueue on this object's renderer and on each direct child's
 * renderer, then plays the particle system.
 */
using UnityEngine;

public class ParticlePlay : MonoBehaviour {
	[SerializeField]
	int rQueue = 4000;
	
	void Start () {
		this.GetComponent<Renderer>().material.renderQueue = rQueue;
		Transform transform = this.transform;
		
		for (int i = 0; i < transform.childCount; i++){
			transform.GetChild(i).gameObject.GetComponent<Renderer>().material.renderQueue = rQueue;
		}
		GetComponent<ParticleSystem>().Play();
	}

	// Update is called once per frame
	void Update () {
	}
}

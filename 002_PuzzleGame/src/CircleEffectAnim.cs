/*
 * Caches every Animator on the given object and its descendants, inactive ones included, so the
 * group can be restarted, shown, hidden or destroyed as one. The cache is built once in the
 * constructor, so Animators added later are not restarted.
 */
using UnityEngine;
using System.Collections.Generic;

public class CircleEffectAnim {
	private GameObject ParentObject = null;
	private Animator[] AnimatorList = null;

	public CircleEffectAnim(GameObject rootObj) {
	    ParentObject = rootObj;  //自分に親子付けされてるオブジェクトを指定してください。

	    List<Animator> animlist = new List<Animator>();
	    foreach (Transform tr in ParentObject.GetComponentsInChildren<Transform>(true)) {
		    if (tr.GetComponent<Animator> () == null)
			    continue;

		    animlist.Add (tr.GetComponent<Animator>());
	    }
	    AnimatorList = animlist.ToArray();
    }

    public GameObject gameObject {
	    get {return ParentObject;}
    }

    public void PlayAnimationBegin(){
	    for(int i = 0; i < AnimatorList.Length; i++){
		    // Restarts each animator's current layer-0 state from normalized time 0, rather than
		    // switching to another state.
		    AnimatorList[i].Play(AnimatorList[i].GetCurrentAnimatorStateInfo(0).shortNameHash , 0 , 0);
	    }
    }

    public void setEnable(bool value) {
	    ParentObject.SetActive (value);
    }

    public void Destroy() {
	    GameObject.DestroyImmediate (ParentObject);
    }
}

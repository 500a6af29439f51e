using UnityEngine;

public class addScore : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
		TweenTransform.Begin(gameObject, 0.8f, transform.parent.FindChild("moveto").transform);
		// The parent goes when the 0.8 s tween ends, taking this object with it.
		Destroy(transform.parent.gameObject, 0.8f);
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}

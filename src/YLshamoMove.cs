using UnityEngine;

public class YLshamoMove : MonoBehaviour {

	private Vector3 pastPosition = new Vector3(-395.0f, -97.0f, 0.0f);
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		transform.Translate(-0.5f * Time.deltaTime,0,0);
		// Jumps back to pastPosition once past x = -1185, so the scroll loops.
		if(transform.localPosition.x <= -1185)
		{
			transform.localPosition = pastPosition;
		}
	}
}

using UnityEngine;

public class moneyBox : MonoBehaviour {
	// Use this for initialization
	void Start () {
		// Removes the parent, and this object with it, after seven seconds.
		Destroy(transform.parent.gameObject,7.0f);
	}
	
	// Update is called once per frame
	void Update () {
		if(gameObject.transform.parent.name != "suipian")
		{
			transform.Rotate(0,0,Time.deltaTime * 150);
		}
	}
}

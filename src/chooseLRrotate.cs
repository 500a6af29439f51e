using UnityEngine;

public class chooseLRrotate : MonoBehaviour {
	public bool isLeft;
	public float rotateSpeed = 100f;

	// Update is called once per frame
	void Update () {
		transform.Rotate(0,0,rotateSpeed*Time.deltaTime);
	}
}

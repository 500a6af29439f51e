using UnityEngine;

public class knifeRotate : MonoBehaviour {
	public float kniferotateSpeed = 400f;
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
		// Spins about z at kniferotateSpeed degrees per second, independent of frame rate.
		transform.Rotate(0,0,kniferotateSpeed*Time.deltaTime);
	}
}

using UnityEngine;

public class UIshanshuo : MonoBehaviour {
	public float shanshuoTime;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		// Pulses x and y between 1.0 and 1.2; shanshuoTime is the angular speed in radians per
		// second.
		transform.localScale = new Vector3(0.1f * Mathf.Sin(Time.time * shanshuoTime)+ 1.1f, 0.1f * Mathf.Sin(Time.time * shanshuoTime)+ 1.1f , 1f);
	}
}

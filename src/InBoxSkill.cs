/*
 * Each frame this measures how edge-on the box is to the camera. After at least 0.3 s, once it is
 * nearly edge-on, it passes its rotation to the next box, switches that box on and switches itself
 * off.
 */
using UnityEngine;

public class InBoxSkill : MonoBehaviour {
	public Transform maincam;
	public GameObject nextInbox;
	public Vector3 inboxToCam;
	bool iswaitforchange;
	float delaytime;
	// Use this for initialization
	void Start () {
		iswaitforchange = true;
	
	}
	
	// Update is called once per frame
	void Update () {
		inboxToCam = transform.position - maincam.position;
		inboxToCam = Vector3.ClampMagnitude(inboxToCam, 1.0f);
		delaytime += Time.deltaTime;
		// The vector is clamped to length at most 1, so the dot is between -1 and 1. A value of
		// 0.2 or less means the up axis is close to perpendicular to the line to the camera.
		if( delaytime > 0.3f && Mathf.Abs(Vector3.Dot(transform.up, inboxToCam)) <= 0.2f)
		{
			
			nextInbox.SetActive(true);
			nextInbox.transform.localRotation = transform.localRotation;
			gameObject.SetActive(false);
			iswaitforchange = true;
			delaytime = 0;
		}
			
	}
}

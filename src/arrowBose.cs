using UnityEngine;

public class arrowBose : MonoBehaviour {
	public AudioClip appearSound;
	// Use this for initialization
	void Start () {
		// Silent when no clip is assigned.
		if(appearSound)
		{
			audio.clip = appearSound;
			audio.volume = 1.0f;
			audio.Play();
			Debug.Log("appear");
		}
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}

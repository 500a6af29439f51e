using UnityEngine;

public class suipianBox : MonoBehaviour {
	public AudioClip suilie;
	// Use this for initialization
	void Start () {
		if(suilie)
		{
			audio.clip = suilie;
			audio.volume = 1.0f;
			audio.Play();
		}
		// Removed after three seconds whether or not a clip played.
		Destroy(gameObject,3.0f);
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}

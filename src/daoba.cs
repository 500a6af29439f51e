using UnityEngine;

public class daoba : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
		// Removes itself one second after spawning.
		Destroy(gameObject, 1.0f);
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}

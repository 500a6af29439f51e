/*
 * Gives a fragment a random velocity and spin on its first frame. In one case out of four it also
 * enables its collider and holds drag at 3 for 0.2 s.
 */
using UnityEngine;

public class breakout : MonoBehaviour
{

		// Use this for initialization
		void Start ()
		{
				
			// Random.Range(0,4) gives 0 to 3. Values below 3, three cases in four, skip the extra
			// setup.
			if (Random.Range (0, 4) < 3) {
						
				} else {
						gameObject.GetComponent<BoxCollider> ().enabled = true;
						rigidbody.drag = 3;
						Invoke ("shouG", 0.2f);
			}
		Invoke ("suilie", 0);
		
		}

		private void suilie ()
		{
				// Random.Range(-100,99) gives -100 to 98. So x and y fall between -1 and 0.98, and
				// z, divided by 30, falls between about -3.33 and 3.27.
				rigidbody.velocity = new Vector3 (Random.Range (-100, 99) / 100f, Random.Range (-100, 99) / 100f, Random.Range (-100, 99) / 30.0f);
				rigidbody.angularVelocity = new Vector3 (Random.Range (-30, 29) / 10.0f, Random.Range (-30, 29) / 10.0f, Random.Range (-30, 29) / 10.0f);
		}

		private void shouG ()
		{
				rigidbody.drag = 0;
		}
}

/*
 * A thrown knife homes in on the player each frame and is removed when it gets very close or when
 * the player has turned away from it. Hitting the player's Cube1 either drops it harmlessly, if a
 * tip is already shown or a shield is active, or shows a blade marker on the UI and sends one
 * point of damage upward. When the player shoots it, ApplyDamage stops the homing and flings it
 * away with physics. Its sounds run in sequence: a launch clip first, then a looping flight clip,
 * then a hit clip.
 */
using UnityEngine;

public class Flyknife : MonoBehaviour {
	public GameObject daoba;
	public GameObject knifehit;
	public Camera cam;
	public GameObject player;
	private Vector2 p;
	private Vector3 collisionp;
	private Vector3 cosPoint;
	public AudioClip[] collisonsound;
	private Vector3 knifeP;
	/// <summary>
	/// While true, Update keeps re-aiming and moving the knife. Any collision or shot sets it false
	/// so gravity takes over.
	/// </summary>
	private bool isFly = true;
	// Use this for initialization
	void Start () {
		Destroy(gameObject,10.0f);
		isFly = true;

			audio.clip = collisonsound[2];
			audio.loop = false;
			audio.volume = 1.0f;
			audio.Play();
		// The looping flight clip starts once the launch clip at index 2 ends, so collisonsound
		// needs at least three clips.
		Invoke("playFlyMusic",collisonsound[2].length);
		
	}
	void playFlyMusic()
	{

			audio.clip = collisonsound[1];
			audio.loop = true;
			audio.volume = 1.0f;
			audio.Play();

	}

	
	// Update is called once per frame
	void Update () {
		// Within 0.05 units of the player counts as arrival, and the knife is removed without
		// dealing damage.
		if(Vector3.Distance(transform.position, player.transform.position) < 0.05f)
		{
			Destroy(gameObject);
		}
		if(isFly)
		{
			transform.LookAt(player.transform.position);
			// Re-aiming every frame makes the knife follow the player's current position. Its
			// speed comes from the shared playerstate.
			transform.Translate(Vector3.forward * playerstate.zombieKnifeSpeed *Time.deltaTime);
		}
		// A knife coming head-on has its back along the player's forward. Past 60 degrees, for
		// example after the player turns away, the knife is removed.
		if(Vector3.Angle(-transform.forward,player.transform.forward) > 60)
		{
			Destroy(gameObject);
		}
	}
	void OnCollisionEnter(Collision collision)
	{
		if(collision.collider.name == "Cube1")
		{
		// Any child under PanelTips, or an active shield, means no damage. The knife falls and
		// disappears after half a second.
		if(GameObject.Find("UI Root (2D)/Anchor/PanelTips").transform.childCount> 0 ||playerstate.withoutHurtedShield>0)
		{
				Destroy(gameObject,0.5f);
			isFly = false;
			rigidbody.useGravity = true;
		}
		else
		{
			collisionp = transform.localPosition;
			p = cam.WorldToScreenPoint(collisionp);
			// Shifts screen pixels to a centre origin for the UI anchor. For example, (800,300) on
			// a 1280x720 screen becomes (160,-60).
			p = new Vector2(p.x - Screen.width /2,p.y - Screen.height / 2);
			if(daoba)
			{
				GameObject currentObj = NGUITools.AddChild(GameObject.Find("UI Root (2D)/Anchor/PanelTips"), daoba);
				currentObj.transform.localPosition = new Vector3(p.x,p.y,0);
			}
		// Payload read by the ApplyDamage receivers: [0] is the damage as an int, [1] is a flag,
		// and [2] is the hit position.
		object[] obj = new object[3];
		obj[0] = 1;
		 obj[1] = true;
		 obj[2] = collision.transform.position;
		collision.collider.SendMessageUpwards("ApplyDamage",obj,SendMessageOptions.DontRequireReceiver);
		Destroy(gameObject);
		}
		}
		else if(collision.collider.name == "Cube2"){
			
			Destroy(gameObject);
		}
		else
		{
			isFly = false;
			rigidbody.useGravity = true;
			Destroy(gameObject,0.5f);
		}
		
	}

	/// <summary>
	/// Gets the same payload when the player shoots the knife. It cancels the pending switch to the
	/// flight loop, plays clip 0 and pushes the knife from the impact point with a random force of
	/// 5 to 10 along x.
	/// </summary>
	void ApplyDamage(object[] arr)
	{
		
		isFly = false;
		rigidbody.useGravity = true;
		Vector3 impactpoint = (Vector3)arr[2];
		CancelInvoke("playFlyMusic");
			audio.clip = collisonsound[0];
			audio.loop = false;
			audio.volume = 1.0f;
			audio.Play();
			// This sets gravity for the whole physics scene, not just for this knife.
			Physics.gravity = new Vector3(0,-10,0);
			Vector3 force = new Vector3(Random.Range(5,10),Random.Range(-10,10),Random.Range(-10,10));
			rigidbody.AddForceAtPosition(force * 1000.0f, impactpoint);
		Instantiate(knifehit, transform.position, knifehit.transform.rotation);	
	}
}

/*
 * A chicken turns to face the player and walks sideways, reversing direction at three random
 * moments. It then blinks out and is destroyed. play_4 is a hit reaction: it plays the jump
 * animation and pauses walking until the jump ends. chickenDestroy disables its colliders, stops
 * it and removes its Animation. Update then blinks the child until the object is destroyed 1.5 s
 * later.
 */
using UnityEngine;

public class chickenDamageReceiver : MonoBehaviour {
	
	public Transform player;
	
	private float chickenMoveTime1;
	private float chickenMoveTime2;
	private float chickenMoveTime3;
	private Animation chickenanim;
	private Vector3 chickenMoveStep;
	private bool beHurt;
	private bool isDestroying;

	public GameObject chickenChildern;
	public AudioClip chickengegege;
	// Use this for initialization
	void Start () {
		
		audio.PlayOneShot(chickengegege,1.0f);
		
		transform.LookAt(player.position);
		beHurt = false;
		isDestroying = false;
		// The integer overload of Random.Range(1,3) gives 1 or 2 seconds.
		chickenMoveTime1 = Random.Range( 1, 3);
		chickenMoveTime2 = Random.Range( 1, 3);
		chickenMoveTime3 = Random.Range( 1, 3);
		chickenanim = chickenChildern.GetComponent<Animation>();
		chickenMoveStep = new Vector3(0, 0, 1);
		// After facing the player, the chicken starts walking toward its own left.
		chickenMoveStep = -transform.right;
		// With a first interval of 1 s, the direction flips immediately, so the chicken starts
		// walking right instead.
		if(chickenMoveTime1 == 1)
		{
		changeMoveStep();
		}
		Invoke("changeMoveStep", chickenMoveTime1);
		Invoke("changeMoveStep", chickenMoveTime1 + chickenMoveTime2);
		Invoke("changeMoveStep", chickenMoveTime1 + chickenMoveTime2 + chickenMoveTime3);
		// Destruction comes two seconds after the last flip. For example, intervals of 2, 1 and 2
		// give 7 s.
		Invoke("chickenDestroy", chickenMoveTime1 + chickenMoveTime2 + chickenMoveTime3 + 2);
		
	}
	void changeMoveStep()
	{
		chickenMoveStep = -chickenMoveStep;
		// Mirrors the x scale so the model faces the new direction.
		transform.localScale = new Vector3(transform.localScale.x*-1,transform.localScale.y,transform.localScale.z);
	}
	void chickenDestroy()
	{
		foreach(BoxCollider bc in GetComponentsInChildren<BoxCollider>())
		{
			bc.enabled = false;
		}
		chickenMoveStep = new Vector3(0, 0, 0);
		isDestroying = true;
		Destroy(gameObject,1.5f);
		Destroy(chickenanim);
		
		
	}
	
	// Update is called once per frame
	void Update () {
		if(isDestroying)
		{
			// sin(30t) changes sign about every 0.105 s, which toggles the child's visibility.
			if(Mathf.Sin(Time.time * 30)<0)
			{
				chickenChildern.SetActive(false);
			}
			else
			{
				chickenChildern.SetActive(true);
			}
		}
		if(beHurt)
		{
			return;
		}
		// This needs a CharacterController on the same object.
		GetComponent<CharacterController>().Move(chickenMoveStep*Time.deltaTime);
	}
	
	void chickenIdle()
	{
		beHurt = false;
		// chickenDestroy removes the Animation, so a pending chickenIdle checks it first.
		if(chickenanim!=null)
		{
			chickenanim.Play("idle");
		}
	}
	void play_4()
	{
		
		audio.PlayOneShot(chickengegege,1.0f);
		
		beHurt = true;
		chickenanim.Play("jump");
		Invoke("chickenIdle", chickenanim["jump"].length);
	}
	

}

/*
 * Runs the life of one spawned zombie. Start plays a random appear sound and schedules the return
 * to the spawn point once the clap and attack1 animations plus one move time have passed. It also
 * schedules self-destruction after twice the move time plus those animations. ApplyDamage takes
 * damage from a payload array, and at zero hit points SetDead stops the zombie, removes its
 * rigidbody and updates playerstate counters by zombieID. Detonate then plays a death sound and a
 * random idle clip, and destruction is moved back to that clip's end. Movement is a rigidbody
 * velocity held for a fixed time, followed by zombieStop.
 */
using UnityEngine;

/// <summary>
/// In throwknife this style picks at what fraction of attack1 the knife is released.
/// </summary>
public enum Zombiestye
{
	kid = 0, kid2 = 1, kid3 = 2, kid4 = 3
}

public class ZombieDamageReceiver : MonoBehaviour
{
	public float hitPoints = 100f;
	
	
	public bool isActive = true;
	public Transform player;
	private BoxCollider[] headCollider;
	public Zombiestye myStye;
	public int zombieID;
	public AudioClip[] appearSound;
	public AudioClip[] deathSound;
	private Animation zombieAnim;
	public bool isDead;
	public GameObject headshotted;
	public GameObject particles;
	[HideInInspector]
	private GameObject playerObject;

	private bool isRotating;
	private float rotatingTime;
	private Vector3 rotatingSpeed;
	public string currentani;
	/// <summary>
	/// Spawn marker. Its zombieinfo supplies the move time, and its child with the same name marks
	/// the return point.
	/// </summary>
	public Transform beforeTrans;

	public GameObject thunderbolt;
	public GameObject arrowbase;
	public AudioClip arrowbaseSound;
	
	void playIdle()
	{
		zombieAnim.CrossFade("idle");	
	}

	void Start()
	{

		isDead = false;

		// A sound plays only when exactly four clips are set. Random.Range(0,4) picks an index
		// from 0 to 3.
		if(appearSound.Length == 4)
		{
			int randomSound = Random.Range(0, 4);
			audio.clip = appearSound[randomSound];
			audio.volume = 0.5f;
			audio.Play();
		}
		zombieAnim = gameObject.GetComponentInChildren<Animation>();
		if(beforeTrans.GetComponent<zombieinfo>().isFanqi){
		// Return starts after clap + attack1 + move time. For example, 1 + 2 + 3 gives 6 s.
		Invoke("zombieMoveback", zombieAnim["clap"].length + zombieAnim["attack1"].length + beforeTrans.GetComponent<zombieinfo>().zombieMoveTime);
		}
		else{
			Invoke("zombieMoveback", zombieAnim["clap"].length + zombieAnim["attack1"].length + beforeTrans.GetComponent<zombieinfo>().zombieMoveTime);
		}
		if((!playerObject))
			playerObject = GameObject.FindWithTag("Player");
		// Lifetime covers the move in, the clap and attack, and the move back. With a 3 s move and
		// animations of 1 and 2 s, that is 9 s.
		float headtime = 2.0f*beforeTrans.GetComponent<zombieinfo>().zombieMoveTime + (zombieAnim["clap"].length + zombieAnim["attack1"].length);
		Invoke("destroySelfZombie", headtime);
		
	}
	void destroySelfZombie()
	{
		Destroy(gameObject);
	}
	void zombieMoveback()
	{
		// A dead zombie is not sent back.
		if(beforeTrans != null && !isDead)
		{
		Vector3 begin = beforeTrans.FindChild(beforeTrans.name).position;
		zombieMoveTo(begin, beforeTrans.GetComponent<zombieinfo>().zombieMoveTime);
		}
		
	}
	public void zombieMoveTo(Vector3 destination, float moveTime)
	{
		Vector3 vec = destination - transform.position;
		if(rigidbody != null)
		{
			// A constant velocity covers the gap in moveTime. For example, 6 units over 3 s gives
			// 2 units per second.
			rigidbody.velocity = new Vector3(vec.x / moveTime, vec.y / moveTime, vec.z / moveTime);
		}
		// zombieStop zeroes the velocity when the time runs out, leaving the zombie at the
		// destination.
		Invoke("zombieStop", moveTime);
	}
	
	public void zombieStop()
	{
		if(rigidbody != null)
		{
			rigidbody.velocity = new Vector3(0, 0, 0);
			isRotating = false;
		}
		stand();
	}
	public void zombieRotateTo(Vector3 destinationRotation, float rotateTime)
	{
		isRotating = true;
		rotatingTime = rotateTime;
		// The rate is 90 degrees about x per move time. Update applies it while rotatingTime stays
		// positive.
		rotatingSpeed = new Vector3(90/beforeTrans.GetComponent<zombieinfo>().zombieMoveTime,0,0);
	}
	void zombieRotateback()
	{
		rotatingTime = beforeTrans.GetComponent<zombieinfo>().zombieMoveTime;
		// This only sets a reverse rate. Update turns the zombie only while isRotating is still
		// true.
		rotatingSpeed = new Vector3(-90/beforeTrans.GetComponent<zombieinfo>().zombieMoveTime,0,0);
	}
	public void jump()
	{
		GameObject guaiwu = transform.FindChild("guaiwu").gameObject;
		guaiwu.SendMessage("play_jump", SendMessageOptions.DontRequireReceiver);
	}
	void stand()
	{
		GameObject guaiwu = transform.FindChild("guaiwu").gameObject;
		guaiwu.SendMessage("play_3", SendMessageOptions.DontRequireReceiver);
		
	}
	void Update(){
		// The countdown runs regardless, but rotation happens only while isRotating is set.
		if(rotatingTime > 0)
		{
			rotatingTime -= Time.deltaTime;
			if(isRotating)
			{
				transform.Rotate(rotatingSpeed*Time.deltaTime);
			}
		}
	}
	void ApplyDamage(object[] Arr)
	{
		// Hits are ignored after death or while inactive, so a dead zombie cannot be killed twice.
		if (!isActive || isDead || hitPoints <= 0.0f)
		{
			return;
		}

        // Arr[0] must be a boxed int. Arr[2] must be a boxed Vector3 or null.
        int damage = (int)Arr[0];
		hitPoints-=damage;
		
		if(hitPoints<=0.0)
		{
			isDead = true;
			if(Arr[2] != null)
			{
				SetDead(false,  (Vector3)Arr[2]);
			}
			else
			{
				SetDead(false);
			}
		}
	}

	/// <summary>
	/// Shows a headshot marker at the hit's screen position, shifted to centre-origin UI
	/// coordinates. It then counts the headshot and dies with the headshot flag.
	/// </summary>
	private void HeadShotDead(Vector3 hitp)
	{
		if (!isActive)
		{
			return;
		}

		if(!isDead)
		{
			GameObject unit = NGUITools.AddChild(GameObject.Find("UI Root (2D)/Anchor/PanelGun"), headshotted);
			Vector3 unitPos = player.GetComponentInChildren<Camera>().WorldToScreenPoint(hitp);
			unitPos = new Vector3(unitPos.x - Screen.width /2 , unitPos.y - Screen.height / 2, 0);
			unit.transform.localPosition = unitPos;
			playerstate.headshot++;
			SetDead(true, hitp);
		}
	}

    private void SetDead(bool isHeadDead)
    {
		
		// Stops the motion and triggers the stand animation while the rigidbody still exists.
		zombieStop();
		Destroy(rigidbody);
		isDead=true;
        playerstate.killedTotal++;
		// zombieID 0 counts as an enemy, 1 as a hostage and 2 as a mouse. Any other ID only raises
		// killedTotal.
		switch (zombieID)
        {
            case 0:
                playerstate.self.AddEnemy(isHeadDead);
                break;
            case 1:
                playerstate.self.AddHostage(isHeadDead);
                break;
            case 2:
                playerstate.self.AddMouse();
                break;
            default:
                break;
        }
		
		Detonate(isHeadDead);
    }
	
	
	  private void SetDead(bool isHeadDead, Vector3 hitp)
    {
		
		zombieStop();
		Destroy(rigidbody);
		isDead=true;
        playerstate.killedTotal++;
		switch (zombieID)
        {
            case 0:
                playerstate.self.AddEnemy(isHeadDead);
                break;
            case 1:
                playerstate.self.AddHostage(isHeadDead);
                break;
            case 2:
                playerstate.self.AddMouse();
                break;
            default:
                break;
        }
		
		// While doubleScore is active, this overload spawns arrowbase at the hit point, facing the
		// player.
		if(playerstate.doubleScore > 0)
		{
			GameObject arrow = (GameObject)Instantiate(arrowbase, hitp, Random.rotation);
			arrow.transform.LookAt(player);
		}
		Detonate(isHeadDead);
    }
	void Detonate(bool isHead)
	{
		// Exactly five clips are needed. Range(1,6) gives 1 to 5, which is shifted to index 0 to
		// 4.
		if(deathSound.Length == 5)
		{
			
		int i = Random.Range(1,6);
		audio.clip = deathSound[i-1];
		audio.volume = 1.0f;
		audio.Play();
		}
		if(gameObject.GetComponent<CharacterController>())
		gameObject.GetComponent<CharacterController>().enabled = false;
		zombieAnim.Stop();
		// While doubleScore is active, the death clip starts 0.2 s later.
		if(playerstate.doubleScore > 0)
		{
			Invoke("DestroyObject", 0.2f);
		}
		else
		{
			DestroyObject();
		}
		
	}
	/// <summary>
	/// Plays one of idle1 to idle3 at 1.5x speed on the guaiwu child and replaces the lifetime
	/// timer set in Start. The wait uses the clip's length at normal speed, so the sped-up clip
	/// ends after two thirds of it.
	/// </summary>
	void DestroyObject(){
		if(playerstate.canAlwaysFire > 0)
		{
			// While canAlwaysFire is active, a thunderbolt is spawned where the zombie stands.
			Instantiate(thunderbolt, transform.position, transform.rotation);
		}
		GameObject guaiwu = transform.FindChild("guaiwu").gameObject;
		Animation guaiwuAni = guaiwu.animation;
		int i= Random.Range(1,4);
		guaiwuAni["idle" + i.ToString()].speed = 1.5f;
		guaiwuAni.Play("idle" + i.ToString());
		currentani = "idle" + i.ToString();
		Debug.Log(guaiwuAni["idle" + i.ToString()].name);
		Debug.Log(guaiwuAni["idle" + i.ToString()].speed);
		CancelInvoke("destroySelfZombie");
		Invoke("destroySelfZombie", guaiwuAni["idle" + i.ToString()].length);
	}

}

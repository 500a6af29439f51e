/*
 * At Start, using playerstate.zombieThrowProbability as a percentage, the zombie decides whether
 * to throw a knife once one move time has passed. throwoneknife starts the attack on the guaiwu
 * child through messages and schedules the return to stand. It also times the knife release within
 * attack1 by zombie style, and kid3 also shows and hides a ball. getknife spawns a knife rigidbody
 * at knifepoint aimed at the player. Update cancels the pending steps once ZombieDamageReceiver
 * reports death, and each step also checks isDead itself.
 */
using UnityEngine;

public class throwknife : MonoBehaviour {
	public Transform knifepoint;
	public Transform knifepoint_1;
	public Rigidbody knife;
	Vector3 direction;
	public Transform player;
	public AudioClip throwSound;
	private Vector3 target;
	private Animation zombieAnim;
	GameObject guaiwu;
	// Use this for initialization
	void Start () {
		guaiwu = transform.FindChild("guaiwu").gameObject;
		 zombieAnim = guaiwu.GetComponent<Animation>();
		// Random.Range(0,1000) is compared with probability×10. A value of 25 passes for 0 to 249,
		// which is a 25% chance.
		if(Random.Range(0,1000) <playerstate.zombieThrowProbability*10)
		{
			Transform beforeTrans = GetComponent<ZombieDamageReceiver>().beforeTrans;
			float movetime = beforeTrans.GetComponent<zombieinfo>().zombieMoveTime;
			// The throw happens on arrival, after one move time. This needs a ZombieDamageReceiver
			// whose beforeTrans carries a zombieinfo.
			Invoke("throwoneknife", movetime);
		}
	
	}
	void Update()
	{
		// After death this runs every frame, cancelling the throw and stand steps and telling
		// guaiwu to cancel its own timers.
		if(GetComponent<ZombieDamageReceiver>().isDead)
		{
			CancelInvoke("throwoneknife");
			CancelInvoke("play_stand");
			guaiwu.SendMessage("cancelInvokeStand", SendMessageOptions.DontRequireReceiver);
			guaiwu.SendMessage("cancelInvokeAttack", SendMessageOptions.DontRequireReceiver);
		}
	}
	void throwoneknife()
	{
		if(!GetComponent<ZombieDamageReceiver>().isDead)
		{
		
		
		if(throwSound != null)
		{
		audio.PlayOneShot(throwSound, 1.0f);
		}
		
		// Release times count from the start of the clap. For example, with clap at 0.5 s and
		// attack1 at 1 s, kid throws at 0.5 + 0.7 = 1.2 s.
		float clapTime = zombieAnim["clap"].length;
		guaiwu.SendMessage("play_2", SendMessageOptions.DontRequireReceiver);
		Invoke("play_stand", zombieAnim["attack1"].length + clapTime);
		if(GetComponent<ZombieDamageReceiver>().myStye == Zombiestye.kid)
		{
			Invoke("getknife", clapTime +zombieAnim["attack1"].length*0.7f);
		}
		else if(GetComponent<ZombieDamageReceiver>().myStye == Zombiestye.kid2)
		{
			Invoke("getknife", clapTime+zombieAnim["attack1"].length*0.7f);
		}
		else if(GetComponent<ZombieDamageReceiver>().myStye == Zombiestye.kid3)
		{
			Invoke("getknife", clapTime+zombieAnim["attack1"].length*0.8f);
			// For kid3, the ball shows from 30% to 80% of attack1, which is the moment its knife
			// leaves.
			Invoke("showBall", clapTime + zombieAnim["attack1"].length*0.3f);
			Invoke("hideBall", clapTime + zombieAnim["attack1"].length*0.8f);
		}
		else if(GetComponent<ZombieDamageReceiver>().myStye == Zombiestye.kid4)
		{
			Invoke("getknife", clapTime+zombieAnim["attack1"].length*0.9f);
		}
		GetComponent<ZombieDamageReceiver>().currentani = "attack1";
		}
	}
	void showBall()
	{		
		guaiwu.SendMessage("showBall", SendMessageOptions.DontRequireReceiver);
	}
	void hideBall()
	{
		guaiwu.SendMessage("hideBall", SendMessageOptions.DontRequireReceiver);
	}
	void play_stand()
	{
		if(!GetComponent<ZombieDamageReceiver>().isDead)
		{

		guaiwu.SendMessage("play_3", SendMessageOptions.DontRequireReceiver);
		GetComponent<ZombieDamageReceiver>().currentani = "stand";
		}
	}
	void getknife()
	{
		if(!GetComponent<ZombieDamageReceiver>().isDead)
		{
		
		// Aims at where the player is at release, not where they were when the attack began.
		target = player.position;
		direction = target - knifepoint.position;
		Quaternion rot = Quaternion.LookRotation(direction);
		Rigidbody newknife = Instantiate(knife, knifepoint.position, rot) as Rigidbody;
		// Makes the copy active even when the template object is inactive.
		newknife.gameObject.SetActive(true);
		// The knife is parented beside the zombie rather than under it, so it does not follow the
		// zombie's transform.
		newknife.transform.parent = transform.parent;
		}
	}
	
}

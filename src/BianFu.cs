/*
 * After a random delay inside the zombie's move time, this switches on the bat effect object and
 * plays its sound once.
 */
using UnityEngine;

public class BianFu : MonoBehaviour {
	public GameObject bianfuPS;
	public AudioClip bianfuSound;

	// Use this for initialization
	void Start () {

		// The range is in whole tenths of a second. A move time of 1.5 gives Random.Range(0,15),
		// which is 0 to 14, and times 0.1 that is a delay of 0 to 1.4 s.
		float ran = Random.Range(0,(int)(transform.GetComponent<ZombieDamageReceiver>().beforeTrans.GetComponent<zombieinfo>().zombieMoveTime*10))*0.1f;

		Invoke("BianfuSkill",ran);
	}

	void BianfuSkill(){
		bianfuPS.SetActive (true);
		audio.PlayOneShot (bianfuSound, 1f);
	}

}

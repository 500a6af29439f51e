/*
 * Spawns copies of the enemy and special templates once a second while a round runs, using the
 * route set by chooseLeft or chooseRight. Every copy goes into created so that removeSigns and
 * clearAll can destroy it. The spawn chances come from playerstate, where GameManager raises them
 * over the round.
 */
using UnityEngine;
using System.Collections.Generic;

public class SceneManager : MonoBehaviour {
	public static SceneManager self;
	public GameObject player;
	//怪物和特殊物品(鸡、箱子、人质、路牌)的模板
	public GameObject[] zombies;
	public GameObject[] specials;
	//左右两条路线的出怪点
	public Transform[] leftPoints;
	public Transform[] rightPoints;
	public Transform[] specialPoints;
	private Transform[] currentPoints;
	/// <summary>
	/// Destroyed copies stay in the list and compare equal to null until clearAll empties it, so
	/// the null checks below skip them.
	/// </summary>
	private List<GameObject> created = new List<GameObject>();
	private float createTime;

	void Awake () {
		self = this;
		currentPoints = leftPoints;
	}

	// Once a second of play, each percent is rolled for an enemy and for a special.
	void Update () {
		if(!GameManager.isplaying || GameManager.State != GameState.Run)
		{
			return;
		}
		createTime += Time.deltaTime;
		if(createTime < 1f)
		{
			return;
		}
		// Reset rather than reduced by 1, so any time past the second is dropped.
		createTime = 0;
		// Random.Range(0, 100) gives 0 to 99, so a probability of 40 passes for 40 of the 100
		// values, and 100 passes every time.
		if(Random.Range(0, 100) < playerstate.zombieCreateProbability)
		{
			createZombie(zombies[Random.Range(0, zombies.Length)]);
		}
		if(Random.Range(0, 100) < playerstate.specialCreateProbability)
		{
			GameObject special = specials[Random.Range(0, specials.Length)];
			if(special.GetComponent<ZombieDamageReceiver>() != null)
			{
				createZombie(special);
			}
			else
			{
				createSpecial(special);
			}
		}
	}

	// An enemy starts at the point's begin child, where zombieMoveback takes it back, and comes in.
	private void createZombie(GameObject template){
		Transform beforeTrans = currentPoints[Random.Range(0, currentPoints.Length)];
		// This works only because GameScene.Point gives the begin child the point's own name.
		Transform begin = beforeTrans.FindChild(beforeTrans.name);
		GameObject zombie = (GameObject)Instantiate(template, begin.position, begin.rotation);
		ZombieDamageReceiver receiver = zombie.GetComponent<ZombieDamageReceiver>();
		receiver.beforeTrans = beforeTrans;
		receiver.player = player.transform;
		if(zombie.GetComponent<throwknife>() != null)
		{
			zombie.GetComponent<throwknife>().player = player.transform;
		}
		zombie.SetActive(true);
		created.Add(zombie);
		zombieinfo info = beforeTrans.GetComponent<zombieinfo>();
		// A fanqi enemy turns upright in place, while any other moves from its begin child to the
		// point over zombieMoveTime.
		if(info.isFanqi)
		{
			receiver.zombieRotateTo(Vector3.zero, info.zombieMoveTime);
		}
		else
		{
			receiver.zombieMoveTo(beforeTrans.position, info.zombieMoveTime);
		}
	}

	private void createSpecial(GameObject template){
		Transform point = specialPoints[Random.Range(0, specialPoints.Length)];
		GameObject special = (GameObject)Instantiate(template, point.position, point.rotation);
		if(special.GetComponent<chickenDamageReceiver>() != null)
		{
			special.GetComponent<chickenDamageReceiver>().player = player.transform;
		}
		special.SetActive(true);
		created.Add(special);
	}

	public void chooseLeft(){
		// Only later spawns use the new route; enemies already out keep the beforeTrans they were
		// given.
		currentPoints = leftPoints;
		removeSigns();
	}
	public void chooseRight(){
		currentPoints = rightPoints;
		removeSigns();
	}

	private void removeSigns(){
		// Signs of both sides are destroyed, whichever side was chosen.
		foreach(GameObject obj in created)
		{
			if(obj != null && obj.GetComponent<chooseLRrotate>() != null)
			{
				Destroy(obj);
			}
		}
	}

	//清除场上的怪物、箱子和路牌
	public void clearAll(){
		foreach(GameObject obj in created)
		{
			if(obj != null)
			{
				Destroy(obj);
			}
		}
		created.Clear();
	}
}

/*
 * Holds round-wide state in static fields, raises the spawn and throw chances while a round runs,
 * and switches between running and paused through Time.timeScale. dataReset returns the statics
 * and the player to the menu state and clears spawned objects through SceneManager.
 */
using UnityEngine;

public enum GameState
{
	Run = 0, Pause = 1
}

public class GameManager : MonoBehaviour {
	public static GameManager self;
	public static GameState State;
	public static bool isplaying;
	public static bool playerdead;
	public float minimumCreatePercent;
	public float minimumThrowPercent;
	public float minimumKnifeSpeed;
	//每秒增加的量
	public float createPercentStep;
	public float throwPercentStep;
	public float specialPercentStep;
	public float knifeSpeedStep;

	void Awake () {
		self = this;
	}

	// The percents and the knife speed rise from the minimums with the seconds of the round.
	void Update () {
		if(isplaying && State == GameState.Run)
		{
			// Thirty seconds in, create is 40 + 30 = 70, throw is 60, special is 60 and knife
			// speed is 4 + 1.5 = 5.5.
			float t = Time.time - playerstate.sceneStartTime;
			playerstate.zombieCreateProbability = Mathf.Clamp(minimumCreatePercent + createPercentStep * t, 0, 100);
			playerstate.zombieThrowProbability = Mathf.Clamp(minimumThrowPercent + throwPercentStep * t, 0, 100);
			playerstate.specialCreateProbability = Mathf.Clamp(specialPercentStep * t, 0, 100);
			playerstate.zombieKnifeSpeed = minimumKnifeSpeed + knifeSpeedStep * t;
		}
	}

	public void Pause(){
		State = GameState.Pause;
		// A timeScale of 0 also stops Time.deltaTime, so SceneManager's spawn timer halts along
		// with its State check.
		Time.timeScale = 0;
	}

	public void Run(){
		State = GameState.Run;
		Time.timeScale = 1;
	}

	public void GameOver(){
		isplaying = false;
		UIManager.self.gameoverKilled.text = "" + playerstate.killedTotal;
		UIManager.self.gameoverMoney.text = "" + playerstate.money;
	}

	//回到菜单的初始状态
	public void dataReset(){
		// Run comes first, so a reset from a paused game restores a timeScale of 1.
		Run();
		isplaying = false;
		playerdead = false;
		playerstate.canAlwaysFire = 0;
		playerstate.doubleScore = 0;
		playerstate.withoutHurtedShield = 0;
		playerstate.score = 0;
		playerstate.money = 0;
		playerstate.killedTotal = 0;
		playerstate.headshot = 0;
		// A saved level of 0 gives 3 health.
		playerstate.health = LevelManager.self.lifeStarsLevel[PlayerPrefs.GetInt("lifestars",0)];
		SceneManager.self.player.GetComponentInChildren<gunfire>().changegun();
		SceneManager.self.clearAll();
	}
}

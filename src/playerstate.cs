/*
 * Holds the player's round and saved progress in static fields that other scripts read and write,
 * and makes the live instance reachable through self once Awake has run. getScores must run before
 * any award, because it caches the points per kill and per headshot from LevelManager tables,
 * indexed by upgrade levels saved in PlayerPrefs, and then refreshes the labels. Awards go through
 * addScores, which updates score and the labels and spawns a floating "+n" label under
 * addScoreParent.
 */
using UnityEngine;

public class playerstate : MonoBehaviour {
	public static playerstate self;
	//金币
	public static int jinqian;
	public static float health;
	public static int ammo;
	public static int ammoleft;
	public static int killedTotal;
	public static int headshot;
	public static int reliveMoney = 100;
	//道具剩余时间
	public static float canAlwaysFire;
	public static float doubleScore;
	public static float withoutHurtedShield;
	public static float sceneStartTime;
	//出怪、扔刀、特殊物品的百分比
	public static float zombieCreateProbability;
	public static float zombieThrowProbability;
	public static float specialCreateProbability;
	public static float zombieKnifeSpeed;
	//本局分数和金钱
	public static int score;
	public static int money;
	public static int boxTotal;
	public UILabel scoreLabel;
	public UILabel moneyLabel;
	public GameObject addScore;
	public GameObject addScoreParent;
	private int enemyScore;
	private int headshotScore;

	void Awake () {
		self = this;
	}

	//从数据中心查询分数
	public void getScores(){
		// A saved level that is missing reads as 0, the first table entry.
		enemyScore = LevelManager.self.scoreTimesLevel[PlayerPrefs.GetInt("scoretimes",0)];
		headshotScore = LevelManager.self.headshotScoreTimesLevel[PlayerPrefs.GetInt("headshotscoretimes",0)];
		showScores();
	}

	private void showScores(){
		scoreLabel.text = "" + score;
		moneyLabel.text = "" + jinqian;
	}

	private void addScores(int points){
		// Every gain counts twice while double score runs.
		if(doubleScore > 0)
		{
			points *= 2;
		}
		score += points;
		showScores();
		showAdd("+" + points);
	}

	private void showAdd(string text){
		GameObject add = NGUITools.AddChild(addScoreParent, addScore);
		add.GetComponentInChildren<UILabel>().text = text;
	}

	public void AddEnemy(bool isHead){
		addScores(isHead ? headshotScore : enemyScore);
	}
	public void AddMouse(){
		addScores(enemyScore);
	}
	public void AddChicken(){
		addScores(enemyScore);
	}
	public void AddKnife(){
		addScores(enemyScore);
	}
	public void AddSaveHostage(){
		addScores(enemyScore);
	}
	public void AddHostage(bool isHead){
		// Hostage hits subtract points without doubling and without a floating label, so score can
		// drop below zero.
		score -= isHead ? headshotScore : enemyScore;
		showScores();
	}
	public void AddBox(){
		boxTotal++;
	}
	/// <summary>
	/// Coins raise both the saved total, which is written at once, and this round's money.
	/// </summary>
	public void adJinqian(int n){
		jinqian += n;
		money += n;
		PlayerPrefs.SetInt("jinqian", jinqian);
		showScores();
		showAdd("$" + n);
	}

	//飞刀和炸弹的伤害
	void ApplyDamage(object[] arr){
		if(!GameManager.isplaying || GameManager.playerdead)
		{
			return;
		}
		health -= (int)arr[0];
		// Zero health counts as death, and the early return above stops later hits from repeating
		// this.
		if(health <= 0)
		{
			GameManager.playerdead = true;
			GameManager.self.Pause();
			UIManager.self.gunPanelGone();
			UIManager.self.ifrelivePanelShow();
		}
	}
}

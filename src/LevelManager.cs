/*
 * Holds the upgrade tables and the upgrade panel's widgets, while each buy method only plays the
 * purchase sound. Each Level table has five entries and each Upgrade table four. GameScene fills
 * the _Sprite and _Label fields by reflection on their names, so renaming one breaks that lookup.
 */
using UnityEngine;

public class LevelManager : MonoBehaviour {
	public static LevelManager self;
	//每一级的数值
	public float[] lifeStarsLevel = { 3, 4, 5, 6, 7 };
	public int[] maxBulletLevel = { 6, 7, 8, 10, 12 };
	public float[] reloadTimeLevel = { 0.5f, 0.4f, 0.3f, 0.25f, 0.2f };
	public float[] shieldTimeLevel = { 5, 6, 7, 8, 10 };
	public float[] doubleScoreTimeLevel = { 5, 6, 7, 8, 10 };
	public float[] powerupTimeLevel = { 5, 6, 7, 8, 10 };
	public int[] scoreTimesLevel = { 10, 15, 20, 25, 30 };
	public int[] headshotScoreTimesLevel = { 20, 30, 40, 50, 60 };
	//升到下一级的价格
	public int[] lifeStarsUpgrade = { 200, 400, 800, 1000 };
	public int[] maxBulletUpgrade = { 200, 400, 800, 1000 };
	public int[] reloadTimeUpgrade = { 200, 400, 800, 1000 };
	public int[] shieldTimeUpgrade = { 200, 400, 800, 1000 };
	public int[] doubleScoreTimesUpgrade = { 200, 400, 800, 1000 };
	public int[] powerupTimeUpgrade = { 200, 400, 800, 1000 };
	public int[] scoreTimesUpgrade = { 200, 400, 800, 1000 };
	public int[] headshotScoreTimesUpgrade = { 200, 400, 800, 1000 };
	//升级条
	public UISprite lifeStars_Sprite;
	public UISprite maxBullet_Sprite;
	public UISprite reloadTime_Sprite;
	public UISprite shieldTime_Sprite;
	public UISprite doubleScoreTime_Sprite;
	public UISprite powerupTime_Sprite;
	public UISprite scoreTimes_Sprite;
	public UISprite headshotScoreTimes_Sprite;
	//价格
	public UILabel lifeStars_Label;
	public UILabel maxBullet_Label;
	public UILabel reloadTime_Label;
	public UILabel shieldTime_Label;
	public UILabel doubleScoreTime_Label;
	public UILabel powerupTime_Label;
	public UILabel scoreTimes_Label;
	public UILabel headshotScoreTimes_Label;
	public AudioClip buySound;

	void Awake () {
		self = this;
	}

	private void buy(){
		// audio needs an AudioSource on this object; GameScene adds one with Make.Audio before
		// adding this script.
		audio.PlayOneShot(buySound, 1f);
	}
	public void buyLS(){
		buy();
	}
	public void buyMB(){
		buy();
	}
	public void buyST(){
		buy();
	}
	public void buySHT(){
		buy();
	}
	public void buyRT(){
		buy();
	}
	public void buyDS(){
		buy();
	}
	public void buyHS(){
		buy();
	}
	public void buyPT(){
		buy();
	}
}

/*
 * Starts a round, then drives boxes, power-up timers and special targets (chicken, hostage, mouse,
 * route sign) with the inherited Play helpers. It checks score, coins, health and timers in
 * playerstate. The Open helper forces a box's gift by zeroing every gift percent but one, so each
 * test picks the item a box drops. Waits of 1.6 s come before shooting an enemy placed with
 * Enemy().
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;

public class SpecialsTests : Play {
	/// <summary>
	/// The gunfire component on the player, which holds the gift percents and defineInboxpercents.
	/// </summary>
	static gunfire Gun() {
		return SceneManager.self.player.GetComponentInChildren<gunfire>();
	}

	// Breaks a new box whose gift percents give only this item, and returns the item shown.
	static GameObject Open(string item) {
		gunfire gun = Gun();
		gun.ammopercent = item == "ammo" ? 100 : 0;
		gun.doublescorepercent = item == "doubleScore" ? 100 : 0;
		gun.shieldpercent = item == "shield" ? 100 : 0;
		gun.bombpercent = item == "bomb" ? 100 : 0;
		gun.medicinepercent = item == "medicine" ? 100 : 0;
		// Both "money" and "bigmoney" end in "money" and share this percent; only the isbigmoney
		// flag set on the next line tells them apart.
		gun.moneypercent = item.EndsWith("money") ? 100 : 0;
		PlayerPrefs.SetInt("isbigmoney", item == "bigmoney" ? 1 : 0);
		gun.defineInboxpercents();
		gun.changegun();
		// Away from the face that a coin left behind.
		GameObject box = Special(Template("box"), item == "bigmoney" ? "special1" : "special2");
		Shoot(box.transform.FindChild("crate").gameObject);
		// The item is found by name as a child of the box, so the name passed in must match a
		// child of the box.
		return box.transform.FindChild(item).gameObject;
	}

	[Fact]
	public void BoxesOpenByTheGiftPercentsAndEachItemTakesEffect() {
		StartRound();
		// Eight boxes are opened below: ammo, doubleScore, shield, bomb, two medicine, money and
		// bigmoney.
		int boxes = playerstate.boxTotal;
		GameObject item = Open("ammo");
		Shoot(item);
		Assert.False(item.activeSelf);
		// The 5 s timer has already ticked a little since pickup, so the check uses a range rather
		// than equality.
		Assert.InRange(playerstate.canAlwaysFire, 4.9f, 5f);
		Assert.NotNull(Find("huo"));
		Do("tap 400 400");
		Assert.Equal(5, playerstate.ammoleft);
		Shoot(Open("doubleScore"));
		Assert.InRange(playerstate.doubleScore, 4.9f, 5f);
		Assert.NotNull(Find("jian"));
		Shoot(Open("shield"));
		Assert.InRange(playerstate.withoutHurtedShield, 4.9f, 5f);
		Assert.NotNull(Find("bing"));
		Assert.NotNull(Find("shield"));
		Shoot(Open("bomb"));
		// The bomb leaves health at 2; the two medicines that follow bring it to 3.
		Assert.Equal(2f, playerstate.health);
		Shoot(Open("medicine"));
		Shoot(Open("medicine"));
		Assert.Equal(3f, playerstate.health);
		// The coin turns to its next face as soon as it is near edge-on to the camera above it.
		GameObject coin = Open("money");
		Do("wait 0.35");
		Assert.False(coin.activeSelf);
		Shoot(coin);
		Shoot(Open("bigmoney"));
		// The money and bigmoney coins together give 30, both held and saved.
		Assert.Equal(30, playerstate.jinqian);
		Assert.Equal(30, PlayerPrefs.GetInt("jinqian", 0));
		Assert.Equal(boxes + 8, playerstate.boxTotal);
	}

	[Fact]
	public void PowerUpTimersRunOutAndHideTheirIcons() {
		StartRound();
		Shoot(Open("ammo"));
		Shoot(Open("doubleScore"));
		Shoot(Open("shield"));
		Assert.NotNull(Find("huo"));
		// Six seconds outlast the 5 s timers asserted in the first test, so every icon is gone.
		Do("wait 6");
		Assert.Null(Find("huo"));
		Assert.Null(Find("jian"));
		Assert.Null(Find("bing"));
		Assert.Null(Find("shield"));
	}

	[Fact]
	public void DoubleScoreDoublesPointsAndKillsShootArrows() {
		StartRound();
		Shoot(Open("doubleScore"));
		GameObject enemy = Enemy("zombie", "left1");
		Do("wait 1.6");
		Shoot(enemy);
		Shoot(enemy);
		// Two shots kill the zombie, and with double score active the score reaches 20.
		Assert.Equal(20, playerstate.score);
		Assert.NotNull(Find("arrowbase(Clone)"));
	}

	[Fact]
	public void GiftRollOfAHundredStillFallsToTheLastGiftAndGiftFlagsShiftThePercents() {
		StartRound();
		gunfire gun = Gun();
		gun.shieldpercent = 100;
		gun.ammopercent = gun.doublescorepercent = gun.bombpercent = gun.medicinepercent = gun.moneypercent = 0;
		gun.defineInboxpercents();
		GameObject box = Special(Template("box"));
		// Takes the first seed below 10000 whose first System.Random draw in 1..100 is 100, the
		// top of the roll; First throws if no such seed exists.
		UnityEngine.Random.seed = Enumerable.Range(0, 10000).First(s => new System.Random(s).Next(1, 101) == 100);
		Shoot(box.transform.FindChild("crate").gameObject);
		// Even at the top roll, the only nonzero gift, the shield, is the one shown.
		Assert.True(box.transform.FindChild("shield").gameObject.activeSelf);
		PlayerPrefs.SetInt("isBombp", 1);
		PlayerPrefs.SetInt("isLostsMoney", 1);
		gun.bombpercent = 15;
		gun.defineInboxpercents();
		// Calling it a second time checks that the flags still give bombpercent 0 and moneypercent
		// 40 after a repeat call.
		gun.defineInboxpercents();
		Assert.Equal(0, gun.bombpercent);
		Assert.Equal(40, gun.moneypercent);
	}

	[Fact]
	public void ChickenRunsHopsWhenHitForPointsAndGoes() {
		StartRound();
		GameObject chicken = Special(Template("chicken"));
		Do("wait 0.5");
		float x = chicken.transform.position.x;
		Do("wait 0.2");
		// Two positions taken 0.2 s apart differ while the chicken runs.
		Assert.NotEqual(x, chicken.transform.position.x);
		Shoot(chicken);
		Assert.Equal(10, playerstate.score);
		Assert.Equal("jump", chicken.GetComponentInChildren<Animation>().current);
		x = chicken.transform.position.x;
		Do("wait 0.5");
		// After the hit the chicken hops in place, so x stays put.
		Assert.Equal(x, chicken.transform.position.x);
		Do("wait 10");
		// Unity's == on a destroyed object returns true, so this checks the chicken was removed
		// within the wait.
		Assert.True(chicken == null);
	}

	[Fact]
	public void HostageLockFreesForPointsAndCoinsShootingTheHostageCostsAndAMouseGivesPoints() {
		StartRound();
		GameObject hostage = Enemy("hostage", "left1");
		Do("wait 1.6");
		Transform hostageLock = hostage.transform.FindChild("hostagelock");
		// Bone006 inside the lock pays 30 coins; the lock itself then gives 10 points.
		Shoot(hostageLock.FindChild("Bone006").gameObject);
		Assert.Equal(30, playerstate.jinqian);
		Shoot(hostageLock.gameObject);
		Assert.Equal(10, playerstate.score);
		Shoot(hostage, new Vector3(0, 0.4f, 0));
		Shoot(hostage, new Vector3(0, 0.4f, 0));
		// Two hits 0.4 up on the hostage cost the 10 points, leaving the score at 0.
		Assert.Equal(0, playerstate.score);
		GameObject mouse = Enemy("mouse", "left2");
		Do("wait 1.6");
		Shoot(mouse);
		Shoot(mouse);
		Assert.Equal(10, playerstate.score);
	}

	[Fact]
	public void ShotRouteSignPicksTheSideThatLaterEnemiesComeFrom() {
		StartRound();
		// Takes the route-sign template whose isLeft is false.
		GameObject sign = Special(Engine.Objects.First(o => o.name == "chooseLR" && !o.GetComponent<chooseLRrotate>().isLeft));
		Vector3 up = sign.transform.up;
		Do("wait 0.2");
		// The sign's up vector changes, so it is rotating before it is shot.
		Assert.NotEqual(up, sign.transform.up);
		Shoot(sign);
		Do("wait 0.1");
		Assert.True(sign == null);
		SceneManager.self.zombies = new GameObject[] { Template("zombie") };
		// Only the zombie template is left and the spawn percent is 100, so Until waits for the
		// next spawn; x > 0 puts that zombie on the right side.
		GameManager.self.minimumCreatePercent = 100;
		Until(() => Find("zombie(Clone)") != null);
		Assert.True(Find("zombie(Clone)").transform.position.x > 0);
	}
}

/*
 * Plays rounds through Play's helpers and checks their rules: enemies rising and throwing, the
 * percents rising, knife damage with its mark and the shield, shots, head shots, shield enemies,
 * shots through enemies, reloads, pause, and death with revive or game over. Each test begins with
 * StartRound. It then sets GameManager or playerstate fields and uses Enemy to get one new enemy
 * of a chosen template at a chosen route point.
 */
using UnityEngine;
using Xunit;

public class RoundTests : Play {
	static ZombieDamageReceiver Zombie(GameObject enemy) {
		return enemy.GetComponent<ZombieDamageReceiver>();
	}

	[Fact]
	public void EnemiesRiseToTheirPointsLetTheBatOutThrowAndGoBack() {
		StartRound();
		GameManager.self.minimumThrowPercent = 100;
		// The enemy starts below -2; 1.6 s later it stands at y 0, checked to one decimal.
		GameObject enemy = Enemy("zombie", "left1");
		Assert.True(enemy.transform.position.y < -2);
		Do("wait 1.6");
		Assert.Equal(0, enemy.transform.position.y, 1);
		Assert.NotNull(Find("bianfu"));
		Assert.Contains("sound: bianfu", output.ToString());
		// With minimumThrowPercent at 100, a knife is expected within 2 s; then the enemy sinks,
		// and it is gone a second later.
		Do("wait 2");
		Assert.NotNull(Find("knife(Clone)"));
		Do("wait 1");
		Assert.True(enemy.transform.position.y < -0.5);
		Do("wait 1");
		Assert.True(enemy == null);
	}

	[Fact]
	public void PercentsAndKnifeSpeedRiseOverTheRoundCappedAt100() {
		StartRound();
		// Starting from 95, the create percent must stop at exactly 100 within ten seconds; the
		// other percents are checked in ranges.
		GameManager.self.minimumCreatePercent = 95;
		GameManager.self.specialPercentStep = 2;
		Do("wait 10");
		Assert.Equal(100f, playerstate.zombieCreateProbability);
		Assert.InRange(playerstate.zombieThrowProbability, 41f, 45f);
		Assert.InRange(playerstate.specialCreateProbability, 22f, 30f);
		Assert.InRange(playerstate.zombieKnifeSpeed, 4.5f, 5f);
	}

	[Fact]
	public void KnifeCostsHealthAndLeavesItsMarkButNotWhileTheMarkShowsOrUnderTheShield() {
		StartRound();
		GameManager.self.minimumThrowPercent = 100;
		Enemy("zombie", "left1");
		Until(() => playerstate.health < 3);
		// One knife costs exactly one health, from 3 to 2, and puts one mark under PanelTips.
		Assert.Equal(2f, playerstate.health);
		Transform tips = GameObject.Find("UI Root (2D)/Anchor/PanelTips").transform;
		Assert.Equal(1, tips.childCount);
		Rigidbody knife = Template("knife").GetComponent<Rigidbody>();
		// Object means UnityEngine.Object here because System is not imported; adding that import
		// would make the name ambiguous. Cloning the template's Rigidbody copies the whole knife.
		Object.Instantiate(knife, new Vector3(0, 1.6f, 2.5f), Quaternion.identity);
		// While the mark shows, a second knife costs nothing; with 5 s of shield, a third knife
		// costs nothing and leaves no mark.
		Do("wait 0.5");
		Assert.Equal(2f, playerstate.health);
		Do("wait 1");
		Assert.Equal(0, tips.childCount);
		playerstate.withoutHurtedShield = 5;
		Object.Instantiate(knife, new Vector3(0, 1.6f, 2.5f), Quaternion.identity);
		Do("wait 0.5");
		Assert.Equal(2f, playerstate.health);
		Assert.Equal(0, tips.childCount);
	}

	[Fact]
	public void TapFiresAtThePointSpendingABulletAndItsIconDamagingAndKilling() {
		StartRound();
		GameObject enemy = Enemy("zombie", "left1");
		Do("wait 1.6");
		// A body shot takes 50 of the 100 hit points and spends one bullet and one icon; the
		// second shot kills for 10 points.
		Shoot(enemy);
		Assert.Equal(50f, Zombie(enemy).hitPoints);
		Assert.Equal(5, playerstate.ammoleft);
		Assert.Equal(5, Find("danjia").GetComponentsInChildren<UISprite>().Length);
		Shoot(enemy);
		Assert.True(Zombie(enemy).isDead);
		Assert.Equal(1, playerstate.killedTotal);
		Assert.Equal(10, playerstate.score);
		Do("press reloadForButton");
		Assert.Equal(4, playerstate.ammoleft);
		// noBullet_1 is expected after four more taps, and noBullet_2 only after a fifth, by which
		// point ammoleft is 0.
		Do("tap 400 400", "tap 400 400", "tap 400 400", "tap 400 400");
		Assert.NotNull(Find("noBullet_1"));
		Assert.Null(Find("noBullet_2"));
		Do("tap 400 400");
		Assert.Equal(0, playerstate.ammoleft);
		Assert.NotNull(Find("noBullet_2"));
	}

	[Fact]
	public void HeadShotKillsAtOnceForHeadshotPoints() {
		StartRound();
		GameObject enemy = Enemy("zombie", "left1");
		Do("wait 1.6");
		// One head shot kills and scores 20, twice a body kill.
		Shoot(enemy.transform.FindChild("head").gameObject);
		Assert.True(Zombie(enemy).isDead);
		Assert.Equal(1, playerstate.headshot);
		Assert.Equal(20, playerstate.score);
		Assert.NotNull(Find("headshotted(Clone)"));
	}

	[Fact]
	public void ShieldEnemyTakesATenthUnlessRapidFireOrDoubleScoreRuns() {
		StartRound();
		GameObject enemy = Enemy("dunpai", "left1");
		Do("wait 1.6");
		GameObject shield = enemy.transform.FindChild("dunpai").gameObject;
		// The shield takes a tenth of a 50 shot, from 100 to 95; with doubleScore running, the
		// full 50 lands, from 95 to 45.
		Shoot(shield);
		Assert.Equal(95f, Zombie(enemy).hitPoints);
		playerstate.doubleScore = 5;
		Shoot(shield);
		Assert.Equal(45f, Zombie(enemy).hitPoints);
	}

	[Fact]
	public void ShotGoesThroughAPenetrableEnemyAndStopsAtTheFirstThatIsNot() {
		StartRound();
		GameObject back = Enemy("zombie", "left2");
		GameObject front = Enemy("zombie", "left1");
		Do("wait 1.6");
		// Aimed off center, the shot's line also crosses back; both enemies at 50 shows that the
		// shot passed through. The hostage then takes 50 while back stays at 50, so the shot
		// stopped there.
		Shoot(front, new Vector3(0.3f, 1.5f, 0));
		Assert.Equal(50f, Zombie(front).hitPoints);
		Assert.Equal(50f, Zombie(back).hitPoints);
		GameObject hostage = Enemy("hostage", "left1");
		Do("wait 1.6");
		Shoot(hostage, new Vector3(0.3f, 1.5f, 0));
		Assert.Equal(50f, Zombie(hostage).hitPoints);
		Assert.Equal(50f, Zombie(back).hitPoints);
	}

	[Fact]
	public void FloorStopsAShotAtAnEnemyStillBelowIt() {
		StartRound();
		GameObject enemy = Enemy("zombie", "left1");
		// Shot at once, the enemy is still below the floor, so it keeps 100 hit points and
		// concrete particles appear.
		Shoot(enemy);
		Assert.Equal(100f, Zombie(enemy).hitPoints);
		Assert.NotNull(Find("particle_concrete(Clone)"));
	}

	[Fact]
	public void ReloadAddsOneBulletPerReloadTimeWithItsSoundUntilFull() {
		StartRound();
		// From 4 bullets, the first new bullet comes between 0.45 and 0.55 s, the next by 1.05 s,
		// and none come past 6.
		Do("tap 400 400", "tap 400 400", "press reloadForButton", "wait 0.45");
		Assert.Equal(4, playerstate.ammoleft);
		Do("wait 0.1");
		Assert.Equal(5, playerstate.ammoleft);
		Assert.Equal("reload5", SceneManager.self.player.GetComponentInChildren<gunfire>().audio.clip.name);
		Do("wait 0.5");
		Assert.Equal(6, playerstate.ammoleft);
		Assert.Equal(6, Find("danjia").GetComponentsInChildren<UISprite>().Length);
		Do("wait 1");
		Assert.Equal(6, playerstate.ammoleft);
		// A knife kills the player in the frame that the next bullet is due; after a revive the
		// reload goes on.
		playerstate.health = 1;
		playerstate.jinqian = 100;
		Do("tap 400 400", "tap 400 400", "tap 400 400", "tap 400 400", "tap 400 400", "tap 400 400", "press reloadForButton", "wait 0.15");
		Object.Instantiate(Template("knife").GetComponent<Rigidbody>(), new Vector3(0, 1.6f, 2.5f), Quaternion.identity);
		Do("wait 1");
		Assert.True(GameManager.playerdead);
		Assert.Equal(0, playerstate.ammoleft);
		// After the paid revive, two bullets return within a second, so the reload went on from 0.
		Do("press ifreliveYes", "wait 1");
		Assert.Equal(2, playerstate.ammoleft);
	}

	[Fact]
	public void AShotCutsAReloadShort() {
		StartRound();
		// The reload reaches 5 by 0.55 s, the tap spends one to bring it back to 4, and 1.5 s more
		// adds none.
		Do("tap 400 400", "tap 400 400", "press reloadForButton", "wait 0.55", "tap 400 400", "wait 1.5");
		Assert.Equal(4, playerstate.ammoleft);
	}

	[Fact]
	public void KnifeShotDownGivesPointsAndFalls() {
		StartRound();
		GameManager.self.minimumThrowPercent = 100;
		Enemy("zombie", "left1");
		Until(() => Find("knife(Clone)") != null);
		Do("wait 0.3");
		GameObject knife = Find("knife(Clone)");
		Shoot(knife);
		Assert.Equal(10, playerstate.score);
		Assert.True(knife.GetComponent<Rigidbody>().useGravity);
		Assert.True(knife.GetComponent<Rigidbody>().velocity.magnitude > 50);
	}

	[Fact]
	public void PauseStandsTheGameStillAndLeadsToShopUpgradeResumeAndHome() {
		StartRound();
		GameObject enemy = Enemy("zombie", "left1");
		Do("press gamePause", "wait 1");
		Assert.True(Panels("PanelPause"));
		// y must not change while the game is paused, through the shop and upgrade panels, and
		// must change once play resumes.
		float y = enemy.transform.position.y;
		Do("press pauseShop", "wait 1");
		Assert.True(Panels("PanelShop"));
		Do("press shopBackToPause", "wait 1", "press pauseUpgrade", "wait 1");
		Assert.True(Panels("PanelUpgrade"));
		Do("press upgradeBackPause", "wait 1");
		Assert.True(Panels("PanelPause"));
		Assert.Equal(y, enemy.transform.position.y);
		Do("press pauseResume", "wait 1");
		Assert.True(Panels("PanelGun"));
		Assert.NotEqual(y, enemy.transform.position.y);
		Do("press gamePause", "wait 1", "press pauseHome", "wait 1");
		Assert.True(Panels("PanelGotoplay"));
		Assert.True(enemy == null);
		Assert.False(GameManager.isplaying);
		Do("press gamePlay", "wait 1", "press goneTemporaryShop", "wait 3");
		// Enemy never returns null; if no clone comes within 1800 frames, First throws.
		Assert.NotNull(Enemy("zombie", "left1"));
	}

	/// <summary>
	/// Until gives up after 1800 frames without failing, so a death that never comes shows up only
	/// at the next assertion; the extra second passes before panels are checked.
	/// </summary>
	static void Die() {
		GameManager.self.minimumThrowPercent = 100;
		playerstate.health = 1;
		Enemy("zombie", "left1");
		Until(() => GameManager.playerdead);
		Do("wait 1");
	}

	[Fact]
	public void DeathOffersARevivePaidInCoinsAtADoublingPriceOrTheShopOrGameOver() {
		StartRound();
		PlayerPrefs.SetInt("isBombp", 1);
		Die();
		Assert.True(Panels("PanelIfRelive"));
		Assert.Equal(0f, Time.timeScale);
		Assert.Equal("$100", UIManager.self.reliveLabel.text);
		// 150 coins pay the $100 price, leaving 50; the next death costs $200, which 50 cannot
		// pay, so PanelIfExchange opens.
		playerstate.jinqian = 150;
		Do("press ifreliveYes", "wait 1");
		Assert.True(Panels("PanelGun"));
		Assert.Equal(50, playerstate.jinqian);
		Assert.Equal(3f, playerstate.health);
		Die();
		Assert.Equal("$200", UIManager.self.reliveLabel.text);
		Do("press ifreliveYes", "wait 1");
		Assert.True(Panels("PanelIfExchange"));
		Do("press ifexchangeYes", "wait 1", "press shopBackToIfrelive", "wait 1");
		Assert.True(Panels("PanelIfRelive"));
		// Refusing shows zero kills and zero money, and clears the isBombp flag stored at the
		// start.
		Do("press ifreliveNo", "wait 1");
		Assert.True(Panels("PanelGameOver"));
		Assert.Equal("0", UIManager.self.gameoverKilled.text);
		Assert.Equal("0", UIManager.self.gameoverMoney.text);
		Assert.Equal(0, PlayerPrefs.GetInt("isBombp", 0));
		Assert.False(GameManager.isplaying);
	}

	[Fact]
	public void GameOverLeadsToUpgradeRetryWithTheRevivePriceResetAndMenu() {
		StartRound();
		playerstate.jinqian = 100;
		Die();
		Do("press ifreliveYes", "wait 1");
		Die();
		Do("press ifreliveNo", "wait 1", "press gameoverUpgrade", "wait 1");
		Assert.True(Panels("PanelUpgrade"));
		Do("press upgradeBackGameover", "wait 1", "press gameoverRetry", "wait 1");
		Assert.True(Panels("PanelShop"));
		// The doubled price of 200 stays through retry and falls back to 100 only once the new
		// round runs.
		Assert.Equal(200, playerstate.reliveMoney);
		Do("press goneTemporaryShop", "wait 3");
		Assert.Equal(100, playerstate.reliveMoney);
		Assert.True(GameManager.isplaying);
		Assert.Equal(3f, playerstate.health);
		Die();
		Do("press ifreliveNo", "wait 1", "press gameoverMenu", "wait 1");
		Assert.True(Panels("PanelGotoplay"));
	}
}

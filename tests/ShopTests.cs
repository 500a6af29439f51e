/*
 * Drives the upgrade panel, the coin shop and the payment SDK through scripted presses and waits
 * from the inherited Play helpers. It then checks coins, saved PlayerPrefs levels, LevelManager
 * bars and labels, and the stats a started round uses. Each test starts at Menu() and sets the
 * coin balance directly before pressing anything.
 */
using UnityEngine;
using Xunit;

public class ShopTests : Play {
	/// <summary>
	/// Triples of upgrade button, PlayerPrefs key and LevelManager field prefix, eight triples in
	/// all; loops step by 3, and the prefix plus "_Sprite" or "_Label" names the bar and price
	/// fields.
	/// </summary>
	static readonly string[] upgrades = { "upgradeLifestars", "lifestars", "lifeStars", "upgradeMaxbullet", "maxbullet", "maxBullet",
		"upgradeReloadTime", "reloadtime", "reloadTime", "upgradeShieldTime", "shieldtime", "shieldTime",
		"upgradeDoubleScoreTime", "doublescoretime", "doubleScoreTime", "upgradePowerupTime", "poweruptime", "powerupTime",
		"upgradeScoreTimes", "scoretimes", "scoreTimes", "upgradeHeadshotScoretimes", "headshotscoretimes", "headshotScoreTimes" };

	/// <summary>
	/// Reads a public field of LevelManager.self by name through reflection; a misspelled name
	/// makes GetField return null, and the call then throws.
	/// </summary>
	static T Field<T>(string name) {
		return (T)typeof(LevelManager).GetField(name).GetValue(LevelManager.self);
	}

	[Fact]
	public void EachUpgradeTakesItsPriceSavesTheLevelMovesItsBarAndReachesTheGame() {
		Menu();
		// 2000 coins buy the eight first levels and leave 400, so each first level costs 200 here.
		playerstate.jinqian = 2000;
		Do("press menuUpgrade", "wait 1");
		Assert.True(Panels("PanelUpgrade"));
		for(int i = 0; i < upgrades.Length; i += 3)
		{
			Do("press " + upgrades[i]);
			Assert.Equal(1, PlayerPrefs.GetInt(upgrades[i + 1], 0));
			// A level-1 bar is 36 wide; the next test sees 144 at level 4, which is 36 per level.
			Assert.Equal(36, Field<UISprite>(upgrades[i + 2] + "_Sprite").width);
			Assert.Equal("400", Field<UILabel>(upgrades[i + 2] + "_Label").text);
		}
		Assert.Equal(400, playerstate.jinqian);
		Assert.Equal(400, PlayerPrefs.GetInt("jinqian", 0));
		// Splitting on the marker gives one more piece than it has matches, so the minus one
		// counts eight buy sounds, one per upgrade.
		Assert.Equal(8, output.ToString().Split("sound: buy").Length - 1);
		// Leaves the panel and starts a round, so the bought levels can be checked as game stats.
		Do("press upgradeBackMenu", "wait 1", "press gamePlay", "wait 1", "press goneTemporaryShop", "wait 4");
		Assert.Equal(4f, playerstate.health);
		Assert.Equal(7, playerstate.ammoleft);
		Assert.Equal(0.4f, SceneManager.self.player.GetComponentInChildren<gunfire>().reloadtime);
		GameObject enemy = Enemy("zombie", "left1");
		Do("wait 1.6");
		Shoot(enemy.transform.FindChild("head").gameObject);
		Assert.Equal(30, playerstate.score);
	}

	[Fact]
	public void TopLevelHidesThePriceAndBuysNothingWhileTooFewCoinsOpenTheExchangePrompt() {
		Menu();
		playerstate.jinqian = 2400;
		// 2400 coins cover exactly four lifestar levels, taking the bar to its 144-wide top.
		Do("press menuUpgrade", "wait 1", "press upgradeLifestars", "press upgradeLifestars", "press upgradeLifestars", "press upgradeLifestars");
		Assert.Equal(4, PlayerPrefs.GetInt("lifestars", 0));
		Assert.False(LevelManager.self.lifeStars_Label.gameObject.activeSelf);
		Assert.Equal(144, LevelManager.self.lifeStars_Sprite.width);
		// A fifth press at the top level keeps the level at 4 and spends nothing.
		Do("press upgradeLifestars");
		Assert.Equal(4, PlayerPrefs.GetInt("lifestars", 0));
		Assert.Equal(0, playerstate.jinqian);
		// With no coins left, the next upgrade opens the exchange prompt instead of buying.
		Do("press upgradeMaxbullet", "wait 1");
		Assert.True(Panels("PanelIfExchange"));
		Assert.Equal(0, PlayerPrefs.GetInt("maxbullet", 0));
		Do("press ifexchangeNotoUpgrde", "wait 1");
		Assert.True(Panels("PanelUpgrade"));
	}

	[Fact]
	public void PacksReachTheSdkWhichAnswersUnpaidAndOnlyAPaidAnswerCredits() {
		Menu();
		Do("press menuShop", "wait 1");
		Assert.True(Panels("PanelShop"));
		// Without an armed paid answer the SDK answers unpaid, so these four presses credit
		// nothing.
		Do("press recharge1", "press recharge2", "press recharge3", "press recharge4");
		Assert.Contains("payment: charge 4 answered 0,4", output.ToString());
		Assert.Equal(0, playerstate.jinqian);
		int[] credits = { 1000, 3000, 7000, 20000 };
		for(int i = 0; i < 4; i++)
		{
			// Arms a paid answer for the next charge only, so it is repeated before each press.
			PaymentSDK.getInstance.PayNextChargeForTest();
			int before = playerstate.jinqian;
			Do("press recharge" + (i + 1));
			Assert.Equal(before + credits[i], playerstate.jinqian);
		}
		// 1000 + 3000 + 7000 + 20000 = 31000, which is also the saved balance.
		Assert.Equal(31000, PlayerPrefs.GetInt("jinqian", 0));
		PaymentSDK.getInstance.PayNextChargeForTest();
		// Charging pack 5 directly adds 5000 to reach 36000, and the four gift flags read 1
		// afterwards.
		PaymentSDK.getInstance.doCharge(5);
		Assert.Equal(36000, playerstate.jinqian);
		foreach(string flag in new string[] { "isbigmoney", "isPowerStrong", "isBombp", "isLostsMoney" })
		{
			Assert.Equal(1, PlayerPrefs.GetInt(flag, 0));
		}
		Do("press shopBackToMenu", "wait 1");
		Assert.True(Panels("PanelGotoplay"));
	}
}

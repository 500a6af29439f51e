using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

public class MenuTests : Play {
	[Fact]
	public void LoadingBarFollowsTheLoadWhileTheHorseAndDesertMoveThenTheGameOpens() {
		Do("wait 0.5");
		Assert.Equal(0, Application.loadedLevel);
		Assert.InRange(Find("loadingBullet").GetComponent<UISprite>().width, 330, 400);
		Assert.InRange(Find("bullet").transform.localPosition.x, 20, 60);
		Assert.True(Find("shamo").transform.localPosition.x < -395);
		// Iterating a Transform yields its children; Single fails unless exactly one is active,
		// and that one must be hidden 0.1 s later.
		GameObject horse = Find("aGuyOnAHourse").transform.Cast<Transform>().Single(h => h.gameObject.activeSelf).gameObject;
		Do("wait 0.1");
		Assert.False(horse.activeSelf);
		// At 1.6 s in total, level 1 is loaded; Panels compares the whole ordered list of open
		// panels, leaving PanelTips aside.
		Do("wait 1");
		Assert.Equal(1, Application.loadedLevel);
		Assert.True(Panels("PanelGotoplay"));
	}

	[Fact]
	public void MenuShowsTheBannerLinksSharesAndExits() {
		Menu();
		Assert.Contains("ad: banner 7", output.ToString());
		Assert.False(Engine.Objects.Single(o => o.name == "giftTR").activeSelf);
		Do("press MoreGame", "press Rate", "press Share", "press ifexitPanelShow", "wait 1");
		// The line breaks require these printed lines to be adjacent and in the order of the
		// presses.
		Assert.Contains("ad: link moregame\nad: link gamescore\npayment: share", output.ToString());
		Assert.True(Panels("PanelGotoplay", "PanelIfExit"));
		Do("press ifexitNo", "wait 1", "key escape");
		Assert.True(Panels("PanelGotoplay"));
		Assert.Contains("ad: interstitial gameexit\npayment: exit game", output.ToString());
		Assert.True(Engine.quit);
		// Engine.quit is static, so it is cleared here to show that the yes button quits on its
		// own.
		Engine.quit = false;
		Do("press ifexitPanelShow", "wait 1", "press ifexitYes");
		Assert.True(Engine.quit);
	}

	[Fact]
	public void RoundStartsThroughTheShopAndCountdownWithAStoredShieldGift() {
		Menu();
		PlayerPrefs.SetInt("isPowerStrong", 1);
		Do("press gamePlay", "wait 1");
		Assert.True(Panels("PanelShop"));
		Assert.NotNull(Find("shopClose"));
		Assert.Equal(3f, playerstate.health);
		Assert.Equal(6, playerstate.ammoleft);
		Assert.Equal(6, Find("danjia").GetComponentsInChildren<UISprite>().Length);
		Do("press goneTemporaryShop", "wait 1");
		Assert.True(Panels("Panel321Shoot"));
		Assert.False(GameManager.isplaying);
		Do("wait 2.5");
		Assert.True(Panels("PanelGun"));
		Assert.True(GameManager.isplaying);
		Assert.InRange(playerstate.withoutHurtedShield, 14f, 15f);
		Assert.NotNull(Find("bing"));
	}

	[Fact]
	public void GiftPanelOpensAndClosesAndItsRedeemButtonsNeedAGift() {
		Menu();
		Do("press GiftPanelShow", "wait 1");
		Assert.True(Panels("PanelGift"));
		Do("press RedeemCode", "press RedeemSpree", "press GiftPanelGone", "wait 1");
		Assert.True(Panels("PanelGotoplay"));
		Assert.DoesNotContain("payment: free key", output.ToString());
		Assert.DoesNotContain("payment: exchange gift", output.ToString());
	}

	[Fact]
	public void CoinsAndLevelsOutlastARestart() {
		Menu();
		playerstate.jinqian = 1000;
		Do("press menuUpgrade", "wait 1", "press upgradeLifestars");
		Host.Start();
		// From 1000 coins, one lifestars upgrade leaves 800 and raises health from 3 to 4; jinqian
		// is zeroed first, so the 800 must come from the saved value.
		playerstate.jinqian = 0;
		Menu();
		Assert.Equal(800, playerstate.jinqian);
		Assert.Equal(36, LevelManager.self.lifeStars_Sprite.width);
		Assert.Equal(4f, playerstate.health);
	}

	[Fact]
	public void DeleteDataClearsTheSavedData() {
		Menu();
		PlayerPrefs.SetInt("jinqian", 500);
		// DeleteData is a non-public instance method; if it is renamed or made public, GetMethod
		// gives null and Invoke throws.
		typeof(UIManager).GetMethod("DeleteData", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(UIManager.self, null);
		Host.Start();
		Menu();
		Assert.Equal(0, playerstate.jinqian);
	}

	[Fact]
	public void PointInsideTriangleHoldsInsideNotOutsideNorOnADegenerateTriangle() {
		// Triangle (0,0), (4,0), (0,4): at (1,1), x+y is 2, below 4, so the point is inside; at
		// (3,3), x+y is 6, so it is outside. Points a, b and d lie on one line, and (2,0) on that
		// line is expected outside.
		Vector3 a = new Vector3(0, 0, 0), b = new Vector3(4, 0, 0), c = new Vector3(0, 4, 0), d = new Vector3(8, 0, 0);
		Vector3 inside = new Vector3(1, 1, 0), outside = new Vector3(3, 3, 0);
		Assert.True(Tools.IsPointInsideTriangle(ref inside, ref a, ref b, ref c));
		Assert.False(Tools.IsPointInsideTriangle(ref outside, ref a, ref b, ref c));
		Vector3 onLine = new Vector3(2, 0, 0);
		Assert.False(Tools.IsPointInsideTriangle(ref onLine, ref a, ref b, ref d));
	}
}

/*
 * Builds the game level in code. Build makes the inactive template holder first, then the player
 * with camera and gun, and the NGUI panels whose buttons call UIManager or gunfire. It ends with
 * the managers, the routes, and the knife and enemy templates handed to SceneManager. The static
 * fields carry objects from Build into the helper methods, so each must be set before the first
 * helper that reads it: headshotted, thunderbolt and arrowbase before Enemy, knife before Thrower,
 * and cam before Crate. Every button goes into Make.buttons, where Host.Press finds it by method
 * name.
 */
using UnityEngine;

// Level 1, the game scene: the menus and the HUD under "UI Root (2D)/Anchor", the player with its
// camera, gun and "Cube1", the managers, two routes of spawn points, and the templates that the
// spawner and the scripts copy, kept under an inactive "Prefabs" object as Unity keeps prefabs out
// of the scene. Shootable things are on layers 10, 11 and 14; buttons on layer 5.
public static class GameScene {
	/// <summary>
	/// Set at the start of Build and read by Enemy, Chicken, Crate, Item and Sign, which parent
	/// their templates to it, so it must exist before any of them runs.
	/// </summary>
	static GameObject prefabs;
	static GameObject player;
	static Camera cam;
	/// <summary>
	/// Enemy hands these three to every ZombieDamageReceiver, so they are made before the first
	/// Enemy or Thrower call.
	/// </summary>
	static GameObject headshotted;
	static GameObject thunderbolt;
	static GameObject arrowbase;
	/// <summary>
	/// The knife template's Rigidbody, handed by Thrower to each throwknife; it is assigned before
	/// the thrower templates are built.
	/// </summary>
	static Rigidbody knife;

	public static void Build() {
		// Make.buttons is static and outlives a level load; clearing it keeps buttons from an
		// earlier build out of the lists that Host.Press scans first to last.
		Make.buttons.Clear();
		prefabs = Make.Obj("Prefabs", null, 0, 0, 0);
		// Deactivating the holder leaves every template under it inactive in hierarchy;
		// SceneManager calls SetActive(true) on each copy it makes.
		prefabs.SetActive(false);
		// The box is one unit high and centred half a unit down, so its top lies at y 0; it spans
		// x -30 to 30 and z -10 to 50. The Floor tag makes Host.Show leave it out.
		Make.Box(Make.Obj("Floor", null, 0, 0, 0), Make.Shootable, "Floor", new Vector3(0, -0.5f, 20), new Vector3(60, 1, 60));
		// The player stands at the origin at eye height 1.6, and Facing turns every spawn place
		// toward this origin.
		player = Make.Obj("Player", null, 0, 1.6f, 0);
		player.tag = "Player";
		playerstate state = player.AddComponent<playerstate>();
		// The camera sits at the player's own origin, so Host.Show projects from this height.
		cam = Make.Obj("Main Camera", player, 0, 0, 0).AddComponent<Camera>();
		// Make.Box with layer 0 puts this box on the default layer, below Make.Shootable, so
		// Host.Show does not list it.
		Make.Box(Make.Obj("Cube1", player, 0, 0, 0.5f), 0, "Untagged", Vector3.zero, new Vector3(2, 2, 0.6f));
		GameObject gun = Make.Obj("Gun", player, 0.3f, -0.3f, 0.5f);
		Make.Audio(gun);
		gunfire fire = gun.AddComponent<gunfire>();

		GameObject uiRoot = Make.Obj("UI Root (2D)", null, 0, 0, -1000);
		// Set before any child is made because Make.Obj copies the parent's layer at creation, so
		// every widget under the root starts on the UI layer.
		uiRoot.layer = Make.UI;
		Make.Audio(uiRoot);
		UIManager ui = uiRoot.AddComponent<UIManager>();
		GameObject anchor = Make.Obj("Anchor", uiRoot, 0, 0, 0);
		ui.Yinying = Make.Obj("Yinying", anchor, 0, 0, 0).AddComponent<UI2DSprite>();
		ui.Yinying.gameObject.AddComponent<AnimatedAlpha>().alpha = 0;
		ui.TTOPlay = Make.Clip("threetwoone");
		ui.reliveSuccess = Make.Clip("relive");
		ui.viewCam = Make.Obj("viewCam", null, 0, 2259, 0);
		ui.player = player;

		// Panel gives back the panel's GameObject to build on, while the UIPanel goes straight
		// into the UIManager field through the out argument.
		GameObject menu = Panel(anchor, "PanelGotoplay", 0, out ui.panelGotoplay);
		Make.Button(menu, "SpriteUpgrade", -325, -185, ui, "menuUpgrade");
		Make.Button(menu, "SpritePlay", -10, -100, ui, "gamePlay");
		Make.Button(menu, "SpriteShop", 330, -185, ui, "menuShop");
		Make.Button(menu, "SpriteExit", -350, 190, ui, "ifexitPanelShow");
		Make.Button(menu, "SpriteMore", 330, 40, ui, "MoreGame");
		Make.Button(menu, "SpriteRate", 330, 110, ui, "Rate");
		Make.Button(menu, "SpriteShare", 325, 180, ui, "Share");
		// Make.Button returns the button's object, so giftTR becomes a child of the gift button,
		// 40 right and 20 up from it.
		ui.giftTR = Make.Obj("giftTR", Make.Button(menu, "SpriteGift", -336, -9.4f, ui, "GiftPanelShow"), 40, 20, 0);

		GameObject hud = Panel(anchor, "PanelGun", 0, out ui.panelGun);
		state.scoreLabel = Make.Label(Make.Obj("SpriteScore", hud, 0, 275, 0), "score", 0, 0);
		GameObject withgun = Make.Obj("withgun", hud, -300, -100, 0);
		fire.danjia = Make.Obj("danjia", withgun, -250, -200, 0);
		fire.secondClip = Make.Obj("secondClip", withgun, -250, -190, 0);
		Make.Button(hud, "SpritePAUSE", 462, 294, ui, "gamePause");
		state.moneyLabel = Make.Label(Make.Obj("SpriteMONEY", hud, -550, 280, 0), "money", 0, 0);
		// The target here is the gun's gunfire script rather than UIManager, so Host.Press looks
		// up reloadForButton on gunfire.
		Make.Button(hud, "SpriteBG", 760, -320, fire, "reloadForButton");
		GameObject noBullet = Make.Obj("SpriteNoBullet", hud, 0, -480, 0);
		fire.noBullet_1 = Tip(noBullet, "noBullet_1");
		fire.noBullet_2 = Tip(noBullet, "noBullet_2");
		fire.firecross = Make.Obj("firecross", hud, 0, 0, 0);
		fire.fireWhite = Make.Sprite(hud, "fireWhite", 0, 0, 800);
		// The three power-up icons sit in a row at y 150, 50 apart (x -200, -150, -100), and
		// PowerUp builds each one hidden.
		fire.huo = PowerUp(hud, "huo", -200);
		fire.bing = PowerUp(hud, "bing", -150);
		fire.jian = PowerUp(hud, "jian", -100);
		state.addScoreParent = hud;

		// From here on, panels sit 480 above the anchor. Host counts a panel as on screen only by
		// its first active child, so on a 720-high screen (half height 360) pauseResume at 570 is
		// off screen, and Press cannot reach these buttons there.
		GameObject pause = Panel(anchor, "PanelPause", 480, out ui.panelPause);
		Make.Button(pause, "pauseResume", 0, 90, ui, "pauseResume");
		Make.Button(pause, "pauseShop", 0, 30, ui, "pauseShop");
		Make.Button(pause, "pauseUpgrade", 0, -30, ui, "pauseUpgrade");
		Make.Button(pause, "pauseHome", 0, -90, ui, "pauseHome");

		GameObject over = Panel(anchor, "PanelGameOver", 480, out ui.panelGameOver);
		ui.gameoverKilled = Make.Label(over, "killed", 0, 100);
		ui.gameoverMoney = Make.Label(over, "money", 0, 50);
		Make.Button(over, "gameoverMenu", -200, -150, ui, "gameoverMenu");
		Make.Button(over, "gameoverRetry", 0, -150, ui, "gameoverRetry");
		Make.Button(over, "gameoverUpgrade", 200, -150, ui, "gameoverUpgrade");

		GameObject shop = Panel(anchor, "PanelShop", 480, out ui.panelShop);
		// Six shop buttons share the spot (330, 200) and only shopToMenu starts active; Press
		// skips inactive buttons, so each of the others is pressable only once made active.
		Make.Button(shop, "shopClose", 330, 200, ui, "goneTemporaryShop").SetActive(false);
		Make.Button(shop, "shopToMenu", 330, 200, ui, "shopToMenu");
		Make.Button(shop, "shopBacktoMenu", 330, 200, ui, "shopBackToMenu").SetActive(false);
		Make.Button(shop, "shopBacktoPause", 330, 200, ui, "shopBackToPause").SetActive(false);
		Make.Button(shop, "shopBacktoIfrelive", 330, 200, ui, "shopBackToIfrelive").SetActive(false);
		Make.Button(shop, "shopBacktoUpgrade", 330, 200, ui, "shopBackToUpgrade").SetActive(false);
		for(int i = 1; i <= 4; i++)
		{
			// For i = 1 to 4, -450 + 180 * i places the buttons at x -270, -90, 90 and 270, each
			// calling its own numbered method.
			Make.Button(shop, "recharge" + i, -450 + 180 * i, 0, ui, "recharge" + i);
		}

		GameObject gift = Panel(anchor, "PanelGift", 480, out ui.panelGift);
		Make.Button(gift, "giftClose", 330, 200, ui, "GiftPanelGone");
		Make.Button(gift, "RedeemCode", -100, -100, ui, "RedeemCode");
		Make.Button(gift, "RedeemSpree", 100, -100, ui, "RedeemSpree");

		GameObject upgrade = Panel(anchor, "PanelUpgrade", 480, out ui.panelUpgrade);
		Make.Button(upgrade, "upgradeBackMenu", -330, 200, ui, "upgradeBackMenu");
		Make.Button(upgrade, "upgradeBackPause", -330, 200, ui, "upgradeBackPause").SetActive(false);
		Make.Button(upgrade, "upgradeBackGameover", -330, 200, ui, "upgradeBackGameover").SetActive(false);
		Make.Button(upgrade, "upgradeToShop", 330, 200, ui, "upgradeToShop");
		Make.Button(upgrade, "upgradeHome", 0, 200, ui, "upgradeHome");
		GameObject levels = Make.Obj("LevelManager", null, 0, 0, 0);
		Make.Audio(levels);
		LevelManager levelManager = levels.AddComponent<LevelManager>();
		levelManager.buySound = Make.Clip("buy");
		// Entries come in pairs. The even one names the LevelManager fields (lifeStars gives
		// lifeStars_Sprite and lifeStars_Label), and the odd one names the upgrade button and its
		// UIManager method. A field name with no match makes GetField return null and the SetValue
		// call throw.
		string[] rows = { "lifeStars", "Lifestars", "maxBullet", "Maxbullet", "reloadTime", "ReloadTime", "shieldTime", "ShieldTime",
			"doubleScoreTime", "DoubleScoreTime", "powerupTime", "PowerupTime", "scoreTimes", "ScoreTimes", "headshotScoreTimes", "HeadshotScoretimes" };
		for(int i = 0; i < rows.Length; i += 2)
		{
			// i moves in steps of 2, so the rows fall 40 apart: i = 0 gives y 140, i = 2 gives
			// 100, down to i = 14 at -140.
			float y = 140 - 20 * i;
			// Each bar starts at width 0; Host.Show prints the width of every sprite whose name
			// ends in Bar.
			typeof(LevelManager).GetField(rows[i] + "_Sprite").SetValue(levelManager, Make.Sprite(upgrade, rows[i] + "Bar", -100, y, 0));
			typeof(LevelManager).GetField(rows[i] + "_Label").SetValue(levelManager, Make.Label(upgrade, rows[i] + "Price", 120, y));
			Make.Button(upgrade, "upgrade" + rows[i + 1], 250, y, ui, "upgrade" + rows[i + 1]);
		}

		GameObject exchange = Panel(anchor, "PanelIfExchange", 480, out ui.panelIfExchange);
		Make.Button(exchange, "ButtonYes", -100, -60, ui, "ifexchangeYes");
		Make.Button(exchange, "ButtonNotoIfrelive", 100, -60, ui, "ifexchangeNotoIfrelive");
		Make.Button(exchange, "ButtonNotoUpgrade", 100, -60, ui, "ifexchangeNotoUpgrde").SetActive(false);
		GameObject exit = Panel(anchor, "PanelIfExit", 480, out ui.panelIfExit);
		Make.Button(exit, "ifexitYes", -100, -60, ui, "ifexitYes");
		Make.Button(exit, "ifexitNo", 100, -60, ui, "ifexitNo");
		GameObject relive = Panel(anchor, "PanelIfRelive", 480, out ui.panelIfRelive);
		ui.reliveLabel = Make.Label(relive, "price", 0, 40);
		Make.Button(relive, "ifreliveYes", -100, -60, ui, "ifreliveYes");
		Make.Button(relive, "ifreliveNo", 100, -60, ui, "ifreliveNo");
		// Make.Obj returns the child 321, so the panel's own object is reached through the out
		// field and hidden on the next line.
		Make.Obj("321", Panel(anchor, "Panel321Shoot", 0, out ui.panel321Shoot), 0, 0, 0);
		ui.panel321Shoot.gameObject.SetActive(false);
		// Built with no children, so Host's panel list leaves it out while nothing is added under
		// it.
		Make.Obj("PanelTips", anchor, 0, 0, 0).AddComponent<UIPanel>();

		// daoba stays in a local for the knife's fly.daoba; headshotted gets the same script and
		// reaches every enemy through the static field.
		GameObject daoba = Make.Obj("daoba", prefabs, 0, 0, 0);
		daoba.AddComponent<daoba>();
		headshotted = Make.Obj("headshotted", prefabs, 0, 0, 0);
		headshotted.AddComponent<daoba>();
		thunderbolt = Make.Obj("thunderbolt", prefabs, 0, 0, 0);
		arrowbase = Make.Obj("arrowbase", prefabs, 0, 0, 0);
		Make.Audio(arrowbase);
		arrowbase.AddComponent<arrowBose>().appearSound = Make.Clip("arrow");
		// The pop-up template holds a label child and a moveto marker 60 above it; playerstate
		// receives the template, with the HUD as addScoreParent.
		GameObject add = Make.Obj("addScore", prefabs, 0, 0, 0);
		Make.Obj("label", add, 0, 0, 0).AddComponent<addScore>().gameObject.AddComponent<UILabel>();
		Make.Obj("moveto", add, 0, 60, 0);
		state.addScore = add;

		// Make.Clips numbers from 1, so these are fire1 to fire4 and reload1 to reload12.
		fire.gfiresound = Make.Clips("fire", 4);
		fire.reloadsound = Make.Clips("reload", 12);
		fire.hitWithoutbullet = Make.Clip("rapidfire");
		fire.hitWudi = Make.Clip("wudi");
		fire.hitDoublescore = Make.Clip("doublescore");
		fire.hitwithoutbulletParticle = Make.Obj("hitParticle", prefabs, 0, 0, 0).AddComponent<ParticleSystem>();
		fire.hitChickenParticle = Make.Obj("chickenParticle", prefabs, 0, 0, 0).AddComponent<ParticleSystem>();
		fire.onebullet_1 = Make.Sprite(prefabs, "onebullet_1", 0, 0, 30).gameObject;
		fire.onebullet_2 = Make.Sprite(prefabs, "onebullet_2", 0, 0, 30).gameObject;
		fire.damage = 50;
		fire.weaponCam = cam;
		fire.particle_concrete = Make.Obj("particle_concrete", prefabs, 0, 0, 0);
		fire.player = player;
		fire.penetrateVal = 1;
		fire.spark = Make.Obj("spark", gun, 0, 0, 0.5f);
		fire.shield = Make.Obj("shield", player, 0, 0, 1);
		fire.shield.SetActive(false);
		fire.justforsnow = Make.Audio(Make.Obj("snow", gun, 0, 0, 0));
		fire.snowforbing = Make.Clips("snow", 4);
		// The six item percents add up to 100: 20 + 15 + 15 + 15 + 15 + 20.
		fire.ammopercent = 20;
		fire.doublescorepercent = 15;
		fire.shieldpercent = 15;
		fire.bombpercent = 15;
		fire.medicinepercent = 15;
		fire.moneypercent = 20;

		GameManager game = Make.Obj("GameManager", null, 0, 0, 0).AddComponent<GameManager>();
		// With these values, create reaches the clamp of 100 after 60 s, throw after 70 s and
		// special after 50 s, while knife speed has no cap.
		game.minimumCreatePercent = 40;
		game.minimumThrowPercent = 30;
		game.minimumKnifeSpeed = 4;
		game.createPercentStep = 1;
		game.throwPercentStep = 1;
		game.specialPercentStep = 2;
		game.knifeSpeedStep = 0.05f;
		Make.Obj("charging", null, 0, 0, 0).AddComponent<charging>();

		SceneManager spawner = Make.Obj("SceneManager", null, 0, 0, 0).AddComponent<SceneManager>();
		spawner.player = player;
		GameObject routes = Make.Obj("Routes", null, 0, 0, 0);
		// left3 and right3 are the flipping points; the two routes mirror each other across x 0,
		// between 8 and 12 ahead of the player.
		spawner.leftPoints = new Transform[] { Point(routes, "left1", -2, 8, false), Point(routes, "left2", -3, 12, false), Point(routes, "left3", -5.5f, 10, true) };
		spawner.rightPoints = new Transform[] { Point(routes, "right1", 2, 8, false), Point(routes, "right2", 3, 12, false), Point(routes, "right3", 5.5f, 10, true) };
		// Special points get no zombieinfo and no begin child, because createSpecial places copies
		// directly at them, 0.6 up and facing the player.
		spawner.specialPoints = new Transform[] { Facing(routes, "special1", -3.5f, 0.6f, 6).transform, Facing(routes, "special2", 0, 0.6f, 7).transform, Facing(routes, "special3", 3.5f, 0.6f, 6).transform };

		// The knife template goes on the Knife layer with tag knife, and its Rigidbody ignores
		// gravity.
		GameObject knifeObject = Make.Obj("knife", prefabs, 0, 0, 0);
		Make.Box(knifeObject, Make.Knife, "knife", Vector3.zero, new Vector3(0.4f, 0.4f, 0.6f));
		knife = knifeObject.AddComponent<Rigidbody>();
		knife.useGravity = false;
		Make.Audio(knifeObject);
		Flyknife fly = knifeObject.AddComponent<Flyknife>();
		fly.daoba = daoba;
		fly.knifehit = Make.Obj("knifehit", prefabs, 0, 0, 0);
		fly.cam = cam;
		fly.player = player;
		fly.collisonsound = Make.Clips("knife", 3);
		knifeObject.AddComponent<knifeRotate>();

		// dunpai is a kid2 thrower with an extra thin box from 0.4 to 0.6 forward and 0.3 to 1.7
		// high, in front of a body box that reaches only 0.25 forward.
		GameObject dunpai = Thrower("dunpai", Zombiestye.kid2);
		Make.Box(Make.Obj("dunpai", dunpai, 0, 1, 0.5f), Make.Shootable, "dunpai", Vector3.zero, new Vector3(1.2f, 1.4f, 0.2f));
		// SceneManager draws from these three with an even chance; mouse has zombieID 2 and a body
		// 0.6 high.
		spawner.zombies = new GameObject[] { Thrower("zombie", Zombiestye.kid), dunpai, Enemy("mouse", 2, 0.6f) };
		// The hostage is an Enemy with zombieID 1. Its lock box sits 1 up and 0.4 forward, with a
		// Bone006 box 0.5 above it under the same hostagelock tag.
		GameObject hostage = Enemy("hostage", 1, 2);
		GameObject hostageLock = Make.Obj("hostagelock", hostage, 0, 1, 0.4f);
		Make.Box(hostageLock, Make.Shootable, "hostagelock", Vector3.zero, new Vector3(0.8f, 0.5f, 0.2f));
		Make.Box(Make.Obj("Bone006", hostageLock, 0, 0.5f, 0), Make.Shootable, "hostagelock", Vector3.zero, new Vector3(0.3f, 0.3f, 0.2f));
		// Of these five, only the hostage has a ZombieDamageReceiver, so SceneManager sends it to
		// a route point through createZombie and sends the other four to specialPoints. Each sign
		// side gets one draw in five.
		spawner.specials = new GameObject[] { Chicken(), Crate(), hostage, Sign(true), Sign(false) };
	}

	static GameObject Panel(GameObject anchor, string name, float y, out UIPanel panel) {
		panel = Make.Obj(name, anchor, 0, y, 0).AddComponent<UIPanel>();
		return panel.gameObject;
	}

	static GameObject Tip(GameObject parent, string name) {
		GameObject tip = Make.Obj(name, parent, 0, 0, 0);
		tip.AddComponent<UIshanshuo>().shanshuoTime = 5;
		tip.SetActive(false);
		return tip;
	}

	static UISprite PowerUp(GameObject parent, string name, float x) {
		UISprite icon = Make.Sprite(parent, name, x, 150, 40);
		icon.gameObject.AddComponent<AnimatedAlpha>();
		Make.Obj("ring", icon.gameObject, 0, 0, 0).AddComponent<NcUvAnimation>();
		icon.gameObject.SetActive(false);
		return icon;
	}

	// A place that faces the player, who stands at the origin.
	static GameObject Facing(GameObject routes, string name, float x, float y, float z) {
		GameObject place = Make.Obj(name, routes, x, y, z);
		// The vector points from the place back to the origin with y flattened to 0, so the place
		// faces the player without tilting; special1 at (-3.5, 0.6, 6) looks along (3.5, 0, -6).
		place.transform.rotation = Quaternion.LookRotation(new Vector3(-x, 0, -z));
		return place;
	}

	// A spawn point's begin child is where an enemy starts: under the floor, or
	// lying on its back on a point where it flips up (isFanqi).
	static Transform Point(GameObject routes, string name, float x, float z, bool fanqi) {
		// Points sit at height 0, on the floor's top face.
		GameObject point = Facing(routes, name, x, 0, z);
		zombieinfo info = point.AddComponent<zombieinfo>();
		info.isFanqi = fanqi;
		// The child must carry the point's own name, because createZombie finds it with
		// FindChild(beforeTrans.name); a plain point's begin lies 2.6 below it.
		GameObject begin = Make.Obj(name, point, 0, fanqi ? 0 : -2.6f, 0);
		if(fanqi)
		{
			begin.transform.localRotation = Quaternion.Euler(-90, 0, 0);
		}
		return point.transform;
	}

	static GameObject Enemy(string name, int zombieID, float height) {
		GameObject enemy = Make.Obj(name, prefabs, 0, 0, 0);
		// The box centre sits at half the height, so the body runs from the object's origin up to
		// its height: 0 to 2 when the height is 2.
		Make.Box(enemy, Make.Shootable, "Untagged", new Vector3(0, height / 2, 0), new Vector3(1, height, 0.5f));
		enemy.AddComponent<Rigidbody>().useGravity = false;
		Make.Audio(enemy);
		ZombieDamageReceiver zombie = enemy.AddComponent<ZombieDamageReceiver>();
		zombie.zombieID = zombieID;
		zombie.appearSound = Make.Clips("appear", 4);
		zombie.deathSound = Make.Clips("death", 5);
		zombie.headshotted = headshotted;
		zombie.thunderbolt = thunderbolt;
		zombie.arrowbase = arrowbase;
		zombie.arrowbaseSound = Make.Clip("arrow");
		// Make.Anim gives attack1 1.5 s and each of the other five states 1 s.
		Make.Anim(Make.Obj("guaiwu", enemy, 0, 0, 0), "clap", "attack1", "idle", "idle1", "idle2", "idle3");
		return enemy;
	}

	static GameObject Thrower(string name, Zombiestye stye) {
		GameObject enemy = Enemy(name, 0, 2);
		enemy.GetComponent<ZombieDamageReceiver>().myStye = stye;
		enemy.AddComponent<BulletPenetration>();
		// On a body of height 2, this head box spans 2.0 to 2.6, directly above the body box.
		GameObject head = Make.Obj("head", enemy, 0, 2.3f, 0);
		Make.Box(head, Make.Shootable, "head", Vector3.zero, new Vector3(0.6f, 0.6f, 0.5f));
		head.AddComponent<BulletPenetration>();
		throwknife thrower = enemy.AddComponent<throwknife>();
		thrower.knifepoint = Make.Obj("knifepoint", enemy, 0, 1.5f, 1f).transform;
		thrower.knifepoint_1 = thrower.knifepoint;
		thrower.knife = knife;
		thrower.throwSound = Make.Clip("throw");
		BianFu bat = enemy.AddComponent<BianFu>();
		// The bianfu child sits at 2.8, above the head box, and starts hidden.
		bat.bianfuPS = Make.Obj("bianfu", enemy, 0, 2.8f, 0);
		bat.bianfuPS.SetActive(false);
		bat.bianfuSound = Make.Clip("bianfu");
		return enemy;
	}

	static GameObject Chicken() {
		GameObject chicken = Make.Obj("chicken", prefabs, 0, 0, 0);
		Make.Box(chicken, Make.Shootable, "chicken", Vector3.zero, new Vector3(0.8f, 0.8f, 0.8f));
		Make.Audio(chicken);
		// Unlike Enemy, the chicken gets a CharacterController and no Rigidbody.
		chicken.AddComponent<CharacterController>();
		chickenDamageReceiver hen = chicken.AddComponent<chickenDamageReceiver>();
		hen.chickengegege = Make.Clip("gegege");
		hen.chickenChildern = Make.Obj("chickenBody", chicken, 0, 0, 0);
		Make.Anim(hen.chickenChildern, "idle", "jump");
		return chicken;
	}

	// The box: a crate, the items that it may hold, and the shards it breaks into.
	static GameObject Crate() {
		GameObject box = Make.Obj("box", prefabs, 0, 0, 0);
		// The crate's collider is on a child, so a hit reports crate while Host.Show still finds
		// it under the box root.
		Make.Box(Make.Obj("crate", box, 0, 0, 0), Make.Shootable, "box", Vector3.zero, new Vector3(1, 1, 1));
		foreach(string name in new string[] { "ammo", "doubleScore", "shield", "bomb", "medicine", "money", "bigmoney" })
		{
			Item(box, name);
		}
		// FindChild runs before the second money child is made on the next line, so it can only
		// return the one from the loop; the extra item becomes that one's nextInbox.
		InBoxSkill skill = box.transform.FindChild("money").gameObject.AddComponent<InBoxSkill>();
		skill.maincam = cam.transform;
		skill.nextInbox = Item(box, "money");
		GameObject pieces = Make.Obj("suipian", box, 0, 0, 0);
		Make.Audio(pieces);
		pieces.AddComponent<suipianBox>().suilie = Make.Clip("suilie");
		for(int i = 0; i < 4; i++)
		{
			// i % 2 and the integer i / 2 lay the four shards on a 2 by 2 grid: (-0.5, -0.5),
			// (0.5, -0.5), (-0.5, 0.5) and (0.5, 0.5).
			GameObject piece = Make.Obj("piece" + i, pieces, i % 2 - 0.5f, i / 2 - 0.5f, 0);
			// Shard colliders start disabled and the whole suipian holder starts inactive;
			// Host.Show also skips any box whose parent is suipian.
			Make.Box(piece, Make.Shootable, "box", Vector3.zero, new Vector3(0.4f, 0.4f, 0.4f)).enabled = false;
			piece.AddComponent<Rigidbody>();
			piece.AddComponent<breakout>();
		}
		pieces.SetActive(false);
		return box;
	}

	/// <summary>
	/// Every item shares the inbox tag and a 0.7 box and starts hidden, so only its name tells
	/// items apart.
	/// </summary>
	static GameObject Item(GameObject box, string name) {
		GameObject item = Make.Obj(name, box, 0, 0, 0);
		Make.Box(item, Make.Shootable, "inbox", Vector3.zero, new Vector3(0.7f, 0.7f, 0.7f));
		item.AddComponent<moneyBox>();
		item.SetActive(false);
		return item;
	}

	static GameObject Sign(bool isLeft) {
		GameObject sign = Make.Obj("chooseLR", prefabs, 0, 0, 0);
		// Layer 14 is above Make.Shootable, so Host.Show lists the sign and says whether it is
		// left or right.
		Make.Box(sign, Make.Sign, "Untagged", Vector3.zero, new Vector3(1, 1, 0.2f));
		sign.AddComponent<chooseLRrotate>().isLeft = isLeft;
		return sign;
	}
}

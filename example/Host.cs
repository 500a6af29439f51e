/*
 * Drives the built game from text commands. Start resets the engine, reports an Android platform,
 * registers both builders and loads level 0. Do parses one line into engine taps, key presses,
 * time steps or a printed report. Press reads the Make.buttons registry, and Show reads the UI
 * Root and the live objects. Both judge being on screen by positions centred on the screen's
 * middle.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;

// The host's part: it registers the two scene builders, opens the loading screen, and carries out a
// player's commands, one a line: tap X Y, press NAME, key escape, wait S, show.
public static class Host {
	public static void Start() {
		Engine.Reset();
		Application.platform = RuntimePlatform.Android;
		Engine.RegisterLevel(0, LoadingScene.Build);
		Engine.RegisterLevel(1, GameScene.Build);
		Engine.LoadLevel(0);
	}

	public static void Do(string line) {
		// Runs of spaces or tabs count as one separator, so a blank line gives no words and falls
		// into the empty case.
		string[] words = line.Split(new char[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
		int level = Application.loadedLevel;
		try
		{
			switch(words.Length == 0 ? "" : words[0])
			{
				case "":
					break;
				case "tap":
					// A tap on the game, not on a button.
					UICamera.lastHit = new RaycastHit();
					Engine.Tap(Number(words[1]), Number(words[2]));
					break;
				case "press":
					Press(words[1]);
					break;
				// The guard reads words[1] inside the try, so a bare key is caught like any
				// missing argument, and another key name falls through to default.
				case "key" when words[1] == "escape":
					Engine.Key(KeyCode.Escape);
					break;
				case "wait":
					Engine.Run(Number(words[1]));
					break;
				case "show":
					Show();
					break;
				default:
					// An unknown command shares the usage message with parse errors and missing
					// arguments.
					throw new FormatException();
			}
		}
		catch(Exception e) when(e is FormatException || e is IndexOutOfRangeException)
		{
			Console.WriteLine("commands: tap X Y | press NAME | key escape | wait S | show");
		}
		// Checked even after an error, so a level change made before a failure is still reported.
		if(Application.loadedLevel != level)
		{
			Console.WriteLine("level " + Application.loadedLevel + " loaded");
		}
	}

	static float Number(string word) {
		// The invariant culture fixes the decimal point, so 1.5 parses the same under every system
		// locale.
		return float.Parse(word, CultureInfo.InvariantCulture);
	}

	// Within the screen, up to its edges, where the anchored HUD buttons sit.
	static bool OnScreen(Vector3 p) {
		// Screen.width / 2 is integer division: on a 1280 by 720 screen, a point counts when |x| <
		// 641 and |y| < 361.
		return Mathf.Abs(p.x) < Screen.width / 2 + 1 && Mathf.Abs(p.y) < Screen.height / 2 + 1;
	}

	// A press lands on a button that is on screen and takes presses, and calls its method as NGUI would.
	static void Press(string method) {
		List<KeyValuePair<GameObject, MonoBehaviour>> list;
		// Buttons for a method are tried in registration order, and the first one active in
		// hierarchy, with an enabled collider and an on-screen position, is chosen.
		KeyValuePair<GameObject, MonoBehaviour> button = Make.buttons.TryGetValue(method, out list)
			? list.FirstOrDefault(b => b.Key.activeInHierarchy && b.Key.GetComponent<BoxCollider>().enabled && OnScreen(b.Key.transform.position))
			: default(KeyValuePair<GameObject, MonoBehaviour>);
		if(button.Key == null)
		{
			Console.WriteLine("no button on screen for " + method);
			return;
		}
		Vector3 p = button.Key.transform.position;
		// Set before the method runs, so anything reading UICamera.lastHit during the call sees
		// this button's collider.
		UICamera.lastHit = new RaycastHit { collider = button.Key.GetComponent<BoxCollider>(), point = p };
		MethodInfo m = button.Value.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
		m.Invoke(button.Value, null);
		// Adding half the screen turns centred positions into corner-based taps: (-325, -185) on
		// 1280 by 720 becomes (315, 175).
		Engine.Tap(p.x + Screen.width / 2, p.y + Screen.height / 2);
	}

	// The panels on screen: active, with their first active child on screen.
	static List<UIPanel> PanelsOnScreen() {
		List<UIPanel> panels = new List<UIPanel>();
		foreach(UIPanel panel in GameObject.Find("UI Root (2D)/Anchor").GetComponentsInChildren<UIPanel>())
		{
			// Only direct children are enumerated, in order, and a panel with no active child is
			// left out.
			Transform first = panel.transform.Cast<Transform>().FirstOrDefault(c => c.gameObject.activeSelf);
			if(first != null && OnScreen(first.position))
			{
				panels.Add(panel);
			}
		}
		return panels;
	}

	public static List<string> Panels() {
		return PanelsOnScreen().Select(p => p.name).ToList();
	}

	public static void Show() {
		Console.WriteLine("level " + Application.loadedLevel);
		if(Application.loadedLevel == 0)
		{
			YLUIManager loading = GameObject.Find("UI Root (2D)/Loading").GetComponent<YLUIManager>();
			Console.WriteLine("loading bar " + loading.loadingBullet.width + "  rider " + loading.aGuyOnAHourse.transform.Cast<Transform>().First(t => t.gameObject.activeSelf).name);
		}
		if(Application.loadedLevel != 1)
		{
			return;
		}
		List<UIPanel> panels = PanelsOnScreen();
		Console.WriteLine("panels: " + string.Join(" ", panels.Select(p => p.name)));
		// What each panel on screen says: its labels, its upgrade bars and the no-bullet tip that shows.
		foreach(UIPanel panel in panels)
		{
			string says = "";
			foreach(UILabel label in panel.GetComponentsInChildren<UILabel>())
			{
				says += "  " + label.name + "=" + label.text;
			}
			foreach(UISprite bar in panel.GetComponentsInChildren<UISprite>().Where(s => s.name.EndsWith("Bar")))
			{
				says += "  " + bar.name + "=" + bar.width;
			}
			foreach(Transform tip in panel.GetComponentsInChildren<Transform>().Where(t => t.name.StartsWith("noBullet")))
			{
				says += "  " + tip.name;
			}
			if(says != "")
			{
				Console.WriteLine(panel.name + ":" + says);
			}
		}
		Console.WriteLine(string.Format(CultureInfo.InvariantCulture, "coins {0}  health {1}  ammo {2}/{3}  score {4}  kills {5}  headshots {6}",
			playerstate.jinqian, playerstate.health, playerstate.ammoleft, playerstate.ammo, playerstate.score, playerstate.killedTotal, playerstate.headshot));
		// Math.Max holds the timers at 0, so a spent one prints 0.0 instead of a negative count.
		Console.WriteLine(string.Format(CultureInfo.InvariantCulture, "rapid fire {0:0.0}s  double score {1:0.0}s  shield {2:0.0}s",
			Math.Max(0, playerstate.canAlwaysFire), Math.Max(0, playerstate.doubleScore), Math.Max(0, playerstate.withoutHurtedShield)));
		Camera cam = SceneManager.self.player.GetComponentInChildren<Camera>();
		foreach(GameObject go in Engine.Objects)
		{
			// Only root objects are listed, each followed by the boxes beneath it.
			if(go.transform.parent != null || !go.activeInHierarchy || go.tag == "Floor")
			{
				continue;
			}
			string parts = "";
			foreach(BoxCollider box in go.GetComponentsInChildren<BoxCollider>())
			{
				// Rotating the collider centre into world space before projecting gives its screen
				// point; s.z > 0 then keeps only boxes in front of the camera.
				Vector3 s = cam.WorldToScreenPoint(box.transform.position + box.transform.rotation * box.center);
				// layer >= Make.Shootable admits the Shootable, Knife and Sign layers and drops UI
				// and default-layer boxes.
				if(box.enabled && box.gameObject.layer >= Make.Shootable && box.transform.parent?.name != "suipian" && s.z > 0)
				{
					parts += string.Format(" {0} ({1:0}, {2:0})", box.name, s.x, s.y);
				}
			}
			ZombieDamageReceiver zombie = go.GetComponent<ZombieDamageReceiver>();
			chooseLRrotate sign = go.GetComponent<chooseLRrotate>();
			if(parts != "")
			{
				Console.WriteLine(go.name + (zombie != null ? (zombie.isDead ? " dead" : " hp " + zombie.hitPoints) : "") + (sign != null ? (sign.isLeft ? " left" : " right") : "") + ":" + parts);
			}
		}
	}
}

using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Starts the game as the start does, from no saved data, and drives it with a player's commands.
public class Play : IDisposable {
	protected readonly StringWriter output = new StringWriter();
	readonly TextWriter console = Console.Out;

	public Play() {
		Console.SetOut(output);
		File.Delete("playerprefs.txt");
		Host.Start();
		UnityEngine.Random.seed = 7;
	}

	public void Dispose() {
		Console.SetOut(console);
	}

	// The menu of level 1, with what an earlier test left of a round cleared, as a new start has it.
	protected static void Menu() {
		Do("wait 1.5");
		GameManager.self.dataReset();
	}

	protected static void Do(params string[] commands) {
		foreach(string command in commands)
		{
			Host.Do(command);
		}
	}

	// A round in which specials come only when a test asks for them.
	protected static void StartRound() {
		Menu();
		GameManager.self.specialPercentStep = 0;
		Do("press gamePlay", "wait 1", "press goneTemporaryShop", "wait 4");
	}

	protected static GameObject Find(string name) {
		return Engine.Objects.LastOrDefault(o => o.name == name && o.activeInHierarchy);
	}

	protected static GameObject Template(string name) {
		return Engine.Objects.First(o => o.name == name && o.transform.parent != null && o.transform.parent.name == "Prefabs");
	}

	protected static bool Panels(params string[] panels) {
		return Host.Panels().Where(p => p != "PanelTips").SequenceEqual(panels);
	}

	protected static void Until(Func<bool> done) {
		for(int i = 0; i < 1800 && !done(); i++)
		{
			Engine.Frame();
		}
	}

	// Only this template comes, at this left point, until one more of it is there.
	protected static GameObject Enemy(string template, string point) {
		SceneManager.self.zombies = new GameObject[] { Template(template) };
		SceneManager.self.leftPoints = new Transform[] { GameObject.Find("Routes/" + point).transform };
		SceneManager.self.chooseLeft();
		GameManager.self.minimumCreatePercent = 100;
		return Spawned(template + "(Clone)");
	}

	protected static GameObject Special(GameObject template, string point = "special2") {
		SceneManager.self.specials = new GameObject[] { template };
		SceneManager.self.specialPoints = new Transform[] { GameObject.Find("Routes/" + point).transform };
		GameManager.self.specialPercentStep = 1000;
		return Spawned(template.name + "(Clone)");
	}

	static GameObject Spawned(string name) {
		HashSet<GameObject> before = new HashSet<GameObject>(Engine.Objects.Where(o => o.name == name));
		GameManager.self.createPercentStep = 0;
		Until(() => Engine.Objects.Any(o => o.name == name && !before.Contains(o)));
		GameManager.self.minimumCreatePercent = 0;
		GameManager.self.specialPercentStep = 0;
		return Engine.Objects.First(o => o.name == name && !before.Contains(o));
	}

	// A tap on the screen point of a collider's center, or of a point in the object's own axes.
	protected static void Shoot(GameObject target) {
		BoxCollider box = target.GetComponent<BoxCollider>();
		Shoot(target, box.center);
	}

	protected static void Shoot(GameObject target, Vector3 local) {
		Vector3 s = SceneManager.self.player.GetComponentInChildren<Camera>().WorldToScreenPoint(target.transform.position + target.transform.rotation * local);
		Do(FormattableString.Invariant($"tap {s.x} {s.y}"));
	}
}

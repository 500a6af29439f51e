using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Starts the game as the start does, from no saved data, and drives it with the player's commands.
public class Play : IDisposable {
	protected readonly StringWriter output = new StringWriter();
	readonly TextWriter console = Console.Out;

	public Play() {
		Console.SetOut(output);
		File.Delete("playerprefs.txt");
		Host.Start();
		UnityEngine.Random.seed = 7;
		Do("wait 1.5");
		GameManager.self.dataReset();
	}

	public void Dispose() {
		Console.SetOut(console);
	}

	protected static void Do(params string[] commands) {
		foreach(string command in commands)
		{
			Host.Do(command);
		}
	}

	protected static GameObject Find(string name) {
		return Engine.Objects.FirstOrDefault(o => o.name == name && o.activeInHierarchy);
	}

	protected static T Scene<T>() where T : class {
		return Engine.Objects.Select(o => o.GetComponent<T>()).FirstOrDefault(c => c != null);
	}

	// The screen point of a collider's center, where a tap aims at it.
	protected static void Shoot(GameObject target) {
		BoxCollider box = target.GetComponent<BoxCollider>();
		Vector3 s = SceneManager.self.player.GetComponentInChildren<Camera>().WorldToScreenPoint(box.transform.position + box.transform.rotation * box.center);
		Do(FormattableString.Invariant($"tap {s.x} {s.y}"));
	}

	// Play, close the pre-round shop, and wait out the countdown.
	protected static void StartRound() {
		Do("press gamePlay", "wait 1", "press goneTemporaryShop", "wait 3");
	}
}

using System;
using UnityEngine;
using Xunit;

public class ScratchTests : Play {
	[Fact]
	public void Scratch() {
		StartRound();
		GameManager.self.minimumCreatePercent = 100;
		Do("wait 4", "show");
		foreach (GameObject go in Engine.Objects) if (go.GetComponent<ZombieDamageReceiver>() != null) {
			System.IO.File.AppendAllText("/tmp/scratch.log", "\n" + go.name + " " + go.transform.position + " fwd " + go.transform.forward);
			foreach (BoxCollider b in go.GetComponentsInChildren<BoxCollider>()) System.IO.File.AppendAllText("/tmp/scratch.log", "\n" + "  " + b.name + " " + (b.transform.position + b.transform.rotation * b.center));
		}
		System.IO.File.AppendAllText("/tmp/scratch.log", "\n" + output.ToString());
	}
}

using System;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

public class ScratchTests : Play {
	static void Log(object o) { System.IO.File.AppendAllText("/tmp/scratch.log", o + "\n"); }
	[Fact]
	public void Scratch() {
		StartRound();
		GameManager.self.minimumCreatePercent = 30;
		GameManager.self.minimumThrowPercent = 100;
		for (int i = 0; i < 1200; i++) {
			Engine.Frame();
			var ks = Engine.Objects.Where(o => o.name == "knife(Clone)").ToArray();
			if (i % 10 == 0) Log(i + " health " + playerstate.health + " tips " + GameObject.Find("UI Root (2D)/Anchor/PanelTips").transform.childCount + " knives " + string.Join(" ", ks.Select(k => k.transform.position + (k.GetComponent<Rigidbody>().useGravity ? "G" : ""))));
		}
		Log(output);
	}
}

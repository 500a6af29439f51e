using UnityEngine;
using Xunit;
public class ScratchTests : Play {
	static void Log(object o) { System.IO.File.AppendAllText("/tmp/scratch.log", o + "\n"); }
	[Fact]
	public void Scratch() {
		StartRound();
		GameManager.self.minimumThrowPercent = 100;
		playerstate.health = 1;
		Enemy("zombie", "left1");
		Until(() => GameManager.playerdead);
		Do("wait 1", "show");
		Log(output);
	}
}

using System;
using UnityEngine;

// The start: the loading screen opens, then the player's commands are read from standard input, one
// a line, until its end or until the game quits.
public static class Program {
	public static void Main() {
		Host.Start();
		Console.WriteLine("level 0 (loading). commands: tap X Y | press NAME | key escape | wait S | show");
		string line;
		while(!Engine.quit && (line = Console.ReadLine()) != null)
		{
			Host.Do(line);
		}
	}
}

// The console player: boots the game and feeds it the commands typed on standard input.
using System;
using UnityEngine;

static class Program
{
	static void Main (string[] args)
	{
		int seed = Environment.TickCount;
		int at = Array.IndexOf (args, "--seed");
		if (at >= 0 && at + 1 < args.Length) seed = int.Parse (args [at + 1]);
		var player = new Player.Interpreter (Console.Out, seed);
		string line;
		while ((line = Console.ReadLine ()) != null && player.Execute (line)) { }
	}
}

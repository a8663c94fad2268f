using System;
using System.IO;
using UnityEngine;

/// <summary>
/// The start: plays the commands read from standard input, one a line, until the input ends or the
/// game quits. PlayerPrefs live in the file named by the first argument, by default next to the
/// program, so a later run keeps what this one chose.
/// </summary>
static class Program
{
	static void Main(string[] args)
	{
		PlayerPrefs.Open(args.Length > 0 ? args[0] : Path.Combine(AppContext.BaseDirectory, "PlayerPrefs.txt"));
		var player = new Player(Console.Out);
		string line;
		while ((line = Console.ReadLine()) != null && player.Run(line)) { }
		// Unity writes PlayerPrefs when the application quits.
		PlayerPrefs.Save();
	}
}

using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// A first run of the example, with new PlayerPrefs and a fixed seed, driven by its commands; what the
/// game and the example print is kept in output.
/// </summary>
public class Game
{
	protected readonly StringWriter output = new StringWriter();
	readonly string prefs = Path.GetTempFileName();
	Player player;

	public Game()
	{
		Console.SetOut(output);
		PlayerPrefs.Open(prefs);
		UnityEngine.Random.InitState(7);
		player = new Player(output);
	}

	/// <summary>Runs the commands; false once the game has quit.</summary>
	protected bool Run(params string[] commands) => commands.Aggregate(true, (running, command) => player.Run(command));

	/// <summary>A later run: the prefs are saved at quit and read back at the start.</summary>
	protected void Restart()
	{
		PlayerPrefs.Save();
		PlayerPrefs.Open(prefs);
		player = new Player(output);
	}

	protected static bool Shown(string name) => GameObject.Find(name) != null;

	protected static T Find<T>(string name) => GameObject.Find(name).GetComponent<T>();

	protected static MainScript Main => Find<MainScript>("Main Camera");

	protected static CubePropeteries Tile(int x, int y, int z) => Find<CubePropeteries>("CubeX" + x + "Y" + y + "Z" + z);

	protected static CubePropeteriesTutorial TutorialTile(int x, int y, int z) => Find<CubePropeteriesTutorial>("CubeX" + x + "Y" + y + "Z" + z);

	protected static List<CubePropeteries> Tiles() =>
		Main.wrapper.transform.Cast<Transform>().Select(t => t.GetComponent<CubePropeteries>()).Where(t => t != null).ToList();

	protected void Tap(Component tile) { Run("tap " + tile.name.Substring(5).Replace('Y', ' ').Replace('Z', ' ')); }

	/// <summary>Marks every mine, turning the board so that each face in turn is toward the camera.</summary>
	protected void MarkAllMines()
	{
		Run("click MarkButton");
		float front = Tile(1, 1, 1).transform.position.z;
		foreach (string turn in new[] { "wait 0", "drag 300 0", "drag 300 0", "drag 300 0", "drag 0 300", "drag 0 600" }) {
			Run(turn);
			foreach (CubePropeteries mine in Tiles().Where(t => t.isMine && !t.isMarked && t.transform.position.z < front + 0.7f).ToList())
				Tap(mine);
		}
	}
}

using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using Xunit;

// The engine's state is static: the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Starts the game in its host as the README does, on a fresh saved-preferences file, and drives it
/// with typed commands. A saved profile can be given as name=value pairs; a whole key\tkind\tvalue
/// line is written as it is.
/// </summary>
public sealed class Play : IDisposable
{
	readonly StringWriter output = new StringWriter();
	readonly string prefs = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".prefs");
	Host host;

	public Play(params string[] saved) : this(960, 640, saved) { }

	public Play(int width, int height, params string[] saved)
	{
		List<string> lines = new List<string>();
		foreach (string entry in saved)
		{
			string[] pair = entry.Split('=');
			lines.Add(entry.Contains("\t") ? entry : "player1_0_" + pair[0] + "\t" + (pair[1].Contains(",") ? "s" : "i") + "\t" + pair[1]);
		}
		File.WriteAllLines(prefs, lines);
		Engine.Out = output;
		host = new Host(prefs, width, height);
	}

	public string Printed { get { return output.ToString(); } }

	// Runs the commands; returns what they printed.
	public string Do(params string[] commands)
	{
		int from = output.GetStringBuilder().Length;
		foreach (string command in commands)
			host.Command(command);
		return output.ToString().Substring(from);
	}

	public string Look() { return host.Look(); }

	public bool Shows(string line) { return Array.IndexOf(Look().Split('\n'), line) >= 0; }

	// The app is suspended and closed, then started again on the same saved game.
	public string Restart()
	{
		host.Quit();
		Assert.Empty(Engine.Errors);
		int from = output.GetStringBuilder().Length;
		host = new Host(prefs);
		return output.ToString().Substring(from);
	}

	// The centre of a square of the board on the 960 x 640 screen.
	public static string Cell(int row, int col)
	{
		return (282.93f + 76.207f * (col + 0.5f)) + " " + (41.6f + 77.333f * (row + 0.5f));
	}

	public void Tap(string name) { Do("tap " + name); }
	public void TapCell(int row, int col) { Do("tap Background " + Cell(row, col)); }

	// The map's page for the level, then its card.
	public string StartLevel(int level)
	{
		return Do("tap PlayButton", "tap Star" + ((level - 1) / 10 + 1), "tap Level" + ((level - 1) % 10 + 1));
	}

	// Level 1 from a new save, through its tutorial to the makeup remover placed in the groupies' row.
	public void Tutorial()
	{
		StartLevel(1);
		Do("tap Background 600 400", "wait 2", "tap Coin(Clone)", "tap Card3");
		TapCell(2, 0);
		Do("wait 12", "tap Coin(Clone)", "tap TreeCoin", "tap Card2");
		TapCell(2, 1);
	}

	// Two sky coins buy the makeup remover, placed in the groupies' row.
	public void Defend()
	{
		Do("wait 1", "tap Coin(Clone)", "wait 7", "tap Coin(Clone)", "tap Card2");
		TapCell(2, 1);
	}

	public void Dispose()
	{
		host.Quit();
		File.Delete(prefs);
		Assert.Empty(Engine.Errors);
	}
}

using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// The stand-ins keep static state: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Drives the game as the start program joins it: its scene, its player loop and its commands.
public abstract class Play : IDisposable
{
	// What a save holds for a new game, beside the items (all 0).
	const string newGame = "CHAPTERNUM=1 DIRECTION=1N SCREWNR=True SCREWNL=True SCREWER=True SCREWEL=True SCREWSR=True SCREWSL=True SCREWWR=True SCREWWL=True LIDN=True LIDE=True LIDS=True LIDW=True DARKBOXLOCK=True DRAWERLOCK=True NANKINLOCK=True TREERINGSLOCK=True";

	protected StringWriter log = new StringWriter();
	TextWriter console = Console.Out;

	protected Play()
	{
		Console.SetOut(log);
		PlayerPrefs.DeleteAll();
	}

	public void Dispose()
	{
		Console.SetOut(console);
	}

	// Starts the game from what PlayerPrefs hold; with a save, from a new game's save changed in
	// the given keys (KEY=VALUE, a number for an int).
	protected string Start(string save = null)
	{
		if (save != null)
		{
			foreach (string[] pair in (newGame + " " + save).Split(' ').Select(p => p.Split('=')))
			{
				if (int.TryParse(pair[1], out int number)) PlayerPrefs.SetInt(pair[0], number);
				else PlayerPrefs.SetString(pair[0], pair[1]);
			}
		}
		Host.Build();
		PlayerLoop.Run(6f);
		return Host.Describe();
	}

	protected string Restart()
	{
		PlayerLoop.Quit();
		return Start();
	}

	// Commands separated by commas; returns the screen after the last.
	protected string Do(string commands)
	{
		foreach (string command in commands.Split(','))
		{
			Assert.True(Host.Command(command), command);
		}
		return Host.Describe();
	}

	protected static string Repeat(string command, int times)
	{
		return string.Join(",", Enumerable.Repeat(command, times));
	}

	// The item bar without its empty boxes.
	protected static string Items(string screen)
	{
		return string.Join(" ", Line(screen, "items").Split(' ').Where(i => i != "BLANK"));
	}

	// One line of the screen: layers, buttons, items, window, alert or end.
	protected static string Line(string screen, string name)
	{
		string line = screen.Split('\n').FirstOrDefault(l => l.StartsWith(name + ":"));
		return line?.Substring(name.Length + 1).Trim();
	}
}

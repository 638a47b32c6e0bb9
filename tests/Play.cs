using System;
using System.Collections.Generic;
using System.IO;
using Xunit;

[assembly: CollectionBehavior (DisableTestParallelization = true)]

/// <summary>
/// Plays typed lines through the start, as a player does, and gives back the lines it printed.
/// </summary>
public static class Play
{
	public static List<string> From (string scene, params string[] lines)
	{
		return Printed (() => {
			Program.Start (scene);
			Do (lines);
		});
	}

	public static List<string> Then (params string[] lines)
	{
		return Printed (() => Do (lines));
	}

	static void Do (string[] lines)
	{
		foreach (var line in lines)
			Program.Do (line);
	}

	static List<string> Printed (Action play)
	{
		var printed = new StringWriter ();
		var console = Console.Out;
		Console.SetOut (printed);
		try {
			play ();
		} finally {
			Console.SetOut (console);
		}
		return new List<string> (printed.ToString ().Split (Environment.NewLine, StringSplitOptions.RemoveEmptyEntries));
	}
}

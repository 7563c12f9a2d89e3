// The host: plays Unity's part for the game (see README). Reads one command a line from standard input.
using System;
using System.IO;

public static class Program
{
	public static void Main(string[] args)
	{
		bool viewer = Array.IndexOf(args, "viewer") >= 0;
		string prefs = Path.Combine(Environment.CurrentDirectory, viewer ? "viewer.prefs" : "game.prefs");
		Host.Start(viewer, prefs, Environment.TickCount);
		Console.WriteLine(viewer ? "cutscene viewer started; type a command, or 'help'" : "game started; type a command, or 'help'");
		Console.Write(Host.Show());
		string line;
		while ((line = Console.ReadLine()) != null) {
			string output = Host.Execute(line);
			if (output == null) break;
			Console.Write(output);
		}
	}
}

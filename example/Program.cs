// The start: a console program that does Unity's part. It builds each scene's objects in code
// (Scenes), starts at scene 0 and runs frames of 1/45 s from typed commands (Commands), read from
// standard input or from the files given as arguments.
using System;
using System.IO;
using UnityEngine;

public static class Program
{
	public static void Main(string[] args)
	{
		Scenes.Register();
		EngineHost.LoadScene(0);
		if (args.Length == 0)
			RunLines(Console.In);
		foreach (string file in args)
			using (StreamReader reader = new StreamReader(file))
				RunLines(reader);
	}

	static void RunLines(TextReader reader)
	{
		string line;
		while (!EngineHost.Quitted && (line = reader.ReadLine()) != null)
		{
			try { Commands.Run(line); }
			catch (Exception e) { Console.WriteLine("Error: " + e.Message); }
		}
	}
}

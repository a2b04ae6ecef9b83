// Shared by the tests: a fresh engine and game state, a scene loaded through the example's
// builders, driven with the example's commands, and the console lines captured.
using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public abstract class Play : IDisposable
{
	readonly StringWriter m_out = new StringWriter();
	readonly TextWriter m_console = Console.Out;

	protected Play()
	{
		EngineHost.Reset();
		WorldHelper.items.Clear();
		WorldHelper.LevelPicked = 0;
		WorldHelper.GamePaused = false;
		Scenes.Register();
		Console.SetOut(m_out);
	}

	public void Dispose() { Console.SetOut(m_console); }

	/// <summary>Everything written to the console so far.</summary>
	protected string Output { get { return m_out.ToString(); } }

	protected static void Load(int scene) { EngineHost.LoadScene(scene); }

	/// <summary>Runs example commands, one a line.</summary>
	protected static void Run(params string[] lines)
	{
		foreach (string line in lines) Commands.Run(line);
	}

	protected static GameObject Find(string name)
	{
		GameObject go = GameObject.Find(name);
		Assert.True(go != null, "no active object " + name);
		return go;
	}

	protected static T Find<T>(string name) { return Find(name).GetComponent<T>(); }
}

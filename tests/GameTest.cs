using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Base of the tests: a new player in a temporary save folder, MenuScene loaded through the
/// host's own start, and the host's commands to drive it. The printed output is kept.
/// </summary>
public abstract class GameTest : IDisposable
{
	protected readonly string dataPath = Path.Combine(Path.GetTempPath(), "game-test-" + Guid.NewGuid().ToString("N"));
	readonly StringWriter output = new StringWriter();
	readonly TextWriter console = Console.Out;

	protected GameTest()
	{
		Console.SetOut(output);
		foreach (Type t in new[] { typeof(Variables), typeof(UserPrefs), typeof(Constants), typeof(HornAlert) })
			t.TypeInitializer?.Invoke(null, null);
		ETCInput.Reset();
		GameHost.Start(dataPath);
	}

	public void Dispose()
	{
		Console.SetOut(console);
		Engine.Reset();
		if (Directory.Exists(dataPath)) Directory.Delete(dataPath, true);
	}

	/// <summary>Runs host commands, one a line.</summary>
	protected void Do(params string[] commands) { foreach (string c in commands) GameHost.Execute(c); }

	protected string Output { get { return output.ToString(); } }
	protected static GameManager.GameState State { get { return SingeltonBase<GameManager>.Instance.GetCurrentGameState(); } }
	protected static GameObject Tagged(string tag) { return GameObject.FindWithTag(tag); }
	protected static bool Shown(string name) { return GameObject.Find(name) != null; }
	protected static string[] Events { get { return SingeltonBase<GAManager>.Instance.events.ToArray(); } }

	/// <summary>From the main menu through player selection and loading into the first level's Gameplay.</summary>
	protected void Play() { Do("wait 2", "click btn_PlayMM", "wait 1", "click btn_Play", "wait 3"); }

	/// <summary>Saved values as a new start reads them.</summary>
	protected void Reload()
	{
		PlayerPrefs.Save();
		Application.persistentDataPath = dataPath;
		UserPrefs.Load();
	}
}

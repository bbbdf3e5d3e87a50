// The start program: Unity's part and no more. It registers the scenes and prefabs, loads
// MenuScene, runs frames of 1/60 s, and is the phone's touch screen, back key and joystick: it
// reads one command a line from standard input.
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public static class GameHost
{
	static bool registered;

	/// <summary>Loads MenuScene with the saved data kept in the given folder.</summary>
	public static void Start(string dataPath)
	{
		if (!registered) { Scenes.Register(); registered = true; }
		Engine.Reset();
		Application.persistentDataPath = dataPath;
		Engine.LoadScene("MenuScene");
	}

	/// <summary>Runs one command; each runs at least one frame. False once the game has ended.</summary>
	public static bool Execute(string line)
	{
		string[] words = line.Trim().Split(' ', 2, StringSplitOptions.RemoveEmptyEntries);
		string argument = words.Length > 1 ? words[1].Trim() : "";
		int frames = 1;
		switch (words.Length > 0 ? words[0] : "")
		{
			case "wait":
				Engine.Run(float.Parse(argument, CultureInfo.InvariantCulture));
				return !Engine.quitRequested;
			case "click":
				Selectable button = UnityEngine.Object.FindObjectsOfType<Selectable>().FirstOrDefault(b => b.name == argument);
				// An exception in a click handler is printed and the game goes on, as Engine does for messages.
				if (button != null)
					try { button.onClick.Invoke(); }
					catch (Exception e) { Engine.Report(e, "click " + argument); }
				else Console.WriteLine("no active button " + argument);
				break;
			case "back":
				Input.SimulateKey(KeyCode.Escape);
				break;
			case "tap":
				float[] xy = argument.Split(' ').Select(s => float.Parse(s, CultureInfo.InvariantCulture)).ToArray();
				Input.SimulateTouch(new Vector2(xy[0], xy[1]));
				frames = 2;
				break;
			case "axis":
				string[] axis = argument.Split(' ');
				ETCInput.SetAxis(axis[0], float.Parse(axis[1], CultureInfo.InvariantCulture));
				break;
			case "press":
				ETCInput.Press(argument);
				break;
			case "screen":
				PrintScreen();
				break;
			case "quit":
				return false;
			case "":
				break;
			default:
				Console.WriteLine("unknown command " + words[0]);
				break;
		}
		for (int i = 0; i < frames && !Engine.quitRequested; i++) Engine.Frame(1f / 60f);
		return !Engine.quitRequested;
	}

	/// <summary>Prints the active UI: each object's name, its Text, its Image fill, and the game state.</summary>
	static void PrintScreen()
	{
		foreach (Graphic g in UnityEngine.Object.FindObjectsOfType<Graphic>())
		{
			if (g is Text t) Console.WriteLine("  " + g.name + ": \"" + t.text + "\"");
			else if (g is Image i) Console.WriteLine("  " + g.name + (i.GetComponent<Selectable>() != null ? " [button]" : "") + (i.fillAmount < 1f ? " fill " + i.fillAmount.ToString("0.00", CultureInfo.InvariantCulture) : ""));
		}
		foreach (Selectable s in UnityEngine.Object.FindObjectsOfType<Selectable>())
			if (s.GetComponent<Image>() == null) Console.WriteLine("  " + s.name + " [button]");
		GameManager manager = UnityEngine.Object.FindObjectOfType<GameManager>();
		Console.WriteLine("state " + (manager != null ? manager.GetCurrentGameState().ToString() : "none") + ", scene " + Application.loadedLevelName + ", time scale " + Time.timeScale);
	}

	public static void Main(string[] args)
	{
		Start(args.Length > 0 ? args[0] : Path.Combine(AppContext.BaseDirectory, "SaveData"));
		string line;
		while ((line = Console.ReadLine()) != null && Execute(line)) { }
	}
}

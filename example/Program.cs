// The example: starts the game at scene 0 and plays it from typed commands, one a line:
// click X Y, key NAME, look DX DY, wait N (frames), gui, prefs, quit. What the game logs is
// printed as it happens. With a file name as its argument, the saved preferences live there.
using System;
using UnityEngine;

static class Program
{
	static void Main(string[] args)
	{
		Engine.LoadScene = Scenes.Load;
		if (args.Length > 0) Engine.PrefsFile = args[0];
		Scenes.Load(0);
		Engine.Frame();
		string line;
		while (!Engine.QuitRequested && (line = Console.ReadLine()) != null)
		{
			string[] w = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
			try
			{
				switch (w.Length > 0 ? w[0] : "")
				{
					case "click": Engine.Click(float.Parse(w[1]), float.Parse(w[2])); Engine.Frame(); break;
					case "key": Engine.Press(Enum.Parse<KeyCode>(w[1], true)); Engine.Frame(); break;
					case "look": Engine.Axis("Mouse X", float.Parse(w[1])); Engine.Axis("Mouse Y", float.Parse(w[2])); Engine.Frame(); break;
					case "wait": Engine.Frames(int.Parse(w[1])); break;
					case "gui": foreach (GuiCall c in Engine.Gui) Console.WriteLine("  " + c); break;
					case "prefs": foreach (var p in PlayerPrefs.All) Console.WriteLine("  " + p.Key + " = " + p.Value); break;
					case "quit": Engine.QuitRequested = true; break;
					case "": break;
					default: throw new FormatException();
				}
			}
			catch (Exception e) when (e is FormatException || e is IndexOutOfRangeException || e is ArgumentException)
			{
				Console.WriteLine("commands: click X Y, key NAME, look DX DY, wait N, gui, prefs, quit");
			}
		}
		PlayerPrefs.Save();
	}
}

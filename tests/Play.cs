// Shared by the tests: a fresh engine with a scene built as the example builds it, and a
// player's hands on it.
using System;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

static class Play
{
	// Level 0 is the menu; the setup runs on the built scene before its first frame.
	public static void Scene(int level, Action setup = null)
	{
		Reset();
		Application.loadedLevel = level;
		Scenes.Load(level);
		setup?.Invoke();
		Engine.Frame();
	}

	// A scene of one object with one script, set up by the caller.
	public static T Only<T>(Action<T> setup = null) where T : MonoBehaviour, new()
	{
		Reset();
		T script = Scenes.Add<T>(new GameObject(typeof(T).Name));
		setup?.Invoke(script);
		Engine.Frame();
		return script;
	}

	static void Reset()
	{
		Engine.Reset();
		Engine.LoadScene = Scenes.Load;
	}

	public static void Key(KeyCode key)
	{
		Engine.Press(key);
		Engine.Frame();
	}

	static GuiCall[] Drawn(string name) { return Engine.Gui.Where(g => g.Style == name || g.Image == name || g.Text == name).ToArray(); }
	public static bool Shows(string name) { return Drawn(name).Length > 0; }

	// Clicks the middle of the nth drawn element of that style, texture or text.
	public static void Click(string name, int nth = 0)
	{
		Rect r = Drawn(name)[nth].Rect;
		Engine.Click(r.x + r.width / 2, r.y + r.height / 2);
		Engine.Frame();
	}

	public static T Get<T>(string name) where T : Component { return GameObject.Find(name).GetComponent<T>(); }
	public static int Pref(string key) { return PlayerPrefs.GetInt(key); }
	public static bool Logged(string text) { return Engine.Log.Any(l => l.Contains(text)); }
}

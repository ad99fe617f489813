// Stand-in for Unity 4's immediate-mode GUI, screen and input. As in Unity, OnGUI runs twice a
// frame, a Layout pass and then a Repaint pass. Nothing is drawn: every call of the Repaint pass is
// recorded in Engine.Gui, and a button returns true there in the frame of a click inside it (the
// first button in call order that holds the click takes it).
using System.Collections.Generic;

namespace UnityEngine
{
	public class Texture : Object
	{
		public int width = 64, height = 64;
	}

	public class GUIStyle
	{
		public string name;
		public int fontSize;
		public float fixedWidth, fixedHeight;
	}

	public class GUISkin : Object
	{
		public GUIStyle[] customStyles = new GUIStyle[0];
		public GUIStyle horizontalSlider = new GUIStyle(), horizontalSliderThumb = new GUIStyle(), verticalSliderThumb = new GUIStyle();
	}

	public class GUIText : Behaviour { }

	public enum EventType { Layout, Repaint }

	public class Event
	{
		public static Event current = new Event();
		public EventType type;
	}

	public static class GUI
	{
		public static GUISkin skin;
		public static int depth;
		internal static Vector2? click;
		internal static bool taken;

		static bool Clicked(string kind, Rect position, string text, Texture image, GUIStyle style)
		{
			Record(kind, position, text, image, style);
			if (click == null || taken || Event.current.type != EventType.Repaint || !position.Contains(click.Value)) return false;
			return taken = true;
		}

		static void Record(string kind, Rect position, string text, Texture image, GUIStyle style)
		{
			Engine.Gui.Add(new GuiCall { Kind = kind, Rect = position, Text = text, Image = image != null ? image.name : null, Style = style != null ? style.name : null });
		}

		public static bool Button(Rect position, string text) { return Clicked("button", position, text, null, null); }
		public static bool Button(Rect position, Texture image) { return Clicked("button", position, null, image, null); }
		public static bool Button(Rect position, string text, GUIStyle style) { return Clicked("button", position, text, null, style); }
		public static bool Button(Rect position, Texture image, GUIStyle style) { return Clicked("button", position, null, image, style); }
		public static void DrawTexture(Rect position, Texture image) { Record("texture", position, null, image, null); }
		public static void Label(Rect position, string text) { Record("label", position, text, null, null); }
		public static void Label(Rect position, string text, GUIStyle style) { Record("label", position, text, null, style); }

		// A click inside sets the value from where it falls, topValue at the top edge.
		public static float VerticalSlider(Rect position, float value, float topValue, float bottomValue)
		{
			if (Clicked("slider", position, value.ToString("0.##"), null, null))
				value = topValue + (bottomValue - topValue) * (click.Value.y - position.y) / position.height;
			return value;
		}
	}

	public static class Screen
	{
		public static int width = 1280, height = 720;
		public static bool showCursor, lockCursor;
	}

	public enum KeyCode
	{
		None, Backspace, Tab, Return, Escape, Space,
		Alpha0, Alpha1, Alpha2, Alpha3, Alpha4, Alpha5, Alpha6, Alpha7, Alpha8, Alpha9,
		A, B, C, D, E, F, G, H, I, J, K, L, M, N, O, P, Q, R, S, T, U, V, W, X, Y, Z,
		UpArrow, DownArrow, RightArrow, LeftArrow, Mouse0, Mouse1
	}

	public static class Input
	{
		internal static readonly HashSet<KeyCode> down = new HashSet<KeyCode>(), held = new HashSet<KeyCode>();
		internal static readonly Dictionary<string, float> axes = new Dictionary<string, float>();

		public static bool GetKeyDown(KeyCode key) { return down.Contains(key); }
		public static bool GetKey(KeyCode key) { return held.Contains(key); }
		public static bool anyKeyDown { get { return down.Count > 0 || GUI.click != null; } }
		public static bool anyKey { get { return held.Count > 0; } }
		public static float GetAxis(string axisName) { return axes.TryGetValue(axisName, out float v) ? v : 0; }

		internal static void Clear() { down.Clear(); held.Clear(); axes.Clear(); }
	}
}

// Stand-in for Unity 4's application services: levels, links, quitting, screenshots (a blank PNG:
// there is no renderer), typed PlayerPrefs saved to the host's file, time, the log, and WWW over
// real HTTP.
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Net.Http;
using System.Threading.Tasks;

namespace UnityEngine
{
	public static class Application
	{
		public static int loadedLevel;
		public static void LoadLevel(int index) { Engine.LoadLevel(index); }
		/// <summary>
		/// Only logs the link; Unity opens it in the system browser.
		/// </summary>
		public static void OpenURL(string url) { Engine.Write("url: " + url); }
		public static void Quit()
		{
			Engine.QuitRequested = true;
			Engine.Write("quit");
		}

		/// <summary>
		/// Writes the file at once, with every pixel zero, at the screen size times superSize;
		/// Unity saves the rendered frame.
		/// </summary>
		public static void CaptureScreenshot(string filename, int superSize)
		{
			int width = Screen.width * superSize, height = Screen.height * superSize;
			byte[] row = new byte[width * 3 + 1];
			MemoryStream pixels = new MemoryStream();
			using (ZLibStream z = new ZLibStream(pixels, CompressionLevel.Fastest, true))
				for (int y = 0; y < height; y++) z.Write(row, 0, row.Length);
			byte[] header = new byte[13];
			Big(header, 0, width);
			Big(header, 4, height);
			header[8] = 8;
			header[9] = 2;
			using (FileStream file = File.Create(filename))
			{
				file.Write(new byte[] { 137, 80, 78, 71, 13, 10, 26, 10 });
				Chunk(file, "IHDR", header);
				Chunk(file, "IDAT", pixels.ToArray());
				Chunk(file, "IEND", new byte[0]);
			}
			Engine.Write("screenshot: " + filename + " " + width + "x" + height);
		}

		static void Big(byte[] buffer, int at, int value)
		{
			for (int i = 0; i < 4; i++) buffer[at + i] = (byte)(value >> (24 - 8 * i));
		}

		static void Chunk(Stream file, string type, byte[] data)
		{
			byte[] head = new byte[8];
			Big(head, 0, data.Length);
			for (int i = 0; i < 4; i++) head[4 + i] = (byte)type[i];
			uint crc = 0xFFFFFFFF;
			foreach (byte[] part in new[] { head, data })
				for (int i = part == head ? 4 : 0; i < part.Length; i++)
				{
					crc ^= part[i];
					for (int k = 0; k < 8; k++) crc = (crc >> 1) ^ (0xEDB88320 & (uint)-(int)(crc & 1));
				}
			byte[] tail = new byte[4];
			Big(tail, 0, (int)~crc);
			file.Write(head);
			file.Write(data);
			file.Write(tail);
		}
	}

	// Typed, as in Unity: an int read from a key saved as a string gives the default, and back.
	public static class PlayerPrefs
	{
		static readonly Dictionary<string, object> values = new Dictionary<string, object>();

		public static int GetInt(string key) { return values.TryGetValue(key, out object v) && v is int i ? i : 0; }
		public static string GetString(string key) { return values.TryGetValue(key, out object v) && v is string s ? s : ""; }
		public static void SetInt(string key, int value) { values[key] = value; }
		public static void SetString(string key, string value) { values[key] = value; }
		public static bool HasKey(string key) { return values.ContainsKey(key); }
		public static void DeleteAll() { values.Clear(); }

		public static void Save()
		{
			if (Engine.PrefsFile == null) return;
			List<string> lines = new List<string>();
			foreach (var pair in values) lines.Add(pair.Key + "\t" + (pair.Value is int ? "int" : "string") + "\t" + pair.Value);
			File.WriteAllLines(Engine.PrefsFile, lines);
		}

		internal static void Load(string file)
		{
			values.Clear();
			if (file == null || !File.Exists(file)) return;
			foreach (string line in File.ReadAllLines(file))
			{
				string[] parts = line.Split('\t');
				values[parts[0]] = parts[1] == "int" ? (object)int.Parse(parts[2]) : parts[2];
			}
		}

		// For the host's `prefs` command.
		public static IEnumerable<KeyValuePair<string, object>> All { get { return values; } }
	}

	public static class Time
	{
		public static float deltaTime, time, realtimeSinceStartup;
		public static float timeScale = 1;
		public static float fixedDeltaTime = 0.02f;
		public static int frameCount;
	}

	public static class Debug
	{
		public static void Log(object message) { Engine.Write(message != null ? message.ToString() : "Null"); }
		public static void DrawLine(Vector3 start, Vector3 end, Color color) { }
		public static void DrawRay(Vector3 start, Vector3 dir, Color color) { }
	}

	public enum AndroidActivityIndicatorStyle { DontShow = -1, Large = 0, InversedLarge = 1, Small = 2, InversedSmall = 3 }

	public static class Handheld
	{
		/// <summary>
		/// The style is ignored here; Unity uses it for the indicator that StartActivityIndicator
		/// shows.
		/// </summary>
		public static void SetActivityIndicatorStyle(AndroidActivityIndicatorStyle style) { }
		public static void StartActivityIndicator() { Engine.Write("activity indicator shown"); }
	}

	public class WaitForSeconds
	{
		internal readonly float seconds;
		internal float until = -1;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public class WWWForm
	{
		internal readonly Dictionary<string, string> fields = new Dictionary<string, string>();
		public void AddField(string fieldName, string value) { fields[fieldName] = value; }
	}

	// A real HTTP GET, or a form POST; a coroutine that yields it resumes when it is done.
	public class WWW
	{
		static readonly HttpClient client = new HttpClient { Timeout = TimeSpan.FromSeconds(10) };
		volatile bool done;
		string body, failure;

		public WWW(string url) : this(url, null) { }
		public WWW(string url, WWWForm form) { Task.Run(() => Fetch(url, form)); }

		async Task Fetch(string url, WWWForm form)
		{
			try
			{
				HttpResponseMessage response = form == null ? await client.GetAsync(url) : await client.PostAsync(url, new FormUrlEncodedContent(form.fields));
				body = await response.Content.ReadAsStringAsync();
				if (!response.IsSuccessStatusCode) failure = (int)response.StatusCode + " " + response.ReasonPhrase;
			}
			catch (Exception e)
			{
				failure = e.Message;
			}
			done = true;
		}

		public bool isDone { get { return done; } }
		public string text { get { return body ?? ""; } }
		public string error { get { return failure; } }
	}
}

namespace UnityEngine.Advertisements
{
	// Stand-in for Unity Ads: ready once initialized with a game id; Show is logged.
	public static class Advertisement
	{
		public static bool isSupported = true;
		public static bool allowPrecache;
		static string gameId;

		public static void Initialize(string appId, bool testMode) { gameId = appId; }
		/// <summary>
		/// Ready as soon as a non-empty id is given, with nothing downloaded; Unity Ads is ready
		/// only once an ad has been fetched.
		/// </summary>
		public static bool isReady() { return !string.IsNullOrEmpty(gameId); }
		public static void Show() { Engine.Write("ad: unity ad shown"); }
		internal static void Reset() { gameId = null; isSupported = true; }
	}
}

// Stand-in for UnityEngine's services: Time, Input, Debug, Application, Screen, PlayerPrefs, scenes, WWW, JsonUtility, device bridge.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Text;
using System.Text.Json;

namespace UnityEngine
{
	public static class Time
	{
		public static float timeScale = 1f;
		public static float deltaTime { get; private set; }
		public static float time { get; private set; }
		public static float unscaledTime { get; private set; }
		public static int frameCount { get; private set; }
		internal static void Advance()
		{
			frameCount++;
			// Every frame lasts exactly Engine.Step, times timeScale, while Unity measures the
			// real time each frame took.
			deltaTime = Engine.Step * timeScale;
			time += deltaTime;
			unscaledTime += Engine.Step;
		}
		internal static void Reset() { timeScale = 1f; deltaTime = 0; time = 0; unscaledTime = 0; frameCount = 0; }
	}

	public enum KeyCode { None, Escape, Space, Return, Backspace, Menu }

	public static class Input
	{
		internal static bool mouseDown, mouseUp;
		internal static readonly HashSet<KeyCode> keysUp = new HashSet<KeyCode>();
		public static readonly LocationService location = new LocationService();
		/// <summary>
		/// Only button 0 is ever reported here, so any other button gives false.
		/// </summary>
		public static bool GetMouseButtonDown(int button) { return button == 0 && mouseDown; }
		public static bool GetMouseButtonUp(int button) { return button == 0 && mouseUp; }
		public static bool GetKeyUp(KeyCode key) { return keysUp.Contains(key); }
		internal static void EndFrame() { mouseDown = false; mouseUp = false; keysUp.Clear(); }
		internal static void Reset() { EndFrame(); }
	}

	public enum LocationServiceStatus { Stopped, Initializing, Running, Failed }
	public struct LocationInfo { public float latitude, longitude; }

	/// <summary>The device's location service: a plain stand-in, never enabled by the user.</summary>
	public class LocationService
	{
		public bool isEnabledByUser { get { return false; } }
		public LocationServiceStatus status { get; private set; }
		public LocationInfo lastData { get { return new LocationInfo(); } }
		public void Start() { status = LocationServiceStatus.Failed; }
		public void Stop() { status = LocationServiceStatus.Stopped; }
	}

	public static class Debug
	{
		public static Action<string> output = Console.WriteLine;
		public static void Log(object message) { output(message == null ? "Null" : message.ToString()); }
		public static void LogWarning(object message) { output("Warning: " + message); }
		public static void LogException(Exception e) { output("Exception: " + e); }
	}

	public enum SystemLanguage { English, Indonesian, Unknown }

	public static class Application
	{
		/// <summary>The data folder: the host sets it; PlayerPrefs, saves and screenshots live there.</summary>
		public static string persistentDataPath = Path.Combine(Path.GetTempPath(), "game-data");
		public static int targetFrameRate = -1;
		public static bool isEditor { get { return false; } }
		public static SystemLanguage systemLanguage = SystemLanguage.English;
		public static readonly List<string> openedUrls = new List<string>();
		public static void OpenURL(string url) { openedUrls.Add(url); Debug.Log("OpenURL " + url); }
		public static void Quit() { PlayerPrefs.Save(); Engine.quitRequested = true; Debug.Log("Application.Quit"); }
		public static void CaptureScreenshot(string filename)
		{
			Directory.CreateDirectory(persistentDataPath);
			// A blank frame is written at once under the data folder, while Unity captures the
			// rendered frame at the end of the frame.
			File.WriteAllBytes(Path.Combine(persistentDataPath, filename), new Texture2D(Screen.width, Screen.height).EncodeToPNG());
		}
	}

	public static class Screen
	{
		public static int width { get; private set; } = 854;
		public static int height { get; private set; } = 480;
		public static void SetResolution(int w, int h, bool fullscreen) { width = w; height = h; }
	}

	/// <summary>Kept in memory and written to prefs.json under the data folder on Save (and on quit).</summary>
	public static class PlayerPrefs
	{
		static Dictionary<string, JsonElement> prefs;
		static string FilePath { get { return Path.Combine(Application.persistentDataPath, "prefs.json"); } }
		static Dictionary<string, JsonElement> Prefs
		{
			get
			{
				if (prefs == null)
					prefs = File.Exists(FilePath) ? JsonSerializer.Deserialize<Dictionary<string, JsonElement>>(File.ReadAllText(FilePath)) : new Dictionary<string, JsonElement>();
				return prefs;
			}
		}
		internal static void Reload() { prefs = null; }
		public static void SetInt(string key, int value) { Prefs[key] = JsonSerializer.SerializeToElement(value); }
		public static void SetString(string key, string value) { Prefs[key] = JsonSerializer.SerializeToElement(value ?? ""); }
		public static int GetInt(string key, int defaultValue = 0)
		{
			JsonElement e;
			return Prefs.TryGetValue(key, out e) && e.ValueKind == JsonValueKind.Number && e.TryGetInt32(out int v) ? v : defaultValue;
		}
		public static string GetString(string key, string defaultValue = "")
		{
			JsonElement e;
			return Prefs.TryGetValue(key, out e) && e.ValueKind == JsonValueKind.String ? e.GetString() : defaultValue;
		}
		public static bool HasKey(string key) { return Prefs.ContainsKey(key); }
		public static void DeleteKey(string key) { Prefs.Remove(key); }
		public static void Save()
		{
			Directory.CreateDirectory(Application.persistentDataPath);
			File.WriteAllText(FilePath, JsonSerializer.Serialize(Prefs));
		}
	}

	public static class JsonUtility
	{
		static readonly JsonSerializerOptions options = new JsonSerializerOptions { IncludeFields = true };
		/// <summary>
		/// Public properties are filled as well as fields, unlike Unity's JsonUtility, which sets
		/// only serializable fields.
		/// </summary>
		public static T FromJson<T>(string json) { return JsonSerializer.Deserialize<T>(json, options); }
	}

	public class WWWForm
	{
		internal readonly List<KeyValuePair<string, string>> fields = new List<KeyValuePair<string, string>>();
		public void AddField(string fieldName, string value) { fields.Add(new KeyValuePair<string, string>(fieldName, value)); }
		public void AddField(string fieldName, int value) { AddField(fieldName, value.ToString()); }
	}

	/// <summary>Real HTTP through HttpClient, so the default proxy applies.</summary>
	public class WWW : IDisposable
	{
		readonly System.Threading.Tasks.Task<(string text, byte[] bytes, string error)> request;
		public readonly string url;

		public WWW(string url) : this(url, (WWWForm)null) { }
		public WWW(string url, WWWForm form)
		{
			this.url = url;
			request = Send(url, form);
		}

		static async System.Threading.Tasks.Task<(string, byte[], string)> Send(string url, WWWForm form)
		{
			// A client per request, so the default proxy in force when the request starts applies.
			using HttpClient client = new HttpClient { Timeout = TimeSpan.FromSeconds(10) };
			try
			{
				HttpResponseMessage resp = form == null ? await client.GetAsync(url) : await client.PostAsync(url, new FormUrlEncodedContent(form.fields));
				byte[] body = await resp.Content.ReadAsByteArrayAsync();
				string error = resp.IsSuccessStatusCode ? null : ((int)resp.StatusCode + " " + resp.ReasonPhrase);
				return (Encoding.UTF8.GetString(body), body, error);
			}
			catch (Exception e)
			{
				return ("", new byte[0], e.Message);
			}
		}

		// A frame of the player lasts about a 60th of a second, so a request under way is given that
		// long each time it is asked about, as the frames go by.
		public bool isDone { get { return request.IsCompleted || request.Wait(16); } }
		public string text { get { return request.Result.text; } }
		public string error { get { return request.Result.error; } }
		public static string EscapeURL(string s) { return Uri.EscapeDataString(s ?? ""); }
		public void Dispose() { }
	}

	/// <summary>The Android bridge: a plain stand-in that records the calls made through it.</summary>
	public class AndroidJavaObject : IDisposable
	{
		public static readonly List<string> calls = new List<string>();
		public readonly string className;
		public AndroidJavaObject(string className, params object[] args) { this.className = className; Record("new " + className, args); }
		static void Record(string what, object[] args) { calls.Add(what + "(" + string.Join(", ", args.Select(a => a is AndroidJavaObject o ? o.className : a?.ToString())) + ")"); }
		public void Call(string method, params object[] args) { Record(className + "." + method, args); }
		public T Call<T>(string method, params object[] args) { Record(className + "." + method, args); return Make<T>(className + "." + method); }
		public T CallStatic<T>(string method, params object[] args) { Record(className + "." + method, args); return Make<T>(className + "." + method); }
		public T GetStatic<T>(string field) { return Make<T>(className + "." + field); }
		/// <summary>
		/// No Java code runs here: a string result is the qualified name of the method or field
		/// asked for, and an AndroidJavaObject result is a new object of that name. Any other type
		/// gives its default value, for example 0 or false.
		/// </summary>
		static T Make<T>(string name)
		{
			if (typeof(T) == typeof(string)) return (T)(object)name;
			if (typeof(T) == typeof(AndroidJavaObject)) return (T)(object)new AndroidJavaObject(name);
			return default(T);
		}
		public void Dispose() { }
	}
	public class AndroidJavaClass : AndroidJavaObject { public AndroidJavaClass(string className) : base(className) { } }
}

namespace UnityEngine.SceneManagement
{
	public static class SceneManager
	{
		public static void LoadScene(int sceneBuildIndex) { Engine.LoadScene(sceneBuildIndex); }
		public static AsyncOperation LoadSceneAsync(int sceneBuildIndex)
		{
			Engine.LoadScene(sceneBuildIndex);
			return new AsyncOperation { readyFrame = Time.frameCount + 1 };
		}
	}
}

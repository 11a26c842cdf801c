// Stand-in for the Unity engine (UnityEngine, UnityEngine.SceneManagement): time, input, screen,
// application, saved prefs, log, immediate-mode labels and downloads, only what the game calls.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Net.NetworkInformation;
using System.Text;
using System.Threading.Tasks;

namespace UnityEngine
{
	public static class Time
	{
		public static float timeScale = 1;
		/// <summary>The frame's scaled step; the fixed step inside FixedUpdate.</summary>
		public static float deltaTime { get; internal set; }
	}

	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

	public enum KeyCode { Escape }

	public struct Touch
	{
		public Vector2 position;
		public TouchPhase phase;
	}

	public static class Input
	{
		static bool held, wasHeld;

		internal static void NextFrame()
		{
			wasHeld = held;
			held = Host.mouseHeld;
		}

		public static Vector3 mousePosition => Host.mousePosition;
		/// <summary>
		/// Only button 0 ever reads as held in this stub, while Unity also reports buttons 1 and 2.
		/// </summary>
		public static bool GetMouseButton(int button) => button == 0 && held;
		public static bool GetMouseButtonDown(int button) => button == 0 && held && !wasHeld;
		public static bool GetMouseButtonUp(int button) => button == 0 && !held && wasHeld;
		public static bool GetKey(KeyCode key) => Host.keys.Contains(key);
		public static int touchCount => Host.touches.Count;
		public static Touch GetTouch(int index) => Host.touches[index];
	}

	public static class Screen
	{
		/// <summary>
		/// A fixed 480 by 800 here, where Unity reports the real screen size.
		/// </summary>
		public static int width = 480, height = 800;
		public static int sleepTimeout;
	}

	public static class SleepTimeout
	{
		public const int NeverSleep = -1;
	}

	public static class Cursor
	{
		public static bool visible = true;
	}

	public enum NetworkReachability { NotReachable, ReachableViaCarrierDataNetwork, ReachableViaLocalAreaNetwork }

	public static class Application
	{
		public static string identifier = "com.example.game";
		public static int loadedLevel { get; internal set; }
		public static string loadedLevelName { get; internal set; } = "";
		/// <summary>Set by the host to fake the network state; null reads the machine's.</summary>
		public static NetworkReachability? reachability;

		public static NetworkReachability internetReachability => reachability ??
			(NetworkInterface.GetIsNetworkAvailable() ? NetworkReachability.ReachableViaLocalAreaNetwork : NetworkReachability.NotReachable);

		public static void LoadLevel(int index) => SceneManagement.SceneManager.LoadScene(index);
		public static void LoadLevel(string name) => SceneManagement.SceneManager.LoadScene(name);

		/// <summary>There is no browser: the URL is logged and kept.</summary>
		public static void OpenURL(string url)
		{
			Debug.Log("OpenURL " + url);
			Host.openedURLs.Add(url);
		}
	}

	/// <summary>Kept in a file beside the program; Save writes it.</summary>
	public static class PlayerPrefs
	{
		static Dictionary<string, object> values;
		static readonly string path = Path.Combine(AppContext.BaseDirectory, "PlayerPrefs.txt");

		static Dictionary<string, object> Values()
		{
			if (values != null) return values;
			values = new Dictionary<string, object>();
			if (File.Exists(path))
				foreach (string[] f in File.ReadAllLines(path).Select(l => l.Split('\t')).Where(f => f.Length == 3))
					values[Uri.UnescapeDataString(f[1])] = f[0] == "i" ? int.Parse(f[2]) : Uri.UnescapeDataString(f[2]);
			return values;
		}

		public static int GetInt(string key, int defaultValue = 0) => Values().TryGetValue(key, out object v) && v is int i ? i : defaultValue;
		public static string GetString(string key, string defaultValue = "") => Values().TryGetValue(key, out object v) && v is string s ? s : defaultValue;
		public static bool HasKey(string key) => Values().ContainsKey(key);
		public static void SetInt(string key, int value) => Values()[key] = value;
		public static void SetString(string key, string value) => Values()[key] = value;
		public static void DeleteAll() => values = new Dictionary<string, object>();

		public static void Save() => File.WriteAllLines(path, Values().Select(p =>
			(p.Value is int ? "i" : "s") + "\t" + Uri.EscapeDataString(p.Key) + "\t" + (p.Value is int i ? i.ToString() : Uri.EscapeDataString((string)p.Value))));
	}

	public static class Debug
	{
		public static void Log(object message) => Host.log.Add(message?.ToString());
		public static void LogError(object message) => Host.log.Add("Error: " + message);
	}

	public class GUIStyle
	{
		public int fontSize;
	}

	public static class GUI
	{
		/// <summary>No renderer: the labels drawn in the frame are kept.</summary>
		public static void Label(Rect position, string text, GUIStyle style) => Host.labels.Add((position, text, style.fontSize));
	}

	public class WaitForSeconds
	{
		internal readonly float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public class Texture2D : Object
	{
		public int width { get; internal set; }
		public int height { get; internal set; }
		public Texture2D(int width, int height) { this.width = width; this.height = height; }
	}

	public class Sprite : Object
	{
		public Texture2D texture { get; private set; }
		/// <summary>
		/// The rect and pivot are ignored in this stub, unlike Unity, which builds the sprite from
		/// that part of the texture around that pivot.
		/// </summary>
		public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot) => new Sprite { texture = texture };
	}

	/// <summary>A real download: http(s) through HttpClient, file:// from disk.</summary>
	public class WWW
	{
		static readonly HttpClient client = new HttpClient { Timeout = TimeSpan.FromSeconds(20) };
		readonly Task<byte[]> download;

		public WWW(string url)
		{
			try
			{
				var uri = new Uri(url);
				download = uri.IsFile ? Task.FromResult(File.ReadAllBytes(uri.LocalPath)) : client.GetByteArrayAsync(uri);
			}
			catch (Exception e)
			{
				download = Task.FromException<byte[]>(e);
			}
		}

		public bool isDone => download.IsCompleted;
		public string error => download.IsFaulted ? download.Exception.InnerException.Message : null;
		public byte[] bytes => download.IsCompletedSuccessfully ? download.Result : new byte[0];
		public string text => Encoding.UTF8.GetString(bytes);

		/// <summary>Sizes the texture from the PNG or JPEG header; anything else gives the 8 x 8 error texture.</summary>
		public bool LoadImageIntoTexture(Texture2D texture)
		{
			// Only the size is set and no pixels are decoded, unlike Unity, which loads the image
			// data into the texture.
			byte[] b = bytes;
			int w = 8, h = 8;
			bool ok = false;
			if (b.Length >= 24 && b[0] == 0x89 && b[1] == 'P' && b[2] == 'N' && b[3] == 'G')
			{
				w = (b[16] << 24) | (b[17] << 16) | (b[18] << 8) | b[19];
				h = (b[20] << 24) | (b[21] << 16) | (b[22] << 8) | b[23];
				ok = true;
			}
			else if (b.Length > 4 && b[0] == 0xFF && b[1] == 0xD8)
			{
				for (int i = 2; i + 8 < b.Length && b[i] == 0xFF; i += 2 + ((b[i + 2] << 8) | b[i + 3]))
					if (b[i + 1] >= 0xC0 && b[i + 1] <= 0xC2)
					{
						h = (b[i + 5] << 8) | b[i + 6];
						w = (b[i + 7] << 8) | b[i + 8];
						ok = true;
						break;
					}
			}
			texture.width = w;
			texture.height = h;
			return ok;
		}
	}
}

namespace UnityEngine.SceneManagement
{
	/// <summary>A load takes effect at the end of the frame.</summary>
	public static class SceneManager
	{
		public static void LoadScene(int index) => Host.LoadScene(index, index.ToString());
		public static void LoadScene(string name) => Host.LoadScene(Array.IndexOf(Host.buildList, name), name);
	}
}

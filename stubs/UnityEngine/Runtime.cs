// Stand-in for Unity's runtime services: Application, Input, Time, Random, Debug, PlayerPrefs,
// WWW, coroutine waits, audio, Animator, colliders and the Android Java bridge (the Java SDKs
// are not here, so each Java call is only logged).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Text;
using System.Text.Json;
using System.Threading.Tasks;

namespace UnityEngine {

	public static class Application {
		private static int frameRate;

		/// <summary>-1 (the platform's rate) until a script sets it.</summary>
		public static int targetFrameRate { get { return frameRate == 0 ? -1 : frameRate; } set { frameRate = value; } }

		/// <summary>The folder named by the setting GAME_DATA (default ./data).</summary>
		public static string persistentDataPath {
			get {
				string path = Path.GetFullPath (Environment.GetEnvironmentVariable ("GAME_DATA") ?? "data");
				Directory.CreateDirectory (path);
				return path;
			}
		}

		/// <summary>Loads the level at the end of this frame.</summary>
		public static void LoadLevel (string name) {
			Engine.NextLevel = name;
		}

		/// <summary>Nothing is rendered here, so the shot, written when the frame has ended, is a blank PNG of the screen's size.</summary>
		public static void CaptureScreenshot (string filename) {
			Engine.Screenshot = Path.Combine (persistentDataPath, filename);
		}
	}

	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

	public struct Touch {
		public Vector2 position;
		public TouchPhase phase;
	}

	public static class Input {
		public static int touchCount { get { return Engine.Touches.Count; } }

		public static Touch GetTouch (int index) {
			return Engine.Touches[index];
		}
	}

	public static class Time {
		public static float deltaTime { get { return 1f / (Application.targetFrameRate > 0 ? Application.targetFrameRate : 30); } }
	}

	public static class Random {
		private static System.Random random;

		/// <summary>min inclusive, max exclusive.</summary>
		public static int Range (int min, int max) {
			if (random == null) random = new System.Random ();
			return random.Next (min, max);
		}
	}

	public static class Debug {
		public static void Log (object message) {
			Engine.Log (message == null ? "Null" : message.ToString ());
		}
	}

	/// <summary>Kept in PlayerPrefs.json under persistentDataPath and written on every change.</summary>
	public static class PlayerPrefs {
		private static Dictionary<string, string> prefs;

		static string FilePath { get { return Path.Combine (Application.persistentDataPath, "PlayerPrefs.json"); } }

		static Dictionary<string, string> Prefs {
			get {
				if (prefs == null) {
					prefs = File.Exists (FilePath)
						? JsonSerializer.Deserialize<Dictionary<string, string>> (File.ReadAllText (FilePath))
						: new Dictionary<string, string> ();
				}
				return prefs;
			}
		}

		public static bool HasKey (string key) {
			return Prefs.ContainsKey (key);
		}

		public static void SetInt (string key, int value) {
			Set (key, "i:" + value.ToString (CultureInfo.InvariantCulture));
		}

		public static void SetFloat (string key, float value) {
			Set (key, "f:" + value.ToString ("R", CultureInfo.InvariantCulture));
		}

		public static void SetString (string key, string value) {
			Set (key, "s:" + value);
		}

		public static int GetInt (string key) {
			string value = Get (key, "i:");
			return value == null ? 0 : int.Parse (value, CultureInfo.InvariantCulture);
		}

		public static float GetFloat (string key) {
			string value = Get (key, "f:");
			return value == null ? 0f : float.Parse (value, CultureInfo.InvariantCulture);
		}

		public static string GetString (string key) {
			return Get (key, "s:") ?? string.Empty;
		}

		/// <summary>A value stored as another type reads as the default, as in Unity.</summary>
		static string Get (string key, string type) {
			string value;
			if (Prefs.TryGetValue (key, out value) && value.StartsWith (type)) return value.Substring (2);
			return null;
		}

		static void Set (string key, string value) {
			Prefs[key] = value;
			File.WriteAllText (FilePath, JsonSerializer.Serialize (Prefs));
		}
	}

	/// <summary>A real HTTP GET through HttpClient, so the http_proxy setting applies.</summary>
	public class WWW {
		private static HttpClient client;
		private Task<byte[]> request;

		public WWW (string url) {
			if (client == null) client = new HttpClient { Timeout = TimeSpan.FromSeconds (10) };
			request = client.GetByteArrayAsync (url);
		}

		/// <summary>Empty when the request failed.</summary>
		public string text { get { byte[] body = Body; return body == null ? string.Empty : Encoding.UTF8.GetString (body); } }

		public Texture2D texture { get { return Texture2D.FromPNG (Body ?? new byte[0], "www"); } }

		/// <summary>Null when the request succeeded.</summary>
		public string error { get { return Body == null ? request.Exception?.InnerException.Message ?? "timed out" : null; } }

		/// <summary>Blocks until the request has its answer, or has failed.</summary>
		internal bool Wait () {
			Task.WaitAny (request);
			return true;
		}

		byte[] Body {
			get {
				try {
					return request.Result;
				} catch (AggregateException) {
					return null;
				}
			}
		}
	}

	public class WaitForSeconds {
		internal float seconds;

		public WaitForSeconds (float seconds) {
			this.seconds = seconds;
		}
	}

	public class WaitForEndOfFrame {
	}

	public class AudioClip : Object {
	}

	public class AudioSource : Behaviour {
		public AudioClip clip;
		public float volume = 1f;
		public bool isPlaying { get; private set; }

		public void Play () {
			isPlaying = !(clip is null);
		}

		public void Stop () {
			isPlaying = false;
		}
	}

	/// <summary>Plays the movement that the level gives a trigger: offsets from where it starts.</summary>
	public class Animator : Behaviour {
		private Dictionary<string, (float seconds, Vector3[] offsets)> motions = new Dictionary<string, (float, Vector3[])> ();
		private (float seconds, Vector3[] offsets)? playing;
		private Vector3 from;
		private float time;

		public void SetMotion (string trigger, float seconds, params Vector3[] offsets) {
			motions[trigger] = (seconds, offsets);
		}

		public void SetTrigger (string trigger) {
			Engine.Log ("[Animator] " + gameObject.name + ": " + trigger);
			if (!motions.ContainsKey (trigger)) return;
			playing = motions[trigger];
			from = transform.position;
			time = 0f;
		}

		void Update () {
			if (playing == null) return;
			Vector3[] keys = playing.Value.offsets;
			time += Time.deltaTime;
			float t = Math.Min (time / playing.Value.seconds, 1f) * keys.Length;
			int k = Math.Min ((int)t, keys.Length - 1);
			Vector3 a = k == 0 ? new Vector3 () : keys[k - 1];
			transform.position = from + a + (keys[k] - a) * (t - k);
			if (time >= playing.Value.seconds) playing = null;
		}
	}

	public class Collider : Component {
		public bool enabled = true;
		public bool isTrigger;
	}

	public class BoxCollider : Collider {
		public Vector3 size = new Vector3 (1f, 1f, 1f);
	}

	/// <summary>The Java SDKs are not here: each call is logged with class, method and arguments.</summary>
	public class AndroidJavaObject {
		protected string className;

		public AndroidJavaObject (string className, params object[] args) {
			this.className = className;
			Engine.Log ("[Java] new " + className + "(" + Join (args) + ")");
		}

		public void Call (string methodName, params object[] args) {
			Engine.Log ("[Java] " + className + "." + methodName + "(" + Join (args) + ")");
		}

		public void CallStatic (string methodName, params object[] args) {
			Call (methodName, args);
		}

		public T GetStatic<T> (string fieldName) {
			Engine.Log ("[Java] " + className + "." + fieldName);
			if (typeof (T) == typeof (AndroidJavaObject)) return (T)(object)new AndroidJavaObject (className + "." + fieldName);
			return default (T);
		}

		static string Join (object[] args) {
			return string.Join (", ", args.Select (a => a is AndroidJavaObject ? ((AndroidJavaObject)a).className : Convert.ToString (a, CultureInfo.InvariantCulture)));
		}
	}

	public class AndroidJavaClass : AndroidJavaObject {
		public AndroidJavaClass (string className) : base (className) {
		}
	}
}

// Stand-in for the Unity player's loop, for the host example and the tests: it loads a level from
// the level table (Levels.cs), runs frames (Awake, Start, Update, coroutines, trigger overlaps,
// OnGUI and the frame's end, then the screenshot, Destroy and level loads), takes touches and
// taps, and sends the messages that a native plugin or the operating system would send.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {

	public static class Engine {
		public struct Drawing {
			public Texture texture;
			public Color color;
			public Rect position;
		}

		class Routine {
			public MonoBehaviour owner;
			public IEnumerator body;
			public object wait;
			public float left;
		}

		private static List<GameObject> objects;
		private static List<Routine> routines;
		private static List<Touch> touches;
		private static Touch? held;
		private static List<Drawing> drawn;
		private static HashSet<(Collider, Collider)> overlaps;
		private static Dictionary<(Type, string), MethodInfo> methods;
		private static List<string> lines;
		private static List<Exception> errors;

		/// <summary>Log lines are printed as they happen when set (the host example sets it).</summary>
		public static bool Echo;
		public static string Level;
		internal static string NextLevel;
		/// <summary>Set from OnGUI to the frame's end: the frame is being drawn and its pixels can be read.</summary>
		internal static bool Rendering;
		/// <summary>Where Application.CaptureScreenshot writes, once the frame has ended.</summary>
		internal static string Screenshot;

		public static List<GameObject> Objects { get { return objects ?? (objects = new List<GameObject> ()); } }
		public static List<Touch> Touches { get { return touches ?? (touches = new List<Touch> ()); } }
		/// <summary>What OnGUI drew in the last frame.</summary>
		public static List<Drawing> Drawn { get { return drawn ?? (drawn = new List<Drawing> ()); } }
		public static List<string> Lines { get { return lines ?? (lines = new List<string> ()); } }
		/// <summary>Exceptions thrown by scripts; as in Unity they are logged and the frame goes on.</summary>
		public static List<Exception> Errors { get { return errors ?? (errors = new List<Exception> ()); } }
		static List<Routine> Routines { get { return routines ?? (routines = new List<Routine> ()); } }

		public static void Log (string line) {
			Lines.Add (line);
			if (Echo) Console.WriteLine (line);
		}

		/// <summary>Loads a level now: all but the kept objects go, the level is built, then each new object gets Awake.</summary>
		public static void LoadLevel (string name) {
			foreach (GameObject g in Objects) {
				if (!Root (g).persistent) g.doomed = true;
			}
			TearDown ();
			Level = name;
			Log ("[Engine] level " + name);
			Levels.Build (name);
			Wake ();
		}

		public static void Frame () {
			if (held.HasValue) {
				Touch t = held.Value;
				Touches.Insert (0, t);
				t.phase = TouchPhase.Stationary;
				held = t;
			}
			Wake ();
			foreach (Behaviour b in Behaviours ()) {
				if (!b.started && b.enabled && Live (b.gameObject)) {
					b.started = true;
					Call (b, "Start", null);
				}
			}
			foreach (Behaviour b in Behaviours ()) {
				if (b.started && b.enabled && Live (b.gameObject)) Call (b, "Update", null);
			}
			foreach (Routine r in Routines.ToArray ()) {
				if (Ready (r)) Step (r);
			}
			Triggers ();
			Drawn.Clear ();
			GUI.color = Color.white;
			Rendering = true;
			foreach (Behaviour b in Behaviours ()) {
				if (b.started && b.enabled && Live (b.gameObject)) Call (b, "OnGUI", null);
			}
			foreach (Routine r in Routines.ToArray ()) {
				if (r.wait is WaitForEndOfFrame) Step (r);
			}
			Rendering = false;
			if (Screenshot != null) {
				System.IO.File.WriteAllBytes (Screenshot, new Texture2D (Screen.width, Screen.height).EncodeToPNG ());
				Screenshot = null;
			}
			TearDown ();
			Touches.Clear ();
			if (NextLevel != null) {
				string next = NextLevel;
				NextLevel = null;
				LoadLevel (next);
			}
		}

		public static void Touch (float x, float y, TouchPhase phase) {
			Touches.Add (new Touch { position = new Vector2 (x, y), phase = phase });
		}

		/// <summary>A touch held down on every frame until Release.</summary>
		public static void Hold (float x, float y) {
			held = new Touch { position = new Vector2 (x, y), phase = TouchPhase.Began };
		}

		public static void Release () {
			if (!held.HasValue) return;
			Touch (held.Value.position.x, held.Value.position.y, TouchPhase.Ended);
			held = null;
		}

		/// <summary>An NGUI tap: it reaches the handler only while the UIButton and BoxCollider are enabled.</summary>
		public static bool Tap (string name) {
			GameObject g = GameObject.Find (name);
			UIButton button = g == null ? null : g.GetComponent<UIButton> ();
			BoxCollider box = g == null ? null : g.GetComponent<BoxCollider> ();
			if (button == null || box == null || !button.enabled || !box.enabled) {
				Log ("[Engine] " + name + " takes no tap");
				return false;
			}
			if (button.target == null || !Send (button.target, button.functionName, null)) Log ("[Engine] " + name + " has no handler");
			return true;
		}

		public static bool Type (string name, string text) {
			GameObject g = GameObject.Find (name);
			UIInput input = g == null ? null : g.GetComponent<UIInput> ();
			if (input == null || !input.enabled) {
				Log ("[Engine] " + name + " takes no typing");
				return false;
			}
			input.label.text = text;
			return true;
		}

		/// <summary>What a native plugin does: a message to a named object; a missing object drops it.</summary>
		public static void SendMessage (string objectName, string method, string arg) {
			GameObject g = GameObject.Find (objectName);
			if (g == null) {
				Log ("[Engine] no object " + objectName + ": " + method + " dropped");
				return;
			}
			if (!Send (g, method, arg)) Log ("[Engine] " + objectName + " has no " + method);
		}

		public static void Pause (bool paused) {
			foreach (Behaviour b in Behaviours ()) {
				if (Live (b.gameObject)) Call (b, "OnApplicationPause", paused);
			}
		}

		internal static void Destroy (GameObject g) {
			g.doomed = true;
		}

		internal static bool Live (GameObject g) {
			for (; !(g is null); g = g.parent) {
				if (g.doomed || g.destroyed) return false;
			}
			return true;
		}

		internal static GameObject Instantiate (GameObject original, Vector3 position, Quaternion rotation) {
			GameObject copy = new GameObject (original.name + "(Clone)") { tag = original.tag, layer = original.layer };
			copy.components.Clear ();
			foreach (Component c in original.components) {
				Component clone = (Component)c.Clone ();
				clone.gameObject = copy;
				copy.components.Add (clone);
			}
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			Wake ();
			return copy;
		}

		internal static void StartCoroutine (MonoBehaviour owner, IEnumerator body) {
			Routine r = new Routine { owner = owner, body = body };
			Routines.Add (r);
			Step (r);
		}

		static GameObject Root (GameObject g) {
			while (!(g.parent is null)) g = g.parent;
			return g;
		}

		static List<Behaviour> Behaviours () {
			return Objects.ToArray ().SelectMany (g => g.components.OfType<Behaviour> ()).ToList ();
		}

		static void Wake () {
			foreach (Behaviour b in Behaviours ()) {
				if (!b.awoken && Live (b.gameObject)) {
					b.awoken = true;
					Call (b, "Awake", null);
				}
			}
		}

		static bool Ready (Routine r) {
			if (!Live (r.owner.gameObject)) return false;
			if (r.wait is WaitForSeconds) return (r.left -= Time.deltaTime) <= 0f;
			// The loop keeps no real time: a frame that meets a request waits for its answer.
			if (r.wait is WWW) return ((WWW)r.wait).Wait ();
			return !(r.wait is WaitForEndOfFrame);
		}

		static void Step (Routine r) {
			try {
				if (r.body.MoveNext ()) {
					r.wait = r.body.Current;
					if (r.wait is WaitForSeconds) r.left = ((WaitForSeconds)r.wait).seconds;
					return;
				}
			} catch (Exception e) {
				Error (e);
			}
			Routines.Remove (r);
		}

		/// <summary>OnTriggerEnter on both sides when two boxes start to overlap (one a trigger; UI layer 5 aside).</summary>
		static void Triggers () {
			List<BoxCollider> boxes = Objects.Where (g => g.layer != 5 && Live (g))
				.SelectMany (g => g.components.OfType<BoxCollider> ()).Where (c => c.enabled).ToList ();
			HashSet<(Collider, Collider)> now = new HashSet<(Collider, Collider)> ();
			for (int i = 0; i < boxes.Count; i++) {
				for (int j = i + 1; j < boxes.Count; j++) {
					BoxCollider a = boxes[i], b = boxes[j];
					if (!(a.isTrigger || b.isTrigger) || !Overlap (a, b)) continue;
					now.Add ((a, b));
					if (overlaps != null && overlaps.Contains ((a, b))) continue;
					Send (a.gameObject, "OnTriggerEnter", b);
					Send (b.gameObject, "OnTriggerEnter", a);
				}
			}
			overlaps = now;
		}

		static bool Overlap (BoxCollider a, BoxCollider b) {
			Vector3 d = a.transform.position - b.transform.position;
			return Math.Abs (d.x) * 2 < a.size.x + b.size.x && Math.Abs (d.y) * 2 < a.size.y + b.size.y
				&& Math.Abs (d.z) * 2 < a.size.z + b.size.z;
		}

		static void TearDown () {
			foreach (GameObject g in Objects.ToArray ()) {
				if (Live (g)) continue;
				g.destroyed = true;
				Objects.Remove (g);
			}
			Routines.RemoveAll (r => !Live (r.owner.gameObject));
		}

		static bool Send (GameObject g, string method, object arg) {
			bool found = false;
			foreach (Component c in g.components.ToArray ()) {
				found |= Call (c, method, arg);
			}
			return found;
		}

		static bool Call (Component c, string name, object arg) {
			if (methods == null) methods = new Dictionary<(Type, string), MethodInfo> ();
			MethodInfo m;
			if (!methods.TryGetValue ((c.GetType (), name), out m)) {
				for (Type t = c.GetType (); m == null && t != typeof (Component); t = t.BaseType) {
					m = t.GetMethods (BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
						.FirstOrDefault (x => x.Name == name && x.GetParameters ().Length <= 1);
				}
				methods[(c.GetType (), name)] = m;
			}
			if (m == null) return false;
			try {
				// As in Unity, a message whose method is a coroutine starts it.
				IEnumerator routine = m.Invoke (c, m.GetParameters ().Length == 1 ? new object[] { arg } : null) as IEnumerator;
				if (routine != null) StartCoroutine ((MonoBehaviour)c, routine);
			} catch (TargetInvocationException e) {
				Error (e.InnerException);
			}
			return true;
		}

		static void Error (Exception e) {
			Errors.Add (e);
			Log ("[Engine] " + e.GetType ().Name + ": " + e.Message + " at " + e.StackTrace.Split ('\n')[0].Trim ());
		}
	}
}

// Stand-in for Unity's object model (UnityEngine.Object, GameObject, Component, Behaviour,
// MonoBehaviour, Transform). Unity is not on this machine; Engine.cs runs the loop.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine {

	public class Object {
		public string name;
		internal bool destroyed;

		internal virtual bool Alive { get { return !destroyed; } }

		internal Object Clone () {
			return (Object)MemberwiseClone ();
		}

		public static void Destroy (Object obj) {
			GameObject g = obj as GameObject;
			if (!(g is null)) Engine.Destroy (g);
		}

		public static void DontDestroyOnLoad (Object obj) {
			GameObject g = obj is Component ? ((Component)obj).gameObject : obj as GameObject;
			g.persistent = true;
		}

		/// <summary>Copies the prefab's object and its components into the level; Awake runs at once.</summary>
		public static Object Instantiate (Object original, Vector3 position, Quaternion rotation) {
			return Engine.Instantiate ((GameObject)original, position, rotation);
		}

		/// <summary>As in Unity, a destroyed object compares equal to null.</summary>
		public static bool operator == (Object a, Object b) {
			bool aDead = a is null || !a.Alive;
			bool bDead = b is null || !b.Alive;
			if (aDead || bDead) return aDead && bDead;
			return ReferenceEquals (a, b);
		}

		public static bool operator != (Object a, Object b) {
			return !(a == b);
		}
	}

	public class GameObject : Object {
		public string tag = "Untagged";
		public int layer;
		internal bool persistent;
		internal bool doomed;
		internal GameObject parent;
		internal List<Component> components = new List<Component> ();

		public GameObject (string name) : this (name, true) {
		}

		internal GameObject (string name, bool inLevel) {
			this.name = name;
			AddComponent<Transform> ();
			if (inLevel) Engine.Objects.Add (this);
		}

		public Transform transform { get { return GetComponent<Transform> (); } }
		public Renderer renderer { get { return GetComponent<Renderer> (); } }

		public T GetComponent<T> () where T : Component {
			foreach (Component c in components) {
				if (c is T) return (T)c;
			}
			return null;
		}

		public T AddComponent<T> () where T : Component, new() {
			T c = new T ();
			c.gameObject = this;
			c.name = name;
			components.Add (c);
			return c;
		}

		/// <summary>Finds a loaded object by name that is not being destroyed.</summary>
		public static GameObject Find (string name) {
			foreach (GameObject g in Engine.Objects) {
				if (g.name == name && Engine.Live (g)) return g;
			}
			return null;
		}
	}

	public class Component : Object {
		public GameObject gameObject;

		internal override bool Alive { get { return !(gameObject is null) && gameObject.Alive; } }

		public Transform transform { get { return gameObject.transform; } }
		public Renderer renderer { get { return gameObject.renderer; } }
		public GUITexture guiTexture { get { return GetComponent<GUITexture> (); } }
		public string tag { get { return gameObject.tag; } set { gameObject.tag = value; } }

		public T GetComponent<T> () where T : Component {
			return gameObject.GetComponent<T> ();
		}
	}

	public class Behaviour : Component {
		public bool enabled = true;
		internal bool awoken, started;
	}

	public class MonoBehaviour : Behaviour {
		/// <summary>Runs the routine up to its first yield now; Engine resumes it in later frames.</summary>
		public void StartCoroutine (IEnumerator routine) {
			Engine.StartCoroutine (this, routine);
		}
	}

	public class Transform : Component {
		public Vector3 position;
		public Quaternion rotation = Quaternion.identity;

		public void Rotate (Vector3 eulerAngles) {
			rotation = rotation * Quaternion.Euler (eulerAngles.x, eulerAngles.y, eulerAngles.z);
		}
	}
}

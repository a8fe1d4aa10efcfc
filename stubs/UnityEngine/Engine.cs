// Stand-in for the Unity engine's player loop and scene manager, the part that a host drives: it
// registers scenes by build index, runs frames in the engine's order (Awake, Start, Update, Invoke
// calls, OnGUI, end-of-frame destroys and scene load), delivers key presses, clicks and collisions,
// and keeps what the last frame drew and what was logged.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine {

	// What one GUI call drew: kind is "texture", "button" or "label"; name is the texture's name,
	// the button's style name or the label's text.
	public class Drawing {
		public string kind;
		public string name;
		public Rect rect;
	}

	public static class Engine {
		public const float FrameTime = 0.02f;
		public static readonly List<string> Log = new List<string> ();
		public static readonly List<Drawing> Drawn = new List<Drawing> ();
		public static bool QuitRequested;

		class Call {
			public MonoBehaviour target;
			public string method;
			public double due;
			public float rate;
		}

		static readonly Dictionary<int, KeyValuePair<string, Action>> scenes = new Dictionary<int, KeyValuePair<string, Action>> ();
		static readonly List<GameObject> objects = new List<GameObject> ();
		internal static readonly List<MonoBehaviour> unawake = new List<MonoBehaviour> ();
		static readonly List<Call> calls = new List<Call> ();
		static readonly List<KeyValuePair<Object, double>> destroys = new List<KeyValuePair<Object, double>> ();
		internal static int levelToLoad = -1;
		internal static double time;
		internal static KeyCode key;
		internal static Vector3 click = new Vector3 (-1, -1, 0);

		public static void AddScene (int index, string name, Action build)
		{
			scenes [index] = new KeyValuePair<string, Action> (name, build);
		}

		// A new run: everything kept in memory starts afresh, then the scene is built.
		public static void Begin (int index)
		{
			Log.Clear ();
			Drawn.Clear ();
			PlayerPrefs.values.Clear ();
			Social.localUser = new SocialPlatforms.LocalUser ();
			AudioListener.volume = 1;
			Time.timeScale = 1;
			time = 0;
			Random.rng = new System.Random (0);
			QuitRequested = false;
			Load (index);
		}

		public static void Run (float seconds)
		{
			for (int i = (int)Math.Round (seconds / FrameTime); i > 0 && !QuitRequested; i--)
				Frame ();
		}

		// One frame, with at most one key press and one click (GUI coordinates, origin at the top left).
		public static void Frame (KeyCode pressed = KeyCode.None, float clickX = -1, float clickY = -1)
		{
			key = pressed;
			click = new Vector3 (clickX, clickY, 0);
			time += Time.deltaTime;
			foreach (MonoBehaviour behaviour in unawake.ToArray ()) {
				unawake.Remove (behaviour);
				behaviour.stage = 1;
				behaviour.Send ("Awake");
			}
			foreach (MonoBehaviour behaviour in Running ().Where (b => b.stage == 1)) {
				behaviour.stage = 2;
				behaviour.Send ("Start");
			}
			foreach (MonoBehaviour behaviour in Running ().Where (b => b.stage == 2))
				behaviour.Send ("Update");
			foreach (Call call in calls.ToArray ().Where (c => c.due <= time + 1e-6)) {
				if (call.rate < 0 || call.target.destroyed)
					calls.Remove (call);
				call.due += call.rate;
				if (!call.target.destroyed)
					call.target.Send (call.method);
			}
			Drawn.Clear ();
			foreach (MonoBehaviour behaviour in Running ().Where (b => b.stage == 2))
				behaviour.Send ("OnGUI");
			foreach (KeyValuePair<Object, double> destroy in destroys.ToArray ().Where (d => d.Value <= time + 1e-6)) {
				destroys.Remove (destroy);
				Remove (destroy.Key, true);
			}
			if (levelToLoad >= 0)
				Load (levelToLoad);
			key = KeyCode.None;
			click = new Vector3 (-1, -1, 0);
		}

		// No physics runs here: the host says when two objects touch, and both are told.
		public static void Collide (GameObject a, GameObject b)
		{
			Touch (a, b);
			Touch (b, a);
		}

		static void Touch (GameObject self, GameObject other)
		{
			Collision collision = new Collision ();
			collision.collider = other.GetComponent<Collider> () ?? other.AddComponent<Collider> ();
			foreach (MonoBehaviour behaviour in self.components.OfType<MonoBehaviour> ().ToArray ())
				behaviour.Send ("OnCollisionEnter", collision);
		}

		// An object outside the scene, for Instantiate to copy: Find does not see it.
		public static GameObject Prefab (string name)
		{
			GameObject prefab = new GameObject (name);
			objects.Remove (prefab);
			return prefab;
		}

		static List<MonoBehaviour> Running ()
		{
			return objects.Where (o => o.activeSelf).SelectMany (o => o.components.OfType<MonoBehaviour> ())
				.Where (b => b.enabled && !b.destroyed).ToList ();
		}

		static void Load (int index)
		{
			foreach (GameObject old in objects.ToArray ())
				Remove (old, false);
			calls.Clear ();
			destroys.Clear ();
			unawake.Clear ();
			levelToLoad = -1;
			Application.loadedLevel = index;
			Application.loadedLevelName = scenes [index].Key;
			Debug.Log ("Loaded " + Application.loadedLevelName);
			scenes [index].Value ();
		}

		internal static void Join (GameObject created) { objects.Add (created); }

		internal static GameObject Find (Func<GameObject, bool> match)
		{
			return objects.FirstOrDefault (o => o.activeSelf && match (o));
		}

		internal static void Schedule (MonoBehaviour target, string method, float delay, float rate)
		{
			calls.Add (new Call { target = target, method = method, due = time + delay, rate = rate });
		}

		internal static void DestroyLater (Object obj, float delay)
		{
			destroys.Add (new KeyValuePair<Object, double> (obj, time + delay));
		}

		internal static void Remove (Object obj, bool log)
		{
			if (obj.destroyed)
				return;
			obj.destroyed = true;
			GameObject gone = obj as GameObject;
			if ((object)gone == null) {
				((Component)obj).gameObject.components.Remove ((Component)obj);
				return;
			}
			foreach (Component component in gone.components)
				component.destroyed = true;
			objects.Remove (gone);
			if (log)
				Debug.Log ("Destroyed " + gone.name);
		}
	}

	public static class Time {
		public static float timeScale = 1;
		// Scaled: no time passes at a timeScale of 0.
		public static float deltaTime { get { return Engine.FrameTime * timeScale; } }
	}

	public enum KeyCode { None, Escape, Space }

	public static class Input {
		// A click is a tap on the screen, which counts as a key.
		public static bool anyKeyDown { get { return Engine.key != KeyCode.None || Engine.click.x >= 0; } }

		public static bool GetKeyDown (KeyCode key) { return key != KeyCode.None && key == Engine.key; }
	}

	public static class Screen {
		public static int width { get { return 1280; } }
		public static int height { get { return 720; } }
	}

	public struct Rect {
		public float x, y, width, height;

		public Rect (float x, float y, float width, float height)
		{
			this.x = x;
			this.y = y;
			this.width = width;
			this.height = height;
		}

		public Vector3 center { get { return new Vector3 (x + width / 2, y + height / 2, 0); } }

		public bool Contains (Vector3 point)
		{
			return point.x >= x && point.x < x + width && point.y >= y && point.y < y + height;
		}
	}

	public static class GUI {
		public static void DrawTexture (Rect position, Texture image) { Draw ("texture", image.name, position); }

		public static bool Button (Rect position, string text, GUIStyle style)
		{
			Draw ("button", style.name, position);
			return position.Contains (Engine.click);
		}

		public static void Label (Rect position, string text, GUIStyle style) { Draw ("label", text, position); }

		static void Draw (string kind, string name, Rect rect)
		{
			Engine.Drawn.Add (new Drawing { kind = kind, name = name, rect = rect });
		}
	}

	public static class Application {
		public static int loadedLevel { get; internal set; }
		public static string loadedLevelName { get; internal set; }

		// The scene changes at the end of the frame.
		public static void LoadLevel (int index) { Engine.levelToLoad = index; }

		public static void OpenURL (string url) { Debug.Log ("Opened " + url); }

		public static void Quit ()
		{
			Engine.QuitRequested = true;
			Debug.Log ("Quit");
		}
	}

	// Kept in memory for the run.
	public static class PlayerPrefs {
		internal static readonly Dictionary<string, object> values = new Dictionary<string, object> ();

		public static int GetInt (string key)
		{
			object value;
			return values.TryGetValue (key, out value) && value is int ? (int)value : 0;
		}

		public static void SetInt (string key, int value) { values [key] = value; }

		public static string GetString (string key)
		{
			object value;
			return values.TryGetValue (key, out value) && value is string ? (string)value : "";
		}

		public static void SetString (string key, string value) { values [key] = value; }
	}

	public static class Debug {
		public static void Log (object message) { Engine.Log.Add (message.ToString ()); }
	}

	public enum AndroidActivityIndicatorStyle { Large }

	public static class Handheld {
		static AndroidActivityIndicatorStyle style;

		public static void SetActivityIndicatorStyle (AndroidActivityIndicatorStyle value) { style = value; }

		public static void StartActivityIndicator () { Debug.Log ("Spinner shown (" + style + ")"); }
	}

	// A fixed seed, so that runs repeat.
	public static class Random {
		internal static System.Random rng = new System.Random (0);

		public static int Range (int min, int max) { return rng.Next (min, max); }
	}
}

// Stand-in for the Unity engine (the host that runs the game's scripts): its objects, components and
// assets, with only the members that the scripts, the example and the tests call. It renders nothing;
// what a player would see or hear goes to Debug.Log.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {

	public class Object {
		internal bool destroyed;

		public virtual string name { get; set; }

		// A destroyed object compares equal to null, as in the engine.
		public static bool operator == (Object a, Object b)
		{
			bool aGone = (object)a == null || a.destroyed;
			bool bGone = (object)b == null || b.destroyed;
			return aGone || bGone ? aGone && bGone : (object)a == (object)b;
		}

		public static bool operator != (Object a, Object b) { return !(a == b); }

		public override bool Equals (object other) { return this == other as Object; }

		public override int GetHashCode () { return base.GetHashCode (); }

		public static Object Instantiate (Object original, Vector3 position, Quaternion rotation)
		{
			// Only a GameObject can be copied here. Unity also accepts a component and clones its
			// object, but this cast throws for one.
			GameObject copy = ((GameObject)original).Copy ();
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			Debug.Log ("Instantiated " + copy.name + " at " + position);
			return copy;
		}

		public static void Destroy (Object obj) { Destroy (obj, 0); }

		public static void Destroy (Object obj, float t) { Engine.DestroyLater (obj, t); }

		public static void DestroyImmediate (Object obj) { Engine.Remove (obj, false); }

		internal Object Clone () { return (Object)MemberwiseClone (); }
	}

	public class GameObject : Object {
		public string tag = "Untagged";
		public bool activeSelf { get; private set; }
		public Transform transform { get; private set; }
		internal List<Component> components = new List<Component> ();

		// A new object joins the loaded scene.
		public GameObject (string name)
		{
			this.name = name;
			activeSelf = true;
			transform = AddComponent<Transform> ();
			Engine.Join (this);
		}

		public Rigidbody rigidbody { get { return GetComponent<Rigidbody> (); } }

		public static GameObject Find (string name) { return Engine.Find (o => o.name == name); }

		public static GameObject FindGameObjectWithTag (string tag) { return Engine.Find (o => o.tag == tag); }

		public void SetActive (bool value)
		{
			if (value != activeSelf) {
				activeSelf = value;
				Debug.Log (name + (value ? " activated" : " deactivated"));
			}
		}

		public T GetComponent<T> () where T : Component
		{
			return components.OfType<T> ().FirstOrDefault (c => !c.destroyed);
		}

		public T AddComponent<T> () where T : Component, new()
		{
			return (T)Adopt (new T ());
		}

		Component Adopt (Component component)
		{
			component.gameObject = this;
			components.Add (component);
			MonoBehaviour behaviour = component as MonoBehaviour;
			if ((object)behaviour != null) {
				behaviour.stage = 0;
				// Awake waits for the next Frame here, whereas Unity calls it inside AddComponent
				// on an active object.
				Engine.unawake.Add (behaviour);
			}
			return component;
		}

		internal GameObject Copy ()
		{
			GameObject copy = new GameObject (name + "(Clone)");
			copy.tag = tag;
			foreach (Component component in components.Where (c => !(c is Transform)))
				copy.Adopt ((Component)component.Clone ());
			return copy;
		}
	}

	public class Component : Object {
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public string tag { get { return gameObject.tag; } }
		public Rigidbody rigidbody { get { return GetComponent<Rigidbody> (); } }
		public Animation animation { get { return GetComponent<Animation> (); } }

		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }

		public T GetComponent<T> () where T : Component { return gameObject.GetComponent<T> (); }
	}

	public class Behaviour : Component {
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour {
		// 0 before Awake, 1 after Awake, 2 after Start.
		internal int stage;

		public void Invoke (string methodName, float time) { Engine.Schedule (this, methodName, time, -1); }

		public void InvokeRepeating (string methodName, float time, float repeatRate) { Engine.Schedule (this, methodName, time, repeatRate); }

		// Calls a message method by name, private ones too; an exception is logged and the frame goes on.
		internal void Send (string message, params object[] args)
		{
			MethodInfo method = GetType ().GetMethod (message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (method == null)
				return;
			try {
				method.Invoke (this, method.GetParameters ().Length == 0 ? null : args);
			} catch (TargetInvocationException e) {
				Debug.Log (e.InnerException.GetType ().Name + " in " + GetType ().Name + "." + message + ": " + e.InnerException.Message);
			}
		}
	}

	public class Transform : Component {
		public Vector3 position;
		public Quaternion rotation = Quaternion.identity;
		public Vector3 forward { get { return rotation * Vector3.forward; } }
	}

	public enum RigidbodyConstraints { FreezePositionX = 2, FreezePositionY = 4, FreezePositionZ = 8 }

	public class Rigidbody : Component {
		public bool useGravity = true;
		public RigidbodyConstraints constraints;
	}

	public class Collider : Component {
	}

	public class Collision {
		public Collider collider;
		public GameObject gameObject { get { return collider.gameObject; } }
	}

	public class Animation : Behaviour {
		string playing;

		public void Play (string animation)
		{
			if (animation != playing) {
				playing = animation;
				Debug.Log (name + " plays " + animation);
			}
		}
	}

	public class AudioSource : Behaviour {
		public void PlayOneShot (AudioClip clip)
		{
			Debug.Log (name + " plays sound " + clip.name + " at volume " + AudioListener.volume);
		}
	}

	public static class AudioListener {
		public static float volume = 1;
	}

	public class HideInInspector : Attribute {
	}

	public class ExecuteInEditMode : Attribute {
	}

	// Assets carry only their name: the art itself is a blank placeholder.
	public class Texture : Object {
	}

	public class AnimationClip : Object {
	}

	public class AudioClip : Object {
	}

	public class GUISkin : Object {
		public GUIStyle[] customStyles;
	}

	public class GUIStyle {
		public string name;
		public int fontSize;
	}
}

// Stand-in for the Unity engine (UnityEngine.dll, 4.6-era API): only the members that the game's
// scripts, MoveTextureUV and the example call. Engine runs the scripts' messages, coroutines and
// scene loads frame by frame; there is no physics, rendering or sound.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using ChartboostSDK;
using UnityEngine.Advertisements;

namespace UnityEngine
{
	public class Object
	{
		public string name;
		internal bool destroyed;

		// A destroyed object tests false and compares equal to null, as in the engine.
		public static implicit operator bool (Object o) { return !ReferenceEquals (o, null) && !o.destroyed; }
		public static bool operator == (Object a, Object b) { return a ? ReferenceEquals (a, b) : !b; }
		public static bool operator != (Object a, Object b) { return !(a == b); }
		public override bool Equals (object o) { return o is Object other ? this == other : o == null && !this; }
		public override int GetHashCode () { return RuntimeHelpers.GetHashCode (this); }
		public override string ToString () { return name; }

		/// <summary>
		/// Unity delays destruction until after the current Update loop; here the object is marked
		/// destroyed and removed at once, so later code in the same frame already sees it as null.
		/// </summary>
		public static void Destroy (Object o) { if (o) o.Remove (); }
		internal virtual void Remove () { destroyed = true; }

		public static void DontDestroyOnLoad (Object o) { (o is Component c ? c.gameObject : (GameObject)o).kept = true; }

		public static T FindObjectOfType<T> () where T : Object { return (T)FindObjectsOfType (typeof (T)).FirstOrDefault (); }

		public static Object[] FindObjectsOfType (Type type) {
			var found = Engine.objects.Where (g => g.activeInHierarchy)
				.SelectMany (g => g.components.Cast<Object> ().Prepend (g)).Where (type.IsInstanceOfType).ToArray ();
			var result = (Object[])Array.CreateInstance (type, found.Length);
			Array.Copy (found, result, found.Length);
			return result;
		}
	}

	public sealed class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component> ();
		internal bool active = true, kept;
		public string tag = "Untagged";
		public readonly Transform transform;

		public GameObject (string name) {
			this.name = name;
			transform = AddComponent<Transform> ();
			Engine.objects.Add (this);
		}

		public bool activeInHierarchy { get { return active && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }

		public void SetActive (bool value) {
			bool wake = value && !active;
			active = value;
			if (wake) Engine.Wake ();
		}

		public T AddComponent<T> () where T : Component, new () {
			// Unity calls Awake on the new script inside AddComponent when its object is active;
			// here Wake also wakes any other script not yet awoken, and does nothing while a scene
			// is being built.
			var c = new T { go = this };
			components.Add (c);
			Engine.Wake ();
			return c;
		}

		public T GetComponent<T> () where T : Component { return components.OfType<T> ().FirstOrDefault (); }
		public Collider collider { get { return GetComponent<Collider> (); } }
		public Renderer renderer { get { return GetComponent<Renderer> (); } }

		// Calls the method on each script of the object, public or private.
		public void SendMessage (string methodName, object value = null, SendMessageOptions options = SendMessageOptions.RequireReceiver) {
			bool received = false;
			foreach (var b in components.OfType<MonoBehaviour> ().ToList ())
				received |= Engine.Call (b, methodName, value);
			if (!received && options == SendMessageOptions.RequireReceiver)
				Debug.Log ("SendMessage " + methodName + " has no receiver on " + name + "!");
		}

		public static GameObject Find (string name) { return Engine.objects.FirstOrDefault (g => g.name == name && g.activeInHierarchy); }
		public static GameObject[] FindGameObjectsWithTag (string tag) { return Engine.objects.Where (g => g.tag == tag && g.activeInHierarchy).ToArray (); }

		internal override void Remove () {
			foreach (var child in Engine.objects.Where (g => ReferenceEquals (g.transform.parent, transform)).ToList ())
				child.Remove ();
			foreach (var c in components) c.destroyed = true;
			destroyed = true;
			Engine.objects.Remove (this);
		}
	}

	public class Component : Object
	{
		internal GameObject go;
		public GameObject gameObject { get { return go; } }
		public Transform transform { get { return go.transform; } }
		public bool CompareTag (string tag) { return go.tag == tag; }
		public T GetComponent<T> () where T : Component { return go.GetComponent<T> (); }
		public Collider collider { get { return GetComponent<Collider> (); } }
		public Renderer renderer { get { return GetComponent<Renderer> (); } }
		public AudioSource audio { get { return GetComponent<AudioSource> (); } }
		public void SendMessage (string methodName, SendMessageOptions options) { go.SendMessage (methodName, null, options); }
		internal override void Remove () { destroyed = true; go.components.Remove (this); }
	}

	public class Transform : Component
	{
		/// <summary>
		/// A plain field: unlike Unity, moving a parent does not move its children, and position is
		/// not relative to the parent.
		/// </summary>
		public Vector3 position;
		public Quaternion rotation;
		public Transform parent;
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awoken, started;
		internal readonly List<Routine> routines = new List<Routine> ();

		// Runs at once up to the first yield; the rest waits on game time.
		public void StartCoroutine (IEnumerator routine) { Engine.Advance (this, new Routine { body = routine }); }
		public void StartCoroutine (string methodName, object value) {
			var m = GetType ().GetMethod (methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			StartCoroutine ((IEnumerator)m.Invoke (this, new[] { value }));
		}
		// Leaves InvokeRepeating running, as in the engine.
		public void StopAllCoroutines () { routines.RemoveAll (r => r.body != null); }
		public void InvokeRepeating (string methodName, float time, float repeatRate) {
			routines.Add (new Routine { method = methodName, wakeAt = Time.now + time, repeat = repeatRate });
		}
		public void CancelInvoke (string methodName) { routines.RemoveAll (r => r.method == methodName); }
	}

	class Routine
	{
		public IEnumerator body;
		public string method;
		public double wakeAt, repeat;
		public int frame;
	}

	public class Collider : Component
	{
		public bool enabled = true, isTrigger;
	}

	public class BoxCollider : Collider { }

	public class Material : Object
	{
		public Vector2 mainTextureOffset;
	}

	public class Renderer : Component
	{
		public Material material;
	}

	public class AudioClip : Object
	{
		public float length;
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		double endsAt = -1;
		public bool isPlaying { get { return Engine.realTime < endsAt; } }
		public void Play () {
			Debug.Log ("Sound " + clip);
			// No sound plays; isPlaying only compares real time against the start time plus the
			// clip's length.
			endsAt = Engine.realTime + (clip ? clip.length : 0);
		}
		public void PlayOneShot (AudioClip clip) { Debug.Log ("Sound " + clip); }
	}

	public class AudioListener : Behaviour
	{
		public static bool pause;
	}

	public class Animator : Behaviour
	{
		public string state;
		/// <summary>
		/// Unlike Unity's Animator, nothing is animated; Play only records the state name, which
		/// Player's show command prints.
		/// </summary>
		public void Play (string stateName) { state = stateName; }
	}

	public class Camera : Behaviour { }

	public struct Vector2
	{
		public float x, y;
		public Vector2 (float x, float y) { this.x = x; this.y = y; }
		public static Vector2 operator + (Vector2 a, Vector2 b) { return new Vector2 (a.x + b.x, a.y + b.y); }
	}

	public struct Vector3
	{
		public float x, y, z;
		public Vector3 (float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
	}

	public struct Quaternion
	{
		public float x, y, z, w;
		public Quaternion (float x, float y, float z, float w) { this.x = x; this.y = y; this.z = z; this.w = w; }
	}

	public static class Time
	{
		public static float timeScale = 1;
		public static float deltaTime;
		internal static double now;
	}

	public static class Screen
	{
		public static int sleepTimeout = SleepTimeout.SystemSetting;
	}

	public static class SleepTimeout
	{
		public const int NeverSleep = -1, SystemSetting = -2;
	}

	public enum KeyCode { Escape = 27 }

	public static class Input
	{
		internal static KeyCode? down, next;
		public static bool GetKeyDown (KeyCode key) { return down == key; }
	}

	public static class Application
	{
		public static void LoadLevel (int index) {
			if (index < 0 || index >= Engine.scenes.Count) Debug.Log ("Level " + index + " is not in the build");
			else Engine.pendingLoad = index;
		}
		public static void LoadLevel (string name) { LoadLevel (Engine.scenes.FindIndex (s => s.Key == name)); }
		public static void OpenURL (string url) { Debug.Log ("OpenURL " + url); }
		public static void Quit () {
			Debug.Log ("Quit");
			Engine.quit = true;
		}
	}

	// Saved in one plain file, one key=value a line.
	public static class PlayerPrefs
	{
		static string file = "PlayerPrefs.txt";
		static Dictionary<string, string> values;

		public static string path { get { return file; } set { file = value; values = null; } }

		static Dictionary<string, string> Values {
			get {
				if (values == null)
					values = File.Exists (file) ? File.ReadAllLines (file).Select (l => l.Split ('=', 2)).ToDictionary (p => p[0], p => p[1]) : new Dictionary<string, string> ();
				return values;
			}
		}

		public static int GetInt (string key, int defaultValue) { return Values.TryGetValue (key, out var v) ? int.Parse (v, CultureInfo.InvariantCulture) : defaultValue; }
		public static float GetFloat (string key, float defaultValue) { return Values.TryGetValue (key, out var v) ? float.Parse (v, CultureInfo.InvariantCulture) : defaultValue; }
		public static void SetInt (string key, int value) { Values[key] = value.ToString (CultureInfo.InvariantCulture); }
		public static void SetFloat (string key, float value) { Values[key] = value.ToString (CultureInfo.InvariantCulture); }
		public static void DeleteAll () { Values.Clear (); }
		/// <summary>
		/// Values stay in memory until Save; Unity also writes PlayerPrefs when the application
		/// quits, but Application.Quit here does not save.
		/// </summary>
		public static void Save () { File.WriteAllLines (file, Values.Select (p => p.Key + "=" + p.Value)); }
	}

	public static class Debug
	{
		public static void Log (object message) { Console.WriteLine (message); }
	}

	public class WaitForSeconds
	{
		internal readonly float seconds;
		public WaitForSeconds (float seconds) { this.seconds = seconds; }
	}

	public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }

	public class HeaderAttribute : Attribute { public HeaderAttribute (string header) { } }
	public class TooltipAttribute : Attribute { public TooltipAttribute (string tooltip) { } }
	public class HideInInspector : Attribute { }

	// The engine's player loop: the build's scene list (the example supplies it), frames and scene loads.
	public static class Engine
	{
		public const float frameLength = 0.05f;
		public static readonly List<KeyValuePair<string, Action>> scenes = new List<KeyValuePair<string, Action>> ();
		public static string scene;
		public static bool quit;
		internal static readonly List<GameObject> objects = new List<GameObject> ();
		internal static int frame, pendingLoad = -1;
		internal static double realTime;
		static bool loading;
		static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo> ();

		// A fresh start: no objects, the clocks at zero, the SDKs as before their first call.
		public static void Reset () {
			foreach (var g in objects.ToList ()) Object.Destroy (g);
			scenes.Clear ();
			quit = false;
			frame = 0;
			pendingLoad = -1;
			realTime = Time.now = 0;
			Time.timeScale = 1;
			AudioListener.pause = false;
			Screen.sleepTimeout = SleepTimeout.SystemSetting;
			Input.down = Input.next = null;
			CBExternal.Reset ();
			HeyzapAds.publisherId = null;
			Advertisement.gameId = null;
			AdColony.zones.Clear ();
		}

		public static void Press (KeyCode key) { Input.next = key; }

		// The objects not kept go, and the scene's objects are built, then woken.
		public static void Load (int index) {
			pendingLoad = -1;
			foreach (var g in objects.Where (g => !Kept (g)).ToList ()) Object.Destroy (g);
			scene = scenes[index].Key;
			loading = true;
			scenes[index].Value ();
			loading = false;
			Wake ();
		}

		static bool Kept (GameObject g) { return g.kept || (g.transform.parent != null && Kept (g.transform.parent.gameObject)); }

		// Runs one frame; answers whether a scene was loaded at its end.
		public static bool Frame () {
			frame++;
			realTime += frameLength;
			// Unlike Unity, whose deltaTime follows real frame time, each frame here lasts exactly
			// 0.05 s scaled by timeScale, so at timeScale 0.5 Time.now gains 0.025 s a frame.
			Time.deltaTime = frameLength * Time.timeScale;
			Time.now += Time.deltaTime;
			Input.down = Input.next;
			Input.next = null;
			List<MonoBehaviour> fresh;
			while ((fresh = Behaviours ().Where (b => b.enabled && b.awoken && !b.started).ToList ()).Count > 0)
				foreach (var b in fresh)
					if (Runs (b) && !b.started) {
						b.started = true;
						Call (b, "Start");
					}
			foreach (var b in Behaviours ())
				if (Runs (b) && b.started) Call (b, "Update");
			foreach (var b in Behaviours ())
				foreach (var r in b.routines.ToList ())
					if (!b.destroyed && b.routines.Contains (r) && r.frame != frame && Time.now + 1e-6 >= r.wakeAt) {
						if (r.body != null) Advance (b, r);
						else {
							r.wakeAt += r.repeat;
							Call (b, r.method);
						}
					}
			Input.down = null;
			if (pendingLoad < 0) return false;
			Load (pendingLoad);
			return true;
		}

		static bool Runs (MonoBehaviour b) { return b.enabled && !b.destroyed && b.gameObject.activeInHierarchy; }

		static List<MonoBehaviour> Behaviours () {
			return objects.Where (g => g.activeInHierarchy).SelectMany (g => g.components.OfType<MonoBehaviour> ()).ToList ();
		}

		// Awake for each script on an active object that has not had it.
		internal static void Wake () {
			if (loading) return;
			foreach (var b in Behaviours ())
				if (!b.awoken && !b.destroyed) {
					b.awoken = true;
					Call (b, "Awake");
				}
		}

		internal static void Advance (MonoBehaviour b, Routine r) {
			b.routines.Remove (r);
			if (!r.body.MoveNext ()) return;
			r.wakeAt = Time.now + (r.body.Current is WaitForSeconds w ? w.seconds : 0);
			r.frame = frame;
			b.routines.Add (r);
		}

		// Calls a script's method by name; a fault in it is logged, as the engine does.
		internal static bool Call (MonoBehaviour b, string name, object value = null) {
			var key = (b.GetType (), name);
			if (!methods.TryGetValue (key, out var m))
				methods[key] = m = key.Item1.GetMethod (name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (m == null) return false;
			var ps = m.GetParameters ();
			var args = ps.Select (p => value == null || p.ParameterType.IsInstanceOfType (value) ? value : Convert.ChangeType (value, p.ParameterType, CultureInfo.InvariantCulture)).ToArray ();
			try {
				m.Invoke (b, args);
			} catch (TargetInvocationException e) {
				Debug.Log (e.InnerException.GetType ().Name + " in " + key.Item1.Name + "." + name + ": " + e.InnerException.Message);
			}
			return true;
		}
	}
}

namespace UnityEngine.UI
{
	public class Text : Behaviour { public string text; }
	public class Image : Behaviour { public float fillAmount = 1; }
	public class Button : Behaviour { }
	public class Toggle : Behaviour { public bool isOn; }
}

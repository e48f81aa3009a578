// Stand-in for the Unity engine (namespaces UnityEngine and UnityEngine.UI), not the engine itself:
// live GameObjects with components, the frame loop that a host drives (Engine), contacts, OnGUI
// passes with clicks, PlayerPrefs in memory, and the members that src/ calls of the rest. It is no
// renderer, physics or UI system: a blit, a scene load, a URL and a quit are printed; a scene load
// unloads the scene's objects at the end of the frame.
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	/// <summary>
	/// The host's part of the engine. The host builds the objects, then drives frames, contacts,
	/// clicks and renders through here. The scripts' Update order is the order that the components
	/// were added.
	/// </summary>
	public static class Engine
	{
		/// <summary>
		/// One frame of unscaled time: 50 frames a second.
		/// </summary>
		public const float step = 0.02f;
		/// <summary>
		/// The scenes of the build, by index.
		/// </summary>
		public static readonly List<string> scenes = new List<string>();
		/// <summary>
		/// What the engine printed: logs, scene loads, URLs, blits.
		/// </summary>
		public static readonly List<string> log = new List<string>();
		/// <summary>
		/// What the last OnGUI pass drew.
		/// </summary>
		public static readonly List<string> drawn = new List<string>();
		internal static readonly List<Component> components = new List<Component>();
		internal static double time;
		internal static readonly List<System.Action> windows = new List<System.Action>();
		static string click;
		internal static bool unload;

		public static void Reset () {
			components.Clear();
			windows.Clear();
			scenes.Clear();
			log.Clear();
			drawn.Clear();
			PlayerPrefs.values.Clear();
			click = null;
			unload = false;
			time = 0;
			Time.timeScale = 1;
			Application.platform = RuntimePlatform.LinuxPlayer;
			Application.loadedLevel = 0;
		}

		/// <summary>
		/// Like the console's collapse, a line the same as the one before it is not printed again.
		/// </summary>
		public static void Print (string line) {
			if (log.Count > 0 && log[log.Count - 1] == line)
				return;
			log.Add(line);
			System.Console.WriteLine(line);
		}

		/// <summary>
		/// A new active script gets OnEnable and Start first; then every active, enabled, started
		/// script gets FixedUpdate, Update, its coroutines' steps and OnGUI.
		/// </summary>
		public static void Frame () {
			time += Time.deltaTime;
			foreach (var b in Live(false)) {
				b.started = true;
				Call(b, "OnEnable");
				Call(b, "Start");
			}
			foreach (var b in Live(true))
				Call(b, "FixedUpdate");
			foreach (var b in Live(true))
				Call(b, "Update");
			foreach (var b in Live(true))
				b.StepCoroutines();
			drawn.Clear();
			foreach (var b in Live(true)) {
				Call(b, "OnGUI");
				foreach (var w in windows.ToList())
					w();
				windows.Clear();
			}
			click = null;
			components.RemoveAll(c => c.gameObject.destroyed || unload && !c.gameObject.kept);
			unload = false;
		}

		static IEnumerable<MonoBehaviour> Live (bool started) {
			return components.OfType<MonoBehaviour>().ToList().Where(b => b.started == started && b.enabled && b.gameObject.activeSelf);
		}

		/// <summary>
		/// Calls a script's method by name, private ones too, as the engine does. Answers whether
		/// the script has it.
		/// </summary>
		public static bool Call (Component c, string method, params object[] args) {
			var m = c.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (m == null || m.GetParameters().Length != args.Length)
				return false;
			m.Invoke(c, BindingFlags.DoNotWrapExceptions, null, args, null);
			return true;
		}

		/// <summary>
		/// Two bodies touch: both get OnCollisionEnter, or OnTriggerEnter for a trigger. A hidden
		/// body has no collider, so nothing happens.
		/// </summary>
		public static bool Contact (GameObject a, GameObject b, bool trigger) {
			if (!a.activeSelf || !b.activeSelf)
				return false;
			System.Action<GameObject, GameObject> touch = (self, other) =>
				self.SendMessage(trigger ? "OnTriggerEnter" : "OnCollisionEnter", trigger ? new Collider(other) : (object)new Collision(other));
			touch(a, b);
			touch(b, a);
			return true;
		}

		/// <summary>
		/// The player clicks a button by its label or its texture's name; the next OnGUI pass
		/// answers true for it.
		/// </summary>
		public static void Click (string label) {
			click = label;
		}

		internal static bool Draw (string kind, string label) {
			drawn.Add(kind + " " + label);
			if (kind != "Button" || click != label)
				return false;
			click = null;
			return true;
		}

		/// <summary>
		/// The camera renders a frame: its image goes through each image effect in turn.
		/// </summary>
		public static void Render (GameObject camera) {
			var source = new RenderTexture { name = "camera image" };
			foreach (var b in camera.components.OfType<MonoBehaviour>().Where(b => b.enabled).ToList()) {
				var destination = new RenderTexture { name = b.GetType().Name + " image" };
				if (Call(b, "OnRenderImage", source, destination))
					source = destination;
			}
		}
	}

	public class Object
	{
		public string name;

		public static implicit operator bool (Object o) {
			return !ReferenceEquals(o, null);
		}

		/// <summary>
		/// The object stays when a scene load unloads the others.
		/// </summary>
		public static void DontDestroyOnLoad (Object target) {
			((GameObject)target).kept = true;
		}

		/// <summary>
		/// The object goes at the end of the frame.
		/// </summary>
		public static void Destroy (Object target) {
			((GameObject)target).destroyed = true;
		}

		public static Object FindObjectOfType (System.Type type) {
			return Engine.components.FirstOrDefault(c => c.gameObject.activeSelf && type.IsInstanceOfType(c));
		}
	}

	public class GameObject : Object
	{
		public int layer;
		public string tag = "Untagged";
		public readonly Transform transform;
		internal readonly List<Component> components = new List<Component>();
		internal bool kept, destroyed;

		public GameObject (string name) {
			this.name = name;
			transform = AddComponent<Transform>();
		}

		public bool activeSelf { get; private set; } = true;

		public void SetActive (bool value) {
			activeSelf = value;
		}

		public T GetComponent<T> () where T : Component {
			return components.OfType<T>().FirstOrDefault();
		}

		public T AddComponent<T> () where T : Component, new() {
			var c = new T { gameObject = this, name = name };
			components.Add(c);
			Engine.components.Add(c);
			return c;
		}

		/// <summary>
		/// Calls the method on every script of this object that has it.
		/// </summary>
		public void SendMessage (string method, object value = null) {
			foreach (var c in components.ToList())
				if (value == null) Engine.Call(c, method); else Engine.Call(c, method, value);
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }

		public Transform transform {
			get { return gameObject.transform; }
		}

		public AudioSource audio {
			get { return GetComponent<AudioSource>(); }
		}

		public T GetComponent<T> () where T : Component {
			return gameObject.GetComponent<T>();
		}
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool started;
		readonly List<KeyValuePair<IEnumerator, double>> coroutines = new List<KeyValuePair<IEnumerator, double>>();

		/// <summary>
		/// Runs the routine to its first yield now; a WaitForSeconds then waits in scaled time.
		/// </summary>
		public Coroutine StartCoroutine (IEnumerator routine) {
			if (routine.MoveNext()) {
				var wait = routine.Current as WaitForSeconds;
				coroutines.Add(new KeyValuePair<IEnumerator, double>(routine, Engine.time + (wait == null ? 0 : wait.seconds)));
			}
			return new Coroutine();
		}

		internal void StepCoroutines () {
			foreach (var c in coroutines.ToList()) {
				if (c.Value > Engine.time + 0.0001)
					continue;
				coroutines.Remove(c);
				StartCoroutine(c.Key);
			}
		}
	}

	public class Coroutine
	{
	}

	public class WaitForSeconds
	{
		public readonly float seconds;

		public WaitForSeconds (float seconds) {
			this.seconds = seconds;
		}
	}

	public class Transform : Component
	{
		public Vector3 position;
		/// <summary>
		/// The direction faced, kept by LookAt.
		/// </summary>
		public Vector3 forward = new Vector3(0, 0, 1);

		public void LookAt (Transform target) {
			var d = target.position - position;
			if (d.magnitude > 0)
				forward = d * (1 / d.magnitude);
		}
	}

	public struct Vector3
	{
		public float x, y, z;

		public Vector3 (float x, float y, float z) {
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public float magnitude {
			get { return (float)System.Math.Sqrt(x * x + y * y + z * z); }
		}

		public static Vector3 operator + (Vector3 a, Vector3 b) {
			return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
		}

		public static Vector3 operator - (Vector3 a, Vector3 b) {
			return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
		}

		public static Vector3 operator * (Vector3 a, float d) {
			return new Vector3(a.x * d, a.y * d, a.z * d);
		}

		/// <summary>
		/// Moves current toward target by at most maxDistanceDelta, without passing it.
		/// </summary>
		public static Vector3 MoveTowards (Vector3 current, Vector3 target, float maxDistanceDelta) {
			var d = target - current;
			var m = d.magnitude;
			return m <= maxDistanceDelta || m == 0 ? target : current + d * (maxDistanceDelta / m);
		}

		public override string ToString () {
			return string.Format(CultureInfo.InvariantCulture, "({0:0.##}, {1:0.##}, {2:0.##})", x, y, z);
		}
	}

	public struct Vector2
	{
		public float x, y;

		public Vector2 (float x, float y) {
			this.x = x;
			this.y = y;
		}

		public override string ToString () {
			return string.Format(CultureInfo.InvariantCulture, "({0:0.##}, {1:0.##})", x, y);
		}
	}

	public struct Rect
	{
		public float x, y, width, height;

		public Rect (float x, float y, float width, float height) {
			this.x = x;
			this.y = y;
			this.width = width;
			this.height = height;
		}
	}

	public static class Time
	{
		public static float timeScale = 1;

		public static float deltaTime {
			get { return Engine.step * timeScale; }
		}
	}

	public static class PlayerPrefs
	{
		internal static readonly Dictionary<string, int> values = new Dictionary<string, int>();

		public static int GetInt (string key) {
			int value;
			return values.TryGetValue(key, out value) ? value : 0;
		}

		public static void SetInt (string key, int value) {
			values[key] = value;
		}
	}

	public static class Debug
	{
		public static void Log (object message) {
			Engine.Print("Log: " + message);
		}

		public static void LogError (object message) {
			Engine.Print("Error: " + message);
		}
	}

	public enum RuntimePlatform { LinuxPlayer, Android }

	public static class Application
	{
		public static RuntimePlatform platform;
		public static bool isEditor;
		/// <summary>
		/// The scene that the host has loaded; a LoadLevel only unloads the scene's objects.
		/// </summary>
		public static int loadedLevel;

		public static void LoadLevel (string name) {
			Engine.Print("LoadLevel \"" + name + "\"");
			Engine.unload = true;
		}

		public static void LoadLevel (int index) {
			Engine.Print("LoadLevel " + index + (index >= 0 && index < Engine.scenes.Count ? " (\"" + Engine.scenes[index] + "\")" : ""));
			Engine.unload = true;
		}

		public static void Quit () {
			Engine.Print("Quit");
		}

		public static void OpenURL (string url) {
			Engine.Print("OpenURL " + url);
		}
	}

	public static class Screen
	{
		public static int width = 1280;
		public static int height = 720;
	}

	public class Canvas : Behaviour
	{
	}

	public class Camera : Behaviour
	{
	}

	public class AudioSource : Behaviour
	{
		public bool isPlaying { get; private set; }

		public void Play () {
			isPlaying = true;
		}

		public void Stop () {
			isPlaying = false;
		}
	}

	public class Animator : Behaviour
	{
		readonly Dictionary<string, bool> bools = new Dictionary<string, bool>();

		public void SetBool (string name, bool value) {
			bools[name] = value;
		}

		public bool GetBool (string name) {
			bool value;
			return bools.TryGetValue(name, out value) && value;
		}
	}

	public class WheelCollider : Component
	{
	}

	public class GUIText : Behaviour
	{
	}

	public class GUISkin : Object
	{
	}

	public class GUIStyle
	{
	}

	public class Collision
	{
		public readonly GameObject gameObject;

		public Collision (GameObject other) {
			gameObject = other;
		}
	}

	public class Collider
	{
		public readonly GameObject gameObject;

		public Collider (GameObject other) {
			gameObject = other;
		}
	}

	public class Texture : Object
	{
	}

	public class RenderTexture : Texture
	{
	}

	public class Shader : Object
	{
	}

	public class Material : Object
	{
		public readonly Shader shader;
		readonly Dictionary<string, string> values = new Dictionary<string, string>();

		public Material (Shader shader) {
			this.shader = shader;
			name = shader.name;
		}

		public void SetFloat (string name, float value) {
			values[name] = value.ToString("0.##", CultureInfo.InvariantCulture);
		}

		public void SetVector (string name, Vector2 value) {
			values[name] = value.ToString();
		}

		public override string ToString () {
			return name + string.Concat(values.Select(v => " " + v.Key + "=" + v.Value));
		}
	}

	public static class Graphics
	{
		public static void Blit (Texture source, RenderTexture dest, Material mat) {
			Engine.Print("Blit " + source.name + " -> " + dest.name + " through " + mat);
		}
	}

	public static class Resources
	{
		static readonly string folder = Path.Combine(System.AppContext.BaseDirectory, "Resources");
		static readonly string[] names = Directory.Exists(folder) ? Directory.GetFiles(folder).Select(Path.GetFileNameWithoutExtension).ToArray() : new string[0];

		/// <summary>
		/// The texture of that name in the game's Resources folder, read once, else null.
		/// </summary>
		public static Object Load (string path) {
			return names.Contains(path) ? new Texture { name = path } : null;
		}
	}

	public static class GUI
	{
		public delegate void WindowFunction (int id);

		public static GUISkin skin;

		public static void BeginGroup (Rect position) {
		}

		public static void EndGroup () {
		}

		public static void Box (Rect position, string text) {
			Engine.Draw("Box", text);
		}

		public static bool Button (Rect position, string text) {
			return Engine.Draw("Button", text);
		}

		/// <summary>
		/// The window's function runs once the script's OnGUI has returned, as the engine does.
		/// </summary>
		public static Rect Window (int id, Rect clientRect, WindowFunction func, string text) {
			Engine.Draw("Window " + id, text);
			Engine.windows.Add(() => func(id));
			return clientRect;
		}
	}

	public static class GUILayout
	{
		public static void BeginHorizontal () {
		}

		public static void EndHorizontal () {
		}

		public static void Box (Texture image) {
			Engine.Draw("Box", image ? image.name : "(no texture)");
		}

		public static bool Button (Texture image) {
			return Engine.Draw("Button", image ? image.name : "(no texture)");
		}
	}

	[System.AttributeUsage(System.AttributeTargets.Class)]
	public class ExecuteInEditMode : System.Attribute
	{
	}

	[System.AttributeUsage(System.AttributeTargets.Class)]
	public class AddComponentMenu : System.Attribute
	{
		public AddComponentMenu (string menuName) {
		}
	}
}

namespace UnityEngine.UI
{
	public class Text : Behaviour
	{
		public string text = "";
	}

	public class Scrollbar : Behaviour
	{
		float m_Size, m_Value;

		/// <summary>
		/// Held within 0..1, as the engine does.
		/// </summary>
		public float size {
			get { return m_Size; }
			set { m_Size = System.Math.Clamp(value, 0, 1); }
		}

		public float value {
			get { return m_Value; }
			set { m_Value = System.Math.Clamp(value, 0, 1); }
		}
	}
}

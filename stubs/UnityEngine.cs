// Stand-in for the Unity engine (4.6): objects and components, the frame loop with its messages and
// coroutines, input, PlayerPrefs, levels and the small value types. Only what the scripts call; the
// members marked "stand-in's own" are the Unity player's side, called by example/.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {

	public class Object {
		internal bool destroyed;
		public virtual string name { get; set; }

		public static implicit operator bool(Object obj) {
			return obj != null && !obj.destroyed;
		}

		/// <summary>
		/// Only GameObjects are queued for removal, t seconds on. A component passed here is
		/// ignored in this stub, whereas Unity removes that component.
		/// </summary>
		public static void Destroy(Object obj, float t = 0) {
			if (obj is GameObject go)
				Engine.doomed.Add((go, Engine.now + t));
		}

		/// <summary>
		/// The original must be a GameObject here; Unity also accepts a component and copies its
		/// whole object.
		/// </summary>
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) {
			GameObject go = ((GameObject)original).Clone(null);
			go.name += "(Clone)";
			go.transform.position = position;
			go.transform.rotation = rotation;
			Engine.Wake(go);
			return go;
		}
	}

	public class GameObject : Object {
		internal readonly List<Component> components = new List<Component>();
		public string tag = "Untagged";
		public bool activeSelf { get; private set; } = true;
		public Transform transform { get; }

		public GameObject(string name) {
			this.name = name;
			transform = new Transform { gameObject = this };
			components.Add(transform);
			Engine.level.Add(this);
		}

		public bool activeInHierarchy {
			get { return activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		/// <summary>
		/// Only a switch from inactive to active does anything, and then only scripts never awoken
		/// get Awake and OnEnable. Deactivating sends nothing, unlike Unity, which sends OnDisable
		/// and then OnEnable on every reactivation.
		/// </summary>
		public void SetActive(bool value) {
			bool was = activeInHierarchy;
			activeSelf = value;
			if (!was && activeInHierarchy)
				Engine.Wake(this);
		}

		public T GetComponent<T>() where T : Component {
			return components.OfType<T>().FirstOrDefault();
		}

		/// <summary>
		/// Unity calls Awake at once on an active object; here the new script waits for the next
		/// Step or activation.
		/// </summary>
		public T AddComponent<T>() where T : Component, new() {
			T c = new T { gameObject = this };
			components.Add(c);
			return c;
		}

		public AudioSource audio { get { return GetComponent<AudioSource>(); } }
		public GUITexture guiTexture { get { return GetComponent<GUITexture>(); } }
		public Renderer renderer { get { return GetComponent<Renderer>(); } }

		public static GameObject Find(string name) {
			return Engine.level.FirstOrDefault(go => go.activeInHierarchy && go.name == name);
		}

		public static GameObject[] FindGameObjectsWithTag(string tag) {
			return Engine.level.Where(go => go.activeInHierarchy && go.tag == tag).ToArray();
		}

		internal GameObject Clone(Transform parent) {
			GameObject go = new GameObject(name) { tag = tag, activeSelf = activeSelf };
			go.transform.parent = parent;
			go.transform.local = transform.local;
			foreach (Component c in components.Where(c => !(c is Transform))) {
				Component copy = c.Copy();
				copy.gameObject = go;
				go.components.Add(copy);
			}
			foreach (Transform child in transform.children)
				child.gameObject.Clone(go.transform);
			return go;
		}
	}

	public class Component : Object {
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public string tag { get { return gameObject.tag; } set { gameObject.tag = value; } }
		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
		public AudioSource audio { get { return gameObject.audio; } }
		public GUITexture guiTexture { get { return gameObject.guiTexture; } }
		public Renderer renderer { get { return gameObject.renderer; } }
		public Camera camera { get { return GetComponent<Camera>(); } }

		public T GetComponent<T>() where T : Component {
			return gameObject.GetComponent<T>();
		}

		internal virtual Component Copy() {
			return (Component)MemberwiseClone();
		}
	}

	public class Behaviour : Component {
		/// <summary>
		/// This is a plain field, so changing it sends no OnEnable or OnDisable, as Unity would.
		/// </summary>
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour {
		internal bool awoke, started;
		List<Routine> routines = new List<Routine>();

		class Routine {
			public IEnumerator steps;
			public double at;
			public int frame;
		}

		public void StartCoroutine(IEnumerator routine) {
			Routine r = new Routine { steps = routine };
			if (Next(r))
				routines.Add(r);
		}

		bool Next(Routine r) {
			if (!r.steps.MoveNext())
				return false;
			r.frame = Engine.frame;
			r.at = Engine.now + (r.steps.Current is WaitForSeconds w ? w.seconds : 0);
			return true;
		}

		internal void RunCoroutines() {
			foreach (Routine r in routines.ToArray())
				if (Engine.frame > r.frame && Engine.now >= r.at - 1e-6 && !Next(r))
					routines.Remove(r);
		}

		internal override Component Copy() {
			MonoBehaviour b = (MonoBehaviour)base.Copy();
			b.awoke = b.started = false;
			b.routines = new List<Routine>();
			return b;
		}
	}

	public class Transform : Component {
		Transform parentTransform;
		internal readonly List<Transform> children = new List<Transform>();
		internal Vector3 local;
		/// <summary>
		/// Rotation is stored but moves nothing. A child's position is the parent's plus its
		/// offset, without the parent's rotation or scale that Unity applies.
		/// </summary>
		public Quaternion rotation;

		public Vector3 position {
			get { return parentTransform == null ? local : parentTransform.position + local; }
			set { local = parentTransform == null ? value : value - parentTransform.position; }
		}

		public Transform parent {
			get { return parentTransform; }
			set {
				Vector3 world = position;
				parentTransform?.children.Remove(this);
				parentTransform = value;
				value?.children.Add(this);
				position = world;
			}
		}

		public Transform GetChild(int index) {
			return children[index];
		}
	}

	public class WaitForSeconds {
		internal readonly float seconds;

		public WaitForSeconds(float seconds) {
			this.seconds = seconds;
		}
	}

	// The stand-in's own: the level's objects and the frame loop, in Unity's order of messages.
	public static class Engine {
		public static readonly List<GameObject> level = new List<GameObject>();
		internal static readonly List<(GameObject go, double at)> doomed = new List<(GameObject, double)>();
		internal static (string name, bool additive)? load;
		internal static double now;
		internal static int frame;
		static readonly Dictionary<(Type, string), MethodInfo> messages = new Dictionary<(Type, string), MethodInfo>();

		public static void Reset() {
			foreach (GameObject go in level.ToArray())
				Remove(go);
			doomed.Clear();
			load = null;
			now = frame = 0;
			Time.timeScale = 1;
			PlayerPrefs.values.Clear();
			Input.Clear();
			GUI.boxes.Clear();
			Application.quit = false;
			AdMobAndroid.banner = AdMobAndroid.ready = false;
		}

		// Takes a level's objects out of it, to be copied by Instantiate only.
		public static GameObject Prefab(GameObject go) {
			level.Remove(go);
			foreach (Transform child in go.transform.children)
				Prefab(child.gameObject);
			return go;
		}

		public static void Load(string name, bool additive = false) {
			if (!additive)
				foreach (GameObject go in level.ToArray())
					Remove(go);
			Application.loadedLevel = Application.levels.IndexOf(name);
			Application.build(name);
		}

		public static void Step() {
			// Every frame is 0.02 seconds times timeScale, and FixedUpdate runs once per frame
			// unless paused. In Unity, frame times vary and FixedUpdate may run several times per
			// frame or not at all.
			Time.deltaTime = 0.02f * Time.timeScale;
			now += Time.deltaTime;
			GameObject[] objects = level.ToArray();
			foreach (GameObject go in objects)
				Wake(go);
			Each(objects, b => {
				b.started = true;
				Send(b, "Start");
			}, true);
			if (Time.timeScale > 0)
				Each(objects, b => Send(b, "FixedUpdate"));
			if (Input.GetMouseButtonDown(0))
				MouseDown();
			Each(objects, b => Send(b, "Update"));
			Each(objects, b => b.RunCoroutines());
			GUI.boxes.Clear();
			Each(objects, b => Send(b, "OnGUI"));
			foreach (var d in doomed.ToArray())
				if (now >= d.at - 1e-6) {
					doomed.Remove(d);
					Remove(d.go);
				}
			if (load != null) {
				var l = load.Value;
				load = null;
				Load(l.name, l.additive);
			}
			Input.Advance();
			Debug.Advance();
			frame++;
		}

		static void Each(GameObject[] objects, Action<MonoBehaviour> act, bool unstarted = false) {
			foreach (GameObject go in objects)
				foreach (Component c in go.components.ToArray())
					if (go.activeInHierarchy && c is MonoBehaviour b && b.enabled && b.awoke && b.started != unstarted)
						act(b);
		}

		internal static void Wake(GameObject go) {
			if (!go.activeInHierarchy || !level.Contains(go))
				return;
			foreach (Component c in go.components.ToArray())
				if (c is MonoBehaviour b && !b.awoke) {
					b.awoke = true;
					Send(b, "Awake");
					Send(b, "OnEnable");
				}
			foreach (Transform child in go.transform.children.ToArray())
				Wake(child.gameObject);
		}

		static void Remove(GameObject go) {
			go.destroyed = true;
			level.Remove(go);
			foreach (Component c in go.components)
				c.destroyed = true;
			foreach (Transform child in go.transform.children.ToArray())
				Remove(child.gameObject);
			go.transform.parent?.children.Remove(go.transform);
		}

		// A message is found by name whatever its access; an exception in it is printed and the frame goes on.
		internal static void Send(MonoBehaviour b, string message, params object[] args) {
			var key = (b.GetType(), message);
			if (!messages.TryGetValue(key, out MethodInfo m))
				messages[key] = m = key.Item1.GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			try {
				m?.Invoke(b, args);
			} catch (TargetInvocationException e) {
				Console.WriteLine(e.InnerException);
			}
		}

		internal static void SendAll(GameObject go, string message, params object[] args) {
			foreach (MonoBehaviour b in go.components.OfType<MonoBehaviour>().ToArray())
				Send(b, message, args);
		}

		internal static IEnumerable<T> All<T>() where T : Component {
			return level.ToArray().Where(go => go.activeInHierarchy).SelectMany(go => go.components.OfType<T>());
		}

		// A mouse press goes to the GUITexture under it, else to the collider that the main camera's ray hits first.
		static void MouseDown() {
			GUITexture gui = All<GUITexture>().FirstOrDefault(g => g.HitTest(Input.mousePosition));
			if (gui != null)
				SendAll(gui.gameObject, "OnMouseDown");
			else if (Camera.main && Physics.Raycast(Camera.main.ScreenPointToRay(Input.mousePosition), out RaycastHit hit))
				SendAll(hit.collider.gameObject, "OnMouseDown");
		}
	}

	public static class Time {
		public static float timeScale = 1;
		public static float deltaTime;
	}

	public static class Screen {
		/// <summary>
		/// The screen is fixed at 800 x 480, whatever the real window.
		/// </summary>
		public static int width { get { return 800; } }
		public static int height { get { return 480; } }
	}

	public enum TouchPhase { Began, Stationary, Ended }

	public enum KeyCode { Escape }

	public struct Touch {
		public Vector2 position;
		public TouchPhase phase;
	}

	// A tap is Began for one frame and Ended the next; a click is down for one frame and up the next.
	public static class Input {
		static readonly List<Touch> list = new List<Touch>();
		static readonly HashSet<KeyCode> keys = new HashSet<KeyCode>();
		static int mouse;
		public static Vector3 mousePosition;

		public static Touch[] touches { get { return list.ToArray(); } }
		public static int touchCount { get { return list.Count; } }

		public static Touch GetTouch(int index) {
			return list[index];
		}

		public static bool GetMouseButtonDown(int button) {
			return button == 0 && mouse == 1;
		}

		public static bool GetMouseButtonUp(int button) {
			return button == 0 && mouse == 2;
		}

		public static bool GetKeyDown(KeyCode key) {
			return keys.Contains(key);
		}

		// The stand-in's own: input for the next frame.
		public static void Tap(Vector2 position) {
			list.Add(new Touch { position = position, phase = TouchPhase.Began });
		}

		public static void Click(Vector3 position) {
			mousePosition = position;
			mouse = 1;
		}

		public static void Key(KeyCode key) {
			keys.Add(key);
		}

		internal static void Advance() {
			list.RemoveAll(t => t.phase == TouchPhase.Ended);
			for (int i = 0; i < list.Count; i++)
				list[i] = new Touch { position = list[i].position, phase = TouchPhase.Ended };
			mouse = mouse == 1 ? 2 : 0;
			keys.Clear();
		}

		internal static void Clear() {
			list.Clear();
			keys.Clear();
			mouse = 0;
		}
	}

	/// <summary>
	/// Only ints are stored, kept in memory and cleared by Reset, while Unity's values persist
	/// between runs.
	/// </summary>
	public static class PlayerPrefs {
		internal static readonly Dictionary<string, int> values = new Dictionary<string, int>();

		public static bool HasKey(string key) {
			return values.ContainsKey(key);
		}

		public static int GetInt(string key) {
			return values.TryGetValue(key, out int v) ? v : 0;
		}

		public static void SetInt(string key, int value) {
			values[key] = value;
		}
	}

	// A line logged again in the next frame is printed once.
	public static class Debug {
		static HashSet<string> last = new HashSet<string>(), now = new HashSet<string>();

		public static void Log(object message) {
			string line = "" + message;
			if (now.Add(line) && !last.Contains(line))
				Console.WriteLine(line);
		}

		public static void DrawRay(Vector3 start, Vector3 dir, Color color) {
		}

		internal static void Advance() {
			last = now;
			now = new HashSet<string>();
		}
	}

	public static class Application {
		// The stand-in's own: the levels by index, and what builds one.
		public static List<string> levels = new List<string>();
		public static Action<string> build;
		public static bool quit;
		public static int loadedLevel;

		public static void LoadLevel(string name) {
			Engine.load = (name, false);
		}

		public static void LoadLevel(int index) {
			LoadLevel(levels[index]);
		}

		public static void LoadLevelAdditive(string name) {
			Engine.load = (name, true);
		}

		public static float GetStreamProgressForLevel(string name) {
			return levels.Contains(name) ? 1 : 0;
		}

		public static void Quit() {
			quit = true;
		}

		/// <summary>
		/// The address is printed instead of opened.
		/// </summary>
		public static void OpenURL(string url) {
			Console.WriteLine("open " + url);
		}
	}

	public static class Mathf {
		public static int RoundToInt(float f) {
			return (int)Math.Round(f);
		}
	}

	public static class Random {
		static readonly System.Random random = new System.Random();

		public static int Range(int min, int max) {
			return random.Next(min, max);
		}

		public static float Range(float min, float max) {
			return min + (float)random.NextDouble() * (max - min);
		}
	}

	public struct Vector2 {
		public float x, y;

		public Vector2(float x, float y) {
			this.x = x;
			this.y = y;
		}
	}

	public struct Vector3 {
		public float x, y, z;

		public Vector3(float x, float y, float z) {
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 zero { get { return new Vector3(0, 0, 0); } }
		public static Vector3 one { get { return new Vector3(1, 1, 1); } }
		public float magnitude { get { return (float)Math.Sqrt(x * x + y * y + z * z); } }
		public float this[int i] { get { return i == 0 ? x : i == 1 ? y : z; } }

		public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
		public static Vector3 operator *(Vector3 a, float d) { return new Vector3(a.x * d, a.y * d, a.z * d); }
		public static implicit operator Vector3(Vector2 v) { return new Vector3(v.x, v.y, 0); }

		public override string ToString() {
			return FormattableString.Invariant($"({x:0.##}, {y:0.##}, {z:0.##})");
		}
	}

	public struct Quaternion {
		public static Quaternion identity { get { return new Quaternion(); } }
	}

	public struct Color {
		public static Color red { get { return new Color(); } }
	}

	public struct Rect {
		public float x, y, width, height;

		public Rect(float x, float y, float width, float height) {
			this.x = x;
			this.y = y;
			this.width = width;
			this.height = height;
		}

		public float yMax { get { return y + height; } }

		public bool Contains(Vector3 point) {
			return point.x >= x && point.x < x + width && point.y >= y && point.y < yMax;
		}

		public override string ToString() {
			return FormattableString.Invariant($"({x}, {y}, {width}, {height})");
		}
	}
}

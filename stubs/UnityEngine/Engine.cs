// Stand-in for the Unity engine: not Unity, a plain engine that runs the scripts of src/
// as Unity would (Awake, Start, Update, coroutines, invokes, messages, triggers, destroy, scene loads),
// with the statics they read. A host registers scene builders in Engine.Scenes, sets Screen and Input
// and calls Engine.Frame; nothing is drawn or heard, what would be is printed through Engine.Print.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		public static float step = 1f / 60;
		public static Action<string> Print = Console.WriteLine;
		public static readonly Dictionary<int, Action> Scenes = new Dictionary<int, Action>();
		public static bool quit;
		public static int scene = -1;
		public static float unscaledTime;
		public static IReadOnlyList<GameObject> Objects => objects;

		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<(GameObject go, float at)> destroyQueue = new List<(GameObject, float)>();
		internal static readonly List<Repeat> invokes = new List<Repeat>();
		internal static int pendingLevel = -1;
		static bool building;
		static readonly List<Routine> routines = new List<Routine>();
		static readonly List<Action> later = new List<Action>();
		static readonly Dictionary<CharacterController, HashSet<Collider>> touching = new Dictionary<CharacterController, HashSet<Collider>>();
		static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();

		internal class Repeat { public MonoBehaviour owner; public string method; public float next, rate; }
		class Routine { public MonoBehaviour owner; public IEnumerator body; public float at; public int frame; }

		// A fresh start: every object goes, time, input and preferences are reset, then the scene loads.
		public static void Start(int level)
		{
			foreach (var go in objects.Where(go => go.transform.parent == null).ToList()) DestroyNow(go);
			destroyQueue.Clear(); invokes.Clear(); routines.Clear(); later.Clear(); touching.Clear();
			Time.time = Time.levelLoadTime = unscaledTime = 0; Time.timeScale = 1; Time.frameCount = 0;
			Input.touches.Clear(); Input.keysDown.Clear(); Input.mouseHeld = Input.mouseDown = false;
			Input.horizontal = 0; Input.acceleration = Vector3.zero;
			PlayerPrefs.ints.Clear(); quit = false; pendingLevel = -1; Random.InitState(1);
			Load(level);
		}

		// Runs an action at the start of the next frame, as a plug-in's events arrive.
		public static void Later(Action action) => later.Add(action);

		public static void Frame()
		{
			unscaledTime += step;
			// Every frame advances a fixed step of scaled time, so deltaTime is always step times
			// timeScale; Unity's varies with the real frame time.
			Time.deltaTime = step * Time.timeScale;
			Time.time += Time.deltaTime;
			Time.frameCount++;
			var due = later.ToList();
			later.Clear();
			due.ForEach(action => action());
			Triggers();
			// Only enabled GUITextures under the pointer get OnMouseDown here; Unity also sends it
			// to objects whose colliders are clicked.
			if (Input.mouseDown)
				foreach (var texture in Active<GUITexture>().ToList())
					if (texture.enabled && texture.HitTest(Input.mousePosition)) texture.SendMessage("OnMouseDown");
			var live = objects.ToList();
			foreach (var behaviour in Behaviours(live))
				if (!behaviour.started) { behaviour.started = true; Call(behaviour, "Start"); }
			foreach (var behaviour in Behaviours(live))
				if (behaviour.started) Call(behaviour, "Update");
			foreach (var routine in routines.ToList())
				if (!routine.owner.gameObject.activeInHierarchy) routines.Remove(routine);
				else if (Time.frameCount > routine.frame && Time.time >= routine.at) Resume(routine);
			foreach (var repeat in invokes.ToList())
				if (repeat.owner.destroyed) invokes.Remove(repeat);
				else if (repeat.owner.gameObject.activeInHierarchy && Time.time >= repeat.next)
				{
					repeat.next += repeat.rate;
					Call(repeat.owner, repeat.method);
				}
			Input.mouseDown = false;
			Input.keysDown.Clear();
			foreach (var entry in destroyQueue.Where(entry => entry.at <= Time.time).ToList())
			{
				destroyQueue.Remove(entry);
				DestroyNow(entry.go);
			}
			if (pendingLevel >= 0) Load(pendingLevel);
		}

		static IEnumerable<MonoBehaviour> Behaviours(List<GameObject> live) =>
			from go in live where go.activeInHierarchy
			from behaviour in go.components.OfType<MonoBehaviour>().ToList()
			where behaviour.enabled && behaviour.awoken && !behaviour.destroyed
			select behaviour;

		internal static IEnumerable<T> Active<T>() =>
			objects.Where(go => go.activeInHierarchy).SelectMany(go => go.components.OfType<T>());

		internal static IEnumerable<GameObject> Tree(GameObject go) =>
			new[] { go }.Concat(go.transform.children.SelectMany(child => Tree(child.gameObject)));

		// Every object not kept by DontDestroyOnLoad goes, then the scene's builder runs.
		static void Load(int level)
		{
			pendingLevel = -1;
			foreach (var go in objects.Where(go => go.transform.parent == null && !go.keep).ToList()) DestroyNow(go);
			scene = level;
			Time.levelLoadTime = Time.time;
			Print("scene " + level + " loaded");
			building = true;
			try { Scenes[level](); }
			finally { building = false; }
			AwakeAll(objects);
		}

		internal static void Awake(MonoBehaviour behaviour)
		{
			if (building || behaviour.awoken || !behaviour.gameObject.activeInHierarchy) return;
			behaviour.awoken = true;
			Call(behaviour, "Awake");
		}

		internal static void AwakeAll(IEnumerable<GameObject> gos)
		{
			foreach (var go in gos.ToList())
				foreach (var behaviour in go.components.OfType<MonoBehaviour>().ToList()) Awake(behaviour);
		}

		static void DestroyNow(GameObject go)
		{
			if (go.destroyed) return;
			foreach (var child in go.transform.children.ToList()) DestroyNow(child.gameObject);
			go.destroyed = true;
			objects.Remove(go);
			go.transform.parent = null;
			foreach (var component in go.components)
			{
				component.destroyed = true;
				if (component is MonoBehaviour behaviour && behaviour.awoken) Call(behaviour, "OnDestroy");
			}
		}

		// Calls a script's method by name; one that returns IEnumerator starts as a coroutine.
		internal static void Call(Component component, string name, object value = null)
		{
			var key = (component.GetType(), name);
			if (!methods.TryGetValue(key, out var method))
				methods[key] = method = component.GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (method == null) return;
			try
			{
				var result = method.Invoke(component, method.GetParameters().Length == 1 ? new[] { value } : null);
				if (result is IEnumerator body) StartCoroutine((MonoBehaviour)component, body);
			}
			catch (TargetInvocationException e) { Print(e.InnerException.ToString()); }
		}

		internal static void StartCoroutine(MonoBehaviour owner, IEnumerator body) =>
			Resume(new Routine { owner = owner, body = body });

		// Runs to the next yield: null waits a frame, WaitForSeconds scaled seconds.
		static void Resume(Routine routine)
		{
			routines.Remove(routine);
			if (!routine.body.MoveNext()) return;
			routine.frame = Time.frameCount;
			// Any yielded value other than WaitForSeconds, including a nested coroutine, waits
			// just one frame; Unity waits for a yielded coroutine to finish.
			routine.at = routine.body.Current is WaitForSeconds wait ? Time.time + wait.seconds : 0;
			routines.Add(routine);
		}

		// OnTriggerEnter, OnTriggerStay and OnTriggerExit for each character controller.
		static void Triggers()
		{
			var colliders = Active<Collider>().ToList();
			foreach (var controller in colliders.OfType<CharacterController>())
			{
				if (!touching.TryGetValue(controller, out var before)) before = new HashSet<Collider>();
				var now = colliders.Where(other => other.isTrigger && other.gameObject != controller.gameObject && controller.Overlaps(other)).ToHashSet();
				touching[controller] = now;
				// The messages go only to the controller's object; Unity also sends them to the
				// trigger's object.
				foreach (var other in now)
					controller.SendMessage(before.Contains(other) ? "OnTriggerStay" : "OnTriggerEnter", other);
				foreach (var other in before)
					if (!now.Contains(other) && other.gameObject.activeInHierarchy) controller.SendMessage("OnTriggerExit", other);
			}
		}

		// A deep copy: references inside the copied hierarchy point at the copy's own objects.
		internal static GameObject Clone(GameObject original, Vector3? position, Quaternion? rotation)
		{
			var copies = new Dictionary<Object, Object>();
			var copy = Copy(original, null, copies);
			copy.name = original.name + "(Clone)";
			// The copy is always active, whereas Unity's Instantiate keeps the original's active
			// state, so an inactive prefab is copied live here.
			copy.active = true;
			if (position != null) { copy.transform.position = position.Value; copy.transform.rotation = rotation.Value; }
			foreach (var pair in copies)
				if (pair.Key is Component from && !(from is Transform))
				{
					if (from is Behaviour behaviour) ((Behaviour)pair.Value).enabled = behaviour.enabled;
					for (var type = from.GetType(); type != typeof(MonoBehaviour) && type != typeof(Behaviour) && type != typeof(Component); type = type.BaseType)
						foreach (var field in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
						{
							var value = field.GetValue(from);
							field.SetValue(pair.Value, value is Object o && copies.TryGetValue(o, out var mapped) ? mapped : value);
						}
				}
			AwakeAll(Tree(copy));
			return copy;
		}

		static GameObject Copy(GameObject from, Transform parent, Dictionary<Object, Object> copies)
		{
			var to = new GameObject(from.name) { tag = from.tag, active = from.active };
			to.transform.parent = parent;
			to.transform.localPosition = from.transform.localPosition;
			to.transform.localRotation = from.transform.localRotation;
			to.transform.localScale = from.transform.localScale;
			copies[from] = to;
			copies[from.transform] = to.transform;
			foreach (var component in from.components.Where(component => !(component is Transform)))
			{
				var made = (Component)Activator.CreateInstance(component.GetType());
				made.owner = to;
				to.components.Add(made);
				copies[component] = made;
			}
			foreach (var child in from.transform.children.ToList()) Copy(child.gameObject, to.transform, copies);
			return to;
		}
	}

	public static class Time
	{
		public static float deltaTime, time, timeScale = 1;
		public static int frameCount;
		internal static float levelLoadTime;
		public static float timeSinceLevelLoad => time - levelLoadTime;
	}

	public struct Touch
	{
		public Vector2 position;
		public TouchPhase phase;
	}

	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

	public enum KeyCode { Escape = 27 }

	// Set by the host; screen coordinates start bottom-left.
	public static class Input
	{
		public static readonly List<Touch> touches = new List<Touch>();
		public static readonly HashSet<KeyCode> keysDown = new HashSet<KeyCode>();
		public static bool mouseHeld, mouseDown;
		public static Vector3 mousePosition, acceleration;
		public static float horizontal;
		public static int touchCount => touches.Count;
		public static Touch GetTouch(int index) => touches[index];
		/// <summary>
		/// Only button 0 is known; any other button gives false.
		/// </summary>
		public static bool GetMouseButton(int button) => button == 0 && mouseHeld;
		public static bool GetKeyDown(KeyCode key) => keysDown.Contains(key);
		/// <summary>
		/// The host's value is returned at once, without the easing Unity applies to keyboard axes,
		/// and any other axis name gives 0.
		/// </summary>
		public static float GetAxis(string axisName) => axisName == "Horizontal" ? horizontal : 0;
	}

	public static class Screen
	{
		public static int width = 800, height = 480;
	}

	public enum SystemLanguage { English, French, German, Italian, Portuguese, Spanish, Unknown }

	public static class Application
	{
		// From the machine's culture: LANG=es_ES.UTF-8 gives Spanish.
		public static SystemLanguage systemLanguage = CultureInfo.CurrentUICulture.TwoLetterISOLanguageName switch
		{
			"en" => SystemLanguage.English, "fr" => SystemLanguage.French, "de" => SystemLanguage.German,
			"it" => SystemLanguage.Italian, "pt" => SystemLanguage.Portuguese, "es" => SystemLanguage.Spanish,
			_ => SystemLanguage.Unknown,
		};

		// At the end of the frame.
		public static void LoadLevel(int index) => Engine.pendingLevel = index;

		public static void Quit()
		{
			Engine.Print("Application.Quit");
			// Only sets a flag that the host's loops check; unlike Unity's Quit, the process keeps
			// running.
			Engine.quit = true;
		}
	}

	// In memory only.
	public static class PlayerPrefs
	{
		internal static readonly Dictionary<string, int> ints = new Dictionary<string, int>();
		public static int GetInt(string key) => ints.TryGetValue(key, out var value) ? value : 0;
		public static void SetInt(string key, int value) => ints[key] = value;
		public static void Save() { }
	}

	public static class Debug
	{
		public static void Log(object message) => Engine.Print("Debug.Log: " + message);
	}

	public static class RenderSettings
	{
		public static float fogDensity;
	}
}

// Stand-in for the Unity engine: the player loop that the host drives, scenes, coroutines and the mouse.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	/// <summary>
	/// What Unity's player does for the scripts: the host registers a builder per scene, starts one and
	/// runs frames. A frame runs Start, FixedUpdate every 0.02 s of scaled time, Update, coroutines and
	/// OnMouseDrag, then destroys and loads what was asked for.
	/// </summary>
	public static class Engine
	{
		public const float frameTime = 1 / 60f;

		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<GameObject> toDestroy = new List<GameObject>();
		static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
		static readonly List<(MonoBehaviour owner, IEnumerator routine, float wait, int frame)> coroutines = new List<(MonoBehaviour, IEnumerator, float, int)>();
		static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
		static List<Component> toAwake;
		static string sceneToLoad;
		static GameObject dragged;
		static float fixedTimeLeft;
		static int frameCount;

		public static bool quit;

		public static void AddScene(string name, Action build) { scenes[name] = build; }

		/// <summary>Clears everything, kept objects included, and loads the scene.</summary>
		public static void Start(string scene)
		{
			objects.Clear();
			coroutines.Clear();
			toDestroy.Clear();
			quit = false;
			Time.timeScale = 1;
			Load(scene);
		}

		internal static void RequestLoad(string scene) { sceneToLoad = scene; }

		static void Load(string scene)
		{
			foreach (GameObject o in objects.Where(o => !Root(o).dontDestroyOnLoad).ToList())
				Remove(o);
			Application.loadedLevelName = scene;
			toAwake = new List<Component>();
			scenes[scene]();
			List<Component> built = toAwake;
			toAwake = null;
			foreach (Component c in built)
				Call(c, "Awake");
		}

		static GameObject Root(GameObject o) => o.transform.parent == null ? o : Root(o.transform.parent.gameObject);

		static void Remove(GameObject o)
		{
			o.destroyed = true;
			objects.Remove(o);
		}

		internal static void Awake(Component c)
		{
			if (toAwake != null)
				toAwake.Add(c);
			else
				Call(c, "Awake");
		}

		internal static IEnumerable<Component> ComponentsOf(GameObject o) =>
			o.components.Concat(o.transform.Cast<Transform>().SelectMany(t => ComponentsOf(t.gameObject)));

		static List<Component> Running() =>
			objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components).Where(c => c.started).ToList();

		public static void Frame()
		{
			frameCount++;
			Time.deltaTime = frameTime * Time.timeScale;
			foreach (Component c in objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components).Where(c => !c.started).ToList()) {
				c.started = true;
				Call(c, "Start");
			}
			for (fixedTimeLeft += Time.deltaTime; fixedTimeLeft >= Time.fixedDeltaTime - 1e-6f; fixedTimeLeft -= Time.fixedDeltaTime) {
				Time.fixedTime += Time.fixedDeltaTime;
				foreach (Component c in Running()) {
					Call(c, "FixedUpdate");
					(c as Rigidbody)?.Step();
				}
			}
			foreach (Component c in Running())
				Call(c, "Update");
			RunCoroutines();
			SendDrag();
			Input.EndFrame();
			foreach (GameObject o in toDestroy.ToList())
				Destroy(o);
			toDestroy.Clear();
			if (sceneToLoad != null) {
				string scene = sceneToLoad;
				sceneToLoad = null;
				Load(scene);
			}
		}

		static void Destroy(GameObject g)
		{
			foreach (Transform child in g.transform)
				Destroy(child.gameObject);
			g.transform.Attach(null);
			Remove(g);
		}

		internal static void StartCoroutine(MonoBehaviour owner, IEnumerator routine) { Step((owner, routine, 0, 0)); }

		static void Step((MonoBehaviour owner, IEnumerator routine, float wait, int frame) c)
		{
			if (c.routine.MoveNext())
				coroutines.Add((c.owner, c.routine, (c.routine.Current as WaitForSeconds)?.seconds ?? 0, frameCount));
		}

		/// <summary>A routine resumes in a later frame than it yielded, once its wait has passed; it stops with its object.</summary>
		static void RunCoroutines()
		{
			foreach (var c in coroutines.ToList()) {
				if (c.frame == frameCount)
					continue;
				coroutines.Remove(c);
				if (!c.owner.gameObject.activeInHierarchy)
					continue;
				float wait = c.wait - Time.deltaTime;
				if (wait > 0)
					coroutines.Add((c.owner, c.routine, wait, frameCount));
				else
					Try(() => Step(c), c.routine.ToString());
			}
		}

		/// <summary>While the button is held, the scripts of what was under the mouse at the press get OnMouseDrag.</summary>
		static void SendDrag()
		{
			if (Input.GetMouseButton(0) && !Input.wasHeld && Camera.main != null && Physics.Raycast(Camera.main.ScreenPointToRay(Input.mousePosition), out RaycastHit hit))
				dragged = hit.collider.gameObject;
			if (!Input.GetMouseButton(0))
				dragged = null;
			foreach (MonoBehaviour m in dragged?.components.OfType<MonoBehaviour>().ToList() ?? new List<MonoBehaviour>())
				Call(m, "OnMouseDrag");
		}

		static void Call(Component c, string method)
		{
			var key = (c.GetType(), method);
			if (!methods.TryGetValue(key, out MethodInfo m))
				methods[key] = m = c.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, Type.EmptyTypes);
			if (m != null)
				Try(() => m.Invoke(c, null), c.GetType().Name + "." + method);
		}

		/// <summary>An exception from a script is printed, as in Unity's console, and the frame goes on.</summary>
		static void Try(Action action, string where)
		{
			try {
				action();
			} catch (Exception e) {
				Exception inner = e is TargetInvocationException ? e.InnerException : e;
				Console.WriteLine(inner.GetType().Name + ": " + inner.Message + " (in " + where + ")");
			}
		}
	}

	public static class Time
	{
		public static float timeScale = 1;
		public static float deltaTime;
		public static float fixedDeltaTime = 0.02f;
		public static float fixedTime;
	}

	/// <summary>The host sets the mouse before each frame; GetAxis gives the frame's movement in pixels times 0.1.</summary>
	public static class Input
	{
		public static Vector3 mousePosition;
		public static bool held;
		internal static bool wasHeld;
		static Vector3 lastPosition;

		public static bool GetMouseButton(int button) => held;

		public static bool GetMouseButtonUp(int button) => wasHeld && !held;

		public static float GetAxis(string axisName) =>
			(axisName == "Mouse X" ? mousePosition.x - lastPosition.x : mousePosition.y - lastPosition.y) * 0.1f;

		internal static void EndFrame()
		{
			wasHeld = held;
			lastPosition = mousePosition;
		}
	}

	public static class Screen
	{
		public static int width = 1280;
		public static int height = 720;
	}

	public static class Application
	{
		public static string loadedLevelName { get; internal set; }

		public static void LoadLevel(string name) { Engine.RequestLoad(name); }

		public static void Quit() { Engine.quit = true; }

		public static void OpenURL(string url) { Debug.Log("OpenURL " + url); }
	}

	public static class Debug
	{
		public static void Log(object message) { Console.WriteLine(message); }
	}
}

namespace UnityEngine.SceneManagement
{
	public static class SceneManager
	{
		public static void LoadScene(string sceneName) { Engine.RequestLoad(sceneName); }
	}
}

// Stand-in for the engine's player loop, driven by the host: the scene's root objects, fixed
// frames of 1/50 s with the OnEnable, Start, FixedUpdate, Update and OnGUI messages, coroutines and
// Invoke in scaled time (an invoke runs at most once a frame), 2D trigger boxes, Destroy and scene
// loads at the end of the frame, and a record of what happened (sounds, URLs, ads, loads) for the
// host's screen.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public static class Engine
	{
		public const double FrameTime = 0.02;
		public static readonly List<GameObject> roots = new List<GameObject>();
		public static readonly List<string> events = new List<string>();
		public static readonly List<string> gui = new List<string>();
		public static Action<int> sceneBuilder;
		public static bool quit;
		internal static double time;
		internal static readonly List<Object> doomed = new List<Object>();
		internal static readonly List<Routine> routines = new List<Routine>();
		internal static readonly HashSet<KeyCode> keysUp = new HashSet<KeyCode>();
		internal static int pendingScene = -1;
		static int frame;
		static HashSet<(Collider2D, Collider2D)> contacts = new HashSet<(Collider2D, Collider2D)>();

		internal class Routine
		{
			public MonoBehaviour owner;
			public IEnumerator steps;
			public string method;
			public double due;
			public float repeat;
			public int frame;
			public bool done;
		}

		public static void Record(string what) => events.Add(what);

		public static void ReleaseKey(KeyCode key) => keysUp.Add(key);

		public static void Reset()
		{
			LoadScene(-1);
			events.Clear();
			quit = false;
			time = 0;
			Time.timeScale = 1;
		}

		public static void AddRoot(GameObject root)
		{
			roots.Add(root);
			Refresh(root);
		}

		// Replaces the scene with the one the host builds; static fields survive.
		public static void LoadScene(int index)
		{
			foreach (GameObject root in roots.ToArray())
				Kill(root);
			routines.Clear();
			contacts.Clear();
			doomed.Clear();
			pendingScene = -1;
			if (index < 0)
				return;
			Record("scene " + index + " loaded");
			sceneBuilder(index);
		}

		// The shown objects, in hierarchy order.
		public static List<GameObject> Shown()
		{
			var shown = new List<GameObject>();
			void Walk(GameObject go)
			{
				if (!go.activeSelf)
					return;
				shown.Add(go);
				for (int i = 0; i < go.transform.childCount; i++)
					Walk(go.transform.GetChild(i).gameObject);
			}
			roots.ForEach(Walk);
			return shown;
		}

		public static void Frame()
		{
			frame++;
			time += FrameTime * Time.timeScale;
			Time.deltaTime = (float)(FrameTime * Time.timeScale);
			gui.Clear();
			foreach (MonoBehaviour script in Live())
				if (script.isOn && !script.started)
				{
					script.started = true;
					script.Call("Start");
				}
			if (Time.timeScale > 0)
			{
				Send("FixedUpdate");
				Triggers();
			}
			Send("Update");
			RunRoutines();
			Send("OnGUI");
			keysUp.Clear();
			foreach (Object obj in doomed.ToArray())
				Kill(obj);
			doomed.Clear();
			if (pendingScene >= 0)
				LoadScene(pendingScene);
		}

		static List<MonoBehaviour> Live() =>
			Shown().SelectMany(go => go.components).OfType<MonoBehaviour>().Where(script => script.isOn).ToList();

		static void Send(string message)
		{
			foreach (MonoBehaviour script in Live())
				if (script.isOn && script.started)
					script.Call(message);
		}

		// OnEnable when a script comes to be shown; a hidden script's coroutines and invokes end.
		internal static void Refresh(GameObject go)
		{
			bool shown = go.activeInHierarchy;
			foreach (MonoBehaviour script in go.components.OfType<MonoBehaviour>().ToArray())
			{
				if (script.isOn == (shown && script.enabled))
					continue;
				script.isOn = !script.isOn;
				if (script.isOn)
					script.Call("OnEnable");
				else
					Stop(script);
			}
			for (int i = 0; i < go.transform.childCount; i++)
				Refresh(go.transform.GetChild(i).gameObject);
		}

		static void Stop(MonoBehaviour script)
		{
			foreach (Routine routine in routines)
				if (routine.owner == (object)script)
					routine.done = true;
		}

		internal static void Begin(Routine routine)
		{
			if (routine.steps != null)
				Step(routine);
			if (!routine.done)
				routines.Add(routine);
		}

		// Runs a coroutine to its next yield: null waits a frame, WaitForSeconds scaled time.
		static void Step(Routine routine)
		{
			try
			{
				routine.done = !routine.steps.MoveNext();
			}
			catch (Exception e)
			{
				Record($"error in {routine.owner.GetType().Name}: {e.Message}");
				routine.done = true;
			}
			routine.frame = frame;
			routine.due = time + (routine.steps.Current is WaitForSeconds wait ? wait.seconds : 0);
		}

		static void RunRoutines()
		{
			foreach (Routine routine in routines.ToArray())
			{
				if (routine.steps != null)
				{
					if (!routine.done && routine.frame < frame && time + 1e-6 >= routine.due)
						Step(routine);
					continue;
				}
				if (!routine.done && time + 1e-6 >= routine.due)
				{
					routine.owner.Call(routine.method);
					routine.done |= routine.repeat < 0;
					routine.due += routine.repeat;
				}
			}
			routines.RemoveAll(routine => routine.done);
		}

		// OnTriggerEnter2D reaches the scripts of both objects when two boxes start to overlap and
		// at least one of them is a trigger.
		static void Triggers()
		{
			List<Collider2D> colliders = Shown().SelectMany(go => go.GetComponents<Collider2D>()).ToList();
			var touching = new HashSet<(Collider2D, Collider2D)>();
			for (int i = 0; i < colliders.Count; i++)
				for (int j = i + 1; j < colliders.Count; j++)
				{
					Collider2D a = colliders[i], b = colliders[j];
					Vector3 p = a.transform.position, q = b.transform.position;
					if (Math.Abs(p.x - q.x) * 2 >= a.size.x + b.size.x || Math.Abs(p.y - q.y) * 2 >= a.size.y + b.size.y)
						continue;
					touching.Add((a, b));
					touching.Add((b, a));
					if ((a.isTrigger || b.isTrigger) && !contacts.Contains((a, b)))
					{
						Enter(a.gameObject, b);
						Enter(b.gameObject, a);
					}
				}
			contacts = touching;
		}

		static void Enter(GameObject go, Collider2D other)
		{
			foreach (MonoBehaviour script in go.GetComponents<MonoBehaviour>())
				if (script.isOn)
					script.Call("OnTriggerEnter2D", other);
		}

		// Destroys an object with its children, or a component, and ends their coroutines.
		static void Kill(Object obj)
		{
			if (obj.destroyed)
				return;
			if (obj is Component component)
			{
				component.gameObject.components.Remove(component);
				component.destroyed = true;
				if (component is MonoBehaviour script)
				{
					script.isOn = false;
					Stop(script);
				}
				return;
			}
			var go = (GameObject)obj;
			if (go.transform.parent != null)
				go.transform.parent = null;
			else
			{
				roots.Remove(go);
				Refresh(go);
			}
			MarkDestroyed(go);
		}

		static void MarkDestroyed(GameObject go)
		{
			go.destroyed = go.transform.destroyed = true;
			go.components.ForEach(component => component.destroyed = true);
			for (int i = 0; i < go.transform.childCount; i++)
				MarkDestroyed(go.transform.GetChild(i).gameObject);
		}
	}
}

// Stand-in for the engine's object model: Object, GameObject, Component, Transform, Behaviour and
// MonoBehaviour, with only the members that the game's scripts and the host call. Engine.cs runs
// the frames; nothing is drawn.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public string name = "";
		internal bool destroyed;

		// A destroyed object compares equal to null, as the engine's objects do.
		public static bool operator ==(Object a, Object b)
		{
			bool aNull = a is null || a.destroyed, bNull = b is null || b.destroyed;
			return aNull || bNull ? aNull && bNull : ReferenceEquals(a, b);
		}

		public static bool operator !=(Object a, Object b) => !(a == b);
		public override bool Equals(object other) => base.Equals(other);
		public override int GetHashCode() => base.GetHashCode();
		public override string ToString() => name;

		// Takes effect at the end of the frame.
		public static void Destroy(Object obj)
		{
			if (obj != null)
				Engine.doomed.Add(obj);
		}

		public static Object Instantiate(Object original) => Instantiate(original, null);

		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) => Instantiate(original, (Vector3?)position);

		// Only prefabs that the host registered can be copied: the copy is built afresh.
		static Object Instantiate(Object original, Vector3? position)
		{
			GameObject copy = ((GameObject)original).prefab();
			if (position != null)
				copy.transform.position = position.Value;
			Engine.AddRoot(copy);
			return copy;
		}
	}

	public sealed class GameObject : Object
	{
		public string tag = "Untagged";
		internal readonly List<Component> components = new List<Component>();
		internal Func<GameObject> prefab;

		public GameObject(string name)
		{
			this.name = name;
			transform = new Transform { gameObject = this, name = name };
		}

		public Transform transform { get; }
		public bool activeSelf { get; private set; } = true;

		public bool activeInHierarchy => activeSelf && !destroyed
			&& (transform.parent != null ? transform.parent.gameObject.activeInHierarchy : Engine.roots.Contains(this));

		public void SetActive(bool value)
		{
			activeSelf = value;
			Engine.Refresh(this);
		}

		public T AddComponent<T>() where T : Component, new()
		{
			T component = new T { gameObject = this };
			components.Add(component);
			Engine.Refresh(this);
			return component;
		}

		public T GetComponent<T>() => GetComponents<T>().FirstOrDefault();
		public T[] GetComponents<T>() => components.OfType<T>().ToArray();
		public static GameObject[] FindGameObjectsWithTag(string tag) => Engine.Shown().Where(go => go.tag == tag).ToArray();
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform => gameObject.transform;
		public string tag => gameObject.tag;
		public T GetComponent<T>() => gameObject.GetComponent<T>();
		public T[] GetComponents<T>() => gameObject.GetComponents<T>();
	}

	// Position is the parent's position plus the local one: no rotation or scale is applied.
	public class Transform : Component
	{
		Transform parentTransform;
		readonly List<Transform> children = new List<Transform>();
		public Vector3 localPosition;
		public Vector3 localScale = new Vector3(1, 1, 1);
		public Quaternion rotation = Quaternion.identity;

		public Vector3 position
		{
			get => parentTransform == null ? localPosition : parentTransform.position + localPosition;
			set => localPosition = parentTransform == null ? value : value - parentTransform.position;
		}

		public Transform parent
		{
			get => parentTransform;
			set
			{
				parentTransform?.children.Remove(this);
				parentTransform = value;
				value?.children.Add(this);
				Engine.Refresh(gameObject);
			}
		}

		public int childCount => children.Count;
		public Transform GetChild(int index) => children[index];
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool isOn, started;

		public void StartCoroutine(IEnumerator routine) => Engine.Begin(new Engine.Routine { owner = this, steps = routine });

		public void Invoke(string methodName, float time) => InvokeRepeating(methodName, time, -1);

		public void InvokeRepeating(string methodName, float time, float repeatRate) =>
			Engine.Begin(new Engine.Routine { owner = this, method = methodName, due = Engine.time + time, repeat = repeatRate });

		public void CancelInvoke(string methodName)
		{
			foreach (Engine.Routine routine in Engine.routines)
				if (routine.owner == this && routine.method == methodName)
					routine.done = true;
		}

		public static void print(object message) => Console.Error.WriteLine(message);

		// Calls a message such as Update by name, private ones too; a script's exception is recorded
		// and the frame goes on, as in the engine's player.
		internal void Call(string method, params object[] args)
		{
			MethodInfo info = GetType().GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
				.FirstOrDefault(m => m.Name == method && m.GetParameters().Length == args.Length);
			try
			{
				info?.Invoke(this, args);
			}
			catch (TargetInvocationException e)
			{
				Engine.Record($"error in {GetType().Name}.{method}: {e.InnerException.Message}");
			}
		}
	}
}

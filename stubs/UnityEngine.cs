// Stand-in for the Unity engine: the members the scripts call, and a frame loop (Engine.Frame) that does the engine's part.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public struct Vector2(float x, float y)
	{
		public float x = x, y = y;
	}

	public struct Vector3(float x, float y, float z)
	{
		public float x = x, y = y, z = z;
		public float magnitude => MathF.Sqrt(x * x + y * y + z * z);
		public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
	}

	public enum TouchPhase { Began, Ended }

	public struct Touch
	{
		public Vector2 position;
		public TouchPhase phase;
	}

	public static class Input
	{
		public static Dictionary<string, float> axes = new();
		public static HashSet<string> buttonsDown = new();
		public static Touch[] touches = [];
		public static int touchCount => touches.Length;
		/// <summary>
		/// An axis that was never set reads as 0 here, whereas Unity throws for an axis that isn't
		/// set up.
		/// </summary>
		public static float GetAxis(string axisName) => axes.GetValueOrDefault(axisName);
		public static bool GetButtonDown(string buttonName) => buttonsDown.Contains(buttonName);
	}

	public static class Time { public static float deltaTime; }
	public static class Mathf { public static float Sign(float f) => f >= 0 ? 1 : -1; }

	public class WaitForSeconds(float seconds)
	{
		public float seconds = seconds;
	}

	public class Object
	{
		/// <summary>
		/// Removes the object from the scene at once, so Engine.Frame skips it for the rest of that
		/// frame; Unity waits until after the current Update loop to destroy it.
		/// </summary>
		public static void Destroy(GameObject obj) => Engine.scene.Remove(obj);
	}

	public class GameObject : Object
	{
		public string tag;
		public Transform transform = new();
		public List<Component> components = new();
		public GameObject() { Engine.scene.Add(this); }
		public Rigidbody2D rigidbody2D => GetComponent<Rigidbody2D>();
		public bool CompareTag(string tag) => this.tag == tag;
		public Component GetComponent(Type type) => components.FirstOrDefault(type.IsInstanceOfType);
		public T GetComponent<T>() where T : Component => (T)GetComponent(typeof(T));

		public T AddComponent<T>() where T : Component, new()
		{
			T component = new T { gameObject = this };
			components.Add(component);
			return component;
		}

		public void SendMessage(string methodName, object value = null)
		{
			bool received = false;
			foreach (Component component in components.ToArray()) received |= Engine.Call(component, methodName, value);
			if (!received) Console.Error.WriteLine("SendMessage " + methodName + " has no receiver!");
		}
	}

	public class Component : Object
	{
		public GameObject gameObject;
		public Transform transform => gameObject.transform;
		public AudioSource audio => gameObject.GetComponent<AudioSource>();
		public Collider2D collider2D => gameObject.GetComponent<Collider2D>();
		public Component GetComponent(Type type) => gameObject.GetComponent(type);
	}

	public class MonoBehaviour : Component
	{
		internal bool started;
		public void StartCoroutine(IEnumerator routine) => Engine.Resume(this, routine);
	}

	public class Transform
	{
		public Vector3 position;
		public Vector3 localScale = new(1, 1, 1);
		public void Translate(Vector3 translation) => position = new Vector3(position.x + translation.x, position.y + translation.y, position.z + translation.z);
	}

	public class Rigidbody2D : Component { public Vector2 velocity; public float gravityScale = 1; }
	/// <summary>
	/// Concrete here, so AddComponent&lt;Collider2D&gt; works; in Unity, Collider2D is abstract.
	/// </summary>
	public class Collider2D : Component { public bool isTrigger; }
	public class Collision2D { public GameObject gameObject; }
	public class AudioClip : Object { }

	public class AudioSource : Component
	{
		public AudioClip playedClip;
		public void PlayOneShot(AudioClip clip) => playedClip = clip;
	}

	public class Animator : Component
	{
		Dictionary<string, float> floats = new();
		Dictionary<string, bool> bools = new();
		public void SetFloat(string name, float value) => floats[name] = value;
		public float GetFloat(string name) => floats.GetValueOrDefault(name);
		public void SetBool(string name, bool value) => bools[name] = value;
		public bool GetBool(string name) => bools.GetValueOrDefault(name);
	}

	public static class Engine
	{
		public static List<GameObject> scene = new();
		static List<(MonoBehaviour owner, IEnumerator routine, float resumeAt)> waiting = new();
		static float time;

		public static void Frame(float deltaTime)
		{
			Time.deltaTime = deltaTime;
			time += deltaTime;
			foreach (GameObject obj in scene.ToArray())
				foreach (MonoBehaviour behaviour in obj.components.OfType<MonoBehaviour>().ToArray())
				{
					if (!scene.Contains(obj)) break;
					if (!behaviour.started) { behaviour.started = true; Call(behaviour, "Start", null); }
					Call(behaviour, "Update", null);
				}
			foreach (var wait in waiting.ToArray())
			{
				bool alive = scene.Contains(wait.owner.gameObject);
				if (alive && time < wait.resumeAt) continue;
				waiting.Remove(wait);
				if (alive) Resume(wait.owner, wait.routine);
			}
			Input.buttonsDown.Clear();
			Input.touches = [];
		}

		internal static void Resume(MonoBehaviour owner, IEnumerator routine)
		{
			if (routine.MoveNext()) waiting.Add((owner, routine, time + ((routine.Current as WaitForSeconds)?.seconds ?? 0)));
		}

		internal static bool Call(Component component, string methodName, object value)
		{
			// Only public methods are found, while Unity's SendMessage, Start and Update also
			// reach private ones.
			MethodInfo method = component.GetType().GetMethod(methodName);
			if (method == null) return false;
			if (method.Invoke(component, method.GetParameters().Length == 0 ? null : new[] { value }) is IEnumerator routine) ((MonoBehaviour)component).StartCoroutine(routine);
			return true;
		}
	}
}

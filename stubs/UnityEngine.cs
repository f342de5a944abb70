// Stand-in for the Unity engine: only the members that the scripts, the example and the tests call,
// with a frame loop (Engine.Step) that calls the components' lifecycle methods as Unity does.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		/// <summary>
		/// There are no scenes here, so every object already outlives a scene load.
		/// </summary>
		public static void DontDestroyOnLoad(Object target)
		{
		}
	}

	public class GameObject : Object
	{
		internal static readonly List<GameObject> all = new List<GameObject>();
		internal readonly List<Component> components = new List<Component>();
		internal bool active = true;
		public string name;

		public GameObject(string name)
		{
			this.name = name;
			all.Add(this);
		}

		public static GameObject Find(string name)
		{
			return all.Find(gameObject => gameObject.active && gameObject.name == name);
		}

		public T AddComponent<T>() where T : Component, new()
		{
			T component = new T();
			component.gameObject = this;
			components.Add(component);
			Engine.call(component, "Awake");
			if(active)
				Engine.call(component, "OnEnable");
			return component;
		}

		public T GetComponent<T>() where T : Component
		{
			return (T)components.Find(component => component is T);
		}

		public void SetActive(bool value)
		{
			if(value == active)
				return;
			active = value;
			foreach(Component component in components.ToArray())
				Engine.call(component, value ? "OnEnable" : "OnDisable");
		}
	}

	public class Component : Object
	{
		internal bool started;
		public GameObject gameObject { get; internal set; }

		public T GetComponent<T>() where T : Component
		{
			return gameObject.GetComponent<T>();
		}
	}

	public class MonoBehaviour : Component
	{
	}

	public class Renderer : Component
	{
		public Material material = new Material();
	}

	public class Material
	{
		readonly Dictionary<string, float> floats = new Dictionary<string, float>();

		public void SetFloat(string name, float value)
		{
			floats[name] = value;
		}

		public float GetFloat(string name)
		{
			return floats.TryGetValue(name, out float value) ? value : 0f;
		}
	}

	/// <summary>
	/// Unity's Input Manager, read from the stand-in game pad under the Input Manager names.
	/// </summary>
	public static class Input
	{
		public static float GetAxis(string axisName)
		{
			return GamePad.GetAxis(axisName);
		}

		public static bool GetButton(string buttonName)
		{
			return GamePad.GetButton(buttonName);
		}

		public static bool GetButtonDown(string buttonName)
		{
			return GamePad.GetButtonDown(buttonName);
		}

		public static bool GetButtonUp(string buttonName)
		{
			return GamePad.GetButtonUp(buttonName);
		}
	}

	public static class Time
	{
		public static float deltaTime { get; internal set; }
		public static float realtimeSinceStartup { get { return (float)elapsed; } }
		internal static double elapsed;
	}

	public static class Mathf
	{
		public static float Abs(float f)
		{
			return Math.Abs(f);
		}

		public static float Repeat(float t, float length)
		{
			return Math.Clamp(t - MathF.Floor(t / length) * length, 0f, length);
		}
	}

	public static class Debug
	{
		public static void Log(object message)
		{
			Console.Error.WriteLine(message);
		}
	}

	/// <summary>
	/// The engine's frame loop: the host calls Step once a frame.
	/// </summary>
	public static class Engine
	{
		/// <summary>
		/// Advances Time by deltaTime, takes the pad's state for this frame, then calls Start once,
		/// Update and LateUpdate of every component of an active object that was there when the frame
		/// began.
		/// </summary>
		public static void Step(float deltaTime)
		{
			Time.deltaTime = deltaTime;
			Time.elapsed += deltaTime;
			GamePad.latch();
			List<Component> components = new List<Component>();
			foreach(GameObject gameObject in GameObject.all)
				if(gameObject.active)
					components.AddRange(gameObject.components);
			foreach(Component component in components)
			{
				if(component.started == false)
				{
					component.started = true;
					call(component, "Start");
				}
			}
			foreach(Component component in components)
				call(component, "Update");
			foreach(Component component in components)
				call(component, "LateUpdate");
		}

		internal static void call(Component component, string method)
		{
			MethodInfo info = component.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, Type.EmptyTypes);
			if(info != null)
				((Action)Delegate.CreateDelegate(typeof(Action), component, info))();
		}
	}
}

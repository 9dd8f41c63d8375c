// Stand-in for the Unity engine, which is not here: only the members that the scripts and the example
// call. Time passes only through Time.Pass, frame by frame; engine messages go by name through reflection.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using Newtonsoft.Json;
using Newtonsoft.Json.Serialization;

namespace UnityEngine
{
	public enum RuntimePlatform { OSXEditor, OSXPlayer, WindowsPlayer, WindowsEditor, IPhonePlayer, Android }

	public class SerializeField : Attribute {}

	public class HeaderAttribute : Attribute
	{
		public HeaderAttribute(string header) {}
	}

	public static class Debug
	{
		/// <summary>
		/// Prints to standard output; Unity sends the message to its own log and console window.
		/// </summary>
		public static void Log(object message) { Console.WriteLine(message); }
	}

	public class Object
	{
		private bool _destroyed;

		public static implicit operator bool(Object obj) { return !ReferenceEquals(obj, null) && !obj._destroyed; }

		/// <summary>
		/// Destroys at once, whereas Unity delays the destruction until the end of the current
		/// frame.
		/// </summary>
		public static void Destroy(Object obj)
		{
			if(obj)
			{
				obj.DestroyNow();
			}
		}

		public static T[] FindObjectsOfType<T>(bool includeInactive = false) where T : Object
		{
			return GameObject.all.Where(go => includeInactive || go.activeSelf)
				.SelectMany(go => go.components.Cast<Object>().Prepend(go)).OfType<T>().ToArray();
		}

		internal virtual void DestroyNow() { _destroyed = true; }

		// Calls the method of that name, private ones of base classes included, as the engine does.
		internal static void Message(object target, string name, params object[] args)
		{
			var types = args.Select(a => a.GetType()).ToArray();
			for(var t = target.GetType(); t != null; t = t.BaseType)
			{
				var method = t.GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, types, null);
				if(method != null)
				{
					method.Invoke(target, BindingFlags.DoNotWrapExceptions, null, args, null);
					return;
				}
			}
		}
	}

	public class GameObject : Object
	{
		internal static readonly List<GameObject> all = new List<GameObject>();
		internal readonly List<Component> components = new List<Component>();

		public string name;
		public bool activeSelf { get; private set; } = true;

		public GameObject(string name)
		{
			this.name = name;
			all.Add(this);
		}

		/// <summary>
		/// Only sets the flag; Unity also sends OnDisable or OnEnable to the object's behaviours.
		/// </summary>
		public void SetActive(bool value) { activeSelf = value; }

		public T AddComponent<T>() where T : Component
		{
			var component = Activator.CreateInstance<T>();
			component.gameObject = this;
			components.Add(component);
			if(component is MonoBehaviour behaviour)
			{
				MonoBehaviour.starting.Add(behaviour);
			}
			Message(component, "Awake");
			return component;
		}

		public T GetComponent<T>() where T : Component { return components.OfType<T>().FirstOrDefault(); }

		/// <summary>
		/// A component that lacks the method is skipped silently, whereas Unity by default logs an
		/// error when no receiver is found.
		/// </summary>
		public void SendMessage(string methodName, object value = null)
		{
			foreach(var component in components.ToList())
			{
				if(component)
				{
					Message(component, methodName, value == null ? new object[0] : new[] { value });
				}
			}
		}

		internal override void DestroyNow()
		{
			components.ToList().ForEach(c => c.DestroyNow());
			all.Remove(this);
			base.DestroyNow();
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }

		public T GetComponent<T>() where T : Component { return gameObject.GetComponent<T>(); }

		internal override void DestroyNow()
		{
			gameObject.components.Remove(this);
			base.DestroyNow();
			Message(this, "OnDestroy");
		}
	}

	public class Behaviour : Component {}

	public class BoxCollider : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal static readonly List<MonoBehaviour> starting = new List<MonoBehaviour>();
		private static readonly List<(MonoBehaviour owner, float due, Action action)> _timers = new List<(MonoBehaviour, float, Action)>();

		public void Invoke(string methodName, float time)
		{
			_timers.Add((this, Time.time + time, () => Message(this, methodName)));
		}

		/// <summary>
		/// Any yielded value other than WaitForSeconds waits a single frame here, whereas Unity
		/// waits for a yielded nested routine to finish; nor is a Coroutine returned.
		/// </summary>
		public void StartCoroutine(IEnumerator routine)
		{
			if(routine.MoveNext())
			{
				var wait = routine.Current as WaitForSeconds;
				_timers.Add((this, Time.time + (wait == null ? 0 : wait.seconds), () => StartCoroutine(routine)));
			}
		}

		// One frame: Start of new behaviours, then the due Invoke calls and coroutine steps; a destroyed
		// behaviour gets none.
		internal static void Frame()
		{
			var started = starting.ToList();
			starting.Clear();
			started.Where(b => b).ToList().ForEach(b => Message(b, "Start"));

			var due = _timers.Where(t => t.due <= Time.time).ToList();
			_timers.RemoveAll(due.Contains);
			due.Where(t => t.owner).ToList().ForEach(t => t.action());
		}
	}

	public class WaitForSeconds
	{
		internal readonly float seconds;

		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public static class Time
	{
		private const float frameTime = 0.02f;
		private static int _frames;

		public static float time { get { return _frames * frameTime; } }

		// Lets the given time pass frame by frame, one frame at the least.
		public static void Pass(float seconds)
		{
			var end = _frames + Math.Max(1, (int)Math.Round(seconds / frameTime));
			while(_frames < end)
			{
				MonoBehaviour.Frame();
				_frames++;
			}
		}
	}

	public class ScriptableObject : Object
	{
		public static T CreateInstance<T>() where T : ScriptableObject, new() { return new T(); }
	}

	public static class Application
	{
		// Settings of the stand-in device and build.
		public static RuntimePlatform platform = RuntimePlatform.Android;
		public static int levelCount = 1;
		public static int targetFrameRate = -1;

		/// <summary>
		/// Only prints, so no scene changes and no object is destroyed, unlike Unity's load.
		/// </summary>
		public static void LoadLevel(int index) { Console.WriteLine("Application.LoadLevel: " + index); }

		public static void OpenURL(string url) { Console.WriteLine("Application.OpenURL: " + url); }
	}

	public static class Resources
	{
		private class AssetFields : DefaultContractResolver
		{
			protected override List<MemberInfo> GetSerializableMembers(Type objectType)
			{
				return objectType.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
					.Where(f => f.IsPublic || f.IsDefined(typeof(SerializeField))).Cast<MemberInfo>().ToList();
			}

			protected override JsonProperty CreateProperty(MemberInfo member, MemberSerialization memberSerialization)
			{
				var property = base.CreateProperty(member, memberSerialization);
				property.Readable = property.Writable = true;
				return property;
			}
		}

		// Reads Resources/<path>.json beside the program into a new instance; null when it is missing.
		public static T Load<T>(string path) where T : Object
		{
			var file = Path.Combine(AppContext.BaseDirectory, "Resources", path + ".json");
			if(!File.Exists(file))
			{
				return null;
			}
			return JsonConvert.DeserializeObject<T>(File.ReadAllText(file), new JsonSerializerSettings { ContractResolver = new AssetFields() });
		}
	}
}

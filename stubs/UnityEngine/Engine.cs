// Stand-in of the Unity engine (not Unity itself): the frame loop, scene loading, coroutines,
// Invoke, Destroy and Instantiate, driven by a host program that registers the scenes.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class YieldInstruction { }
	public sealed class WaitForSeconds : YieldInstruction
	{
		internal readonly float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}
	public sealed class WaitForEndOfFrame : YieldInstruction { }
	public sealed class Coroutine : YieldInstruction
	{
		internal MonoBehaviour owner;
		internal readonly Stack<IEnumerator> stack = new Stack<IEnumerator>();
		internal object wait;
		internal float resumeAt;
		internal int waitFrame;
		internal bool done;
	}

	/// <summary>The host's side of the stand-in: scenes, frames, input and what is printed.</summary>
	public static class Engine
	{
		public const float FrameTime = 1f / 60f;
		static readonly List<GameObject> objects = new List<GameObject>();
		static readonly List<KeyValuePair<string, Action>> scenes = new List<KeyValuePair<string, Action>>();
		static readonly List<Coroutine> coroutines = new List<Coroutine>();
		static readonly List<Tuple<MonoBehaviour, string, float, int>> invokes = new List<Tuple<MonoBehaviour, string, float, int>>();
		static readonly List<KeyValuePair<Object, float>> doomed = new List<KeyValuePair<Object, float>>();
		static List<string> lastLabels = new List<string>();
		internal static bool building;
		internal static int pendingLoad = -1;
		internal static MonoBehaviour current;
		public static int frame;
		public static float[] spectrum;
		public static readonly List<string> Printed = new List<string>();
		public static Action<string> Output = Console.WriteLine;

		public static void Print(string line)
		{
			Printed.Add(line);
			Output?.Invoke(line);
		}

		public static void AddScene(string name, Action build) { scenes.Add(new KeyValuePair<string, Action>(name, build)); }
		public static int SceneIndex(string name) { return scenes.FindIndex(s => s.Key == name); }

		/// <summary>Forgets every object, scene, pref and timer, as a fresh start of the game.</summary>
		public static void Reset()
		{
			foreach (var g in objects) g.destroyed = true;
			objects.Clear(); scenes.Clear(); coroutines.Clear(); invokes.Clear(); doomed.Clear(); Printed.Clear();
			PlayerPrefs.DeleteAll();
			Time.Reset();
			Random.InitState(0);
			Application.Reset();
			frame = 0; pendingLoad = -1; spectrum = null; building = false; lastLabels.Clear();
		}

		internal static void Register(GameObject g) { objects.Add(g); }
		internal static List<GameObject> Live() { return objects.Where(g => !g.destroyed).ToList(); }
		/// <summary>Every live object, active or not, templates included.</summary>
		public static List<GameObject> Objects() { return Live(); }
		/// <summary>Loads a scene by name at once, as a LoadLevel applied at the end of a frame.</summary>
		public static void Load(string name)
		{
			RequestLoad(SceneIndex(name), name);
			if (pendingLoad >= 0) LoadNow(pendingLoad);
		}

		/// <summary>A template that Instantiate copies as an active object; it takes no part in the scene.</summary>
		public static GameObject Prefab(string name, string tag = "Untagged")
		{
			return new GameObject(name) { tag = tag, active = false, prefab = true };
		}

		/// <summary>Loads a scene at once: everything not kept with DontDestroyOnLoad goes, the scene is built and woken.</summary>
		public static void LoadNow(int index)
		{
			pendingLoad = -1;
			foreach (var g in Live().Where(g => !g.transform.root.gameObject.persistent)) Kill(g);
			Application.loadedLevel = index;
			Application.loadedLevelName = scenes[index].Key;
			int first = objects.Count;
			building = true;
			try { scenes[index].Value(); }
			finally { building = false; Application.isLoadingLevel = false; }
			foreach (var g in objects.Skip(first).Where(g => g.transform.parent == null).ToList()) Activate(g);
		}

		internal static void RequestLoad(int index, string name)
		{
			if (index < 0 || index >= scenes.Count)
			{
				Debug.Log("Level '" + name + "' couldn't be loaded because it has not been added to the build settings.");
				return;
			}
			Print("[load] " + scenes[index].Key);
			pendingLoad = index;
			Application.isLoadingLevel = true;
		}

		/// <summary>Runs one frame of 1/60 s: Start, Update, coroutines, Invoke, physics, OnGUI (its labels printed when they change), destroys, scene load.</summary>
		public static void Step()
		{
			// Unlike Unity, no FixedUpdate or LateUpdate is called, bodies move after Update
			// rather than before it, and OnGUI runs once per frame instead of once per GUI event.
			frame++;
			Time.Advance(FrameTime);
			foreach (var b in Behaviours().Where(b => !b.started)) { b.started = true; Call(b, "Start"); }
			foreach (var b in Behaviours()) Call(b, "Update");
			foreach (var c in coroutines.ToList())
			{
				if (c.wait is WaitForEndOfFrame || c.waitFrame >= frame) continue;
				if (c.wait is WaitForSeconds && Time.time < c.resumeAt) continue;
				if (c.wait is Coroutine && !((Coroutine)c.wait).done) continue;
				Resume(c);
			}
			foreach (var i in invokes.Where(i => i.Item3 <= Time.time && i.Item4 < frame).ToList())
			{
				invokes.Remove(i);
				if (i.Item1) Call(i.Item1, i.Item2);
			}
			foreach (var body in FindAll<Rigidbody>()) body.Move(Time.deltaTime);
			foreach (var body in FindAll<Rigidbody2D>()) body.Move(Time.deltaTime);
			GUI.labels.Clear();
			foreach (var b in Behaviours()) Call(b, "OnGUI");
			var labels = GUI.labels.Select(l => "[gui] " + l.Item1.name + " \"" + l.Item3 + "\" at x " + l.Item2.x).ToList();
			if (!labels.SequenceEqual(lastLabels)) labels.ForEach(Print);
			lastLabels = labels;
			foreach (var c in coroutines.Where(c => c.wait is WaitForEndOfFrame).ToList()) Resume(c);
			foreach (var d in doomed.Where(d => d.Value <= Time.time).ToList())
			{
				doomed.Remove(d);
				Kill(d.Key);
			}
			Input.Clear();
			if (pendingLoad >= 0) LoadNow(pendingLoad);
		}

		public static void Run(float seconds)
		{
			for (int i = 0, n = Mathf.RoundToInt(seconds / FrameTime); i < n; i++) Step();
		}

		/// <summary>A press on the next frame: mouse button 0 down and one touch that ends, on no UI object.</summary>
		public static void Tap()
		{
			Input.mouseDown = true;
			var events = EventSystems.EventSystem.current;
			if (events != null) events.currentSelectedGameObject = null;
		}

		public static void Key(KeyCode key) { Input.keys.Add(key); }

		/// <summary>Raises OnTriggerEnter2D or OnTriggerExit2D on target with the collider of other.</summary>
		public static void Trigger(GameObject target, GameObject other, bool enter)
		{
			var collider = other.GetComponent<Collider2D>() ?? other.AddComponent<Collider2D>();
			foreach (var b in target.GetComponents<MonoBehaviour>())
				Call(b, enter ? "OnTriggerEnter2D" : "OnTriggerExit2D", collider);
		}

		static List<MonoBehaviour> Behaviours()
		{
			return FindAll<MonoBehaviour>().Where(b => b.enabled && b.awoken).ToList();
		}
		static List<T> FindAll<T>() where T : Component { return Object.FindObjectsOfType<T>().ToList(); }

		internal static MethodInfo Method(Type type, string name, int args)
		{
			for (; type != null && type != typeof(MonoBehaviour); type = type.BaseType)
			{
				var m = type.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
					.FirstOrDefault(x => x.Name == name && x.GetParameters().Length == args);
				if (m != null) return m;
			}
			return null;
		}

		/// <summary>Calls a script's method by name; an exception is printed, as the engine's console does, and play goes on.</summary>
		internal static bool Call(MonoBehaviour b, string name, params object[] args)
		{
			var m = Method(b.GetType(), name, args.Length);
			if (m == null) return false;
			var parameters = m.GetParameters();
			var before = current;
			current = b;
			try
			{
				for (int i = 0; i < args.Length; i++)
					if (args[i] is string && parameters[i].ParameterType == typeof(Sprite)) args[i] = new Sprite { name = (string)args[i] };
					else if (args[i] != null && !parameters[i].ParameterType.IsInstanceOfType(args[i])) args[i] = Convert.ChangeType(args[i], parameters[i].ParameterType);
				object result = m.Invoke(b, args);
				if (result is IEnumerator && name == "Start") StartCoroutine(b, (IEnumerator)result);
			}
			catch (Exception e)
			{
				var inner = e is TargetInvocationException ? e.InnerException : e;
				Print("[exception] " + inner.GetType().Name + ": " + inner.Message + " (" + b.GetType().Name + "." + name + ")");
			}
			finally { current = before; }
			return true;
		}

		internal static void Wake(Component c)
		{
			var b = c as MonoBehaviour;
			if (b == null || b.destroyed) return;
			if (!b.awoken) { b.awoken = true; Call(b, "Awake"); }
			if (b.enabled && b.gameObject.activeInHierarchy) Call(b, "OnEnable");
		}

		internal static void Activate(GameObject g)
		{
			if (!g.activeInHierarchy) return;
			foreach (var c in g.components.ToList()) Wake(c);
			foreach (Transform child in g.transform) Activate(child.gameObject);
		}

		internal static void StopInactiveCoroutines()
		{
			coroutines.RemoveAll(c => !c.owner.gameObject.activeInHierarchy);
		}

		internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
		{
			var c = new Coroutine { owner = owner };
			c.stack.Push(routine);
			coroutines.Add(c);
			Resume(c);
			return c;
		}

		static void Resume(Coroutine c)
		{
			if (!c.owner || !c.owner.gameObject.activeInHierarchy) { Finish(c); return; }
			while (c.stack.Count > 0)
			{
				IEnumerator top = c.stack.Peek();
				bool moved;
				try { moved = top.MoveNext(); }
				catch (Exception e)
				{
					Print("[exception] " + e.GetType().Name + ": " + e.Message + " (" + c.owner.GetType().Name + " coroutine)");
					break;
				}
				if (!moved) { c.stack.Pop(); continue; }
				if (top.Current is IEnumerator) { c.stack.Push((IEnumerator)top.Current); continue; }
				c.wait = top.Current;
				c.waitFrame = frame;
				if (c.wait is WaitForSeconds) c.resumeAt = Time.time + ((WaitForSeconds)c.wait).seconds;
				return;
			}
			Finish(c);
		}

		static void Finish(Coroutine c)
		{
			c.done = true;
			coroutines.Remove(c);
		}

		internal static void Invoke(MonoBehaviour owner, string name, float delay)
		{
			invokes.Add(Tuple.Create(owner, name, Time.time + delay, frame));
		}

		internal static void Destroy(Object obj, float delay)
		{
			if (!ReferenceEquals(obj, null)) doomed.Add(new KeyValuePair<Object, float>(obj, Time.time + delay));
		}

		/// <summary>
		/// Neither OnDisable nor OnDestroy is called here, whereas Unity calls both on the scripts
		/// of a destroyed object.
		/// </summary>
		static void Kill(Object obj)
		{
			if (obj.destroyed) return;
			var g = obj as GameObject;
			if (g == null)
			{
				var c = (Component)obj;
				c.destroyed = true;
				c.gameObject.components.Remove(c);
			}
			else
			{
				foreach (Transform child in g.transform) Kill(child.gameObject);
				g.destroyed = true;
				foreach (var c in g.components) c.destroyed = true;
				if (g.transform.parent != null) g.transform.parent.children.Remove(g.transform);
				objects.Remove(g);
			}
			coroutines.RemoveAll(c => c.owner.destroyed);
			invokes.RemoveAll(i => i.Item1.destroyed);
		}

		/// <summary>Copies a game object with its children, components and fields; references inside the copy point at the copy.</summary>
		internal static T Instantiate<T>(T original, Vector3? position, Quaternion? rotation) where T : Object
		{
			var source = original as GameObject ?? ((Component)(Object)original).gameObject;
			var map = new Dictionary<object, object>();
			var copy = Copy(source, map);
			copy.name = source.name + "(Clone)";
			copy.active = source.prefab || source.active;
			if (position.HasValue) copy.transform.position = position.Value;
			if (rotation.HasValue) copy.transform.rotation = rotation.Value;
			foreach (var pair in map.Where(p => p.Key is Component && !(p.Key is Transform)))
				CopyFields(pair.Key, pair.Value, map);
			if (!building) Activate(copy);
			return (T)map[original];
		}

		static GameObject Copy(GameObject source, Dictionary<object, object> map)
		{
			var copy = new GameObject(source.name) { tag = source.tag, active = source.active };
			map[source] = copy;
			map[source.transform] = copy.transform;
			copy.transform.localPosition = source.transform.localPosition;
			copy.transform.localRotation = source.transform.localRotation;
			copy.transform.localScale = source.transform.localScale;
			foreach (var c in source.components.Skip(1))
			{
				var clone = (Component)Activator.CreateInstance(c.GetType());
				clone.gameObject = copy;
				copy.components.Add(clone);
				map[c] = clone;
			}
			foreach (Transform child in source.transform)
			{
				var childCopy = Copy(child.gameObject, map);
				childCopy.transform.parent = copy.transform;
				childCopy.transform.localPosition = child.localPosition;
			}
			return copy;
		}

		static void CopyFields(object from, object to, Dictionary<object, object> map)
		{
			for (Type t = from.GetType(); t != typeof(MonoBehaviour) && t != typeof(Component); t = t.BaseType)
			{
				bool engineType = t.Assembly == typeof(Engine).Assembly;
				foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					if (engineType || f.IsPublic) f.SetValue(to, Remap(f.GetValue(from), map));
			}
		}

		static object Remap(object value, Dictionary<object, object> map)
		{
			object mapped;
			if (value != null && map.TryGetValue(value, out mapped)) return mapped;
			var array = value as Array;
			// Only arrays are cloned; a List or other object stays shared between original and
			// copy, where Unity gives the copy its own serialized lists.
			if (array == null) return value;
			var copy = (Array)array.Clone();
			for (int i = 0; i < copy.Length; i++) copy.SetValue(Remap(copy.GetValue(i), map), i);
			return copy;
		}
	}
}

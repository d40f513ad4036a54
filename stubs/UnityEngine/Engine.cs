// Stand-in for the Unity engine: its player loop. Not Unity API: the host and the tests drive
// frames, scenes, assets and keys through this class.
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
		public const float FrameTime = 1f / 60f;
		public static Action<string> Print = Console.WriteLine;
		public static bool Quit;
		internal static List<GameObject> objects = new List<GameObject>();
		internal static Dictionary<string, Object> assets = new Dictionary<string, Object>();
		static Dictionary<int, Action> scenes = new Dictionary<int, Action>();
		static List<AsyncOperation> loads = new List<AsyncOperation>();
		static List<Action> later = new List<Action>();
		static List<(float time, Object owner, Action action)> timers = new List<(float, Object, Action)>();
		static int building;
		static int frame;
		static float fixedTime;

		public static void Reset()
		{
			foreach(GameObject go in objects.ToArray()) go.DestroyTree();
			objects.Clear();
			assets.Clear();
			scenes.Clear();
			loads.Clear();
			later.Clear();
			timers.Clear();
			building = frame = 0;
			fixedTime = Time.time = 0;
			Time.timeScale = 1;
			Quit = false;
			Input.up.Clear();
			PlayerPrefs.Open(null);
			Application.platform = RuntimePlatform.Android;
			// A fixed seed makes every run repeat the same random numbers, while Unity seeds
			// differently at each start.
			Random.InitState(0);
		}

		public static void AddScene(int index, Action builder)
		{
			scenes[index] = builder;
		}

		public static void AddAsset(string path, Object asset)
		{
			assets[path] = asset;
		}

		// A prefab root: it and all put under it are assets, never woken, updated or found.
		public static GameObject Prefab(string name)
		{
			var go = new GameObject(name) { asset = true };
			objects.Remove(go);
			return go;
		}

		public static void LoadScene(int index)
		{
			foreach(GameObject go in objects.Where(g => g.transform.parent == null && !g.keep).ToArray()) go.DestroyTree();
			building++;
			scenes[index]();
			building--;
			foreach(GameObject go in SceneObjects().Where(g => g.transform.parent == null).ToArray()) Wake(go);
		}

		public static void Press(KeyCode key)
		{
			Input.up.Add(key);
		}

		public static void Later(Action action)
		{
			later.Add(action);
		}

		public static void Run(float seconds)
		{
			for(int i = (int)Math.Round(seconds / FrameTime); i > 0 && !Quit; i--) Frame();
		}

		public static void Frame()
		{
			frame++;
			Time.unscaledDeltaTime = FrameTime;
			Time.deltaTime = FrameTime * Time.timeScale;
			Time.time += Time.deltaTime;
			// Fixed steps here are one frame time of 1/60 s each, while Unity's default fixed
			// timestep is 0.02 s; with timeScale 0 no step runs.
			while(Time.timeScale > 0 && fixedTime + FrameTime <= Time.time + 1e-5f)
			{
				fixedTime += FrameTime;
				// Unlike Unity, no FixedUpdate message goes to the scripts; only physics and
				// coroutines waiting on WaitForFixedUpdate advance.
				Physics.Step(FrameTime);
				Resume(c => c.routine.Current is WaitForFixedUpdate);
			}
			foreach(AsyncOperation op in loads.ToArray())
			{
				loads.Remove(op);
				LoadScene(op.sceneIndex);
				foreach(MonoBehaviour mb in Behaviours()) Send(mb, "OnLevelWasLoaded", op.sceneIndex);
				op.isDone = true;
			}
			Action[] due = later.ToArray();
			later.Clear();
			foreach(Action action in due) action();
			foreach(MonoBehaviour mb in Behaviours().Where(b => b.enabled && !b.started))
			{
				mb.started = true;
				Send(mb, "Start", null);
			}
			// Unity follows Update with LateUpdate; this stub sends no LateUpdate.
			foreach(MonoBehaviour mb in Behaviours().Where(b => b.enabled && b.started && !b.destroyed)) Send(mb, "Update", null);
			foreach(var timer in timers.Where(t => t.time <= Time.time).ToArray())
			{
				timers.Remove(timer);
				if(timer.owner) timer.action();
			}
			Resume(c => c.frame < frame && Ready(c));
			Resume(c => c.routine.Current is WaitForEndOfFrame);
			Input.up.Clear();
		}

		internal static void After(float seconds, Object owner, Action action)
		{
			timers.Add((Time.time + seconds, owner, action));
		}

		internal static void LoadLater(AsyncOperation op)
		{
			loads.Add(op);
		}

		static bool Ready(Coroutine c)
		{
			object current = c.routine.Current;
			if(current is Coroutine inner) return inner.done;
			if(current is AsyncOperation op) return op.isDone;
			if(current is WaitForSeconds) return Time.time + 1e-5f >= c.resumeAt;
			return !(current is WaitForFixedUpdate || current is WaitForEndOfFrame);
		}

		static void Resume(Func<Coroutine, bool> due)
		{
			foreach(MonoBehaviour mb in Behaviours())
			{
				foreach(Coroutine c in mb.routines.ToArray())
				{
					if(mb.routines.Contains(c) && due(c)) Advance(mb, c);
				}
			}
		}

		internal static void Advance(MonoBehaviour owner, Coroutine c)
		{
			c.frame = frame;
			if(!c.routine.MoveNext())
			{
				c.done = true;
				owner.routines.Remove(c);
			}
			else if(c.routine.Current is WaitForSeconds wait)
			{
				c.resumeAt = Time.time + wait.seconds;
			}
		}

		internal static IEnumerable<GameObject> SceneObjects()
		{
			return objects.Where(g => !g.isAsset).ToArray();
		}

		static IEnumerable<MonoBehaviour> Behaviours()
		{
			return SceneObjects().Where(g => g.activeInHierarchy).SelectMany(g => g.components.OfType<MonoBehaviour>()).ToArray().Where(b => !b.destroyed && b.gameObject.activeInHierarchy);
		}

		internal static void Wake(GameObject go)
		{
			if(building > 0 || !go.activeInHierarchy || go.isAsset) return;
			foreach(MonoBehaviour mb in go.components.OfType<MonoBehaviour>().Where(b => !b.awoken).ToArray())
			{
				mb.awoken = true;
				Send(mb, "Awake", null);
			}
			foreach(Transform child in go.transform.children.ToArray()) Wake(child.gameObject);
		}

		// Sends a message by name to every script of the object, private methods included.
		internal static void Send(GameObject go, string methodName, object value)
		{
			foreach(MonoBehaviour mb in go.components.OfType<MonoBehaviour>().ToArray()) Send(mb, methodName, value);
		}

		internal static void Send(MonoBehaviour mb, string methodName, object value)
		{
			MethodInfo method = TypeChain(mb.GetType()).Select(t => t.GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)).FirstOrDefault(m => m != null);
			if(method == null || mb.destroyed) return;
			ParameterInfo[] ps = method.GetParameters();
			object[] args = ps.Select((p, i) => i == 0 && value != null ? Convert(value, p.ParameterType) : p.DefaultValue).ToArray();
			try
			{
				method.Invoke(mb, args);
			}
			catch(TargetInvocationException e)
			{
				System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(e.InnerException).Throw();
			}
		}

		static object Convert(object value, Type type)
		{
			// A string is parsed into the parameter's type, so the text "3" reaches an int
			// parameter as 3; Unity's SendMessage does no such conversion.
			if(!(value is string s) || type == typeof(string)) return value;
			return type.IsEnum ? Enum.Parse(type, s) : System.Convert.ChangeType(s, type, CultureInfo.InvariantCulture);
		}

		internal static IEnumerable<Type> TypeChain(Type type)
		{
			for(; type != null; type = type.BaseType) yield return type;
		}

		// Points a clone's references to objects of the cloned tree at their copies, as Instantiate does.
		internal static void Remap(Object copy, Dictionary<Object, Object> map)
		{
			foreach(FieldInfo f in TypeChain(copy.GetType()).SelectMany(t => t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)))
			{
				if(f.GetValue(copy) is Object target && map.TryGetValue(target, out Object mapped)) f.SetValue(copy, mapped);
			}
		}
	}
}

// Stand-in for the Unity player's frame loop and scene loading: the host's part, called by the start
// program and the tests, never by src/. A frame runs Start, Update, due invokes, coroutines (and the
// iTween scripts with the other Updates), then the end-of-frame destroys and a pending scene load.
// Scene builders registered by the host make a scene's objects; their scripts wake only once the
// builder is done, as a scene load does.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;

namespace UnityEngine
{
	public static class Engine
	{
		internal class Invocation
		{
			internal MonoBehaviour target;
			internal string method;
			internal float due, repeat;
		}

		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<KeyValuePair<Object, float>> destroys = new List<KeyValuePair<Object, float>>();
		internal static readonly List<Invocation> invokes = new List<Invocation>();
		internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
		internal static string pendingScene;
		static readonly List<string> sceneOrder = new List<string>();
		static readonly Dictionary<string, Action> builders = new Dictionary<string, Action>();
		static readonly Dictionary<Tuple<Type, string, int>, MethodInfo> methods = new Dictionary<Tuple<Type, string, int>, MethodInfo>();
		static int deferring;

		/// <summary>The objects of the scene, active or not.</summary>
		public static IEnumerable<GameObject> SceneObjects { get { return objects; } }

		public static void RegisterScene(string name, Action builder)
		{
			if (!sceneOrder.Contains(name)) sceneOrder.Add(name);
			builders[name] = builder;
		}

		/// <summary>Makes objects whose scripts wake (Awake, OnEnable) only when the build is done.</summary>
		public static void Build(Action build)
		{
			deferring++;
			try { build(); }
			finally { deferring--; }
			if (deferring > 0) return;
			foreach (var go in objects.ToList())
				if (go.activeInHierarchy)
					foreach (var b in go.components.OfType<Behaviour>().ToList()) Wake(b);
		}

		/// <summary>Takes an object out of the scene as an asset that Instantiate copies.</summary>
		public static GameObject Prefab(GameObject go)
		{
			go.isAsset = true;
			objects.Remove(go);
			foreach (var child in go.transform.children) Prefab(child.gameObject);
			return go;
		}

		/// <summary>Advances one frame by step seconds of real time.</summary>
		public static void Step(float step)
		{
			Time.deltaTime = step * Time.timeScale;
			Time.time += Time.deltaTime;
			Time.frameCount++;
			bool any = true;
			while (any)
			{
				any = false;
				foreach (var b in Scripts())
					if (!b.started && b.awoken && b.enabled && !b.destroyed && b.gameObject.activeInHierarchy)
					{
						b.started = any = true;
						Call(b, "Start");
					}
			}
			foreach (var b in Scripts())
				if (b.started && b.enabled && !b.destroyed && b.gameObject.activeInHierarchy) Call(b, "Update");
			foreach (var i in invokes.ToList())
			{
				if (!invokes.Contains(i) || i.due > Time.time) continue;
				if (i.repeat >= 0 && i.target) i.due += i.repeat;
				else invokes.Remove(i);
				if (i.target) Run(FindMethod(i.target.GetType(), i.method, 0), i.target, null);
			}
			foreach (var c in coroutines.ToList())
				if (coroutines.Contains(c) && Time.time >= c.waitUntil && Time.frameCount >= c.waitFrame) Resume(c);
			Input.EndFrame();
			foreach (var d in destroys.ToList())
				if (d.Value <= Time.time)
				{
					destroys.Remove(d);
					d.Key.DestroyNow();
				}
			if (pendingScene != null) LoadNow();
		}

		/// <summary>OnApplicationPause to every active script, as the phone leaves or comes back to the game.</summary>
		public static void ApplicationPause(bool paused)
		{
			foreach (var b in Scripts())
				if (b.awoken && !b.destroyed && b.gameObject.activeInHierarchy) Call(b, "OnApplicationPause", paused);
		}

		/// <summary>Destroys every object, kept ones too, and starts the clock again: for tests.</summary>
		public static void Reset()
		{
			foreach (var go in objects.Where(g => g.transform.parent == null).ToList()) go.DestroyNow();
			destroys.Clear();
			invokes.Clear();
			coroutines.Clear();
			pendingScene = null;
			Time.time = 0f;
			Time.timeScale = 1f;
			Application.loadedLevelName = "";
			Input.Reset();
		}

		static List<MonoBehaviour> Scripts()
		{
			return objects.SelectMany(g => g.components).OfType<MonoBehaviour>().ToList();
		}

		static void LoadNow()
		{
			string name = pendingScene;
			pendingScene = null;
			if (!builders.ContainsKey(name))
			{
				Debug.LogError("Scene '" + name + "' couldn't be loaded because it has not been added to the build settings");
				return;
			}
			foreach (var go in objects.Where(g => g.transform.parent == null && !g.keep).ToList()) go.DestroyNow();
			var kept = Scripts();
			Application.loadedLevelName = name;
			Build(builders[name]);
			foreach (var b in kept)
				if (b.awoken && !b.destroyed && b.gameObject.activeInHierarchy) Call(b, "OnLevelWasLoaded", sceneOrder.IndexOf(name));
		}

		internal static void Wake(Behaviour b)
		{
			if (deferring > 0 || b.gameObject.isAsset || b.destroyed) return;
			if (!b.awoken)
			{
				b.awoken = true;
				Call(b, "Awake");
			}
			if (b.enabled && !b.destroyed && b.gameObject.activeInHierarchy) Call(b, "OnEnable");
		}

		/// <summary>The object's part of the hierarchy became active or inactive.</summary>
		internal static void Activated(GameObject go, bool nowActive)
		{
			if (nowActive && !go.activeInHierarchy) return;
			foreach (var b in go.components.OfType<Behaviour>().ToList())
			{
				if (nowActive) Wake(b);
				else
				{
					if (b.awoken && b.enabled) Call(b, "OnDisable");
					coroutines.RemoveAll(c => c.owner == b);
				}
			}
			foreach (var child in go.transform.children.ToList())
				if (child.gameObject.activeFlag) Activated(child.gameObject, nowActive);
		}

		internal static void Call(Behaviour b, string method, object arg = null)
		{
			Run(FindMethod(b.GetType(), method, arg == null ? 0 : 1), b, arg == null ? null : new[] { arg });
		}

		static void Run(MethodInfo m, object target, object[] args)
		{
			if (m == null) return;
			try { m.Invoke(target, m.GetParameters().Length == 0 ? null : args ?? new object[1]); }
			catch (TargetInvocationException e) { ExceptionDispatchInfo.Capture(e.InnerException).Throw(); }
		}

		/// <summary>A method by name, public or not, declared on the type or a base: with argc 0 one
		/// without parameters; with argc 1 one with a parameter, else one without; with -1 the other
		/// way round.</summary>
		internal static MethodInfo FindMethod(Type type, string name, int argc)
		{
			var key = Tuple.Create(type, name, argc);
			if (methods.TryGetValue(key, out var found)) return found;
			MethodInfo best = null;
			for (var t = type; t != null && best == null; t = t.BaseType)
				foreach (var m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					int n = m.Name == name ? m.GetParameters().Length : 2;
					if (n > 1 || (argc == 0 && n == 1)) continue;
					if (best == null || n == Math.Max(argc, 0)) best = m;
				}
			return methods[key] = best;
		}

		internal static void Resume(Coroutine c)
		{
			if (!c.owner)
			{
				coroutines.Remove(c);
				return;
			}
			bool more;
			try { more = c.routine.MoveNext(); }
			catch { coroutines.Remove(c); throw; }
			if (!more)
			{
				coroutines.Remove(c);
				return;
			}
			c.waitUntil = c.routine.Current is WaitForSeconds w ? Time.time + w.seconds : 0f;
			c.waitFrame = Time.frameCount + 1;
		}
	}
}

// Stand-in for the Unity player loop: the scene's objects, the frame (Awake, Start, Update,
// Invoke, coroutines, animation, LateUpdate, OnGUI, destroys, level loads) and the events the
// start program prints. The start program (play/) drives it; the game's scripts never call it.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Host
	{
		internal record Pending(MonoBehaviour target, string method, double due);
		record Routine(MonoBehaviour owner, IEnumerator body, double due);

		public static readonly List<GameObject> Objects = new List<GameObject>();
		internal static readonly List<MonoBehaviour> Behaviours = new List<MonoBehaviour>();
		internal static readonly List<Pending> Invokes = new List<Pending>();
		static readonly List<Routine> routines = new List<Routine>();
		static readonly List<(Object obj, double due)> destroys = new List<(Object, double)>();
		// Game time, kept in double so that delays land on the same frame however long the game runs.
		internal static double Now;
		static int? levelToLoad;
		static bool building;

		/// <summary>Builds scene N into the empty world; set by the start program's scene table.</summary>
		public static Action<int> SceneTable = n => { };
		/// <summary>Every event printed so far (load, quit, url, sound, ad, log, error).</summary>
		public static readonly List<string> Events = new List<string>();
		public static Action<string> Output = Console.WriteLine;

		internal static void Emit(string e) { Events.Add(e); Output(e); }

		internal static void Register(GameObject go) { if (!go.asset) Objects.Add(go); }

		/// <summary>Starts the game afresh: time at 0 and scale 1, no input, no events; then loads scene n.</summary>
		public static void Start(int n)
		{
			Now = Time.time = 0;
			Time.timeScale = 1;
			Input.Reset();
			Random.Reset();
			Events.Clear();
			Load(n);
		}

		/// <summary>Clears the world and builds scene n: all objects go, statics stay.</summary>
		internal static void Load(int n)
		{
			foreach (GameObject go in Objects)
			{
				go.destroyed = true;
				foreach (Component c in go.components) c.destroyed = true;
			}
			Objects.Clear(); Behaviours.Clear(); Invokes.Clear(); routines.Clear(); destroys.Clear();
			Application.loadedLevel = n;
			building = true;
			try { SceneTable(n); } finally { building = false; }
			AwakeAll();
		}

		/// <summary>Turns objects built so far into a prefab: out of the scene, copied by Instantiate.</summary>
		public static GameObject Prefab(GameObject go)
		{
			foreach (Transform t in go.transform.SelfAndDescendants())
			{
				t.gameObject.asset = true;
				Objects.Remove(t.gameObject);
				Behaviours.RemoveAll(b => b.gameObject == t.gameObject);
			}
			return go;
		}

		internal static void AwakeAll()
		{
			if (building) return;
			foreach (MonoBehaviour b in Behaviours.ToList())
				if (!b.awoken && !b.destroyed && b.gameObject.activeInHierarchy)
				{
					b.awoken = true;
					Call(b, "Awake");
				}
		}

		public static GameObject Find(string path, bool activeOnly)
		{
			string[] parts = path.Split('/');
			IEnumerable<GameObject> found = Objects.Where(g => !g.destroyed && g.name == parts[0]);
			foreach (string part in parts.Skip(1))
				found = found.Select(g => g.transform.Find(part)?.gameObject).Where(g => g != null);
			return found.Where(g => !activeOnly || g.activeInHierarchy)
				.OrderBy(g => g.transform.parent == null ? 0 : 1).FirstOrDefault();
		}

		static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
		static MethodInfo Method(Type t, string name)
		{
			if (methods.TryGetValue((t, name), out MethodInfo m)) return m;
			for (Type k = t; k != null && m == null; k = k.BaseType)
				m = k.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
					.FirstOrDefault(x => x.Name == name && x.GetParameters().Length <= 1);
			return methods[(t, name)] = m;
		}

		/// <summary>Calls a message on a behaviour, as the engine or SendMessage would; errors are printed.</summary>
		internal static void Call(MonoBehaviour b, string name, object arg = null)
		{
			MethodInfo m = Method(b.GetType(), name);
			if (m == null) return;
			try
			{
				object r = m.Invoke(b, m.GetParameters().Length == 1 ? new[] { arg } : null);
				if (r is IEnumerator e) RunCoroutine(b, e);
			}
			catch (TargetInvocationException ex)
			{
				Exception inner = ex.InnerException;
				Emit($"error {inner.GetType().Name}: {inner.Message} ({b.GetType().Name}.{name})");
			}
		}

		/// <summary>SendMessage to every behaviour on the object, as an animation event does.</summary>
		public static void Send(GameObject go, string method, object arg = null)
		{
			foreach (MonoBehaviour b in go.components.OfType<MonoBehaviour>().ToList()) Call(b, method, arg);
		}

		internal static void RunCoroutine(MonoBehaviour owner, IEnumerator body)
		{
			try
			{
				if (!body.MoveNext()) return;
			}
			catch (Exception ex) { Emit($"error {ex.GetType().Name}: {ex.Message} ({owner.GetType().Name} coroutine)"); return; }
			float wait = body.Current is WaitForSeconds w ? w.seconds : 0;
			routines.Add(new Routine(owner, body, Now + wait));
		}

		internal static void ScheduleDestroy(Object obj, float t) => destroys.Add((obj, Now + t));

		/// <summary>Destroys at once, as at the end of a frame.</summary>
		public static void DestroyNow(Object obj)
		{
			if (obj.destroyed) return;
			if (obj is GameObject go)
			{
				foreach (Transform t in go.transform.SelfAndDescendants())
				{
					foreach (Component c in t.gameObject.components) c.destroyed = true;
					t.gameObject.destroyed = true;
					Objects.Remove(t.gameObject);
				}
				go.transform.parent?.children.Remove(go.transform);
			}
			else
			{
				obj.destroyed = true;
				if (obj is Component c) c.gameObject.components.Remove(c);
			}
			Behaviours.RemoveAll(b => b.destroyed);
		}

		internal static Object Clone(Object original, Vector3? position, Quaternion? rotation)
		{
			GameObject source = original is Component oc ? oc.gameObject : (GameObject)original;
			var map = new Dictionary<Object, Object>();
			GameObject copy = CloneTree(source, null, map);
			copy.name = source.name + "(Clone)";
			foreach (Object o in map.Values.ToList())
			{
				if (o is Component c && !(c is Transform)) Remap(c, map);
			}
			if (position.HasValue) copy.transform.position = position.Value;
			if (rotation.HasValue) copy.transform.rotation = rotation.Value;
			AwakeAll();
			return original is Component ? map[original] : copy;
		}

		static GameObject CloneTree(GameObject source, Transform parent, Dictionary<Object, Object> map)
		{
			var go = new GameObject(source.name, false) { tag = source.tag, selfActive = source.selfActive };
			var t = new Transform { go = go, localPosition = source.transform.localPosition, localRotation = source.transform.localRotation };
			go.SetTransform(t); go.components.Add(t);
			t.RawParent = parent; parent?.children.Add(t);
			Objects.Add(go);
			map[source] = go; map[source.transform] = t;
			foreach (Component c in source.components.Where(c => !(c is Transform)))
			{
				var cc = (Component)c.CloneShallow();
				cc.go = go; go.components.Add(cc); cc.OnCloned();
				map[c] = cc;
			}
			foreach (Transform child in source.transform.children) CloneTree(child.gameObject, t, map);
			return go;
		}

		static void Remap(Component c, Dictionary<Object, Object> map)
		{
			for (Type k = c.GetType(); k != typeof(Component); k = k.BaseType)
				foreach (FieldInfo f in k.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					if (f.Name == "go") continue;
					object v = f.GetValue(c);
					if (v is Object o && map.TryGetValue(o, out Object n)) f.SetValue(c, n);
					else if (v is Object[] arr && arr.Any(x => x != null && map.ContainsKey(x)))
					{
						var a = (Object[])arr.Clone();
						for (int i = 0; i < a.Length; i++) if (a[i] != null && map.TryGetValue(a[i], out Object m)) a[i] = m;
						f.SetValue(c, a);
					}
				}
		}

		internal static void RequestLoad(int n) { levelToLoad = n; Emit($"load {n}"); }

		static bool Live(MonoBehaviour b) => !b.destroyed && b.enabled && b.gameObject.activeInHierarchy;

		static void Each(string message, Func<MonoBehaviour, bool> when)
		{
			foreach (MonoBehaviour b in Behaviours.ToList())
				if (Live(b) && when(b)) Call(b, message);
		}

		/// <summary>Runs one frame.</summary>
		public static void Frame()
		{
			Time.deltaTime = Time.fixedStep * Time.timeScale;
			Now += Time.deltaTime;
			Time.time = (float)Now;
			AwakeAll();
			Each("Start", b => { if (b.started) return false; b.started = true; return true; });
			Each("Update", b => b.started);
			foreach (Pending p in Invokes.Where(p => p.due <= Now + 1e-6).ToList())
			{
				Invokes.Remove(p);
				if (!p.target.destroyed) Call(p.target, p.method);
			}
			foreach (Routine r in routines.Where(r => r.due <= Now + 1e-6).ToList())
			{
				routines.Remove(r);
				if (!r.owner.destroyed && r.owner.gameObject.activeInHierarchy) RunCoroutine(r.owner, r.body);
			}
			foreach (GameObject go in Objects.ToList())
				if (go.activeInHierarchy)
					foreach (Component c in go.components.ToList()) c.Step();
			Each("LateUpdate", b => b.started);
			GUI.BeginFrame();
			foreach (MonoBehaviour b in Behaviours.ToList())
				if (Live(b) && b.started)
				{
					GUI.ResetState();
					Call(b, "OnGUI");
				}
			Input.EndFrame();
			foreach (var d in destroys.Where(d => d.due <= Now + 1e-6).ToList())
			{
				destroys.Remove(d);
				DestroyNow(d.obj);
			}
			if (levelToLoad is int n)
			{
				levelToLoad = null;
				Load(n);
			}
		}

		/// <summary>Objects A and B touch: trigger messages when either collider is a trigger, else collision messages.</summary>
		public static void Hit(GameObject a, GameObject b)
		{
			Collider ca = a.collider, cb = b.collider;
			// An inactive object or a switched-off collider touches nothing.
			if (!a.activeInHierarchy || !b.activeInHierarchy || (ca != null && !ca.enabled) || (cb != null && !cb.enabled)) return;
			bool trigger = (ca != null && ca.isTrigger) || (cb != null && cb.isTrigger);
			if (trigger)
			{
				Send(a, "OnTriggerEnter", cb);
				Send(b, "OnTriggerEnter", ca);
			}
			else
			{
				Send(a, "OnCollisionEnter", new Collision(b, cb));
				Send(b, "OnCollisionEnter", new Collision(a, ca));
			}
		}
	}
}

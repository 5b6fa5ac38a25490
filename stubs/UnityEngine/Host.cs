// Stand-in for the Unity player loop: scene loading, activation and messages, Invoke, coroutines,
// trigger physics, pointer input, Instantiate and Destroy; plus the few members a host needs to drive it.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Host
	{
		public static float DeltaTime = 1f / 60f;
		public static readonly List<string> Reports = new List<string>();
		public static readonly List<string> Errors = new List<string>();
		public static bool QuitRequested;
		public static string SceneName { get; private set; }

		internal static bool building;
		internal static double time;
		internal static int frame;
		static readonly List<GameObject> objects = new List<GameObject>();
		static readonly List<Object> pendingDestroy = new List<Object>();
		static readonly Dictionary<string, Action> builders = new Dictionary<string, Action>();
		static string pendingScene;

		internal static void Report(string line) => Reports.Add(line);
		public static void RegisterScene(string name, Action build) => builders[name] = build;
		public static void Seed(int seed) => Random.generator = new System.Random(seed);

		/// <summary>An object built by a scene builder becomes an asset: out of the scene, no messages.</summary>
		public static GameObject Prefab(GameObject go)
		{
			go.transform.parent = null;
			MarkAsset(go);
			return go;
		}

		static void MarkAsset(GameObject go)
		{
			go.asset = true;
			objects.Remove(go);
			foreach (Transform c in go.transform.children) MarkAsset(c.go);
		}

		/// <summary>Scene objects in creation order (the host's look command reads them).</summary>
		public static IEnumerable<GameObject> Objects => objects.Where(o => !o.destroyed);

		internal static void Register(GameObject go) => objects.Add(go);

		/// <summary>
		/// Gives the first active object with that name in creation order. Unity does not promise
		/// which of several matches it returns.
		/// </summary>
		internal static GameObject Find(string name)
		{
			foreach (GameObject o in objects)
				if (o.name == name && o.activeInHierarchy) return o;
			return null;
		}

		// ---- scenes ----

		public static void Load(string name)
		{
			foreach (GameObject o in objects.ToArray()) Kill(o);
			invokes.Clear();
			coroutines.Clear();
			touching.Clear();
			pressed = null;
			SceneName = name;
			Report("scene loaded: " + name);
			building = true;
			try { builders[name](); }
			finally { building = false; }
			foreach (GameObject o in objects.ToArray())
				if (o.transform.parent is null) Wake(o);
		}

		internal static void RequestScene(string name) => pendingScene = name;

		// ---- activation ----

		internal static void Wake(GameObject go)
		{
			if (building || !go.activeInHierarchy) return;
			foreach (Component c in go.components.ToArray())
			{
				if (!go.activeInHierarchy) return;
				if (c is Behaviour b && !b.destroyed) WakeBehaviour(b);
			}
			foreach (Transform t in go.transform.children.ToArray())
				if (go.activeInHierarchy) Wake(t.go);
		}

		internal static void WakeBehaviour(Behaviour b)
		{
			if (!b.awoken)
			{
				b.awoken = true;
				Send(b, "Awake");
			}
			if (b.enabled && !b.enabledState && b.go.activeInHierarchy) EnableBehaviour(b);
		}

		internal static void EnableBehaviour(Behaviour b)
		{
			b.enabledState = true;
			Send(b, "OnEnable");
		}

		internal static void DisableBehaviour(Behaviour b)
		{
			b.enabledState = false;
			coroutines.RemoveAll(c => c.owner == b);
			Send(b, "OnDisable");
		}

		internal static void Sleep(GameObject go)
		{
			foreach (Component c in go.components.ToArray())
				if (c is Behaviour b && b.enabledState) DisableBehaviour(b);
			foreach (Transform t in go.transform.children.ToArray()) Sleep(t.go);
		}

		internal static void ReplaceTransform(GameObject go, RectTransform rt)
		{
			Transform old = go.transform;
			rt.go = go;
			rt.localPosition = old.localPosition;
			rt.localScale = old.localScale;
			rt.localRotation = old.localRotation;
			rt.parentT = old.parentT;
			if (old.parentT != null) old.parentT.children[old.parentT.children.IndexOf(old)] = rt;
			rt.children.AddRange(old.children);
			foreach (Transform c in old.children) c.parentT = rt;
			go.components.Remove(old);
			if (!go.components.Contains(rt)) go.components.Insert(0, rt);
			go.transform = rt;
		}

		// ---- messages ----

		static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();

		static MethodInfo Method(Type type, string name)
		{
			if (methods.TryGetValue((type, name), out MethodInfo m)) return m;
			for (Type t = type; t != null && m == null; t = t.BaseType)
				m = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly).FirstOrDefault(x => x.Name == name);
			return methods[(type, name)] = m;
		}

		internal static object Call(Component target, string name, params object[] args)
		{
			MethodInfo m = Method(target.GetType(), name);
			if (m == null) return null;
			try
			{
				return m.Invoke(target, m.GetParameters().Length == 0 ? null : args);
			}
			catch (TargetInvocationException e)
			{
				Errors.Add($"{target.GetType().Name}.{name} on {target.go.name}: {e.InnerException}");
				Report($"error: {target.GetType().Name}.{name} on {target.go.name}: {e.InnerException?.GetType().Name}: {e.InnerException?.Message}");
				return null;
			}
		}

		static void Send(Component target, string name, params object[] args)
		{
			if (target is MonoBehaviour && !target.destroyed) Call(target, name, args);
		}

		/// <summary>Sends a message to every behaviour of an object, as a clip event does.</summary>
		internal static void SendMessage(GameObject go, string name, bool enabledOnly = true)
		{
			foreach (Component c in go.components.ToArray())
				if (c is MonoBehaviour b && (!enabledOnly || b.enabledState)) Send(b, name);
		}

		// ---- Invoke and coroutines ----

		class Pending { public MonoBehaviour owner; public string method; public double due; public Action action; }
		static readonly List<Pending> invokes = new List<Pending>();

		internal static void AddInvoke(MonoBehaviour owner, string method, float delay) =>
			invokes.Add(new Pending { owner = owner, method = method, due = time + delay });

		internal static void AddTimer(Component owner, float delay, Action action) =>
			invokes.Add(new Pending { owner = owner as MonoBehaviour, due = time + delay, action = action });

		class Routine { public MonoBehaviour owner; public IEnumerator body; public int frame; public bool endOfFrame; }
		static readonly List<Routine> coroutines = new List<Routine>();

		internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator body)
		{
			if (body != null) Advance(new Routine { owner = owner, body = body });
			return new Coroutine();
		}

		/// <summary>
		/// Any yielded value other than WaitForEndOfFrame, including WaitForSeconds and a nested
		/// Coroutine, resumes on the next frame. Unity instead waits the given seconds or for the
		/// nested coroutine to end.
		/// </summary>
		static void Advance(Routine r)
		{
			bool more;
			try { more = r.body.MoveNext(); }
			catch (Exception e)
			{
				Errors.Add($"coroutine on {r.owner.go.name}: {e}");
				Report($"error: coroutine on {r.owner.go.name}: {e.GetType().Name}: {e.Message}");
				more = false;
			}
			if (!more) return;
			r.frame = frame;
			r.endOfFrame = r.body.Current is WaitForEndOfFrame;
			coroutines.Add(r);
		}

		static bool Alive(MonoBehaviour b) => b != null && !b.destroyed && !b.go.destroyed;

		// ---- frame ----

		public static void Step()
		{
			frame++;
			time += DeltaTime;
			Input.BeginFrame();
			foreach (Behaviour b in Behaviours().ToArray())
				if (b.enabledState && !b.started && b.go.activeInHierarchy && !b.destroyed)
				{
					b.started = true;
					Send(b, "Start");
				}
			Physics();
			PointerInput();
			foreach (Behaviour b in Behaviours().ToArray())
				if (b.enabledState && b.started && b.go.activeInHierarchy && !b.destroyed) Send(b, "Update");
			foreach (Pending p in invokes.Where(p => p.due <= time + 1e-4f).OrderBy(p => p.due).ToArray())
			{
				invokes.Remove(p);
				if (p.action != null) { if (p.owner is null || Alive(p.owner)) p.action(); }
				else if (Alive(p.owner)) Call(p.owner, p.method);
			}
			RunRoutines(false);
			RunRoutines(true);
			foreach (Object o in pendingDestroy.ToArray()) DestroyNow(o);
			pendingDestroy.Clear();
			if (pendingScene != null)
			{
				string s = pendingScene;
				pendingScene = null;
				Load(s);
			}
		}

		static void RunRoutines(bool endOfFrame)
		{
			foreach (Routine r in coroutines.ToArray())
			{
				if (r.endOfFrame != endOfFrame || (!endOfFrame && r.frame >= frame)) continue;
				coroutines.Remove(r);
				if (Alive(r.owner) && r.owner.go.activeInHierarchy) Advance(r);
			}
		}

		static IEnumerable<Behaviour> Behaviours()
		{
			foreach (GameObject o in objects.ToArray())
				foreach (Component c in o.components.ToArray())
					if (c is MonoBehaviour b) yield return b;
		}

		// ---- physics: trigger enter and exit ----

		static readonly HashSet<(Collider2D, Collider2D)> touching = new HashSet<(Collider2D, Collider2D)>();

		static bool Live(Collider2D c) => !c.destroyed && c.enabled && c.go.activeInHierarchy;

		/// <summary>
		/// Overlap is tested on axis-aligned boxes, so rotation and the real collider shape are
		/// ignored, unlike Unity's physics.
		/// </summary>
		static void Physics()
		{
			var cols = new List<Collider2D>();
			foreach (GameObject o in objects)
				foreach (Component c in o.components)
					if (c is Collider2D col && Live(col)) cols.Add(col);
			var now = new List<(Collider2D, Collider2D)>();
			for (int i = 0; i < cols.Count; i++)
				for (int j = i + 1; j < cols.Count; j++)
				{
					Collider2D a = cols[i], b = cols[j];
					if (a.go == b.go || !(a.isTrigger || b.isTrigger)) continue;
					if (a.go.GetComponent<Rigidbody2D>() == null && b.go.GetComponent<Rigidbody2D>() == null) continue;
					if (a.Overlaps(b)) now.Add((a, b));
				}
			foreach (var pair in touching.ToArray())
				if (!now.Contains(pair))
				{
					touching.Remove(pair);
					if (!pair.Item1.go.destroyed && !pair.Item2.go.destroyed) Trigger(pair, "OnTriggerExit2D");
				}
			foreach (var pair in now)
				if (touching.Add(pair) && Live(pair.Item1) && Live(pair.Item2)) Trigger(pair, "OnTriggerEnter2D");
		}

		static void Trigger((Collider2D a, Collider2D b) pair, string message)
		{
			foreach (Component c in pair.a.go.components.ToArray()) Send(c, message, pair.b);
			foreach (Component c in pair.b.go.components.ToArray()) Send(c, message, pair.a);
		}

		// ---- pointer and keys ----

		static GameObject pressed;
		static bool pressPending, releasePending;

		public static void SetPointer(Vector2 world) => Input.mousePosition = Camera.main.WorldToScreenPoint(world);
		public static Vector2 Pointer => Camera.main.ScreenPointToRay(Input.mousePosition).origin;
		public static void Press() => pressPending = true;
		public static void Release() => releasePending = true;
		public static void PressKey(KeyCode key) => Input.pendingKeys.Add(key);

		/// <summary>The object a press at this world point would reach: the enabled collider nearest the camera.</summary>
		internal static GameObject HitAt(Vector2 p)
		{
			Collider2D best = null;
			foreach (GameObject o in objects)
				foreach (Component c in o.components)
					if (c is Collider2D col && Live(col) && col.Contains(p) && (best is null || Above(col, best))) best = col;
			return best?.go;
		}

		static bool Above(Collider2D a, Collider2D b)
		{
			float za = a.transform.position.z, zb = b.transform.position.z;
			if (za != zb) return za < zb;
			SpriteRenderer ra = a.GetComponent<SpriteRenderer>(), rb = b.GetComponent<SpriteRenderer>();
			int la = SpriteRenderer.Layer(ra), lb = SpriteRenderer.Layer(rb);
			if (la != lb) return la > lb;
			int oa = ra?.sortingOrder ?? 0, ob = rb?.sortingOrder ?? 0;
			return oa >= ob;
		}

		/// <summary>
		/// A press and a release queued before the same Step are handled over two frames, the press
		/// now and the release on the next Step, because only one of the two branches runs per
		/// call.
		/// </summary>
		static void PointerInput()
		{
			if (pressPending)
			{
				pressPending = false;
				pressed = HitAt(Pointer);
				if (pressed != null) SendMessage(pressed, "OnMouseDown");
			}
			else if (releasePending)
			{
				releasePending = false;
				Input.buttonUp = true;
				GameObject o = pressed;
				pressed = null;
				if (o != null && o.activeInHierarchy) SendMessage(o, "OnMouseUp");
			}
		}

		// ---- Instantiate and Destroy ----

		internal static void Destroy(Object o)
		{
			if (o is null || o.destroyed || pendingDestroy.Contains(o)) return;
			pendingDestroy.Add(o);
		}

		static void DestroyNow(Object o)
		{
			if (o.destroyed) return;
			if (o is GameObject go)
			{
				if (go.activeInHierarchy) Sleep(go);
				go.transform.parentT?.children.Remove(go.transform);
				go.transform.parentT = null;
				Kill(go);
			}
			else if (o is Component c)
			{
				if (c is Behaviour b && b.enabledState) DisableBehaviour(b);
				c.go.components.Remove(c);
				c.destroyed = true;
			}
			else o.destroyed = true;
		}

		static void Kill(GameObject go)
		{
			go.destroyed = true;
			objects.Remove(go);
			foreach (Component c in go.components) c.destroyed = true;
			foreach (Transform t in go.transform.children) Kill(t.go);
		}

		internal static T Instantiate<T>(T original) where T : Object
		{
			GameObject src = original is Component oc ? oc.go : (GameObject)(Object)original;
			var map = new Dictionary<Object, Object>();
			GameObject copy = Clone(src, null, map);
			copy.name = src.name + "(Clone)";
			foreach (var pair in map.ToArray())
				if (pair.Key is Component from && !(pair.Key is Transform)) CopyFields(from, (Component)pair.Value, map);
			Wake(copy);
			return (T)map[original];
		}

		static GameObject Clone(GameObject src, Transform parent, Dictionary<Object, Object> map)
		{
			var copy = new GameObject(src.name) { tag = src.tag, active = src.active };
			if (src.transform is RectTransform srt) ReplaceTransform(copy, new RectTransform { anchoredPosition = srt.anchoredPosition });
			copy.transform.localPosition = src.transform.localPosition;
			copy.transform.localScale = src.transform.localScale;
			copy.transform.localRotation = src.transform.localRotation;
			if (parent != null) { copy.transform.parentT = parent; parent.children.Add(copy.transform); }
			map[src] = copy;
			map[src.transform] = copy.transform;
			foreach (Component c in src.components)
			{
				if (c is Transform) continue;
				var n = (Component)Activator.CreateInstance(c.GetType(), true);
				n.go = copy;
				copy.components.Add(n);
				map[c] = n;
			}
			foreach (Transform t in src.transform.children) Clone(t.go, copy.transform, map);
			return copy;
		}

		/// <summary>
		/// For the game's scripts only public fields are copied, so a private field marked
		/// SerializeField keeps its default in the copy, whereas Unity's Instantiate copies it.
		/// Readonly fields are never copied.
		/// </summary>
		static void CopyFields(Component from, Component to, Dictionary<Object, Object> map)
		{
			for (Type t = from.GetType(); t != typeof(Component) && t != null; t = t.BaseType)
			{
				bool user = t.Assembly != typeof(Host).Assembly;
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					if (!f.IsInitOnly && (!user || f.IsPublic)) f.SetValue(to, Remap(f.GetValue(from), map));
			}
		}

		static object Remap(object v, Dictionary<Object, Object> map)
		{
			if (v is Object o) return map.TryGetValue(o, out Object n) ? n : o;
			if (v is Array a)
			{
				var r = (Array)a.Clone();
				for (int i = 0; i < r.Length; i++) r.SetValue(Remap(r.GetValue(i), map), i);
				return r;
			}
			if (v is IList l && v.GetType().IsGenericType)
			{
				var r = (IList)Activator.CreateInstance(v.GetType());
				foreach (object e in l) r.Add(Remap(e, map));
				return r;
			}
			return v;
		}
	}
}

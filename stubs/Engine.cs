// Stand-in for the Unity player that runs the scripts: the scene, the life cycle, messages,
// coroutines, Invoke, Instantiate, trigger overlaps and the frame loop. The host (the example or
// a test) drives it: Reset for an empty scene, Prefab to make an object kept out of the scene,
// Step or Run for frames of a given length, Touch, Lift and KeyUp for input.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		static readonly List<GameObject> scene = new List<GameObject>();
		static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
		static readonly List<Coroutine> coroutines = new List<Coroutine>();
		static readonly List<Tuple<MonoBehaviour, string, double>> invokes = new List<Tuple<MonoBehaviour, string, double>>();
		static readonly List<Object> doomed = new List<Object>();
		static readonly Dictionary<Tuple<Type, string>, MethodInfo> methods = new Dictionary<Tuple<Type, string>, MethodInfo>();
		static Dictionary<long, GameObject[]> overlaps = new Dictionary<long, GameObject[]>();
		static bool loading = true;
		internal static double now;
		internal static int frame;

		/// <summary>Set by Application.Quit; the host ends its loop.</summary>
		public static bool quit;

		/// <summary>Unloads the scene and starts an empty one; PlayerPrefs stay, as on a phone.
		/// Objects made before the first Step wake together, as when Unity loads a scene.</summary>
		public static void Reset()
		{
			foreach (GameObject go in scene.ToArray()) if (!go.destroyed && go.transform.parentTransform == null) DestroyNow(go);
			scene.Clear(); behaviours.Clear(); coroutines.Clear(); invokes.Clear(); doomed.Clear(); overlaps.Clear();
			loading = true; quit = false; now = 0; frame = 0;
			Time.time = 0; Time.deltaTime = 0;
			Input.Reset();
			Physics.Reset();
		}

		/// <summary>An object kept out of the scene: it never runs and no Find finds it.</summary>
		public static GameObject Prefab(string name) { return new GameObject(name, false); }

		public static void Run(float seconds, float frameTime = 1f / 30f)
		{
			for (double t = 0; t < seconds - 1e-6 && !quit; t += frameTime) Step(frameTime);
		}

		public static void Touch(int fingerId, Vector2 position) { Input.Set(fingerId, position); }
		public static void Lift(int fingerId) { Input.Lift(fingerId); }
		public static void KeyUp(KeyCode key) { Input.keysUp.Add(key); }

		public static void Step(float deltaTime)
		{
			if (loading)
			{
				loading = false;
				foreach (GameObject go in scene.ToArray()) Wake(go);
			}
			frame++;
			now += deltaTime;
			Time.time = (float)now;
			Time.deltaTime = deltaTime;
			Input.BeginFrame();

			foreach (MonoBehaviour b in behaviours.ToArray()) if (Runs(b) && !b.started) { b.started = true; Call(b, "Start", null); }
			Triggers();
			foreach (MonoBehaviour b in behaviours.ToArray()) Tick(b, "Update");
			foreach (Tuple<MonoBehaviour, string, double> inv in invokes.ToArray())
			{
				if (inv.Item3 > now + 1e-6) continue;
				invokes.Remove(inv);
				if (!inv.Item1.destroyed) Call(inv.Item1, inv.Item2, null);
			}
			foreach (Coroutine co in coroutines.ToArray())
				if (!co.done && frame >= co.wakeFrame && now >= co.wakeTime - 1e-6) Advance(co);
			coroutines.RemoveAll(c => c.done);
			foreach (MonoBehaviour b in behaviours.ToArray()) Tick(b, "LateUpdate");
			foreach (Object o in doomed.ToArray()) DestroyNow(o);
			doomed.Clear();
			Input.keysUp.Clear();
		}

		static bool Runs(MonoBehaviour b) { return !b.destroyed && b.awoken && b.enabled && b.go.activeSelf && !b.go.destroyed; }

		static void Tick(MonoBehaviour b, string message)
		{
			if (!Runs(b) || Find(b.GetType(), message) == null) return;
			if (!b.started) { b.started = true; Call(b, "Start", null); if (!Runs(b)) return; }
			Call(b, message, null);
		}

		internal static IEnumerable<GameObject> Live()
		{
			for (int i = 0; i < scene.Count; i++) if (scene[i].activeSelf && !scene[i].destroyed) yield return scene[i];
		}

		internal static void Register(GameObject go) { scene.Add(go); }

		internal static void TakeOutOfScene(GameObject go)
		{
			go.inScene = false;
			scene.Remove(go);
			foreach (Component c in go.components) if (c is MonoBehaviour b) behaviours.Remove(b);
			foreach (Transform child in go.transform.children) TakeOutOfScene(child.gameObject);
		}

		internal static void Added(Component c)
		{
			if (!(c is MonoBehaviour b) || !c.go.inScene) return;
			behaviours.Add(b);
			if (!loading && c.go.activeSelf) Awaken(b);
		}

		static void Awaken(MonoBehaviour b)
		{
			if (b.awoken) return;
			b.awoken = true;
			Call(b, "Awake", null);
			if (b.enabled && b.go.activeSelf) Call(b, "OnEnable", null);
		}

		static void Wake(GameObject go)
		{
			if (!go.activeSelf || !go.inScene) return;
			foreach (Component c in go.components.ToArray())
				if (c is MonoBehaviour b && go.activeSelf) Awaken(b);
		}

		internal static void SetActive(GameObject go, bool value)
		{
			if (go.activeSelf == value) return;
			go.activeSelf = value;
			if (!go.inScene || go.destroyed || loading) return;
			if (!value)
				foreach (KeyValuePair<long, GameObject[]> pair in new List<KeyValuePair<long, GameObject[]>>(overlaps))
					if (pair.Value[0] == go || pair.Value[1] == go) overlaps.Remove(pair.Key);
			foreach (Component c in go.components.ToArray())
			{
				if (!(c is MonoBehaviour b)) continue;
				if (value)
				{
					if (!go.activeSelf) break;
					if (!b.awoken) Awaken(b);
					else if (b.enabled) Call(b, "OnEnable", null);
				}
				else
				{
					StopCoroutines(b, null, true);
					if (b.awoken && b.enabled) Call(b, "OnDisable", null);
				}
			}
		}

		// ---- messages -------------------------------------------------------------------------

		/// <summary>Public and private methods, including private ones of base classes.</summary>
		static MethodInfo Find(Type type, string name)
		{
			Tuple<Type, string> key = Tuple.Create(type, name);
			if (methods.TryGetValue(key, out MethodInfo found)) return found;
			for (Type t = type; found == null && t != null && t != typeof(MonoBehaviour); t = t.BaseType)
				foreach (MethodInfo m in t.GetMethods(BindingFlags.DeclaredOnly | BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
					if (m.Name == name && m.GetParameters().Length <= 1) { found = m; break; }
			methods[key] = found;
			return found;
		}

		/// <summary>Calls a message on one script; a method returning IEnumerator starts as a
		/// coroutine. Returns what the method returned, or null when it has none.</summary>
		internal static object Call(MonoBehaviour b, string name, object value, bool startRoutine = true)
		{
			MethodInfo m = Find(b.GetType(), name);
			if (m == null) return null;
			ParameterInfo[] ps = m.GetParameters();
			object[] args = null;
			if (ps.Length == 1)
			{
				Type pt = ps[0].ParameterType;
				args = new object[] { value == null || pt.IsInstanceOfType(value) ? value : Convert.ChangeType(value, pt) };
			}
			try
			{
				object result = m.Invoke(b, args);
				// Every message that returns IEnumerator starts as a coroutine here, Update and
				// LateUpdate included. Unity runs only some messages, such as Start, as
				// coroutines.
				if (startRoutine && result is IEnumerator routine) StartCoroutine(b, routine, null);
				return result;
			}
			catch (TargetInvocationException e)
			{
				Debug.LogError(e.InnerException.GetType().Name + ": " + e.InnerException.Message + " in " + b.GetType().Name + "." + name + "\n" + e.InnerException.StackTrace);
				return null;
			}
		}

		internal static void Send(GameObject go, string name, object value, SendMessageOptions options)
		{
			if (!go.activeSelf || go.destroyed || !go.inScene) return;
			bool received = false;
			foreach (Component c in go.components.ToArray())
			{
				if (!(c is MonoBehaviour b) || b.destroyed || Find(b.GetType(), name) == null) continue;
				received = true;
				Call(b, name, value);
			}
			if (!received && options == SendMessageOptions.RequireReceiver)
				Debug.LogError("SendMessage " + name + " has no receiver! (" + go.name + ")");
		}

		// ---- coroutines and Invoke ----------------------------------------------------------

		/// <summary>Runs the body at once up to its first yield.</summary>
		internal static Coroutine StartCoroutine(MonoBehaviour b, IEnumerator routine, string name)
		{
			if (routine == null) return null;
			if (!b.go.activeSelf || !b.go.inScene || b.go.destroyed)
			{
				Debug.LogError("Coroutine couldn't be started because the game object '" + b.go.name + "' is inactive!");
				return null;
			}
			Coroutine co = new Coroutine { owner = b, routine = routine, name = name };
			coroutines.Add(co);
			Advance(co);
			return co;
		}

		static void Advance(Coroutine co)
		{
			bool more;
			try { more = co.routine.MoveNext(); }
			catch (Exception e)
			{
				Debug.LogError(e.GetType().Name + ": " + e.Message + " in coroutine of " + co.owner.GetType().Name + "\n" + e.StackTrace);
				more = false;
			}
			if (!more || co.done) { co.done = true; return; }
			co.wakeFrame = frame + 1;
			// Any yielded value other than WaitForSeconds, a Coroutine included, resumes the
			// routine on the next frame. Unity waits for a yielded Coroutine to finish.
			co.wakeTime = co.routine.Current is WaitForSeconds w ? now + w.seconds : 0;
		}

		internal static void StopCoroutines(MonoBehaviour b, string name, bool all = false)
		{
			foreach (Coroutine co in coroutines)
				if (co.owner == b && (all || name == null || co.name == name)) co.done = true;
		}

		internal static void Invoke(MonoBehaviour b, string name, float time)
		{
			invokes.Add(Tuple.Create(b, name, now + time));
		}

		// ---- Instantiate and Destroy --------------------------------------------------------

		/// <summary>Copies the hierarchy with its scripts' values; references inside it are pointed
		/// at the copy. The copy is live at once.</summary>
		internal static GameObject Clone(GameObject original, Tuple<Vector3, Quaternion> place)
		{
			Dictionary<Object, Object> map = new Dictionary<Object, Object>(ReferenceEqualityComparer.Instance);
			List<Tuple<Component, Component>> made = new List<Tuple<Component, Component>>();
			GameObject copy = CloneTree(original, map, made);
			foreach (Tuple<Component, Component> pair in made) CopyFields(pair.Item1, pair.Item2, map);
			copy.name = original.name + "(Clone)";
			copy.transform.localPos = place == null ? original.transform.position : place.Item1;
			copy.transform.localRot = place == null ? original.transform.rotation : place.Item2.Normalized();
			if (!loading) WakeTree(copy);
			return copy;
		}

		static void WakeTree(GameObject go)
		{
			Wake(go);
			foreach (Transform child in go.transform.children.ToArray()) WakeTree(child.gameObject);
		}

		static GameObject CloneTree(GameObject original, Dictionary<Object, Object> map, List<Tuple<Component, Component>> made)
		{
			GameObject copy = new GameObject(original.name, true);
			copy.tag = original.tag;
			copy.layer = original.layer;
			copy.activeSelf = original.activeSelf;
			map[original] = copy;
			Transform from = original.transform, to = copy.transform;
			map[from] = to;
			to.localPos = from.localPos; to.localRot = from.localRot; to.localScl = from.localScl;
			foreach (Component c in original.components)
			{
				if (c is Transform || c.destroyed) continue;
				Component n = (Component)Activator.CreateInstance(c.GetType(), true);
				n.go = copy;
				copy.components.Add(n);
				if (n is MonoBehaviour b) behaviours.Add(b);
				map[c] = n;
				made.Add(Tuple.Create(c, n));
			}
			foreach (Transform child in from.children)
			{
				GameObject childCopy = CloneTree(child.gameObject, map, made);
				childCopy.transform.parentTransform = to;
				to.children.Add(childCopy.transform);
			}
			return copy;
		}

		/// <summary>The stand-ins' own fields are all copied; a script's public and
		/// [SerializeField] fields are copied, as Unity serialises them.</summary>
		static void CopyFields(Component from, Component to, Dictionary<Object, Object> map)
		{
			for (Type t = from.GetType(); t != typeof(Component); t = t.BaseType)
			{
				bool engineType = t.Assembly == typeof(Engine).Assembly;
				foreach (FieldInfo f in t.GetFields(BindingFlags.DeclaredOnly | BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
				{
					if ((f.Attributes & FieldAttributes.NotSerialized) != 0 || f.IsInitOnly || typeof(Delegate).IsAssignableFrom(f.FieldType)) continue;
					if (!engineType && !f.IsPublic && f.GetCustomAttribute<SerializeField>() == null) continue;
					f.SetValue(to, Remap(f.GetValue(from), map));
				}
			}
		}

		static object Remap(object value, Dictionary<Object, Object> map)
		{
			if (value is Object o) return map.TryGetValue(o, out Object n) ? n : o;
			if (value is Array a)
			{
				Array copy = (Array)a.Clone();
				if (typeof(Object).IsAssignableFrom(a.GetType().GetElementType()))
					for (int i = 0; i < copy.Length; i++) copy.SetValue(Remap(copy.GetValue(i), map), i);
				return copy;
			}
			return value;
		}

		/// <summary>Takes effect at the end of the frame.</summary>
		internal static void Destroy(Object obj)
		{
			if (!(obj is null) && !obj.destroyed && !doomed.Contains(obj)) doomed.Add(obj);
		}

		static void DestroyNow(Object obj)
		{
			if (obj.destroyed) return;
			if (obj is GameObject go)
			{
				foreach (Transform child in go.transform.children.ToArray()) DestroyNow(child.gameObject);
				if (go.transform.parentTransform != null) go.transform.parentTransform.children.Remove(go.transform);
				foreach (Component c in go.components.ToArray()) if (!(c is Transform)) DestroyNow(c);
				go.destroyed = true;
				scene.Remove(go);
			}
			else if (obj is Component c)
			{
				if (c is MonoBehaviour b)
				{
					StopCoroutines(b, null, true);
					if (b.awoken && b.enabled && b.go.activeSelf) Call(b, "OnDisable", null);
					behaviours.Remove(b);
				}
				c.destroyed = true;
				c.go.components.Remove(c);
			}
		}

		// ---- triggers -----------------------------------------------------------------------

		/// <summary>OnTriggerEnter goes to both objects once, when two active colliders start to
		/// overlap and at least one is a trigger. Switching an object off ends its overlaps.</summary>
		static void Triggers()
		{
			List<Collider> all = new List<Collider>();
			List<Vector3> at = new List<Vector3>();
			foreach (GameObject go in Live())
				foreach (Component c in go.components)
					if (c is Collider col && col.enabled) { all.Add(col); at.Add(go.transform.position); }
			// Sweep along x: only colliders whose x ranges meet are compared.
			int[] order = new int[all.Count];
			float[] left = new float[all.Count];
			for (int i = 0; i < order.Length; i++) { order[i] = i; left[i] = at[i].x - all[i].Radius; }
			Array.Sort(left, order);
			Dictionary<long, GameObject[]> next = new Dictionary<long, GameObject[]>();
			List<Tuple<Collider, Collider>> enter = new List<Tuple<Collider, Collider>>();
			for (int i = 0; i < order.Length; i++)
				for (int j = i + 1; j < order.Length && left[j] <= at[order[i]].x + all[order[i]].Radius; j++)
				{
					Collider a = all[order[i]], b = all[order[j]];
					// No Rigidbody is needed here. In Unity a trigger message needs a Rigidbody on
					// at least one of the two objects.
					if (a.go == b.go || !(a.isTrigger || b.isTrigger) || Physics.Ignored(a.go.layer, b.go.layer)) continue;
					if (Vector3.Distance(at[order[i]], at[order[j]]) > a.Radius + b.Radius) continue;
					long key = Math.Min(a.go.id, b.go.id) * 1000000L + Math.Max(a.go.id, b.go.id);
					next[key] = new[] { a.go, b.go };
					if (!overlaps.ContainsKey(key)) enter.Add(Tuple.Create(a, b));
				}
			// Pairs that stop overlapping are dropped without a message, so only entry is
			// reported. Unity also sends OnTriggerStay and OnTriggerExit.
			overlaps = next;
			foreach (Tuple<Collider, Collider> pair in enter)
			{
				Enter(pair.Item1, pair.Item2);
				Enter(pair.Item2, pair.Item1);
			}
		}

		static void Enter(Collider self, Collider other)
		{
			if (!self.go.activeSelf || !other.go.activeSelf || self.go.destroyed || other.go.destroyed) return;
			foreach (Component c in self.go.components.ToArray())
				if (c is MonoBehaviour b && !b.destroyed) Call(b, "OnTriggerEnter", other);
		}
	}
}

// Stand-in for the Unity player's core: scenes in build order, the Awake/OnEnable/Start passes,
// the frame loop with its fixed step, messages called by name, coroutines, Invoke, Instantiate's
// copy and the physics contacts. The host (example/) registers the scenes and drives it.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		/// <summary>
		/// Every frame here lasts exactly 0.02 s before time scaling, and FixedUpdate runs once per
		/// frame while timeScale is above zero. Unity's frame time varies, and its fixed step can
		/// run zero or several times in one frame.
		/// </summary>
		const double Step = 0.02, Epsilon = 1e-6;
		static List<GameObject> objects = new List<GameObject>();
		static List<(string name, Action build)> scenes = new List<(string, Action)>();
		static List<Coroutine> coroutines = new List<Coroutine>();
		static List<(MonoBehaviour target, string method, double due)> invokes = new List<(MonoBehaviour, string, double)>();
		static List<(GameObject a, GameObject b)> contacts = new List<(GameObject, GameObject)>();
		static Dictionary<(Type, string, int), MethodInfo> methods = new Dictionary<(Type, string, int), MethodInfo>();
		static bool live;
		static int pendingScene = -1;
		internal static int sceneIndex, frameCount;
		internal static double time;

		/// <summary>Set by Application.Quit; the host ends its loop.</summary>
		public static bool QuitRequested { get; internal set; }

		/// <summary>The active scene's objects, in the order they were made.</summary>
		public static IEnumerable<GameObject> Objects => objects.ToArray();

		public static void AddScene(string name, Action build) => scenes.Add((name, build));

		public static void LoadFirstScene()
		{
			pendingScene = 0;
			LoadPending();
		}

		/// <summary>Takes a hierarchy the host built out of the scene: only Instantiate brings a copy in.</summary>
		public static void Prefab(GameObject root)
		{
			objects.Remove(root);
			root.inScene = false;
			foreach (Transform child in root.transform.children)
				Prefab(child.gameObject);
		}

		internal static string SceneName(int index) => scenes[index].name;
		/// <summary>
		/// A name that matches no scene gives -1, so the request is dropped without a message,
		/// where Unity logs an error.
		/// </summary>
		internal static void RequestLoad(string name) => pendingScene = scenes.FindIndex(s => s.name == name);
		internal static void RequestLoad(int index) => pendingScene = index;

		internal static void Register(GameObject go)
		{
			objects.Add(go);
			go.inScene = true;
		}

		static void LoadPending()
		{
			if (pendingScene < 0)
				return;
			sceneIndex = pendingScene;
			pendingScene = -1;
			foreach (GameObject go in objects.Where(g => !Root(g).keep).ToList())
				Object.Destroy(go);
			contacts.Clear();
			live = false;
			scenes[sceneIndex].build();
			live = true;
			foreach (MonoBehaviour mb in Behaviours(objects).Where(b => !b.awoken))
				if (!mb.destroyed && mb.gameObject.activeInHierarchy)
					Wake(mb);
		}

		static GameObject Root(GameObject go) => go.transform.parent == null ? go : Root(go.transform.parent.gameObject);

		static List<MonoBehaviour> Behaviours(IEnumerable<GameObject> gos) => gos.SelectMany(g => g.components).OfType<MonoBehaviour>().ToList();

		static IEnumerable<GameObject> Hierarchy(GameObject go) => new[] { go }.Concat(go.transform.children.ToList().SelectMany(c => Hierarchy(c.gameObject)));

		internal static void Wake(MonoBehaviour mb)
		{
			if (!live || !mb.gameObject.inScene)
				return;
			if (!mb.awoken)
			{
				mb.awoken = true;
				Send(mb, "Awake");
			}
			if (mb.enabled && !mb.destroyed && mb.gameObject.activeInHierarchy)
				Send(mb, "OnEnable");
		}

		internal static void Activated(GameObject go)
		{
			foreach (MonoBehaviour mb in Behaviours(Hierarchy(go)))
				if (!mb.destroyed && mb.gameObject.activeInHierarchy)
					Wake(mb);
		}

		/// <summary>
		/// Unlike Unity, no OnDisable or OnDestroy message is sent, and the objects leave the scene
		/// at once rather than at the end of the frame.
		/// </summary>
		internal static void DestroyObject(GameObject go)
		{
			foreach (GameObject g in Hierarchy(go))
			{
				g.destroyed = true;
				g.components.ForEach(c => c.destroyed = true);
				objects.Remove(g);
			}
			go.transform.parent?.children.Remove(go.transform);
			contacts.RemoveAll(c => c.a.destroyed || c.b.destroyed);
		}

		/// <summary>Calls a message on the most derived class that declares it, private ones too.</summary>
		internal static bool Send(MonoBehaviour mb, string message, params object[] args)
		{
			var key = (mb.GetType(), message, args.Length);
			if (!methods.TryGetValue(key, out MethodInfo method))
			{
				for (Type t = mb.GetType(); method == null && t != typeof(MonoBehaviour); t = t.BaseType)
					method = t.GetMethods(BindingFlags.DeclaredOnly | BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
						.FirstOrDefault(m => m.Name == message && m.GetParameters().Length == args.Length);
				methods[key] = method;
			}
			if (method == null)
				return false;
			try
			{
				method.Invoke(mb, args);
			}
			catch (TargetInvocationException e)
			{
				Debug.LogError(e.InnerException);
			}
			return true;
		}

		/// <summary>Sends a message to every active script of the scene (OnApplicationPause, OnApplicationQuit).</summary>
		public static void Broadcast(string message, params object[] args)
		{
			foreach (MonoBehaviour mb in Behaviours(objects))
				if (!mb.destroyed && mb.gameObject.activeInHierarchy)
					Send(mb, message, args);
		}

		/// <summary>A physics contact: "enter" and "exit" of triggers, "hit" for a collision. False when one has no collider.</summary>
		public static bool Contact(string kind, GameObject a, GameObject b)
		{
			Collider ca = a.GetComponent<Collider>(), cb = b.GetComponent<Collider>();
			if (ca == null || cb == null)
				return false;
			if (kind == "enter")
				contacts.Add((a, b));
			if (kind == "exit")
				contacts.RemoveAll(c => (c.a == a && c.b == b) || (c.a == b && c.b == a));
			if (kind == "hit")
			{
				a.SendMessage("OnCollisionEnter", new Collision { gameObject = b });
				b.SendMessage("OnCollisionEnter", new Collision { gameObject = a });
				return true;
			}
			string message = kind == "enter" ? "OnTriggerEnter" : "OnTriggerExit";
			a.SendMessage(message, cb);
			b.SendMessage(message, ca);
			return true;
		}

		/// <summary>One frame; the host's input for it (taps, contacts, sensors) comes after the due Starts.</summary>
		public static void Frame(Action input = null)
		{
			frameCount++;
			Time.deltaTime = (float)(Step * Time.timeScale);
			Time.unscaledDeltaTime = (float)Step;
			time += Step * Time.timeScale;
			foreach (MonoBehaviour mb in Behaviours(objects))
				if (Runs(mb) && !mb.started)
				{
					mb.started = true;
					Send(mb, "Start");
				}
			input?.Invoke();
			if (Time.timeScale > 0)
			{
				foreach (var (a, b) in contacts.ToList())
					if (!a.destroyed && !b.destroyed && a.activeInHierarchy && b.activeInHierarchy)
					{
						a.SendMessage("OnTriggerStay", b.GetComponent<Collider>());
						b.SendMessage("OnTriggerStay", a.GetComponent<Collider>());
					}
				foreach (MonoBehaviour mb in Behaviours(objects))
					if (Runs(mb) && mb.started)
						Send(mb, "FixedUpdate");
			}
			foreach (MonoBehaviour mb in Behaviours(objects))
				if (Runs(mb) && mb.started)
					Send(mb, "Update");
			foreach (Coroutine co in coroutines.ToList())
			{
				if (co.owner.destroyed || !co.owner.gameObject.activeInHierarchy)
					co.stopped = true;
				else if (!co.stopped && frameCount > co.afterFrame && time >= co.resumeAt)
					Resume(co);
			}
			coroutines.RemoveAll(c => c.stopped);
			foreach (var call in invokes.Where(i => time >= i.due).ToList())
			{
				if (invokes.Remove(call) && !call.target.destroyed)
					Send(call.target, call.method);
			}
			Input.EndFrame();
			LoadPending();
		}

		static bool Runs(MonoBehaviour mb) => !mb.destroyed && mb.enabled && mb.gameObject.activeInHierarchy;

		internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
		{
			var co = new Coroutine { owner = owner, routine = routine };
			coroutines.Add(co);
			Resume(co);
			return co;
		}

		static void Resume(Coroutine co)
		{
			bool more = false;
			try
			{
				more = co.routine.MoveNext();
			}
			catch (Exception e)
			{
				Debug.LogError(e);
			}
			if (!more)
			{
				co.stopped = true;
				return;
			}
			object wait = co.routine.Current;
			co.resumeAt = wait is WaitForSeconds w ? time + w.seconds - Epsilon : 0;
			co.afterFrame = wait is WaitForEndOfFrame ? frameCount - 1 : frameCount;
		}

		internal static void StopCoroutines(MonoBehaviour owner)
		{
			foreach (Coroutine co in coroutines.Where(c => c.owner == owner))
				co.stopped = true;
		}

		internal static void Invoke(MonoBehaviour target, string method, float delay) => invokes.Add((target, method, time + delay - Epsilon));
		internal static void CancelInvoke(MonoBehaviour target, string method) => invokes.RemoveAll(i => i.target == target && i.method == method);

		/// <summary>Instantiate: copies the hierarchy with its components; references into it point into the copy.</summary>
		internal static GameObject Clone(GameObject original)
		{
			var map = new Dictionary<object, object>(ReferenceEqualityComparer.Instance);
			GameObject copy = Copy(original, null, map);
			copy.name = original.name + "(Clone)";
			foreach (var pair in map.Where(p => p.Key is Component).ToList())
				for (Type t = pair.Key.GetType(); t != typeof(Object); t = t.BaseType)
					CopyFields(t, pair.Key, pair.Value, map);
			if (copy.activeInHierarchy)
				Activated(copy);
			return copy;
		}

		static GameObject Copy(GameObject source, Transform parent, Dictionary<object, object> map)
		{
			var copy = new GameObject(source.name) { tag = source.tag };
			copy.SetActive(source.activeSelf);
			copy.transform.SetParent(parent, false);
			map[source] = copy;
			map[source.transform] = copy.transform;
			foreach (Component c in source.components.Skip(1))
			{
				var clone = (Component)Activator.CreateInstance(c.GetType(), true);
				clone.gameObject = copy;
				copy.components.Add(clone);
				map[c] = clone;
			}
			foreach (Transform child in source.transform.children)
				Copy(child.gameObject, copy.transform, map);
			return copy;
		}

		static void CopyFields(Type type, object from, object to, Dictionary<object, object> map)
		{
			foreach (FieldInfo f in type.GetFields(BindingFlags.DeclaredOnly | BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
				if (!f.IsNotSerialized)
					f.SetValue(to, CopyValue(f.GetValue(from), map));
		}

		static object CopyValue(object value, Dictionary<object, object> map)
		{
			if (value is Object o)
				return map.TryGetValue(o, out object mapped) ? mapped : o;
			if (value is Array array)
			{
				var copy = (Array)array.Clone();
				for (int i = 0; i < copy.Length; i++)
					copy.SetValue(CopyValue(array.GetValue(i), map), i);
				return copy;
			}
			Type t = value?.GetType();
			if (value is IList list && t.IsGenericType)
			{
				var copy = (IList)Activator.CreateInstance(t);
				foreach (object item in list)
					copy.Add(CopyValue(item, map));
				return copy;
			}
			if (t != null && t.IsClass && t.IsDefined(typeof(SerializableAttribute), false) && !(value is string))
			{
				object copy = Activator.CreateInstance(t, true);
				CopyFields(t, value, copy, map);
				return copy;
			}
			return value;
		}
	}
}

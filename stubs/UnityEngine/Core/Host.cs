// The host's side of the engine stand-in: runs frames and holds the scene, the stand-ins' shared state and their reset.
using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
	public static class Host
	{
		// Raised once per frame after Update, coroutines and invokes, with (scaled, unscaled) delta time.
		internal static event Action<float, float> Ticking;
		internal static event Action Resetting;

		internal static readonly List<GameObject> allObjects = new List<GameObject>(), roots = new List<GameObject>();
		internal static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>(), pendingStart = new List<MonoBehaviour>();
		internal static readonly List<Collider> colliders = new List<Collider>();
		internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
		internal static readonly List<Invocation> invokes = new List<Invocation>();
		internal static readonly List<Object> destroyQueue = new List<Object>();
		static HashSet<(Collider, Collider)> contacts = new HashSet<(Collider, Collider)>();
		internal static bool quitRequested;
		static bool quitDone, hooksRun;

		internal sealed class Invocation
		{
			internal readonly MonoBehaviour owner;
			internal readonly string method;
			internal readonly float repeat;
			internal double due;

			internal Invocation(MonoBehaviour owner, string method, float delay, float repeat)
			{
				this.owner = owner;
				this.method = method;
				this.repeat = repeat;
				due = Time.m_Time + delay;
			}
		}

		// One frame: scene loads, Start, Update, coroutines and invokes, Ticking, trigger contacts, end of frame, destroys.
		public static bool Frame(float seconds)
		{
			if (quitDone)
				return false;
			// Init hooks wait for the first Frame after start or Reset here, while Unity runs them
			// as the player loads.
			RunInitHooks();
			Time.Advance(seconds);
			Input.NextFrame();
			SceneManager.Process();
			for (int i = 0; i < 10 && pendingStart.Count > 0; i++)
			{
				MonoBehaviour[] list = pendingStart.ToArray();
				pendingStart.Clear();
				foreach (MonoBehaviour mb in list)
					if (!mb.started && mb.onEnabled && !mb.destroyed)
					{
						mb.started = true;
						if (Messages.Call(mb, "Start") is System.Collections.IEnumerator routine)
							mb.StartCoroutine(routine);
					}
			}
			// Update is the only per-frame message Frame sends, while Unity's loop also sends
			// FixedUpdate and LateUpdate.
			foreach (MonoBehaviour mb in behaviours.ToArray())
				if (mb.started && mb.onEnabled && !mb.destroyed)
					Messages.Call(mb, "Update");
			foreach (Coroutine c in coroutines.ToArray())
				if (c.Ready)
					c.Step();
			foreach (Invocation inv in invokes.ToArray())
			{
				if (Time.m_Time < inv.due || !invokes.Contains(inv))
					continue;
				if (inv.repeat < 0)
					invokes.Remove(inv);
				else
					inv.due = Math.Max(inv.due + inv.repeat, Time.m_Time + 1e-6);
				MethodInfo m = Messages.Find(inv.owner.GetType(), inv.method, null, false);
				if (m == null)
					Debug.LogError("Trying to Invoke method: " + inv.owner.GetType().Name + "." + inv.method + " couldn't be called.");
				else
					Messages.Invoke(inv.owner, m, null);
			}
			try
			{
				Ticking?.Invoke(Time.deltaTime, Time.unscaledDeltaTime);
			}
			catch (Exception e)
			{
				Debug.LogException(e);
			}
			Contacts();
			foreach (Coroutine c in coroutines.ToArray())
				if (c.atEndOfFrame && !c.done)
				{
					c.atEndOfFrame = false;
					c.Step();
				}
			coroutines.RemoveAll(c => c.done);
			for (int i = 0; i < 100 && destroyQueue.Count > 0; i++)
			{
				Object[] list = destroyQueue.ToArray();
				destroyQueue.Clear();
				foreach (Object o in list)
					DestroyNow(o);
			}
			if (quitRequested)
			{
				quitDone = true;
				// On quit only OnApplicationQuit runs here, while Unity then also tears the scene
				// down, calling OnDisable and OnDestroy.
				foreach (MonoBehaviour mb in behaviours.ToArray())
					if (mb.onEnabled)
						Messages.Call(mb, "OnApplicationQuit");
			}
			return !quitDone;
		}

		// Frames of 1/30 s until `seconds` passed or the application quit.
		public static void Run(float seconds)
		{
			for (double t = 0; t < seconds - 1e-4; t += 1.0 / 30)
				if (!Frame(1f / 30f))
					return;
		}

		public static void AddScene(string name, Action build) => SceneManager.scenes[name] = build;

		// A GameObject registered here becomes an asset: it leaves the scene, gets no callbacks and is kept by scene loads.
		public static void AddResource(string path, Object asset)
		{
			Resources.registry[path] = asset;
			if (asset is GameObject go && go.transform.m_Parent == null && !go.asset)
			{
				bool was = go.activeInHierarchy;
				go.asset = true;
				roots.Remove(go);
				go.Refresh(was);
			}
		}

		public static void PressKey(KeyCode key) => Input.pending.Add(key);

		public static void SetTouch(int count, Vector2 position)
		{
			Input.touchCount = count;
			Input.touchPosition = position;
		}

		// Drops the scene (its objects then compare equal to null), time, input and every stand-in's state.
		public static void Reset()
		{
			foreach (GameObject go in allObjects)
			{
				go.destroyed = true;
				foreach (Component c in go.components)
					c.destroyed = true;
			}
			allObjects.Clear();
			roots.Clear();
			behaviours.Clear();
			pendingStart.Clear();
			colliders.Clear();
			coroutines.Clear();
			invokes.Clear();
			destroyQueue.Clear();
			contacts.Clear();
			quitRequested = quitDone = hooksRun = false;
			Time.Reset();
			Input.Reset();
			Resources.registry.Clear();
			SceneManager.scenes.Clear();
			SceneManager.pending.Clear();
			Application.persistentDataPath = null;
			Screen.Reset();
			Resetting?.Invoke();
		}

		internal static IEnumerable<GameObject> SceneObjects()
		{
			Stack<GameObject> stack = new Stack<GameObject>();
			for (int i = roots.Count - 1; i >= 0; i--)
				stack.Push(roots[i]);
			while (stack.Count > 0)
			{
				GameObject go = stack.Pop();
				if (go.destroyed)
					continue;
				yield return go;
				List<Transform> children = go.transform.children;
				for (int i = children.Count - 1; i >= 0; i--)
					stack.Push(children[i].gameObject);
			}
		}

		internal static void DestroyNow(Object o)
		{
			if (o.destroyed)
				return;
			if (o is GameObject go)
			{
				if (go.activeInHierarchy)
					go.Deactivate();
				Kill(go);
				if (go.transform.m_Parent != null)
					go.transform.m_Parent.children.Remove(go.transform);
				roots.Remove(go);
			}
			else if (o is Transform)
				Debug.LogError("Can't destroy Transform component of '" + o.name + "'.");
			else if (o is Component c)
			{
				(c as MonoBehaviour)?.Disable();
				Forget(c);
				c.gameObject.components.Remove(c);
			}
			else
				o.destroyed = true;
		}

		static void Kill(GameObject go)
		{
			foreach (Component c in go.components.ToArray())
				Forget(c);
			foreach (Transform t in go.transform.children.ToArray())
				Kill(t.gameObject);
			go.destroyed = true;
			allObjects.Remove(go);
		}

		// OnDestroy (once awoken), then the component leaves the frame's lists; its coroutines and invokes stop.
		static void Forget(Component c)
		{
			if (c is MonoBehaviour mb)
			{
				if (mb.awoken)
					Messages.Call(mb, "OnDestroy");
				mb.StopAllCoroutines();
				mb.CancelInvoke();
				behaviours.Remove(mb);
			}
			if (c is Collider col)
				colliders.Remove(col);
			c.destroyed = true;
		}

		// OnTriggerEnter(other) goes to a trigger's object when another collider starts to overlap it (sphere test).
		static void Contacts()
		{
			// Overlap is a sphere test on Radius with no Rigidbody needed, while Unity tests the
			// collider shapes and needs a Rigidbody on one side.
			List<Collider> live = colliders.FindAll(c => c.enabled && c.gameObject.activeInHierarchy);
			HashSet<(Collider, Collider)> now = new HashSet<(Collider, Collider)>();
			List<(Collider, Collider)> entered = new List<(Collider, Collider)>();
			foreach (Collider trigger in live)
				if (trigger.isTrigger)
					foreach (Collider other in live)
					{
						if (ReferenceEquals(other.gameObject, trigger.gameObject))
							continue;
						float r = trigger.Radius + other.Radius;
						if ((trigger.transform.position - other.transform.position).sqrMagnitude > r * r)
							continue;
						now.Add((trigger, other));
						if (!contacts.Contains((trigger, other)))
							entered.Add((trigger, other));
					}
			contacts = now;
			// Only the trigger's object gets OnTriggerEnter, and this method sends no
			// OnTriggerStay or OnTriggerExit, while Unity sends OnTriggerEnter to both objects.
			foreach ((Collider trigger, Collider other) in entered)
				if (!trigger.destroyed && !other.destroyed)
					Messages.Send(trigger.gameObject, "OnTriggerEnter", other, true, SendMessageOptions.DontRequireReceiver);
		}

		// Runs the [RuntimeInitializeOnLoadMethod] methods once per session (again after Reset).
		internal static void RunInitHooks()
		{
			if (hooksRun)
				return;
			hooksRun = true;
			HashSet<string> seen = new HashSet<string>();
			Queue<Assembly> queue = new Queue<Assembly>(AppDomain.CurrentDomain.GetAssemblies());
			while (queue.Count > 0)
			{
				Assembly a = queue.Dequeue();
				if (a.IsDynamic || IsSystem(a.GetName().Name) || !seen.Add(a.FullName))
					continue;
				foreach (AssemblyName r in a.GetReferencedAssemblies())
					if (!IsSystem(r.Name))
						try { queue.Enqueue(Assembly.Load(r)); } catch (Exception) { }
				Type[] types;
				try { types = a.GetTypes(); } catch (ReflectionTypeLoadException e) { types = e.Types; }
				foreach (Type t in types)
					if (t != null)
						foreach (MethodInfo m in t.GetMethods(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
							if (m.IsDefined(typeof(RuntimeInitializeOnLoadMethodAttribute)) && m.GetParameters().Length == 0)
								Messages.Invoke(null, m, null);
			}
		}

		static bool IsSystem(string n) => n.StartsWith("System") || n.StartsWith("Microsoft") || n.StartsWith("xunit") || n.StartsWith("Newtonsoft")
			|| n == "netstandard" || n == "mscorlib" || n.StartsWith("testhost") || n.StartsWith("NuGet");
	}
}

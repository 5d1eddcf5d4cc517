// Stand-in for Unity's player loop, build settings and scene loader: scenes, frames, messages, coroutines, Invoke and delayed destroys.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public static class Host
	{
		/// <summary>
		/// Every frame advances time by exactly this step, while in Unity the length of a frame
		/// varies from one frame to the next.
		/// </summary>
		public const float FrameTime = 1f / 60f;
		public static readonly List<Exception> Errors = new List<Exception>();
		public static bool QuitRequested { get; internal set; }

		const float Epsilon = 1e-4f;

		sealed class Invocation
		{
			public MonoBehaviour owner;
			public string method;
			public float time;
		}

		sealed class Removal
		{
			public Object target;
			public float time;
		}

		sealed class Message
		{
			public MethodInfo method;
			public bool takesArgs;
		}

		static readonly List<GameObject> objects = new List<GameObject>();
		static readonly List<GameObject> prefabs = new List<GameObject>();
		static readonly List<string> levelNames = new List<string>();
		static readonly List<Action> levelBuilders = new List<Action>();
		static readonly List<GameObject> pending = new List<GameObject>();
		static readonly HashSet<GameObject> pendingSet = new HashSet<GameObject>();
		static readonly List<MonoBehaviour> startQueue = new List<MonoBehaviour>();
		static readonly List<Coroutine> coroutines = new List<Coroutine>();
		static readonly List<Invocation> invokes = new List<Invocation>();
		static readonly List<Removal> removals = new List<Removal>();
		static readonly Dictionary<(Type, string, int), Message> messages = new Dictionary<(Type, string, int), Message>();
		static int levelToLoad = -1;
		internal static bool building;

		internal static IEnumerable<GameObject> Objects { get { return objects.ToArray(); } }

		public static void Reset()
		{
			foreach (GameObject go in objects)
				MarkDestroyed(go);
			foreach (GameObject go in prefabs)
				MarkDestroyed(go);
			objects.Clear();
			prefabs.Clear();
			levelNames.Clear();
			levelBuilders.Clear();
			pending.Clear();
			pendingSet.Clear();
			startQueue.Clear();
			coroutines.Clear();
			invokes.Clear();
			removals.Clear();
			levelToLoad = -1;
			building = false;
			QuitRequested = false;
			Errors.Clear();
			Time.Reset();
			Input.Reset();
			Physics.Reset();
			GUI.Reset();
			PlayerPrefs.Reset();
			AudioListener.Reset();
			Application.Reset();
			Debug.Reset();
			Screen.Reset();
			Handheld.Reset();
		}

		public static void AddLevel(string name, Action build)
		{
			levelNames.Add(name);
			levelBuilders.Add(build);
		}

		// Takes an object (with its children) out of the scene, as a prefab asset: never active, never found, kept across loads.
		public static GameObject MakePrefab(GameObject go)
		{
			if (!building && go.activeInHierarchy)
				Deactivate(go);
			SetPrefab(go);
			objects.RemoveAll(o => o.isPrefab);
			pending.RemoveAll(o => o.isPrefab);
			if (ReferenceEquals(go.transform.parentValue, null))
				prefabs.Add(go);
			return go;
		}

		static void SetPrefab(GameObject go)
		{
			go.isPrefab = true;
			foreach (Transform child in go.transform.children)
				SetPrefab(child.go);
		}

		internal static int LevelIndex(string name)
		{
			return levelNames.IndexOf(name);
		}

		public static void LoadLevel(int index)
		{
			levelToLoad = -1;
			foreach (GameObject go in objects.ToArray())
				if (!go.destroyed && ReferenceEquals(go.transform.parentValue, null) && !go.keepOnLoad)
					DestroyNow(go);
			Application.loadedLevel = index;
			Application.loadedLevelName = levelNames[index];
			pending.Clear();
			pendingSet.Clear();
			building = true;
			try
			{
				levelBuilders[index]();
			}
			finally
			{
				building = false;
			}
			GameObject[] made = pending.ToArray();
			pending.Clear();
			pendingSet.Clear();
			foreach (GameObject go in made)
				if (!go.destroyed && go.activeInHierarchy)
					WakeObject(go);
			foreach (MonoBehaviour mb in LiveBehaviours())
				Send(mb, "OnLevelWasLoaded", index);
		}

		internal static void RequestLevel(int index)
		{
			if (index >= 0 && index < levelBuilders.Count)
				levelToLoad = index;
		}

		public static void Frames(int n)
		{
			for (int i = 0; i < n; i++)
				Frame();
		}

		public static void Seconds(float realSeconds)
		{
			int n = (int)Math.Ceiling(realSeconds / FrameTime - Epsilon);
			Frames(n);
		}

		public static void Frame()
		{
			Time.Advance(FrameTime);
			Input.BeginFrame();
			RunStarts();
			// FixedUpdate and the trigger checks run exactly once per frame while time runs,
			// unlike Unity, which steps them on its own fixed timestep and may run them zero or
			// several times in one frame.
			if (Time.timeScale > 0f)
			{
				Broadcast("FixedUpdate");
				Physics.CheckTriggers();
			}
			// No LateUpdate is broadcast after Update here, unlike Unity.
			Broadcast("Update");
			RunCoroutines();
			RunInvokes();
			foreach (GameObject go in objects.ToArray())
				if (!go.destroyed && go.activeInHierarchy)
					for (int i = 0; i < go.components.Count; i++)
						go.components[i].Tick(Time.deltaTime, FrameTime);
			GUI.BeginFrame();
			// OnGUI is sent once a frame, with no separate event passes, while Unity calls it
			// several times a frame, once per GUI event such as layout and repaint.
			Broadcast("OnGUI");
			Input.EndFrame();
			// Destroys that are due are carried out only here, at the end of the frame after
			// OnGUI, while Unity completes them after the Update loop and before rendering.
			RunRemovals();
			if (levelToLoad >= 0)
				LoadLevel(levelToLoad);
		}

		// Objects and behaviours

		internal static void Register(GameObject go)
		{
			objects.Add(go);
			if (building)
				Touch(go);
		}

		// While a scene is built, objects whose messages are due wait here, in order, until the builder returns.
		internal static void Touch(GameObject go)
		{
			if (go.isPrefab)
				return;
			if (pendingSet.Add(go))
				pending.Add(go);
			foreach (Transform child in go.transform.children)
				Touch(child.go);
		}

		internal static void ActiveChanged(GameObject go, bool wasActive)
		{
			if (go.isPrefab || go.destroyed)
				return;
			if (building)
			{
				Touch(go);
				return;
			}
			bool nowActive = go.activeInHierarchy;
			if (nowActive && !wasActive)
				Activate(go);
			else if (wasActive && !nowActive)
				Deactivate(go);
		}

		internal static void Activate(GameObject go)
		{
			if (go.destroyed || !go.activeInHierarchy)
				return;
			WakeObject(go);
			foreach (Transform child in go.transform.children.ToArray())
				Activate(child.go);
		}

		static void WakeObject(GameObject go)
		{
			foreach (Component c in go.components.ToArray())
			{
				if (!go.activeInHierarchy)
					return;
				if (c is Behaviour)
					Wake((Behaviour)c);
			}
		}

		// Awake once, then OnEnable if enabled; queues Start.
		internal static void Wake(Behaviour b)
		{
			if (b.destroyed)
				return;
			MonoBehaviour mb = b as MonoBehaviour;
			if (!b.awoken)
			{
				b.awoken = true;
				if (mb != null)
					Send(mb, "Awake");
			}
			if (b.enabledValue && !b.live && !b.destroyed && b.go.activeInHierarchy)
			{
				b.live = true;
				if (mb != null)
				{
					if (!mb.started && !mb.startQueued)
					{
						mb.startQueued = true;
						startQueue.Add(mb);
					}
					Send(mb, "OnEnable");
				}
			}
		}

		internal static void Sleep(Behaviour b)
		{
			if (!b.live)
				return;
			b.live = false;
			if (b is AudioSource)
				((AudioSource)b).Stop();
			if (b is MonoBehaviour)
				Send((MonoBehaviour)b, "OnDisable");
		}

		internal static void Deactivate(GameObject go)
		{
			foreach (Component c in go.components.ToArray())
			{
				if (c is Behaviour)
					Sleep((Behaviour)c);
				if (c is MonoBehaviour)
					StopCoroutines((MonoBehaviour)c);
			}
			foreach (Transform child in go.transform.children.ToArray())
				Deactivate(child.go);
		}

		// The components of type T on objects active in the hierarchy, in creation order.
		internal static List<T> ActiveComponents<T>() where T : Component
		{
			List<T> list = new List<T>();
			foreach (GameObject go in objects)
				if (!go.destroyed && go.activeInHierarchy)
					list.AddRange(go.GetComponents<T>());
			return list;
		}

		internal static List<MonoBehaviour> LiveBehaviours()
		{
			List<MonoBehaviour> list = new List<MonoBehaviour>();
			foreach (GameObject go in objects)
				foreach (Component c in go.components)
					if (c is MonoBehaviour && ((MonoBehaviour)c).live)
						list.Add((MonoBehaviour)c);
			return list;
		}

		static void RunStarts()
		{
			for (int i = 0; i < startQueue.Count; i++)
			{
				MonoBehaviour mb = startQueue[i];
				mb.startQueued = false;
				if (mb.started || mb.destroyed || !mb.live)
					continue;
				mb.started = true;
				Send(mb, "Start");
			}
			startQueue.Clear();
		}

		static void Broadcast(string message)
		{
			foreach (GameObject go in objects.ToArray())
			{
				for (int i = 0; i < go.components.Count; i++)
				{
					MonoBehaviour mb = go.components[i] as MonoBehaviour;
					if (!ReferenceEquals(mb, null) && mb.started && mb.live && !mb.destroyed)
						Send(mb, message);
				}
			}
		}

		// Destroying

		internal static void DestroyLater(Object target, float time)
		{
			removals.Add(new Removal { target = target, time = time });
		}

		static void RunRemovals()
		{
			foreach (Removal r in removals.ToArray())
			{
				if (r.time <= Time.time + Epsilon)
				{
					removals.Remove(r);
					DestroyNow(r.target);
				}
			}
		}

		/// <summary>
		/// No OnDestroy message is sent to the behaviours of a destroyed object or to a destroyed
		/// behaviour, unlike Unity, which calls OnDestroy on them before they go.
		/// </summary>
		static void DestroyNow(Object target)
		{
			if (target.destroyed)
				return;
			GameObject go = target as GameObject;
			Component c = target as Component;
			if (go != null)
			{
				if (go.activeInHierarchy)
					Deactivate(go);
				MarkDestroyed(go);
				if (go.transform.parentValue != null)
					go.transform.parentValue.children.Remove(go.transform);
				objects.RemoveAll(o => o.destroyed);
				prefabs.RemoveAll(o => o.destroyed);
			}
			else if (c != null)
			{
				if (c is Behaviour)
					Sleep((Behaviour)c);
				if (c is MonoBehaviour)
					StopCoroutines((MonoBehaviour)c);
				c.destroyed = true;
				c.go.components.Remove(c);
			}
			else
				target.destroyed = true;
		}

		static void MarkDestroyed(GameObject go)
		{
			go.destroyed = true;
			foreach (Component c in go.components)
				c.destroyed = true;
			foreach (Transform child in go.transform.children)
				MarkDestroyed(child.go);
		}

		// Messages

		// Instance or static methods, as a button's receiver may name a static handler.
		static Message FindMessage(Type type, string name, int argCount)
		{
			Message found;
			if (messages.TryGetValue((type, name, argCount), out found))
				return found;
			for (Type t = type; found == null && t != null && t != typeof(MonoBehaviour); t = t.BaseType)
			{
				MethodInfo none = null, fits = null;
				foreach (MethodInfo m in t.GetMethods(BindingFlags.DeclaredOnly | BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic))
				{
					if (m.Name != name || m.IsAbstract || m.IsGenericMethodDefinition)
						continue;
					int n = m.GetParameters().Length;
					if (n == argCount && argCount > 0)
						fits = m;
					else if (n == 0)
						none = m;
				}
				if (fits != null)
					found = new Message { method = fits, takesArgs = true };
				else if (none != null)
					found = new Message { method = none, takesArgs = false };
			}
			messages[(type, name, argCount)] = found;
			return found;
		}

		// Calls the message method found by name from the most derived class up; an IEnumerator result runs as a coroutine.
		internal static bool Send(MonoBehaviour mb, string message, params object[] args)
		{
			if (args == null)
				args = new object[0];
			Message m = FindMessage(mb.GetType(), message, args.Length);
			if (m == null)
				return false;
			object result;
			try
			{
				result = m.method.Invoke(mb, m.takesArgs ? args : null);
			}
			catch (TargetInvocationException e)
			{
				Report(e.InnerException ?? e, mb, message);
				return true;
			}
			catch (ArgumentException e)
			{
				Report(e, mb, message);
				return true;
			}
			if (result is IEnumerator)
				mb.StartCoroutine((IEnumerator)result);
			return true;
		}

		static void Report(Exception e, MonoBehaviour mb, string message)
		{
			Errors.Add(e);
			Console.Error.WriteLine("Exception in " + mb.GetType().Name + "." + message + ": " + e);
		}

		// Coroutines

		internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
		{
			if (routine == null)
				return null;
			Coroutine c = new Coroutine { owner = owner, routine = routine };
			coroutines.Add(c);
			Step(c);
			return c;
		}

		static void Step(Coroutine c)
		{
			c.lastFrame = Time.frameCount;
			bool more;
			try
			{
				more = c.routine.MoveNext();
			}
			catch (Exception e)
			{
				Report(e, c.owner, "coroutine");
				more = false;
			}
			if (c.done)
				return;
			if (!more)
			{
				c.done = true;
				coroutines.Remove(c);
				foreach (Coroutine waiting in coroutines.ToArray())
					if (waiting.waitFor == c && !waiting.done)
						Step(waiting);
				return;
			}
			// Only a Coroutine or a WaitForSeconds is waited on here, and any other yielded value
			// resumes on the next frame, so a WaitForEndOfFrame does not resume at the end of the
			// current frame as it does in Unity.
			object current = c.routine.Current;
			c.waitFor = current as Coroutine;
			c.resumeAt = current is WaitForSeconds ? Time.time + ((WaitForSeconds)current).seconds : 0f;
		}

		static void RunCoroutines()
		{
			foreach (Coroutine c in coroutines.ToArray())
			{
				if (c.done)
					continue;
				if (c.owner.destroyed)
				{
					c.done = true;
					coroutines.Remove(c);
					continue;
				}
				if (c.lastFrame == Time.frameCount || (c.waitFor != null && !c.waitFor.done) || Time.time + Epsilon < c.resumeAt)
					continue;
				Step(c);
			}
		}

		internal static void StopCoroutines(MonoBehaviour owner)
		{
			foreach (Coroutine c in coroutines.ToArray())
			{
				if (ReferenceEquals(c.owner, owner))
				{
					c.done = true;
					coroutines.Remove(c);
				}
			}
		}

		// Invoke

		internal static void AddInvoke(MonoBehaviour owner, string method, float time)
		{
			invokes.Add(new Invocation { owner = owner, method = method, time = Time.time + time });
		}

		internal static bool IsInvoking(MonoBehaviour owner, string method)
		{
			foreach (Invocation i in invokes)
				if (ReferenceEquals(i.owner, owner) && i.method == method)
					return true;
			return false;
		}

		internal static void CancelInvokes(MonoBehaviour owner)
		{
			invokes.RemoveAll(i => ReferenceEquals(i.owner, owner));
		}

		static void RunInvokes()
		{
			foreach (Invocation i in invokes.ToArray())
			{
				if (!invokes.Contains(i))
					continue;
				if (i.owner.destroyed)
				{
					invokes.Remove(i);
					continue;
				}
				if (Time.time + Epsilon < i.time)
					continue;
				invokes.Remove(i);
				Send(i.owner, i.method);
			}
		}
	}
}

// Stand-in for the Unity engine (UnityEngine): the player loop that Unity runs, and the few members
// the host's part (the example and the tests) uses to run frames, set input and read what happened.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Host
	{
		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
		internal static readonly List<(MonoBehaviour target, string method, double at, int frame)> invokes = new List<(MonoBehaviour, string, double, int)>();
		internal static readonly List<(Object target, double at)> destroys = new List<(Object, double)>();
		internal static readonly List<Action> nextFrame = new List<Action>();
		static readonly Dictionary<(Type, string, int), MethodInfo> methods = new Dictionary<(Type, string, int), MethodInfo>();
		static HashSet<(Object, Object)> touching = new HashSet<(Object, Object)>();
		static GameObject mouseTarget;
		static double fixedTime;
		internal static double now;
		internal static int frame;
		internal static string pendingScene;

		public const float frameTime = 0.02f;
		/// <summary>Scene names by build index.</summary>
		public static string[] buildList = new string[0];
		/// <summary>Called with the scene's name after a load, for the host to build that scene.</summary>
		public static Action<string> sceneLoaded;
		public static Vector3 mousePosition;
		public static bool mouseHeld;
		public static List<Touch> touches = new List<Touch>();
		public static HashSet<KeyCode> keys = new HashSet<KeyCode>();
		public static readonly List<string> log = new List<string>();
		public static readonly List<string> openedURLs = new List<string>();
		public static readonly List<(Rect rect, string text, int fontSize)> labels = new List<(Rect, string, int)>();

		/// <summary>Clears the whole world: objects, time, input, prefs and the stand-ins' answers.</summary>
		public static void Reset()
		{
			foreach (GameObject go in objects.ToList()) DestroyNow(go);
			objects.Clear(); coroutines.Clear(); invokes.Clear(); destroys.Clear(); nextFrame.Clear();
			touching.Clear(); log.Clear(); openedURLs.Clear(); labels.Clear(); touches.Clear(); keys.Clear();
			mouseTarget = null; mouseHeld = false; pendingScene = null; sceneLoaded = null;
			now = fixedTime = 0; frame = 0;
			Time.timeScale = 1; Time.deltaTime = 0; AudioListener.volume = 1;
			Screen.width = 480; Screen.height = 800;
			buildList = new string[0];
			Application.loadedLevel = 0; Application.loadedLevelName = "";
			Application.reachability = null;
			Input.NextFrame();
			PlayerPrefs.DeleteAll();
			Advertisements.Advertisement.Reset();
			ChartboostSDK.Chartboost.Reset();
			AppLovin.Reset();
			Vungle.Reset();
			GoogleMobileAds.Api.InterstitialAd.Reset();
		}

		/// <summary>Makes an object that is an asset, like a prefab: never in the scene, only copied.</summary>
		public static GameObject Asset(string name)
		{
			var go = new GameObject(name) { asset = true };
			objects.Remove(go);
			return go;
		}

		public static void Run(float seconds)
		{
			for (int i = (int)Math.Ceiling(seconds / frameTime - 1e-4); i > 0; i--) Frame();
		}

		public static void Frame()
		{
			frame++;
			// Each frame advances a fixed 0.02 s times timeScale rather than following the real
			// clock as in Unity.
			Time.deltaTime = frameTime * Time.timeScale;
			now += Time.deltaTime;
			Input.NextFrame();
			List<Action> due = nextFrame.ToList();
			nextFrame.Clear();
			due.ForEach(a => a());
			foreach (MonoBehaviour m in Running())
				if (!m.started && m.isActiveAndEnabled)
				{
					m.started = true;
					Call(m, "Start");
				}
			for (fixedTime += Time.deltaTime; fixedTime >= 0.02 - 1e-6; fixedTime -= 0.02)
			{
				Time.deltaTime = 0.02f;
				Broadcast("FixedUpdate");
				Time.deltaTime = frameTime * Time.timeScale;
			}
			Collisions();
			MouseMessages();
			// Only FixedUpdate, Update and OnGUI are broadcast; LateUpdate is never called, unlike
			// Unity.
			Broadcast("Update");
			foreach (var i in invokes.Where(i => i.at <= now + 1e-6 && i.frame < frame).ToList())
			{
				invokes.Remove(i);
				if (i.target != null) Call(i.target, i.method);
			}
			foreach (Coroutine c in coroutines.ToList())
				if (!c.done && c.frame < frame && Ready(c)) Step(c);
			coroutines.RemoveAll(c => c.done);
			labels.Clear();
			// OnGUI runs once per frame here, whereas Unity may call it several times a frame,
			// once per GUI event.
			Broadcast("OnGUI");
			foreach (var d in destroys.Where(d => d.at <= now + 1e-6).ToList())
			{
				destroys.Remove(d);
				DestroyNow(d.target);
			}
			LoadPendingScene();
		}

		static IEnumerable<MonoBehaviour> Running() =>
			objects.Where(g => g.activeInHierarchy).SelectMany(g => g.components.OfType<MonoBehaviour>()).Where(m => m.awoken).ToList();

		static void Broadcast(string message)
		{
			foreach (MonoBehaviour m in Running())
				if (m.started && m.isActiveAndEnabled && !m.destroyed) Call(m, message);
		}

		static MethodInfo Find(Type type, string name, int args)
		{
			if (methods.TryGetValue((type, name, args), out MethodInfo found)) return found;
			for (Type t = type; found == null && t != null && t != typeof(MonoBehaviour); t = t.BaseType)
				found = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
					.FirstOrDefault(mi => mi.Name == name && mi.GetParameters().Length == args);
			return methods[(type, name, args)] = found;
		}

		/// <summary>The method taking the arguments given, or else none.</summary>
		static MethodInfo Message(Type type, string name, object[] args) =>
			Find(type, name, args?.Length ?? 0) ?? (args == null ? null : Find(type, name, 0));

		/// <summary>Calls a message by name, whatever its access.</summary>
		internal static object Call(MonoBehaviour m, string name, object[] args = null)
		{
			MethodInfo mi = Message(m.GetType(), name, args);
			if (mi == null) return null;
			try
			{
				return mi.Invoke(m, mi.GetParameters().Length == 0 ? null : args);
			}
			catch (TargetInvocationException e)
			{
				Debug.LogError(e.InnerException.GetType().Name + ": " + e.InnerException.Message + " in " + m.GetType().Name + "." + name);
				return null;
			}
		}

		internal static bool Send(GameObject go, string name, object[] args, bool requireReceiver)
		{
			bool received = false;
			foreach (MonoBehaviour m in go.components.OfType<MonoBehaviour>().ToList())
				if (go.activeInHierarchy && Message(m.GetType(), name, args) != null)
				{
					received = true;
					if (Call(m, name, args) is IEnumerator routine) m.StartCoroutine(routine);
				}
			if (!received && requireReceiver) Debug.LogError("SendMessage " + name + " has no receiver!");
			return received;
		}

		internal static void Wake(MonoBehaviour m)
		{
			m.awoken = true;
			Call(m, "Awake");
			if (m.enabled && m.gameObject.activeInHierarchy && !m.destroyed) Call(m, "OnEnable");
		}

		internal static void ActiveChanged(GameObject go, bool before)
		{
			if (go.activeInHierarchy != before) Propagate(go, !before);
		}

		static void Propagate(GameObject go, bool active)
		{
			foreach (MonoBehaviour m in go.components.OfType<MonoBehaviour>().ToList())
			{
				if (m.destroyed) continue;
				if (active)
				{
					if (!m.awoken) Wake(m);
					else if (m.enabled) Call(m, "OnEnable");
				}
				else
				{
					if (m.awoken && m.enabled) Call(m, "OnDisable");
					StopCoroutines(m);
				}
			}
			foreach (Transform t in go.transform.children.ToList())
				if (t.gameObject.activeSelf) Propagate(t.gameObject, active);
		}

		static void StopCoroutines(MonoBehaviour m)
		{
			foreach (Coroutine c in coroutines)
				if (c.owner == (object)m) c.done = true;
		}

		internal static void Step(Coroutine c)
		{
			try
			{
				if (!c.routine.MoveNext())
				{
					c.done = true;
					return;
				}
			}
			catch (Exception e)
			{
				Debug.LogError(e.GetType().Name + ": " + e.Message + " in a coroutine of " + c.owner.GetType().Name);
				c.done = true;
				return;
			}
			c.frame = frame;
			c.waitingFor = c.routine.Current;
			if (c.waitingFor is WaitForSeconds w) c.resumeAt = now + w.seconds;
		}

		static bool Ready(Coroutine c) => c.waitingFor switch
		{
			WaitForSeconds _ => now + 1e-6 >= c.resumeAt,
			WWW www => www.isDone,
			Coroutine other => other.done,
			_ => true,
		};

		static void DestroyNow(Object o)
		{
			if (o is null || o.destroyed) return;
			if (o is GameObject go)
			{
				foreach (Transform child in go.transform.children.ToList()) DestroyNow(child.gameObject);
				bool active = go.activeInHierarchy;
				foreach (Component c in go.components.ToList()) DestroyComponent(c, active);
				go.transform.parent?.children.Remove(go.transform);
				go.destroyed = true;
				objects.Remove(go);
			}
			else if (o is Component c && !(c is Transform))
			{
				DestroyComponent(c, c.gameObject.activeInHierarchy);
				c.gameObject.components.Remove(c);
			}
			else if (!(o is Component)) o.destroyed = true;
		}

		static void DestroyComponent(Component c, bool active)
		{
			if (c is MonoBehaviour m)
			{
				if (active && m.awoken && m.enabled) Call(m, "OnDisable");
				StopCoroutines(m);
			}
			// OnDestroy is never sent to a destroyed script, unlike Unity.
			c.destroyed = true;
		}

		internal static void LoadScene(int index, string name)
		{
			if (index < 0 || index >= buildList.Length)
			{
				Debug.LogError("Scene '" + name + "' couldn't be loaded because it has not been added to the build settings");
				return;
			}
			pendingScene = buildList[index];
		}

		static void LoadPendingScene()
		{
			if (pendingScene == null) return;
			string scene = pendingScene;
			pendingScene = null;
			foreach (GameObject go in objects.ToList())
			{
				Transform root = go.transform;
				while (root.parent != null) root = root.parent;
				if (!root.gameObject.kept && !root.gameObject.asset) DestroyNow(root.gameObject);
			}
			Application.loadedLevel = Array.IndexOf(buildList, scene);
			Application.loadedLevelName = scene;
			sceneLoaded?.Invoke(scene);
		}

		static List<T> Enabled<T>() where T : Behaviour =>
			objects.Where(g => g.activeInHierarchy).SelectMany(g => g.components.OfType<T>()).Where(c => c.enabled && !c.destroyed).ToList();

		static void Collisions()
		{
			var current = new HashSet<(Object, Object)>();
			Pairs(Enabled<Collider2D>(), c => c.bounds, c => c.GetComponentInParent<Rigidbody2D>() != null, current,
				(a, b) => Send(a.gameObject, "OnCollisionEnter2D", new object[] { new Collision2D { gameObject = b.gameObject } }, false));
			Pairs(Enabled<Collider>(), c => c.bounds, c => c.GetComponentInParent<Rigidbody>() != null, current,
				(a, b) => Send(a.gameObject, "OnCollisionEnter", new object[] { new Collision { gameObject = b.gameObject } }, false));
			touching = current;
		}

		static void Pairs<T>(List<T> colliders, Func<T, Bounds> bounds, Func<T, bool> hasBody, HashSet<(Object, Object)> current, Action<T, T> enter) where T : Component
		{
			for (int i = 0; i < colliders.Count; i++)
				for (int j = i + 1; j < colliders.Count; j++)
				{
					T a = colliders[i], b = colliders[j];
					if (a.gameObject == b.gameObject || !(hasBody(a) || hasBody(b)) || !bounds(a).Intersects(bounds(b))) continue;
					current.Add((a, b));
					if (touching.Contains((a, b))) continue;
					// Only an enter message is sent when bounds first overlap; there is no
					// OnCollisionStay, OnCollisionExit, trigger message or physical response as in
					// Unity.
					enter(a, b);
					enter(b, a);
				}
		}

		/// <summary>The enabled collider, 2D or 3D, nearest the camera under a world point.</summary>
		internal static Component HitAt(Vector3 point, int layerMask = -1, bool only2D = false)
		{
			var hits = Enabled<Collider2D>().Where(c => ((1 << c.gameObject.layer) & layerMask) != 0 && c.bounds.Contains(new Vector3(point.x, point.y, 0)))
				.Cast<Component>();
			if (!only2D) hits = hits.Concat(Enabled<Collider>().Where(c => c.bounds.Contains(new Vector3(point.x, point.y, c.bounds.center.z))));
			return hits.OrderBy(c => c.transform.position.z).FirstOrDefault();
		}

		static void MouseMessages()
		{
			Camera cam = Camera.main;
			if (Input.GetMouseButtonDown(0))
			{
				mouseTarget = cam == null ? null : HitAt(cam.ScreenToWorldPoint(Input.mousePosition))?.gameObject;
				// Only OnMouseDown, OnMouseDrag and OnMouseUp are sent; OnMouseUpAsButton,
				// OnMouseEnter and OnMouseOver never are, unlike Unity.
				if (mouseTarget != null) Send(mouseTarget, "OnMouseDown", null, false);
			}
			else if (Input.GetMouseButtonUp(0))
			{
				if (mouseTarget != null) Send(mouseTarget, "OnMouseUp", null, false);
				mouseTarget = null;
			}
			else if (Input.GetMouseButton(0) && mouseTarget != null) Send(mouseTarget, "OnMouseDrag", null, false);
		}
	}
}

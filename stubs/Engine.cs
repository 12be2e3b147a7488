// Stand-in for the Unity engine (not available here): objects, components, the player loop, scenes,
// input and box raycasts, done plainly. Only what the scripts, the example and the tests call.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
	[Flags] public enum HideFlags { HideInHierarchy = 1, NotEditable = 2, DontSave = 4 }
	public class RequireComponent : Attribute { public RequireComponent(Type type) { } }
	public class ExecuteInEditMode : Attribute { }

	public class Object
	{
		public virtual string name { get; set; }
		public HideFlags hideFlags;
		internal bool dead;
		public static implicit operator bool(Object o) => o is not null && !o.dead;
		/// <summary>
		/// Casts to GameObject, so passing a component throws here, while Unity's DestroyImmediate
		/// also destroys components.
		/// </summary>
		public static void DestroyImmediate(Object o) => ((GameObject)o).Destroy();
		/// <summary>
		/// Casts to GameObject, while Unity also accepts a component and keeps that component's
		/// object.
		/// </summary>
		public static void DontDestroyOnLoad(Object o) => ((GameObject)o).kept = true;
		public override string ToString() => name;
	}

	public class GameObject : Object
	{
		internal static List<GameObject> all = new();
		readonly List<Component> components = new();
		internal bool kept;
		public bool activeSelf = true;
		public string tag = "Untagged";
		public readonly Transform transform;
		public GameObject(string name, params Type[] types)
		{
			this.name = name;
			all.Add(this);
			transform = AddComponent<Transform>();
			foreach (var t in types.Where(t => t != typeof(Transform))) AddComponent(t);
		}
		public Component AddComponent(Type type)
		{
			var c = (Component)Activator.CreateInstance(type);
			c.gameObject = this;
			components.Add(c);
			return c;
		}
		public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));
		public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
		public T[] GetComponents<T>() => components.OfType<T>().ToArray();
		/// <summary>
		/// Only sets the flag; unlike Unity, it sends no OnEnable or OnDisable.
		/// </summary>
		public void SetActive(bool value) => activeSelf = value;
		public static GameObject Find(string name) => all.Find(g => g.activeSelf && g.name == name);
		public static GameObject[] FindGameObjectsWithTag(string tag) => all.Where(g => g.activeSelf && g.tag == tag).ToArray();
		public void SendMessage(string method, object value = null)
		{
			var args = value == null ? new object[0] : new[] { value };
			if (!GetComponents<MonoBehaviour>().Select(b => PlayerLoop.Call(b, method, args)).ToList().Contains(true))
				Console.WriteLine("SendMessage " + method + " has no receiver on " + name);
		}
		internal void Destroy()
		{
			foreach (var b in GetComponents<Behaviour>()) if (activeSelf && b.enabled) PlayerLoop.Call(b, "OnDisable");
			foreach (var c in components) c.dead = true;
			dead = true;
			all.Remove(this);
		}
	}

	public class Component : Object
	{
		public GameObject gameObject;
		public Transform transform => gameObject.transform;
		public override string name { get => gameObject.name; set => gameObject.name = value; }
		public string tag { get => gameObject.tag; set => gameObject.tag = value; }
		public T GetComponent<T>() => gameObject.GetComponent<T>();
	}

	public class Behaviour : Component { public bool enabled = true; }

	public class MonoBehaviour : Behaviour
	{
		internal bool awake, started;
		public static void print(object message) => Console.WriteLine(message);
		public void InvokeRepeating(string method, float time, float repeatRate)
		{
			void At(double due) => PlayerLoop.timers.Add((this, due, () => { PlayerLoop.Call(this, method); At(due + repeatRate); }));
			At(PlayerLoop.time + time);
		}
		public void StartCoroutine(IEnumerator routine)
		{
			if (routine.MoveNext())
				PlayerLoop.timers.Add((this, PlayerLoop.time + ((routine.Current as WaitForSeconds)?.seconds ?? 0), () => StartCoroutine(routine)));
		}
	}

	public class WaitForSeconds
	{
		internal readonly float seconds;
		public WaitForSeconds(float seconds) => this.seconds = seconds;
	}

	public class Transform : Component
	{
		public Vector3 position;
		public Quaternion rotation = Quaternion.identity;
		/// <summary>
		/// The same as position here, since there are no parents; in Unity it is relative to the
		/// parent.
		/// </summary>
		public Vector3 localPosition { get => position; set => position = value; }
		public Quaternion localRotation { get => rotation; set => rotation = value; }
		public Vector3 eulerAngles { get => rotation.eulerAngles; set => rotation = Quaternion.Euler(value.x, value.y, value.z); }
		public Vector3 forward => rotation * new Vector3(0, 0, 1);
		public void Rotate(float x, float y, float z) => rotation *= Quaternion.Euler(x, y, z);
	}

	/// <summary>The host's frame, in the engine's order; a scene asked for in one frame loads at the start of the next.</summary>
	public static class PlayerLoop
	{
		internal static double time, realTime;
		internal static List<(MonoBehaviour owner, double due, Action run)> timers = new();
		const BindingFlags Any = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance;

		public static void Frame(float deltaTime)
		{
			if (SceneManager.next is int next)
			{
				SceneManager.next = null;
				foreach (var g in GameObject.all.Where(g => !g.kept).ToList()) g.Destroy();
				Console.WriteLine("[scene] loaded " + SceneManager.scenes[next].name);
				SceneManager.scenes[next].build();
			}
			Time.deltaTime = deltaTime * Time.timeScale;
			time += Time.deltaTime;
			realTime += deltaTime;
			var live = GameObject.all.Where(g => g.activeSelf).SelectMany(g => g.GetComponents<MonoBehaviour>()).ToList();
			// Awake comes at the first frame after an object is created, while Unity calls it when
			// the object is created.
			foreach (var b in live.Where(b => !b.awake)) { b.awake = true; Call(b, "Awake"); }
			foreach (var b in live.Where(b => b.enabled && !b.started)) { b.started = true; Call(b, "Start"); }
			if (Time.timeScale != 0) Send(live, "FixedUpdate");
			Send(live, "Update");
			var due = timers.Where(t => t.due <= time).ToList();
			timers.RemoveAll(t => t.due <= time || !t.owner);
			foreach (var t in due) if (t.owner) t.run();
			foreach (var camera in GameObject.all.Where(g => g.activeSelf && g.GetComponent<Camera>() is { enabled: true }).ToList())
				foreach (var m in new[] { "OnPreCull", "OnPreRender", "OnPostRender" }) Send(camera.GetComponents<MonoBehaviour>(), m);
			Input.wasHeld = Input.mouseHeld;
			Input.scroll = 0;
		}

		static void Send(IEnumerable<MonoBehaviour> behaviours, string method)
		{
			foreach (var b in behaviours) if (b && b.enabled && b.gameObject.activeSelf) Call(b, method);
		}

		internal static bool Call(object target, string method, params object[] args)
		{
			var m = target.GetType().GetMethods(Any).FirstOrDefault(m => m.Name == method && m.GetParameters().Length == args.Length
				&& m.GetParameters().Zip(args, (p, a) => p.ParameterType.IsInstanceOfType(a)).All(ok => ok));
			try { m?.Invoke(target, args); }
			catch (TargetInvocationException e) { Console.WriteLine("exception in " + method + ": " + e.InnerException.Message); }
			return m != null;
		}
	}

	public static class Time
	{
		public static float deltaTime, timeScale = 1;
		public static float realtimeSinceStartup => (float)PlayerLoop.realTime;
	}

	public struct Touch { public Vector2 position; }

	public static class Input
	{
		public static Touch[] touches = new Touch[0];
		public static Vector3 mousePosition;
		public static bool mouseHeld;
		public static float scroll;
		internal static bool wasHeld;
		public static float GetAxis(string axisName) => axisName == "Mouse ScrollWheel" ? scroll : 0;
		/// <summary>
		/// The button index is ignored, unlike Unity, which tells the mouse buttons apart.
		/// </summary>
		public static bool GetMouseButton(int button) => mouseHeld;
		public static bool GetMouseButtonDown(int button) => mouseHeld && !wasHeld;
	}

	public struct Ray { public Vector3 origin, direction; }
	public struct RaycastHit { public Vector3 point; public Collider collider; }

	/// <summary>A box of the given size around its object's position.</summary>
	public class Collider : Component { public Vector3 size; }
	public class WheelCollider : Collider { public float steerAngle, rpm; }
	public class Rigidbody : Component { public Vector3 centerOfMass; }
	public class Collision { public GameObject gameObject; }

	public static class Physics
	{
		public static bool Raycast(Ray ray, out RaycastHit hit)
		{
			hit = default;
			float best = float.MaxValue;
			foreach (var c in GameObject.all.Where(g => g.activeSelf).SelectMany(g => g.GetComponents<Collider>()))
			{
				// Near starts at 0, so a box holding the ray's origin is hit at distance 0; Unity
				// does not report colliders that contain the origin.
				float near = 0, far = float.MaxValue;
				for (int k = 0; k < 3; k++)
				{
					float low = c.transform.position[k] - c.size[k] / 2, high = low + c.size[k], o = ray.origin[k], d = ray.direction[k];
					if (d == 0) { if (o < low || o > high) far = -1; continue; }
					float enter = (low - o) / d, exit = (high - o) / d;
					near = Math.Max(near, Math.Min(enter, exit));
					far = Math.Min(far, Math.Max(enter, exit));
				}
				if (near <= far && near < best) { best = near; hit = new RaycastHit { point = ray.origin + ray.direction * near, collider = c }; }
			}
			return hit.collider != null;
		}
	}

	public class Camera : Behaviour
	{
		public float orthographicSize = 5;
		public Matrix4x4 projectionMatrix;
		public Camera() => ResetProjectionMatrix();
		public void ResetProjectionMatrix() =>
			projectionMatrix = new Matrix4x4 { m = System.Numerics.Matrix4x4.CreatePerspectiveFieldOfView(60 * Mathf.Deg2Rad, (float)Screen.width / Screen.height, 0.3f, 1000) };
		/// <summary>
		/// An empty body here; in Unity this makes the view matrix follow the transform again.
		/// </summary>
		public void ResetWorldToCameraMatrix() { }
		/// <summary>
		/// Always casts a parallel ray along the camera's forward from an orthographic-style
		/// offset, while a Unity camera is perspective by default and its rays spread out from the
		/// camera.
		/// </summary>
		public Ray ScreenPointToRay(Vector3 position)
		{
			float k = 2 * orthographicSize / Screen.height;
			var offset = new Vector3((position.x - Screen.width / 2f) * k, (position.y - Screen.height / 2f) * k, 0);
			return new Ray { origin = transform.position + transform.rotation * offset, direction = transform.forward };
		}
	}

	public static class Screen { public static int width = 800, height = 480, sleepTimeout; }
	public static class SleepTimeout { public const int NeverSleep = -1; }
	public static class GL { public static bool invertCulling; }
}

namespace UnityEngine.SceneManagement
{
	/// <summary>The build list that the host fills: index -> name and the code that builds the scene.</summary>
	public static class SceneManager
	{
		public static readonly List<(string name, Action build)> scenes = new();
		internal static int? next;
		public static void LoadScene(int index) => Load(index, index.ToString());
		public static void LoadScene(string name) => Load(scenes.FindIndex(s => s.name == name), name);
		public static void LoadSceneAsync(string name) => LoadScene(name);
		static void Load(int index, string name)
		{
			if (index >= 0 && index < scenes.Count) next = index;
			else Console.WriteLine("[scene] error: unknown scene " + name);
		}
	}
}

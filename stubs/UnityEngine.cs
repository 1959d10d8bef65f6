// Stand-in for the Unity engine and its UI Text, which can't be had outside Unity: only the members
// that the scripts call, plus a scene that a start or a test builds and runs frame by frame.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {

	[AttributeUsage(AttributeTargets.Field)]
	public class SerializeField : Attribute {
	}

	public struct Vector3 {
		public float x, y, z;

		public Vector3(float x, float y, float z) {
			this.x = x; this.y = y; this.z = z;
		}

		public static Vector3 operator +(Vector3 a, Vector3 b) {
			return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
		}

		public static Vector3 operator *(float s, Vector3 v) {
			return new Vector3(s * v.x, s * v.y, s * v.z);
		}

		static Vector3 Cross(Vector3 a, Vector3 b) {
			return new Vector3(a.y * b.z - a.z * b.y, a.z * b.x - a.x * b.z, a.x * b.y - a.y * b.x);
		}

		public static float Distance(Vector3 a, Vector3 b) {
			float dx = a.x - b.x, dy = a.y - b.y, dz = a.z - b.z;
			return (float)Math.Sqrt(dx * dx + dy * dy + dz * dz);
		}

		public override string ToString() {
			return "(" + x.ToString("F2") + ", " + y.ToString("F2") + ", " + z.ToString("F2") + ")";
		}

		// Turns v by q.
		internal static Vector3 Rotate(Quaternion q, Vector3 v) {
			Vector3 u = new Vector3(q.x, q.y, q.z);
			Vector3 t = 2 * Cross(u, v);
			return v + q.w * t + Cross(u, t);
		}
	}

	public struct Quaternion {
		public float x, y, z, w;

		public Quaternion(float x, float y, float z, float w) {
			this.x = x; this.y = y; this.z = z; this.w = w;
		}

		public static Quaternion operator *(Quaternion a, Quaternion b) {
			return new Quaternion(
				a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y,
				a.w * b.y - a.x * b.z + a.y * b.w + a.z * b.x,
				a.w * b.z + a.x * b.y - a.y * b.x + a.z * b.w,
				a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z);
		}

		// Turns z degrees about z, then x about x, then y about y, as Unity does.
		public static Quaternion Euler(float x, float y, float z) {
			return Axis(0, 1, 0, y) * Axis(1, 0, 0, x) * Axis(0, 0, 1, z);
		}

		static Quaternion Axis(float ax, float ay, float az, float degrees) {
			double half = degrees * Math.PI / 360;
			float s = (float)Math.Sin(half);
			return new Quaternion(ax * s, ay * s, az * s, (float)Math.Cos(half));
		}
	}

	public class Transform {
		public Vector3 position;
		public Quaternion rotation = Quaternion.Euler(0, 0, 0);

		// Moves along the object's own axes.
		public void Translate(float x, float y, float z) {
			position = position + Vector3.Rotate(rotation, new Vector3(x, y, z));
		}

		public void Rotate(float x, float y, float z) {
			rotation = rotation * Quaternion.Euler(x, y, z);
		}
	}

	public class Object {
		public string name;

		// Copies the original's behaviours into a new object of the scene; they start on the next frame.
		public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation) {
			GameObject copy = new GameObject(original.name);
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			foreach (Component component in original.components) {
				copy.components.Add(component.CopyTo(copy));
			}
			Scene.objects.Add(copy);
			return copy;
		}
	}

	public class GameObject : Object {
		public readonly Transform transform = new Transform();
		internal readonly List<Component> components = new List<Component>();

		public GameObject(string name) {
			this.name = name;
		}

		// Arrays left null get an empty one, as Unity's serializer gives them.
		public Component AddComponent(Type type) {
			Component component = (Component)Activator.CreateInstance(type);
			foreach (FieldInfo field in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)) {
				if (field.FieldType.IsArray && field.GetValue(component) == null) {
					field.SetValue(component, Array.CreateInstance(field.FieldType.GetElementType(), 0));
				}
			}
			component.gameObject = this;
			components.Add(component);
			return component;
		}

		public T AddComponent<T>() where T : Component {
			return (T)AddComponent(typeof(T));
		}

		public T GetComponent<T>() where T : class {
			return components.OfType<T>().FirstOrDefault();
		}
	}

	public class Component : Object {
		public GameObject gameObject { get; internal set; }

		public Transform transform {
			get { return gameObject.transform; }
		}

		internal Component CopyTo(GameObject owner) {
			Component copy = (Component)MemberwiseClone();
			copy.gameObject = owner;
			return copy;
		}
	}

	public class MonoBehaviour : Component {
		public void Invoke(string methodName, float time) {
			Scene.invokes.Add(Tuple.Create(this, methodName, Scene.time + time));
		}
	}

	public class Animation : Component {
		public readonly HashSet<string> clips = new HashSet<string>();
		public string playing;

		public bool Play(string animation) {
			if (!clips.Contains(animation)) {
				return false;
			}
			playing = animation;
			return true;
		}
	}

	// The engine's part: the objects of the scene, and one frame of them run at a time.
	public static class Scene {
		public static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<Tuple<MonoBehaviour, string, float>> invokes = new List<Tuple<MonoBehaviour, string, float>>();
		static readonly HashSet<MonoBehaviour> started = new HashSet<MonoBehaviour>();
		internal static float time;

		// Unloads the scene: OnDestroy for each behaviour that started.
		public static void Clear() {
			foreach (MonoBehaviour behaviour in started) {
				Call(behaviour, "OnDestroy");
			}
			objects.Clear();
			invokes.Clear();
			started.Clear();
			time = 0;
		}

		// Start once for each behaviour not yet started, then FixedUpdate, then Update, then the
		// invokes that have come due.
		public static void Frame(float step) {
			Time.deltaTime = step;
			time += step;
			List<MonoBehaviour> behaviours = objects.SelectMany(o => o.components).OfType<MonoBehaviour>().ToList();
			foreach (MonoBehaviour behaviour in behaviours) {
				if (started.Add(behaviour)) {
					Call(behaviour, "Start");
				}
			}
			behaviours.ForEach(b => Call(b, "FixedUpdate"));
			behaviours.ForEach(b => Call(b, "Update"));
			foreach (Tuple<MonoBehaviour, string, float> due in invokes.Where(i => i.Item3 <= time).ToList()) {
				invokes.Remove(due);
				Call(due.Item1, due.Item2);
			}
		}

		static void Call(MonoBehaviour behaviour, string method) {
			MethodInfo info = behaviour.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (info != null) {
				info.Invoke(behaviour, null);
			}
		}
	}

	public static class Time {
		public static float deltaTime { get; internal set; }
	}

	public static class Mathf {
		// A half rounds to the even integer.
		public static int RoundToInt(float f) {
			return (int)Math.Round(f);
		}
	}

	public static class Random {
		static System.Random generator = new System.Random();

		public static void InitState(int seed) {
			generator = new System.Random(seed);
		}

		// max is never returned.
		public static int Range(int min, int max) {
			return generator.Next(min, max);
		}
	}

	public static class Debug {
		public static void Log(object message) {
			Console.WriteLine(message);
		}
	}

	public static class PlayerPrefs {
		static readonly Dictionary<string, int> ints = new Dictionary<string, int>();

		public static int GetInt(string key) {
			int value;
			return ints.TryGetValue(key, out value) ? value : 0;
		}

		public static void SetInt(string key, int value) {
			ints[key] = value;
		}

		public static void DeleteAll() {
			ints.Clear();
		}
	}
}

namespace UnityEngine.UI {

	public class Text : Component {
		public string text;
	}
}

// A plain stand-in for the Unity engine, which these machines lack and no registry serves: only the
// members that the scripts in src/ and the example call, so that the scripts build and run here.
// It is not Unity; it draws nothing and plays no sound.
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine {
	public class Object {
		public string name { get; set; }

		// Clones the GameObject of original with its components, as a root of the scene at that pose;
		// returns the clone, or its component of original's type.
		public static Object Instantiate (Object original, Vector3 position, Quaternion rotation) {
			GameObject source = original as GameObject ?? ((Component)original).gameObject;
			GameObject clone = new GameObject(source.name + "(Clone)");
			foreach (Component component in source.components.Skip(1)) {
				Component copy = (Component)component.MemberwiseClone();
				copy.gameObject = clone;
				clone.components.Add(copy);
			}
			clone.transform.localPosition = position;
			clone.transform.localRotation = rotation;
			Engine.Scene.Add(clone);
			return original is GameObject ? clone : clone.components[source.components.IndexOf((Component)original)];
		}

		// The object leaves the scene at the end of the frame.
		public static void Destroy (Object obj) {
			Engine.destroyed.Add((GameObject)obj);
		}
	}

	public class GameObject : Object {
		internal List<Component> components = new List<Component>();
		public Transform transform { get { return (Transform)components[0]; } }

		public GameObject (string name) {
			this.name = name;
			components.Add(new Transform { gameObject = this });
		}

		public T AddComponent<T> () where T : Component, new() {
			T component = new T { gameObject = this };
			components.Add(component);
			return component;
		}

		public T GetComponent<T> () {
			return components.OfType<T>().FirstOrDefault();
		}
	}

	public class Component : Object {
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }

		public T GetComponent<T> () {
			return gameObject.GetComponent<T>();
		}
	}

	public class MonoBehaviour : Component {
	}

	// Positions add up from parent to child; rotations multiply.
	public class Transform : Component {
		internal List<Transform> children = new List<Transform>();
		private Transform parentTransform;
		public Vector3 localPosition { get; set; }
		public Quaternion localRotation { get; set; } = Quaternion.identity;

		public Transform parent {
			get { return parentTransform; }
			set {
				Vector3 worldPosition = position;
				Quaternion worldRotation = rotation;
				parentTransform?.children.Remove(this);
				Engine.Scene.Remove(gameObject);
				parentTransform = value;
				value.children.Add(this);
				position = worldPosition;
				rotation = worldRotation;
			}
		}

		public Vector3 position {
			get {
				Vector3 origin = parent == null ? Vector3.zero : parent.position;
				return new Vector3(origin.x + localPosition.x, origin.y + localPosition.y, origin.z + localPosition.z);
			}
			set {
				Vector3 origin = parent == null ? Vector3.zero : parent.position;
				localPosition = new Vector3(value.x - origin.x, value.y - origin.y, value.z - origin.z);
			}
		}

		public Quaternion rotation {
			get { return parent == null ? localRotation : Multiply(parent.rotation, localRotation); }
			set {
				if (parent == null) {
					localRotation = value;
					return;
				}
				Quaternion p = parent.rotation;
				float norm = p.x * p.x + p.y * p.y + p.z * p.z + p.w * p.w;
				localRotation = Multiply(new Quaternion(-p.x / norm, -p.y / norm, -p.z / norm, p.w / norm), value);
			}
		}

		// Turns about the object's own axes: z first, then x, then y, as Euler angles do.
		public void Rotate (float xAngle, float yAngle, float zAngle) {
			localRotation = Multiply(localRotation, Multiply(Multiply(Turn(yAngle, 0, 1, 0), Turn(xAngle, 1, 0, 0)), Turn(zAngle, 0, 0, 1)));
		}

		private static Quaternion Turn (float degrees, float x, float y, float z) {
			float half = degrees * System.MathF.PI / 360.0f;
			float sin = System.MathF.Sin(half);
			return new Quaternion(x * sin, y * sin, z * sin, System.MathF.Cos(half));
		}

		public Transform GetChild (int index) {
			return children[index];
		}

		public IEnumerator GetEnumerator () {
			return children.GetEnumerator();
		}

		private static Quaternion Multiply (Quaternion a, Quaternion b) {
			return new Quaternion(a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y,
				a.w * b.y - a.x * b.z + a.y * b.w + a.z * b.x,
				a.w * b.z + a.x * b.y - a.y * b.x + a.z * b.w,
				a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z);
		}
	}

	public class Renderer : Component {
		private Material[] shown = new Material[0];

		// Get gives a copy of the array; set replaces it.
		public Material[] materials {
			get { return (Material[])shown.Clone(); }
			set { shown = value; }
		}

		public Material material { get { return shown[0]; } }
	}

	public class Material : Object {
		public Shader shader;
		public Color color = Color.white;
		private Dictionary<string, Color> colors = new Dictionary<string, Color>();

		public void SetColor (string name, Color value) {
			colors[name] = value;
		}
	}

	public class Shader : Object {
		public static Shader Find (string name) {
			return new Shader { name = name };
		}
	}

	public struct Color {
		public float r, g, b, a;
		public static readonly Color white = new Color(1, 1, 1, 1);
		public static readonly Color green = new Color(0, 1, 0, 1);
		public static readonly Color red = new Color(1, 0, 0, 1);

		public Color (float r, float g, float b, float a) {
			this.r = r;
			this.g = g;
			this.b = b;
			this.a = a;
		}
	}

	public struct Vector2 {
	}

	public struct Vector3 {
		public float x, y, z;
		public static readonly Vector3 zero = new Vector3(0, 0, 0);

		public Vector3 (float x, float y, float z) {
			this.x = x;
			this.y = y;
			this.z = z;
		}
	}

	public struct Quaternion {
		public float x, y, z, w;
		public static readonly Quaternion identity = new Quaternion(0, 0, 0, 1);

		public Quaternion (float x, float y, float z, float w) {
			this.x = x;
			this.y = y;
			this.z = z;
			this.w = w;
		}
	}

	public static class Resources {
		// A Material named path when a file of that name stands in the Resources folder beside the
		// running program, else null.
		public static Object Load (string path) {
			string folder = Path.Combine(System.AppContext.BaseDirectory, "Resources");
			bool found = Directory.Exists(folder) && Directory.EnumerateFiles(folder, path + ".*").Any();
			return found ? new Material { name = path } : null;
		}
	}

	public enum KeyCode { Space, M, Z, Mouse0 }

	public static class Input {
		internal static HashSet<KeyCode> down = new HashSet<KeyCode>();

		public static bool GetKeyDown (KeyCode key) {
			return down.Contains(key);
		}

		// Jump is Space.
		public static bool GetButtonDown (string buttonName) {
			return buttonName == "Jump" && down.Contains(KeyCode.Space);
		}

		// Button 0 is the left button, Mouse0.
		public static bool GetMouseButtonDown (int button) {
			return button == 0 && down.Contains(KeyCode.Mouse0);
		}
	}

	public static class Debug {
		public static void Log (object message) {
			System.Console.WriteLine(message);
		}
	}

	public static class Random {
		// From min up to, not including, max.
		public static int Range (int min, int max) {
			return System.Random.Shared.Next(min, max);
		}
	}

	public class AudioSource : Component {
		public bool mute;
		public bool isPlaying { get; private set; }

		public void Play () {
			isPlaying = true;
		}
	}

	public class AudioClip : Object {
	}

	// Not a Unity type: the host's loop, which the example and the tests drive frame by frame.
	public static class Engine {
		public static List<GameObject> Scene = new List<GameObject>();
		internal static List<GameObject> destroyed = new List<GameObject>();
		private static HashSet<MonoBehaviour> started = new HashSet<MonoBehaviour>();
		private static GameObject lastPointer;

		// One frame, with the pressed keys down for it alone: Update on each started script, the
		// mouse messages, destroyed objects leave, then Start on each script not yet started.
		public static void Frame (GameObject pointer, params KeyCode[] pressed) {
			Input.down = new HashSet<KeyCode>(pressed);
			foreach (MonoBehaviour script in Scripts().Where(started.Contains)) {
				Send(script, "Update");
			}
			if (pointer != null) {
				pointer.components.OfType<MonoBehaviour>().ToList().ForEach(script => Send(script, "OnMouseOver"));
			}
			if (lastPointer != null && lastPointer != pointer) {
				lastPointer.components.OfType<MonoBehaviour>().ToList().ForEach(script => Send(script, "OnMouseExit"));
			}
			lastPointer = pointer;
			foreach (GameObject gone in destroyed) {
				gone.transform.parent?.children.Remove(gone.transform);
				Scene.Remove(gone);
			}
			destroyed.Clear();
			List<MonoBehaviour> fresh;
			while ((fresh = Scripts().Where(script => !started.Contains(script)).ToList()).Count > 0) {
				foreach (MonoBehaviour script in fresh) {
					started.Add(script);
					Send(script, "Start");
				}
			}
			Input.down.Clear();
		}

		// Every script on the scene's roots and all their children, as the scene stands now.
		private static List<MonoBehaviour> Scripts () {
			List<MonoBehaviour> scripts = new List<MonoBehaviour>();
			List<Transform> open = Scene.Select(root => root.transform).ToList();
			while (open.Count > 0) {
				Transform next = open[0];
				open.RemoveAt(0);
				open.InsertRange(0, next.children);
				scripts.AddRange(next.gameObject.components.OfType<MonoBehaviour>());
			}
			return scripts;
		}

		// Messages are called by name, public or not.
		private static void Send (MonoBehaviour script, string message) {
			script.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(script, null);
		}
	}
}

//Stand-in for the Unity engine (Unity 4 API): only the members that src/ and the host call.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine {
	
	public class Object {
		public string name;
		
		/// <summary>
		/// Unlike Unity, which clones every component and keeps the rotation, this stub makes an
		/// empty object that keeps only the name plus "(Clone)", the tag and the position.
		/// </summary>
		public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation) {
			GameObject copy = new GameObject(original.name + "(Clone)");
			copy.tag = original.tag;
			copy.transform.position = position;
			return copy;
		}
	}
	
	public class GameObject : Object {
		//every object made, in the order made: the loaded scene
		public static List<GameObject> sceneObjects = new List<GameObject>();
		public string tag = "Untagged";
		public Transform transform;
		private List<Component> components = new List<Component>();
		
		public GameObject(string name) {
			this.name = name;
			transform = AddComponent<Transform>();
			sceneObjects.Add(this);
		}
		
		public Renderer renderer { get { return GetComponent<Renderer>(); } }
		public bool activeSelf { get; private set; } = true;
		
		/// <summary>
		/// Deactivating sends nothing here, unlike Unity, which calls OnDisable; only the change
		/// from inactive to active sends OnEnable.
		/// </summary>
		public void SetActive(bool value) {
			bool enabling = value && !activeSelf;
			activeSelf = value;
			if(enabling) {
				SendMessage("OnEnable");
			}
		}
		
		public T AddComponent<T>() where T : Component, new() {
			T component = new T();
			component.gameObject = this;
			components.Add(component);
			return component;
		}
		
		public T GetComponent<T>() where T : Component {
			return components.OfType<T>().FirstOrDefault();
		}
		
		//calls the method of that name, public or not, on each component
		public void SendMessage(string methodName, object value = null) {
			foreach(Component component in components.ToArray()) {
				MethodInfo method = component.GetType().GetMethod(methodName, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance);
				if(method != null) {
					method.Invoke(component, method.GetParameters().Length == 0 ? null : new object[] { value });
				}
			}
		}
	}
	
	public class Component : Object {
		public GameObject gameObject;
		public Transform transform { get { return gameObject.transform; } }
		public string tag { get { return gameObject.tag; } }
	}
	
	public class Behaviour : Component { }
	public class MonoBehaviour : Behaviour { }
	
	public class Transform : Component {
		public Vector3 position;
		public Quaternion rotation;
	}
	
	public struct Vector2 {
		public float x, y;
		public Vector2(float x, float y) { this.x = x; this.y = y; }
	}
	
	public struct Vector3 {
		public float x, y, z;
		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
	}
	
	public struct Quaternion { }
	
	public struct Rect {
		public float x, y, width, height;
		public Rect(float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }
	}
	
	public class GUITexture : Behaviour {
		public Rect pixelInset;
		
		public bool HitTest(Vector2 screenPoint) {
			float left = transform.position.x * Screen.width + pixelInset.x;
			float bottom = transform.position.y * Screen.height + pixelInset.y;
			return screenPoint.x >= left && screenPoint.x <= left + pixelInset.width && screenPoint.y >= bottom && screenPoint.y <= bottom + pixelInset.height;
		}
	}
	
	public class GUIText : Behaviour {
		public int fontSize;
	}
	
	public enum LightShadows { None, Hard, Soft }
	
	public class Light : Behaviour {
		public LightShadows shadows;
	}
	
	public class Collider : Component { }
	
	public class Renderer : Component {
		public Material material = new Material();
	}
	
	public class Texture2D : Object { }
	
	public class Material : Object {
		public Texture2D mainTexture;
		private Dictionary<string, Vector2> offsets = new Dictionary<string, Vector2>();
		
		public void SetTextureOffset(string propertyName, Vector2 offset) { offsets[propertyName] = offset; }
		/// <summary>
		/// An offset that was never set throws here, while Unity returns a zero offset.
		/// </summary>
		public Vector2 GetTextureOffset(string propertyName) { return offsets[propertyName]; }
	}
	
	public static class Time {
		public static float timeSinceLevelLoad;
		public static float timeScale = 1f;
	}
	
	public static class Screen {
		public static int width = 1080;
		public static int height = 1920;
	}
	
	public static class Mathf {
		public static int RoundToInt(float f) { return (int)Math.Round(f); }
	}
	
	public static class Debug {
		public static void Log(object message) { Console.WriteLine(message); }
	}
	
	public enum TouchPhase { Began, Ended }
	
	public struct Touch {
		public Vector2 position;
		public TouchPhase phase;
	}
	
	public static class Input {
		//the host puts the touches of the frame here
		public static Touch[] touches = new Touch[0];
		public static int touchCount { get { return touches.Length; } }
		public static Touch GetTouch(int index) { return touches[index]; }
	}
	
	public static class Random {
		private static System.Random generator = new System.Random();
		public static int seed { set { generator = new System.Random(value); } }
		
		public static int Range(int min, int max) { return generator.Next(min, max); }
		public static float Range(float min, float max) { return min + (float)generator.NextDouble() * (max - min); }
	}
	
	//Saved values live in a small file, so they outlive the run.
	public static class PlayerPrefs {
		private const string path = "playerprefs.txt";
		private static Dictionary<string, int> values = new Dictionary<string, int>();
		
		static PlayerPrefs() {
			if(File.Exists(path)) {
				foreach(string line in File.ReadAllLines(path)) {
					string[] pair = line.Split('=');
					values[pair[0]] = int.Parse(pair[1]);
				}
			}
		}
		
		public static int GetInt(string key, int defaultValue) { return values.GetValueOrDefault(key, defaultValue); }
		public static void SetInt(string key, int value) { values[key] = value; }
		public static void DeleteAll() { values.Clear(); }
		
		public static void Save() {
			File.WriteAllLines(path, values.Select(pair => pair.Key + "=" + pair.Value));
		}
	}
	
	//No scenes and no browser here: each call prints what was asked and keeps it for the host.
	public static class Application {
		public static int loadedLevel;
		public static string openedURL;
		
		public static void LoadLevel(int index) {
			loadedLevel = index;
			Debug.Log("LoadLevel " + index);
		}
		
		public static void OpenURL(string url) {
			openedURL = url;
			Debug.Log("OpenURL " + url);
		}
	}
}

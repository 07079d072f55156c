// Stand-in for the Unity engine, which can't be had here. It holds only the members that the
// game's scripts call, enough for them to run on .NET. There is no renderer and no frame loop:
// the host's part (example/) builds the scene objects and sends Start, Update and
// OnApplicationQuit, as Unity would.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Text.Json;
using System.Text.Json.Serialization;

namespace UnityEngine {

	public class Object {
		public string name;
	}

	public class Component : Object {
		public GameObject gameObject;

		public Transform transform { get { return gameObject.transform; } }

		public T GetComponent<T>() where T : Component {
			return gameObject.GetComponent<T>();
		}
	}

	public class Transform : Component {
		public Transform parent;
		public Vector3 localScale = Vector3.one;
		public Vector3 position;
	}

	public class MonoBehaviour : Component {
		// Steps the routine to its end at once. A yielded IEnumerator runs as a nested routine.
		public void StartCoroutine(IEnumerator _routine) {
			while(_routine.MoveNext()) {
				IEnumerator nested = _routine.Current as IEnumerator;
				if(null != nested) {
					StartCoroutine(nested);
				}
			}
		}
	}

	public class GameObject : Object {
		public Transform transform;
		internal List<Component> components = new List<Component>();

		public GameObject(string _strName) {
			name = _strName;
			transform = new Transform();
			transform.gameObject = this;
		}

		public GameObject gameObject { get { return this; } }

		public T AddComponent<T>() where T : Component {
			return (T)AddComponent(typeof(T));
		}

		// As in Unity, the component's Awake runs as it is added.
		public Component AddComponent(Type _type) {
			Component component = (Component)Activator.CreateInstance(_type);
			component.gameObject = this;
			component.name = name;
			components.Add(component);
			Call(component, "Awake");
			return component;
		}

		public T GetComponent<T>() where T : Component {
			foreach(Component component in components) {
				if(component is T) {
					return (T)component;
				}
			}
			return null;
		}

		// Calls the method of that name, public or not, on each component that has one.
		public void SendMessage(string _strMethod) {
			foreach(Component component in components.ToArray()) {
				Call(component, _strMethod);
			}
		}

		static void Call(Component _component, string _strMethod) {
			MethodInfo method = _component.GetType().GetMethod(_strMethod, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null);
			if(null != method) {
				method.Invoke(_component, BindingFlags.DoNotWrapExceptions, null, null, null);
			}
		}
	}

	public struct Vector3 {
		public float x;
		public float y;
		public float z;

		public Vector3(float _x, float _y, float _z) {
			x = _x;
			y = _y;
			z = _z;
		}

		public static Vector3 one { get { return new Vector3(1, 1, 1); } }
	}

	[AttributeUsage(AttributeTargets.Field)]
	public class SerializeField : Attribute {
	}

	public static class Time {
		// Set by the host's part before each frame.
		public static float deltaTime;
	}

	public static class Random {
		static System.Random s_Random = new System.Random();

		public static int Range(int _iMin, int _iMax) {
			return s_Random.Next(_iMin, _iMax);
		}
	}

	public static class Debug {
		public static void Log(object _message) {
			Console.WriteLine(_message);
		}

		public static void LogError(object _message) {
			Console.WriteLine("ERROR " + _message);
		}

		public static void LogErrorFormat(string _strFormat, params object[] _args) {
			LogError(string.Format(_strFormat, _args));
		}
	}

	public static class Application {
		// The save folder. The host's part or a test sets it.
		public static string persistentDataPath = ".";
	}

	public static class JsonUtility {
		static JsonSerializerOptions s_Options = new JsonSerializerOptions { IncludeFields = true, Converters = { new JsonStringEnumConverter() } };

		public static string ToJson(object _obj) {
			return JsonSerializer.Serialize(_obj, _obj.GetType(), s_Options);
		}

		public static T FromJson<T>(string _strJson) {
			return JsonSerializer.Deserialize<T>(_strJson, s_Options);
		}
	}

	public class TextAsset : Object {
		public string text;
	}

	public static class Resources {
		// A TextAsset from the Resources folder beside the program, found by name without its
		// extension; null where there is none.
		public static Object Load(string _strPath) {
			string[] files = Directory.GetFiles(Path.Combine(AppContext.BaseDirectory, "Resources"), _strPath + ".*");
			if(files.Length == 0) {
				return null;
			}
			TextAsset asset = new TextAsset();
			asset.text = File.ReadAllText(files[0]);
			return asset;
		}
	}
}

// Stand-in for UnityEngine, the API of the Unity 4 host engine, which is not rebuilt here: only the members that the
// game's scripts call and the few that their host needs, behaving as Unity does where the scripts can see it.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Object
	{
		public string name;

		/// <summary>
		/// Unity destroys at the end of the frame; this stub takes the object and its children out
		/// of the scene at once.
		/// </summary>
		public static void DestroyObject(Object obj)
		{
			GameObject gameObject = (GameObject)obj;
			GameObject.scene.Remove(gameObject);
			GameObject.scene.FindAll(o => o.transform.parent == gameObject.transform).ForEach(DestroyObject);
		}
	}

	public class GameObject : Object
	{
		public static List<GameObject> scene = new();

		public List<Component> components = new();

		public Transform transform;

		public bool active = true;

		public GameObject(string name)
		{
			this.name = name;
			transform = AddComponent<Transform>();
			scene.Add(this);
		}

		public static GameObject Find(string name) => scene.Find(o => o.active && o.name == name);

		public void SendMessage(string methodName)
		{
			foreach (Component component in components.ToArray())
			{
				component.Call(methodName);
			}
		}

		public Component AddComponent(Type type)
		{
			Component component = (Component)Activator.CreateInstance(type);
			component.gameObject = this;
			components.Add(component);
			return component;
		}

		public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));
	}

	public class Component : Object
	{
		public GameObject gameObject;

		public Transform transform => gameObject.transform;

		public AudioSource audio => (AudioSource)gameObject.components.Find(c => c is AudioSource);

		public GUITexture guiTexture => (GUITexture)gameObject.components.Find(c => c is GUITexture);

		/// <summary>
		/// Only public methods are reached here, while Unity's SendMessage also calls private ones;
		/// a message no component takes is dropped silently, where Unity logs an error.
		/// </summary>
		internal void Call(string methodName) => GetType().GetMethod(methodName)?.Invoke(this, null);
	}

	public class MonoBehaviour : Component
	{
		public void Invoke(string methodName, float time) => Time.invokes.Add((Time.time + time, this, methodName));
	}

	public class Transform : Component
	{
		public Transform parent;

		public void DetachChildren() => GameObject.scene.FindAll(o => o.transform.parent == this).ForEach(o => o.transform.parent = null);
	}

	public class GUITexture : Component
	{
		public Texture2D texture;

		public Rect pixelInset;

		public bool HitTest(Vector2 screenPosition) => screenPosition.x >= pixelInset.x && screenPosition.x < pixelInset.x + pixelInset.width && screenPosition.y >= pixelInset.y && screenPosition.y < pixelInset.y + pixelInset.height;
	}

	public class AudioSource : Component
	{
		// There is no sound device here: the clip's name is printed instead.
		public void PlayOneShot(AudioClip clip) => Console.WriteLine("sound: " + clip.name);
	}

	public class Texture2D : Object { }

	public class AudioClip : Object { }

	public struct Rect
	{
		public float x, y, width, height;
	}

	public struct Vector2
	{
		public float x, y;
	}

	public struct Touch
	{
		public TouchPhase phase;

		public Vector2 position;
	}

	public enum TouchPhase
	{
		Began,
		Ended
	}

	public enum KeyCode
	{
		None,
		Escape
	}

	public enum RuntimePlatform
	{
		WindowsPlayer,
		Android
	}

	// What the host has set for the current frame.
	public static class Input
	{
		public static Touch[] touches = new Touch[0];

		public static KeyCode keyDown;

		public static int touchCount => touches.Length;

		public static Touch GetTouch(int index) => touches[index];

		public static bool GetKeyDown(KeyCode key) => key == keyDown;
	}

	public static class PlayerPrefs
	{
		public static Dictionary<string, int> ints = new();

		public static int GetInt(string key) => ints.GetValueOrDefault(key);

		public static void SetInt(string key, int value) => ints[key] = value;

		public static void DeleteAll() => ints.Clear();
	}

	public static class Time
	{
		public static float timeScale = 1;

		public static float time;

		internal static List<(float due, MonoBehaviour behaviour, string methodName)> invokes = new();

		// The host lets game time pass: the Invokes that fall due run, unless their object has left the scene.
		public static void Pass(float seconds)
		{
			time += seconds * timeScale;
			foreach (var invoke in invokes.FindAll(i => i.due <= time))
			{
				invokes.Remove(invoke);
				if (GameObject.scene.Contains(invoke.behaviour.gameObject))
				{
					invoke.behaviour.Call(invoke.methodName);
				}
			}
		}
	}

	// There are no scenes here: a level asked for is recorded and printed.
	public static class Application
	{
		public static RuntimePlatform platform;

		public static string loadedLevelName;

		public static bool hasQuit;

		public static void LoadLevel(string name)
		{
			loadedLevelName = name;
			Console.WriteLine("level loaded: " + name);
		}

		public static void Quit()
		{
			hasQuit = true;
			Console.WriteLine("application quits");
		}
	}

	public static class Debug
	{
		public static void Log(object message) => Console.WriteLine(message);
	}

	public static class Random
	{
		static System.Random random = new System.Random();

		public static int Range(int min, int max) => random.Next(min, max);
	}
}

// Stand-in for the rest of Unity's runtime that the game uses (UnityEngine): time, input, the
// screen and camera, stored prefs, logging, random numbers, sound, particles, sprites and the
// Android bridge. Sound and particles only say, on standard error, that they play; there is
// no renderer, no audio device and no Java here.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public static class Time
	{
		public static float deltaTime { get; internal set; }
	}

	public static class Input
	{
		internal static bool buttonDown;

		public static Vector3 mousePosition { get; internal set; }

		public static bool GetMouseButtonDown (int button)
		{
			return button == 0 && buttonDown;
		}
	}

	public static class Screen
	{
		public static int width { get { return 1080; } }
		public static int height { get { return 1920; } }
	}

	/// <summary>
	/// An orthographic camera looking along z; its view is 2 × orthographicSize world units high.
	/// </summary>
	public class Camera : Behaviour
	{
		public float orthographicSize = 5;

		public static Camera main {
			get { return (Camera)Object.FindObjectsOfType (typeof(Camera), false).FirstOrDefault (); }
		}

		float pixelsPerUnit { get { return Screen.height / (2 * orthographicSize); } }

		public Vector3 ScreenToWorldPoint (Vector3 position)
		{
			Vector3 eye = transform.position;
			return new Vector3 (eye.x + (position.x - Screen.width / 2f) / pixelsPerUnit,
				eye.y + (position.y - Screen.height / 2f) / pixelsPerUnit, eye.z + position.z);
		}

		public Vector3 WorldToScreenPoint (Vector3 position)
		{
			Vector3 eye = transform.position;
			return new Vector3 ((position.x - eye.x) * pixelsPerUnit + Screen.width / 2f,
				(position.y - eye.y) * pixelsPerUnit + Screen.height / 2f, position.z - eye.z);
		}
	}

	public enum NetworkReachability
	{
		NotReachable,
		ReachableViaLocalAreaNetwork
	}

	public static class Application
	{
		public static int targetFrameRate;

		public static NetworkReachability internetReachability {
			get { return NetworkReachability.ReachableViaLocalAreaNetwork; }
		}
	}

	/// <summary>
	/// Kept in memory for the run; an unset key reads 0.
	/// </summary>
	public static class PlayerPrefs
	{
		static Dictionary<string, int> ints = new Dictionary<string, int> ();

		public static int GetInt (string key)
		{
			int value;
			return ints.TryGetValue (key, out value) ? value : 0;
		}

		public static void SetInt (string key, int value)
		{
			ints [key] = value;
		}

		public static void DeleteAll ()
		{
			ints.Clear ();
		}
	}

	public static class Debug
	{
		public static void Log (object message)
		{
			Console.Error.WriteLine (message);
		}
	}

	public static class Random
	{
		static System.Random random = new System.Random ();

		public static int RandomRange (int min, int max)
		{
			return random.Next (min, max);
		}
	}

	public class AudioSource : Behaviour
	{
		public bool isPlaying { get; private set; }

		public void Play ()
		{
			isPlaying = true;
			Debug.Log ("AudioSource of " + name + " plays");
		}

		public void Play (ulong delay)
		{
			isPlaying = true;
			Debug.Log ("AudioSource of " + name + " plays after " + delay + " samples");
		}
	}

	public static class AudioListener
	{
		public static bool pause;
	}

	public class ParticleSystem : Component
	{
		public bool isPlaying { get; private set; }

		public void Play ()
		{
			isPlaying = true;
			Debug.Log ("ParticleSystem " + name + " plays");
		}
	}

	/// <summary>
	/// A blank placeholder: only its name tells which picture it stands for.
	/// </summary>
	public class Sprite : Object
	{
	}

	public class SpriteRenderer : Behaviour
	{
		public Sprite sprite;
	}

	/// <summary>
	/// There is no Java here: the object takes its calls and does nothing.
	/// </summary>
	public class AndroidJavaObject
	{
		public AndroidJavaObject (string className, params object[] args)
		{
		}

		public void Call (string methodName, params object[] args)
		{
		}
	}
}

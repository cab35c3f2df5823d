// Stand-in for the rest of the Unity engine API that the scripts call: Debug and Application,
// PlayerPrefs, Resources, assets, Animator, Rigidbody, Camera, Canvas, LayerMask. Not Unity.
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	public enum LogType { Error, Assert, Warning, Log, Exception }

	public static class Application
	{
		public delegate void LogCallback(string condition, string stackTrace, LogType type);
		public static event LogCallback logMessageReceived;
		public static string persistentDataPath = Path.Combine(Path.GetTempPath(), "unity-stand-in");

		internal static void Log(object message, LogType type)
		{
			string text = message == null ? "Null" : message.ToString();
			System.Console.WriteLine(type == LogType.Log ? text : type + ": " + text);
			// The stack trace is always empty here; Unity passes the real one.
			logMessageReceived?.Invoke(text, string.Empty, type);
		}
	}

	public static class Debug
	{
		public static void Log(object message) { Application.Log(message, LogType.Log); }
		public static void LogWarning(object message) { Application.Log(message, LogType.Warning); }
		public static void LogError(object message) { Application.Log(message, LogType.Error); }
	}

	/// <summary>Keeps its values in a file under Application.persistentDataPath.</summary>
	public static class PlayerPrefs
	{
		static string FilePath { get { return Path.Combine(Application.persistentDataPath, "PlayerPrefs.txt"); } }

		static Dictionary<string, string> Read()
		{
			if (!File.Exists(FilePath))
				return new Dictionary<string, string>();
			return File.ReadAllLines(FilePath).Select(l => l.Split('=', 2)).ToDictionary(p => p[0], p => p[1]);
		}

		public static bool HasKey(string key) { return Read().ContainsKey(key); }
		public static int GetInt(string key, int defaultValue = 0)
		{
			return Read().TryGetValue(key, out var value) ? int.Parse(value) : defaultValue;
		}
		/// <summary>
		/// Each SetInt rewrites the file at once; Unity keeps changes in memory until
		/// PlayerPrefs.Save or quitting.
		/// </summary>
		public static void SetInt(string key, int value)
		{
			var values = Read();
			values[key] = value.ToString();
			Directory.CreateDirectory(Application.persistentDataPath);
			File.WriteAllLines(FilePath, values.Select(p => p.Key + "=" + p.Value));
		}
	}

	/// <summary>Assets that the host placed, and text assets from the output's Resources folder.</summary>
	public static class Resources
	{
		static Dictionary<string, Object> sAssets = new Dictionary<string, Object>();

		public static void Place(string path, Object asset)
		{
			if (asset is GameObject go)
				Engine.MakeAsset(go);
			sAssets[path] = asset;
		}

		internal static void Clear() { sAssets.Clear(); }

		public static Object Load(string path)
		{
			if (sAssets.TryGetValue(path, out var asset))
				return asset;
			string file = Path.Combine(System.AppContext.BaseDirectory, "Resources", path + ".txt");
			return File.Exists(file) ? new TextAsset { name = path, text = File.ReadAllText(file) } : null;
		}

		public static T Load<T>(string path) where T : Object { return Load(path) as T; }
	}

	public class TextAsset : Object { public string text; }
	public class AudioClip : Object { }
	public class Sprite : Object { }

	/// <summary>
	/// CrossFade sets the state. Each clip lasts 1 s at speed 1; when it ends it raises its
	/// one animation event, OnEventTrigger(stateName), and starts again.
	/// </summary>
	public class Animator : Behaviour
	{
		public float speed = 1f;
		string mState;
		float mTime;

		public void CrossFade(string stateName, float transitionDuration) { mState = stateName; mTime = 0; }
		/// <summary>
		/// layerIndex is ignored, so every layer reports the one state set by CrossFade.
		/// </summary>
		public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex) { return new AnimatorStateInfo(mState); }

		void Update()
		{
			if (mState == null)
				return;
			mTime += Time.deltaTime * speed;
			if (mTime >= 1f)
			{
				mTime = 0;
				SendMessage("OnEventTrigger", mState);
			}
		}
	}

	public struct AnimatorStateInfo
	{
		readonly string mName;
		internal AnimatorStateInfo(string name) { mName = name; }
		public bool IsName(string name) { return mName == name; }
	}

	public class Rigidbody : Component
	{
		/// <summary>The sum of the forces added.</summary>
		public Vector3 addedForce;
		/// <summary>
		/// Forces only add up here: nothing moves the body or clears the sum, whereas Unity applies
		/// them in the next physics step.
		/// </summary>
		public void AddForce(Vector3 force) { addedForce += force; }
	}

	/// <summary>A pinhole camera looking along its forward axis.</summary>
	public class Camera : Behaviour
	{
		public float fieldOfView = 60f;

		public Vector3 WorldToScreenPoint(Vector3 position)
		{
			Vector3 p = Quaternion.Inverse(transform.rotation) * (position - transform.position);
			float focal = Screen.height / 2f / System.MathF.Tan(fieldOfView * System.MathF.PI / 360f);
			return new Vector3(Screen.width / 2f + p.x / p.z * focal, Screen.height / 2f + p.y / p.z * focal, p.z);
		}
	}

	public class Canvas : Behaviour { }

	public static class LayerMask
	{
		static readonly string[] sLayers = { "Default", "TransparentFX", "Ignore Raycast", "", "Water", "UI" };
		public static int NameToLayer(string layerName) { return System.Array.IndexOf(sLayers, layerName); }
	}
}

// Stand-in for the Unity player's frame loop, with Time, Input and Screen: the host builds a scene
// in code and calls Engine.Tick. Not Unity; messages are found by name, as Unity finds them.
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		static List<GameObject> sObjects = new List<GameObject>();
		static List<Object> sToDestroy = new List<Object>();
		static List<Coroutine> sCoroutines = new List<Coroutine>();
		static Dictionary<(System.Type, string, int), MethodInfo> sMessages = new Dictionary<(System.Type, string, int), MethodInfo>();

		/// <summary>An empty scene at time 0.</summary>
		public static void Reset()
		{
			sObjects.Clear();
			sToDestroy.Clear();
			sCoroutines.Clear();
			Resources.Clear();
			Time.time = 0;
		}

		/// <summary>Runs frames of one fixed step each: Start, FixedUpdate, Update, coroutines, Destroys.</summary>
		public static void Tick(int frames = 1)
		{
			for (int f = 0; f < frames; f++)
			{
				Time.deltaTime = Time.fixedDeltaTime;
				Time.time += Time.deltaTime;
				var behaviours = LiveObjects().SelectMany(g => g.mComponents).OfType<Behaviour>().ToList();
				foreach (var b in behaviours.Where(b => !b.mStarted && b.mAwoken && Runs(b)))
				{
					b.mStarted = true;
					Send(b, "Start", null);
				}
				foreach (var name in new[] { "FixedUpdate", "Update" })
					foreach (var b in behaviours.Where(b => b.mStarted && Runs(b)))
						Send(b, name, null);
				// A coroutine is dropped when its owner is disabled as well as when its object
				// goes inactive; Unity keeps a disabled behaviour's coroutines and stops them only
				// on deactivation or destruction.
				foreach (var c in sCoroutines.ToList())
					if (c.owner == null || !Runs(c.owner))
						sCoroutines.Remove(c);
					else if (Time.time >= c.resumeTime - 1e-4f)
						Resume(c);
				foreach (var obj in sToDestroy.ToList())
					DestroyNow(obj);
				sToDestroy.Clear();
				Input.EndFrame();
			}
		}

		static bool Runs(Behaviour b)
		{
			return !b.mDestroyed && b.enabled && b.gameObject.activeInHierarchy;
		}

		internal static IEnumerable<GameObject> LiveObjects() { return sObjects.ToList(); }

		internal static void Register(GameObject go) { sObjects.Add(go); }

		// Assets (prefabs) live outside the scene: not found, not updated, not awoken.
		internal static void MakeAsset(GameObject go)
		{
			go.mIsAsset = true;
			sObjects.Remove(go);
			foreach (Transform child in go.transform.mChildren)
				MakeAsset(child.gameObject);
		}

		internal static void Awake(Component c)
		{
			if (c.mAwoken || c.gameObject.mIsAsset)
				return;
			c.mAwoken = true;
			Send(c, "Awake", null);
		}

		internal static void AwakeAll(GameObject go)
		{
			if (!go.activeInHierarchy)
				return;
			foreach (var c in go.mComponents.ToList())
				Awake(c);
			foreach (var child in go.transform.mChildren.ToList())
				AwakeAll(child.gameObject);
		}

		internal static void Send(Component c, string name, object value)
		{
			int count = value == null ? 0 : 1;
			var key = (c.GetType(), name, count);
			if (!sMessages.TryGetValue(key, out var method))
			{
				for (var t = c.GetType(); method == null && t != null; t = t.BaseType)
					method = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
						.FirstOrDefault(m => m.Name == name && m.GetParameters().Length == count);
				sMessages[key] = method;
			}
			if (method == null)
				return;
			try
			{
				method.Invoke(c, value == null ? null : new[] { value });
			}
			catch (TargetInvocationException e)
			{
				// The exception escapes Tick and ends the frame, whereas Unity logs an exception
				// thrown by a message and goes on with the frame.
				System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(e.InnerException).Throw();
			}
		}

		internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
		{
			var c = new Coroutine { owner = owner, routine = routine };
			sCoroutines.Add(c);
			Resume(c);
			return c;
		}

		internal static void StopCoroutine(IEnumerator routine)
		{
			sCoroutines.RemoveAll(c => c.routine == routine);
		}

		static void Resume(Coroutine c)
		{
			if (!c.routine.MoveNext())
			{
				sCoroutines.Remove(c);
				return;
			}
			// Any yield other than WaitForSeconds, a nested coroutine included, waits exactly one
			// step; Unity waits for a yielded coroutine to finish.
			var wait = c.routine.Current as WaitForSeconds;
			c.resumeTime = Time.time + (wait == null ? Time.fixedDeltaTime : wait.seconds);
		}

		internal static void Destroy(Object obj)
		{
			if ((object)obj != null)
				sToDestroy.Add(obj);
		}

		/// <summary>
		/// No OnDisable or OnDestroy message is sent, unlike Unity.
		/// </summary>
		static void DestroyNow(Object obj)
		{
			if (obj is Component component)
			{
				component.gameObject.mComponents.Remove(component);
				component.mDestroyed = true;
				return;
			}
			var go = (GameObject)obj;
			go.transform.SetParent(null);
			MarkDestroyed(go);
		}

		static void MarkDestroyed(GameObject go)
		{
			go.mDestroyed = true;
			sObjects.Remove(go);
			foreach (var c in go.mComponents)
				c.mDestroyed = true;
			foreach (var child in go.transform.mChildren)
				MarkDestroyed(child.gameObject);
		}

		// Copies a GameObject with its children and components; references inside the copy point
		// at the copy.
		internal static GameObject Clone(GameObject original)
		{
			var map = new Dictionary<Object, Object>();
			var copy = CloneTree(original, null, map);
			copy.name = original.name + "(Clone)";
			foreach (var c in map.Values.OfType<Component>())
				for (var t = c.GetType(); t != typeof(Component); t = t.BaseType)
					foreach (var field in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
						if (field.GetValue(c) is Object target && map.TryGetValue(target, out var mapped))
							field.SetValue(c, mapped);
			AwakeAll(copy);
			return copy;
		}

		static GameObject CloneTree(GameObject original, Transform parent, Dictionary<Object, Object> map)
		{
			var go = new GameObject(original);
			map[original] = go;
			foreach (var c in original.mComponents)
			{
				// MemberwiseClone shares lists, arrays and other non-Object fields with the
				// original, whereas Unity's Instantiate gives the copy its own serialized values.
				var copy = (Component)c.Copy();
				copy.gameObject = go;
				copy.mAwoken = copy.mStarted = false;
				go.mComponents.Add(copy);
				map[c] = copy;
			}
			go.transform = (Transform)map[original.transform];
			go.transform.mParent = null;
			go.transform.mChildren = new List<Transform>();
			Register(go);
			if (parent != null)
			{
				go.transform.mParent = parent;
				parent.mChildren.Add(go.transform);
			}
			foreach (var child in original.transform.mChildren)
				CloneTree(child.gameObject, go.transform, map);
			return go;
		}
	}

	public static class Time
	{
		public static float fixedDeltaTime = 0.02f;
		public static float deltaTime = 0.02f;
		public static float time;
	}

	public enum KeyCode { Mouse0 = 323, Mouse1 = 324 }

	/// <summary>Values that the host sets; a pressed key counts as down for one frame.</summary>
	public static class Input
	{
		static HashSet<KeyCode> sDown = new HashSet<KeyCode>();
		public static Vector3 mousePosition;
		public static void PressKey(KeyCode key) { sDown.Add(key); }
		public static bool GetKeyDown(KeyCode key) { return sDown.Contains(key); }
		internal static void EndFrame() { sDown.Clear(); }
	}

	public static class Screen
	{
		public static int width = 1920;
		public static int height = 1080;
	}
}

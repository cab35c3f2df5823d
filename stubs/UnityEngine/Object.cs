// Stand-in for Unity's object model (UnityEngine.Object, GameObject, Component, Behaviour,
// MonoBehaviour): only what the game's scripts call. Not Unity; the frame loop is in Engine.cs.
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Object
	{
		internal bool mDestroyed;
		string mName;

		public virtual string name { get { return mName; } set { mName = value; } }

		// As in Unity, a destroyed object compares equal to null.
		public static bool operator ==(Object a, Object b)
		{
			bool aNull = (object)a == null || a.mDestroyed, bNull = (object)b == null || b.mDestroyed;
			if (aNull || bNull)
				return aNull && bNull;
			return ReferenceEquals(a, b);
		}
		public static bool operator !=(Object a, Object b) { return !(a == b); }
		public override bool Equals(object other) { return other is Object o ? this == o : other == null && mDestroyed; }
		public override int GetHashCode() { return System.Runtime.CompilerServices.RuntimeHelpers.GetHashCode(this); }

		public static void Destroy(Object obj) { Engine.Destroy(obj); }

		/// <summary>
		/// A null original, or one that is neither a GameObject nor a Component, such as a
		/// TextAsset, throws NullReferenceException here; Unity throws ArgumentException for null
		/// and clones other assets.
		/// </summary>
		public static T Instantiate<T>(T original) where T : Object
		{
			if (original is GameObject go)
				return (T)(Object)Engine.Clone(go);
			var component = original as Component;
			var copy = Engine.Clone(component.gameObject);
			int index = component.gameObject.mComponents.IndexOf(component);
			return (T)(Object)copy.mComponents[index];
		}

		public static T[] FindObjectsOfType<T>() where T : Object
		{
			return Engine.LiveObjects().Where(g => g.activeInHierarchy)
				.SelectMany(g => g.mComponents).OfType<T>().ToArray();
		}

		internal Object Copy() { return (Object)MemberwiseClone(); }
	}

	public sealed class GameObject : Object
	{
		internal List<Component> mComponents = new List<Component>();
		internal bool mIsAsset;
		bool mActive = true;
		public Transform transform;
		public int layer;
		public string tag = "Untagged";

		public GameObject(string name = "New Game Object", params System.Type[] components)
		{
			this.name = name;
			transform = components.Contains(typeof(RectTransform)) ? new RectTransform() : new Transform();
			transform.gameObject = this;
			mComponents.Add(transform);
			Engine.Register(this);
			foreach (var type in components.Where(t => !typeof(Transform).IsAssignableFrom(t)))
				AddComponent(type);
		}

		internal GameObject(GameObject original)
		{
			name = original.name;
			layer = original.layer;
			tag = original.tag;
			mActive = original.mActive;
		}

		public bool activeSelf { get { return mActive; } }
		public bool activeInHierarchy
		{
			get { return mActive && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		/// <summary>
		/// Only Awake follows activation here; no OnEnable or OnDisable is sent, unlike Unity.
		/// </summary>
		public void SetActive(bool value)
		{
			mActive = value;
			if (value)
				Engine.AwakeAll(this);
		}

		public T GetComponent<T>()
		{
			return mComponents.OfType<T>().FirstOrDefault();
		}

		public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }

		public Component AddComponent(System.Type type)
		{
			var component = (Component)System.Activator.CreateInstance(type);
			component.gameObject = this;
			mComponents.Add(component);
			if (activeInHierarchy && !mIsAsset)
				Engine.Awake(component);
			return component;
		}

		/// <summary>
		/// Nothing is logged when no component has the method, unlike Unity's default, which
		/// requires a receiver.
		/// </summary>
		public void SendMessage(string methodName, object value)
		{
			foreach (var component in mComponents.ToArray())
				Engine.Send(component, methodName, value);
		}

		public static GameObject Find(string name)
		{
			return Engine.LiveObjects().FirstOrDefault(g => g.name == name && g.activeInHierarchy);
		}

		public static GameObject FindGameObjectWithTag(string tag)
		{
			return Engine.LiveObjects().FirstOrDefault(g => g.tag == tag && g.activeInHierarchy);
		}
	}

	public class Component : Object
	{
		internal bool mAwoken, mStarted;
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
		public string tag { get { return gameObject.tag; } set { gameObject.tag = value; } }
		public T GetComponent<T>() { return gameObject.GetComponent<T>(); }
		public void SendMessage(string methodName, object value) { gameObject.SendMessage(methodName, value); }
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		public Coroutine StartCoroutine(IEnumerator routine) { return Engine.StartCoroutine(this, routine); }
		/// <summary>
		/// This stops the routine under every owner, whereas Unity's stops it only on this
		/// behaviour.
		/// </summary>
		public void StopCoroutine(IEnumerator routine) { Engine.StopCoroutine(routine); }
	}

	public class Coroutine
	{
		internal IEnumerator routine;
		internal MonoBehaviour owner;
		internal float resumeTime;
	}

	public class WaitForSeconds
	{
		internal float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}
}

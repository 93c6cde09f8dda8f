// Stand-in for Unity's scene objects (UnityEngine): Object, GameObject, Component, Behaviour,
// MonoBehaviour and Transform, with the members the game, host/ and tests/ call. Their life
// cycle is run by Engine (Engine.cs). Unity itself can't be had here.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Object
	{
		internal bool destroyed;

		public virtual string name { get; set; }

		public static T Instantiate<T> (T original, Vector3 position, Quaternion rotation) where T : Object
		{
			GameObject copy = Engine.Copy (original as GameObject, null);
			copy.name += "(Clone)";
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			Engine.Refresh (copy);
			return copy as T;
		}

		/// <summary>
		/// Destroys at once, children included; an object destroyed already is let be.
		/// </summary>
		public static void Destroy (Object obj)
		{
			if (obj is GameObject && !obj.destroyed)
				Engine.Destroy ((GameObject)obj);
		}

		/// <summary>
		/// The components of that type in the scene, those of inactive objects too when asked.
		/// Prefabs are not in the scene.
		/// </summary>
		public static Object[] FindObjectsOfType (Type type, bool includeInactive)
		{
			return Engine.objects.Where (o => includeInactive ? !o.isPrefab : o.activeInHierarchy)
				.SelectMany (o => o.components).Where (c => type.IsInstanceOfType (c)).ToArray ();
		}

		internal Object Clone ()
		{
			return (Object)MemberwiseClone ();
		}
	}

	public class GameObject : Object
	{
		internal List<Component> components = new List<Component> ();
		internal bool prefab;
		internal bool active = true;

		public Transform transform { get; private set; }

		public GameObject (string name)
		{
			this.name = name;
			transform = new Transform { gameObject = this };
			components.Add (transform);
			Engine.objects.Add (this);
		}

		public bool activeSelf { get { return active; } }

		public bool activeInHierarchy {
			get {
				Transform parent = transform.parent;
				return active && !destroyed && (parent == null ? !prefab : parent.gameObject.activeInHierarchy);
			}
		}

		internal bool isPrefab { get { return transform.root.gameObject.prefab; } }

		public void SetActive (bool value)
		{
			active = value;
			Engine.Refresh (this);
		}

		public T AddComponent<T> () where T : Component, new()
		{
			T component = new T ();
			component.gameObject = this;
			components.Add (component);
			Engine.Refresh (this);
			return component;
		}

		public T GetComponent<T> ()
		{
			return components.OfType<T> ().FirstOrDefault ();
		}

		public static GameObject Find (string name)
		{
			return Engine.objects.FirstOrDefault (o => o.name == name && o.activeInHierarchy);
		}

		/// <summary>
		/// Calls the method of that name on every script of this object, with the value.
		/// </summary>
		public void SendMessage (string methodName, object value)
		{
			foreach (MonoBehaviour script in components.OfType<MonoBehaviour> ().ToArray ())
				Engine.Call (script, methodName, value);
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }

		public Transform transform { get { return gameObject.transform; } }

		public override string name {
			get { return gameObject.name; }
			set { gameObject.name = value; }
		}

		public T GetComponent<T> ()
		{
			return gameObject.GetComponent<T> ();
		}
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awoken;
		internal bool started;
		internal bool onEnabled;
		internal List<Engine.Routine> routines = new List<Engine.Routine> ();

		/// <summary>
		/// Runs to the first yield at once; the rest is resumed by Engine.
		/// </summary>
		public Coroutine StartCoroutine (IEnumerator routine)
		{
			if (onEnabled)
				Engine.Resume (this, new Engine.Routine { body = routine });
			return new Coroutine ();
		}
	}

	public sealed class Coroutine
	{
	}

	public class WaitForSeconds
	{
		internal float seconds;

		public WaitForSeconds (float seconds)
		{
			this.seconds = seconds;
		}
	}

	/// <summary>
	/// A position is kept relative to the parent's, so a child moves with its parent; nothing
	/// turns or scales.
	/// </summary>
	public class Transform : Component
	{
		internal List<Transform> children = new List<Transform> ();

		public Vector3 localPosition;

		public Quaternion rotation;

		public Transform parent { get; internal set; }

		public Transform root { get { return parent == null ? this : parent.root; } }

		public Vector3 position {
			get { return parent == null ? localPosition : parent.position + localPosition; }
			set { localPosition = parent == null ? value : value - parent.position; }
		}

		public void SetParent (Transform newParent, bool worldPositionStays)
		{
			Vector3 world = position;
			if (parent != null)
				parent.children.Remove (this);
			parent = newParent;
			if (parent != null)
				parent.children.Add (this);
			if (worldPositionStays)
				position = world;
			Engine.Refresh (gameObject);
		}

		public void Translate (Vector3 translation)
		{
			localPosition += translation;
		}
	}
}

// Stands in for Unity's objects and components; it draws nothing.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Object
	{
		/// <summary>
		/// Clones the GameObject of the given component with all its components, and returns the clone's one.
		/// </summary>
		public static T Instantiate<T> (T original) where T : Object {
			GameObject copy = new GameObject ();
			T result = null;
			foreach (Component component in (original as Component).gameObject.components) {
				Component clone = (Component) component.MemberwiseClone ();
				copy.Add (clone);
				if (component == original)
					result = clone as T;
			}
			return result;
		}

		/// <summary>
		/// Does nothing in this stub, and Player.Clear drops every component anyway, whereas Unity
		/// keeps such an object through a scene load.
		/// </summary>
		public static void DontDestroyOnLoad (Object target) {
		}

		public static T FindObjectOfType<T> () where T : Object => FindObjectsOfType<T> ().FirstOrDefault ();

		/// <summary>
		/// Returns components on inactive objects too, in creation order, unlike Unity, whose
		/// FindObjectsOfType skips inactive objects by default.
		/// </summary>
		public static T[] FindObjectsOfType<T> () where T : Object => Player.components.OfType<T> ().ToArray ();
	}

	public class GameObject : Object
	{
		internal List<Component> components = new List<Component> ();
		public readonly Transform transform;
		public bool activeSelf { get; private set; } = true;

		public GameObject () {
			transform = new Transform { gameObject = this };
		}

		public T AddComponent<T> () where T : Component, new () {
			T component = new T ();
			Add (component);
			return component;
		}

		internal void Add (Component component) {
			component.gameObject = this;
			component.awoken = component.started = false;
			components.Add (component);
			Player.components.Add (component);
		}

		public T GetComponent<T> () => components.OfType<T> ().FirstOrDefault ();

		public void SetActive (bool value) => activeSelf = value;
	}

	public class Component : Object
	{
		internal bool awoken, started;
		public GameObject gameObject { get; internal set; }
		public Transform transform => gameObject.transform;

		public T GetComponent<T> () => gameObject.GetComponent<T> ();
	}

	public class Transform : Component
	{
		public Transform parent;
		public Vector3 localScale = new Vector3 (1, 1, 1), localPosition;
		Vector3 angles;

		public Vector3 eulerAngles {
			get => angles;
			set => angles = Quaternion.Euler (value.x, value.y, value.z).eulerAngles;
		}

		public void Rotate (Vector3 eulers) => eulerAngles = new Vector3 (angles.x + eulers.x, angles.y + eulers.y, angles.z + eulers.z);
	}

	public class MonoBehaviour : Component
	{
		public static void print (object message) => Console.WriteLine (message);
	}

	public class TextAsset : Object
	{
		public string text;
	}

	public class SerializeField : Attribute
	{
	}

	public class HeaderAttribute : Attribute
	{
		public HeaderAttribute (string header) {
		}
	}
}

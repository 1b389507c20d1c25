// Stands in for the Unity engine's scene objects: GameObject, its components and Transform, with only the members that the game's code calls.
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	/// <summary>
	/// Base of everything in a scene.
	/// </summary>
	public class Object
	{
		public string name;

		/// <summary>
		/// A component leaves its GameObject; a GameObject leaves its parent.
		/// </summary>
		public static void Destroy(Object obj)
		{
			if (obj is Component component)
			{
				component.gameObject.components.Remove(component);
			}
			else if (obj is GameObject go)
			{
				go.transform.SetParent(null);
			}
		}

		public static void DestroyImmediate(Object obj)
		{
			Destroy(obj);
		}
	}

	/// <summary>
	/// A part attached to a GameObject.
	/// </summary>
	public class Component : Object
	{
		public GameObject gameObject;

		public Transform transform
		{
			get { return gameObject.transform; }
		}

		public T GetComponent<T>()
		{
			return gameObject.GetComponent<T>();
		}
	}

	/// <summary>
	/// A component that can be switched on and off.
	/// </summary>
	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	/// <summary>
	/// Base of the game's scripts.
	/// </summary>
	public class MonoBehaviour : Behaviour
	{
	}

	/// <summary>
	/// Draws a sprite tinted by color; the art itself is a blank placeholder.
	/// </summary>
	public class SpriteRenderer : Component
	{
		public Color color = Color.white;
		public bool enabled = true;
	}

	/// <summary>
	/// Plays the named animation state and keeps its name.
	/// </summary>
	public class Animator : Behaviour
	{
		public string stateName { get; private set; }

		public void Play(string name)
		{
			stateName = name;
		}
	}

	/// <summary>
	/// An object of the scene: a name, a Transform and the components added to it.
	/// </summary>
	public class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		public readonly Transform transform;
		public int layer;
		public bool activeSelf { get; private set; } = true;

		public GameObject(string name)
		{
			this.name = name;
			transform = new Transform();
			transform.gameObject = this;
		}

		public void SetActive(bool value)
		{
			activeSelf = value;
		}

		/// <summary>
		/// Adds a new T and calls its Awake at once, as the engine does.
		/// </summary>
		public T AddComponent<T>() where T : Component, new()
		{
			T component = new T();
			component.gameObject = this;
			component.name = name;
			components.Add(component);
			Call(component, "Awake");
			return component;
		}

		public T GetComponent<T>()
		{
			foreach (Component component in components)
			{
				if (component is T found)
				{
					return found;
				}
			}
			return default(T);
		}

		public T[] GetComponents<T>()
		{
			List<T> found = new List<T>();
			foreach (Component component in components)
			{
				if (component is T item)
				{
					found.Add(item);
				}
			}
			return found.ToArray();
		}

		/// <summary>
		/// Calls the named method, public or private, on each component that has it: the way the
		/// engine delivers a click (OnClick) and a frame (Start, Update).
		/// </summary>
		public void SendMessage(string methodName)
		{
			foreach (Component component in components.ToArray())
			{
				Call(component, methodName);
			}
		}

		private static void Call(Component component, string methodName)
		{
			MethodInfo method = component.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, System.Type.EmptyTypes, null);
			if (method != null)
			{
				method.Invoke(component, null);
			}
		}
	}

	/// <summary>
	/// Position, scale and place in the hierarchy; a foreach yields the direct children in the
	/// order they were added.
	/// </summary>
	public class Transform : Component, IEnumerable
	{
		public Vector3 localPosition = Vector3.zero;
		public Vector3 localScale = Vector3.one;
		private Transform parent;
		private readonly List<Transform> children = new List<Transform>();

		public void SetParent(Transform newParent)
		{
			if (parent != null)
			{
				parent.children.Remove(this);
			}
			parent = newParent;
			if (parent != null)
			{
				parent.children.Add(this);
			}
		}

		public IEnumerator GetEnumerator()
		{
			return children.GetEnumerator();
		}
	}
}

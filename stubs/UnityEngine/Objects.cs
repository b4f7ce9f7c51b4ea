// Stands in for the Unity engine: its object model (objects, components, behaviours, transforms),
// only as far as the scripts of src/ and the host that places them need it.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine {

	public class Object {
		public string name;

		/// <summary>
		/// Only a null test in this stub; Unity's also gives false for a destroyed object.
		/// </summary>
		public static implicit operator bool (Object o) {
			return o != null;
		}
	}

	public class GameObject : Object {
		List<Component> components = new List<Component> ();
		public Transform transform;
		public bool activeSelf { get; private set; } = true;

		public GameObject (string name) {
			this.name = name;
			transform = AddComponent<Transform> ();
			Engine.objects.Add (this);
		}

		public bool activeInHierarchy {
			get { return activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		public void SetActive (bool value) {
			activeSelf = value;
		}

		public T AddComponent<T> () where T : Component, new () {
			T c = new T ();
			c.gameObject = this;
			components.Add (c);
			return c;
		}

		public T GetComponent<T> () where T : Component {
			return components.OfType<T> ().FirstOrDefault ();
		}

		public T[] GetComponents<T> () where T : Component {
			return components.OfType<T> ().ToArray ();
		}
	}

	public class Component : Object {
		public GameObject gameObject;

		public Transform transform {
			get { return gameObject.transform; }
		}

		public T GetComponent<T> () where T : Component {
			return gameObject.GetComponent<T> ();
		}
	}

	public class Behaviour : Component {
		public bool enabled = true;

		public bool isActiveAndEnabled {
			get { return enabled && gameObject.activeInHierarchy; }
		}
	}

	public class MonoBehaviour : Behaviour {
		internal bool started;
	}

	public class HideInInspectorAttribute : Attribute {
	}

	public enum Space { World, Self }

	/// <summary>
	/// Positions follow the parent without its rotation or scale; rotation is the object's own.
	/// </summary>
	public class Transform : Component {
		/// <summary>
		/// Setting parent keeps localPosition here, while Unity's parent setter keeps the world
		/// position.
		/// </summary>
		public Transform parent;
		public Vector3 localPosition;
		public Quaternion rotation = Quaternion.identity;

		public Vector3 position {
			get { return parent == null ? localPosition : parent.position + localPosition; }
			set { localPosition = parent == null ? value : value - parent.position; }
		}

		public void Rotate (Vector3 eulers, Space relativeTo) {
			Turn (Quaternion.Euler (eulers), relativeTo);
		}

		public void Rotate (Vector3 axis, float angle, Space relativeTo) {
			Turn (Quaternion.AngleAxis (angle, axis), relativeTo);
		}

		void Turn (Quaternion q, Space relativeTo) {
			rotation = relativeTo == Space.World ? q * rotation : rotation * q;
		}

		/// <summary>
		/// Adds to localPosition without regard to rotation, unlike Unity, whose Translate moves
		/// along the object's own axes.
		/// </summary>
		public void Translate (Vector3 translation) {
			localPosition = localPosition + translation;
		}
	}
}

// Stands in for the Unity engine's player loop: the objects of the open scene, the frame (Start,
// FixedUpdate, the 2D bodies' step, Update), trigger messages and scene loading.
using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine {

	public static class Engine {
		public static List<GameObject> objects = new List<GameObject> ();

		/// <summary>
		/// The host builds the scene of a build index.
		/// </summary>
		public static Action<int> build;

		public static void Load (int index) {
			objects.Clear ();
			SceneManager.loading = -1;
			build (index);
		}

		public static void Frame () {
			Run (null);
			Run ("FixedUpdate");
			foreach (GameObject g in objects.ToArray ()) {
				Rigidbody2D body = g.GetComponent<Rigidbody2D> ();
				if (body && g.activeInHierarchy) {
					g.transform.position = g.transform.position + body.velocity * Time.deltaTime;
				}
			}
			Run ("Update");
			Input.down.Clear ();
			if (SceneManager.loading >= 0) {
				Load (SceneManager.loading);
			}
		}

		/// <summary>
		/// Starts the behaviours that have not started: the engine does so before it hands on
		/// input, trigger messages or a frame.
		/// </summary>
		public static void StartPending () {
			Run (null);
		}

		/// <summary>
		/// Sends OnTriggerEnter2D or OnTriggerExit2D to the behaviours of an active trigger, with
		/// other's Collider2D where the method takes one.
		/// </summary>
		public static void Trigger (GameObject trigger, GameObject other, bool enter) {
			if (trigger.activeInHierarchy) {
				foreach (MonoBehaviour b in trigger.GetComponents<MonoBehaviour> ()) {
					Call (b, enter ? "OnTriggerEnter2D" : "OnTriggerExit2D", other.GetComponent<Collider2D> ());
				}
			}
		}

		static void Run (string message) {
			foreach (GameObject g in objects.ToArray ()) {
				foreach (MonoBehaviour b in g.GetComponents<MonoBehaviour> ()) {
					if (b.isActiveAndEnabled) {
						if (!b.started) {
							b.started = true;
							Call (b, "Start");
						}
						if (message != null) {
							Call (b, message);
						}
					}
				}
			}
		}

		static void Call (MonoBehaviour b, string message, params object[] args) {
			MethodInfo m = b.GetType ().GetMethod (message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (m != null) {
				m.Invoke (b, BindingFlags.DoNotWrapExceptions, null, m.GetParameters ().Length == 0 ? null : args, null);
			}
		}
	}
}

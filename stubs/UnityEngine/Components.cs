// Stands in for the Unity engine: the sound, animation, sprite, 2D physics and UI components that
// src/ uses. Nothing is drawn or heard; each keeps what it was given so that a run can show it.
using System.Collections.Generic;

namespace UnityEngine {

	public class AudioClip : Object {
		public AudioClip (string name) {
			this.name = name;
		}
	}

	public class AudioSource : Behaviour {
		public float volume = 1f;
		public List<AudioClip> played = new List<AudioClip> ();

		public void PlayOneShot (AudioClip clip) {
			played.Add (clip);
		}
	}

	public class Animator : Behaviour {
		public float speed = 1f;
		public Dictionary<string, bool> bools = new Dictionary<string, bool> ();

		public void SetBool (string name, bool value) {
			bools [name] = value;
		}
	}

	public class SpriteRenderer : Component {
		public bool flipX;
	}

	/// <summary>
	/// velocity moves the body on each fixed step (Engine.Frame).
	/// </summary>
	public class Rigidbody2D : Component {
		public Vector2 velocity;

		public void Sleep () {
			velocity = new Vector2 ();
		}
	}

	public class Collider2D : Behaviour {
	}
}

namespace UnityEngine.UI {

	public class Text : Behaviour {
		public string text = "";
	}

	public class Slider : Behaviour {
		public float value;
	}
}

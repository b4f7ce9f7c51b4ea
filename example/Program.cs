// The start of the game: the host's part that the Unity engine plays in a build. It opens a scene
// (Scenes.cs builds it), then plays frames from standard input, one line a frame or an optional
// count of frames, and prints what a player would see or hear change.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

public static class Program {

	/// <summary>
	/// The data folder that a build keeps beside the game; the scripts write their files there.
	/// </summary>
	public const string Data = "theStickAlpha-remastered_Data";

	static Dictionary<string, KeyCode> keys = new Dictionary<string, KeyCode> {
		{ "E", KeyCode.E }, { "F", KeyCode.F }, { "Space", KeyCode.Space }, { "Return", KeyCode.Return },
		{ "Escape", KeyCode.Escape }, { "Shift", KeyCode.LeftShift }, { "[", KeyCode.LeftBracket },
		{ "]", KeyCode.RightBracket }, { "Click", KeyCode.Mouse0 }
	};

	static Dictionary<string, (string, float)> axes = new Dictionary<string, (string, float)> {
		{ "Left", ("Horizontal", -1) }, { "Right", ("Horizontal", 1) }, { "Up", ("Vertical", 1) },
		{ "Down", ("Vertical", -1) }, { "MouseUp", ("Mouse Y", 1) }, { "MouseDown", ("Mouse Y", -1) }
	};

	static Dictionary<string, string> seen;
	static string report;

	public static void Main (string[] args) {
		Console.Write (Open (args.Length > 0 ? int.Parse (args [0]) : 0));
		string line;
		while (!Application.quitting && (line = Console.ReadLine ()) != null) {
			Console.Write (Play (line));
		}
	}

	public static string Open (int scene) {
		CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
		Directory.SetCurrentDirectory (AppContext.BaseDirectory);
		Directory.CreateDirectory (Data);
		Application.quitting = false;
		Engine.build = Build;
		report = "";
		Engine.Load (scene);
		return Changes ();
	}

	/// <summary>
	/// Builds a loaded scene; what it shows is told in full after the line.
	/// </summary>
	static void Build (int scene) {
		report += Scenes.Build (scene) ? "scene " + scene + " loaded\n" : "scene " + scene + " loaded, which this example does not hold\n";
		seen = new Dictionary<string, string> ();
	}

	public static GameObject Find (string name) {
		return Engine.objects.Find (g => g.name == name);
	}

	/// <summary>
	/// Plays one line of input and tells what changed.
	/// </summary>
	public static string Play (string line) {
		report = "";
		List<string> words = line.Split (' ', StringSplitOptions.RemoveEmptyEntries).ToList ();
		int frames;
		if (words.Count > 0 && int.TryParse (words [0], out frames)) {
			words.RemoveAt (0);
		} else {
			frames = 1;
		}
		List<KeyCode> held = new List<KeyCode> ();
		Dictionary<string, float> moved = new Dictionary<string, float> ();
		for (int w = 0; w < words.Count; w++) {
			string word = words [w];
			if (keys.ContainsKey (word)) {
				held.Add (keys [word]);
			} else if (axes.ContainsKey (word)) {
				moved [axes [word].Item1] = axes [word].Item2;
			} else if (w + 1 < words.Count && (word == "enter" || word == "leave")) {
				GameObject player = Engine.objects.Find (g => g.activeInHierarchy && g.GetComponent<Rigidbody2D> ());
				GameObject trigger = Find (words [++w]);
				if (trigger) {
					Engine.Trigger (trigger, player, word == "enter");
				} else {
					report += "no " + words [w] + " here\n";
				}
			} else if (w + 1 < words.Count && word == "click") {
				Click (words [++w]);
			} else if (w + 1 < words.Count && word == "slider") {
				float value = float.Parse (words [++w]);
				foreach (GameObject g in Engine.objects) {
					foreach (Slider s in g.GetComponents<Slider> ()) {
						s.value = value;
					}
				}
			} else {
				report += "what is " + word + "?\n";
			}
		}
		Input.Set (held, moved);
		for (int f = 0; f < frames && !Application.quitting; f++) {
			Engine.Frame ();
		}
		Input.Set (new KeyCode[0], new Dictionary<string, float> ());
		return Changes ();
	}

	/// <summary>
	/// What changed since the last line, once the behaviours shown by it have started, as the
	/// engine starts them before the player can act.
	/// </summary>
	static string Changes () {
		Engine.StartPending ();
		Dictionary<string, string> now = Look ();
		foreach (KeyValuePair<string, string> state in now) {
			string before;
			if (seen.TryGetValue (state.Key, out before) ? before != state.Value : !Quiet (state.Value)) {
				report += state.Key + " " + state.Value + "\n";
			}
		}
		seen = now;
		foreach (GameObject g in Engine.objects) {
			AudioSource audio = g.GetComponent<AudioSource> ();
			if (audio && audio.played.Count > 0) {
				report += g.name + " plays " + string.Join (" ", audio.played.Select (c => c.name)) + " at volume " + Number (audio.volume) + "\n";
				audio.played.Clear ();
			}
		}
		if (Application.quitting) {
			report += "the application quits\n";
		}
		return report;
	}

	/// <summary>
	/// A scene's button: calls the public method of that name on the scene's behaviours.
	/// </summary>
	static void Click (string name) {
		foreach (GameObject g in Engine.objects.ToArray ()) {
			foreach (MonoBehaviour b in g.GetComponents<MonoBehaviour> ()) {
				MethodInfo method = b.GetType ().GetMethod (name, Type.EmptyTypes);
				if (method != null) {
					method.Invoke (b, null);
					return;
				}
			}
		}
		report += "no button " + name + " here\n";
	}

	static Dictionary<string, string> Look () {
		Dictionary<string, string> state = new Dictionary<string, string> ();
		foreach (GameObject g in Engine.objects) {
			Text text = g.GetComponent<Text> ();
			state [g.name] = !g.activeInHierarchy || text && !text.enabled ? "hidden" : text ? "\"" + text.text + "\"" : "shown";
			Transform t = g.transform;
			state [g.name + " at"] = "(" + Number (t.localPosition.x) + ", " + Number (t.localPosition.y) + ")";
			state [g.name + " turned"] = Number (Math.Round (Math.Atan2 (t.rotation.z, t.rotation.w) * 360 / Math.PI)) + "°";
			SpriteRenderer sprite = g.GetComponent<SpriteRenderer> ();
			if (sprite) {
				state [g.name + " sprite"] = sprite.flipX ? "flipped" : "unflipped";
			}
			Animator animator = g.GetComponent<Animator> ();
			if (animator) {
				foreach (KeyValuePair<string, bool> value in animator.bools) {
					state [g.name + " " + value.Key] = value.Value ? "on" : "off";
				}
			}
		}
		state ["cursor"] = (Cursor.visible ? "shown" : "hidden") + (Cursor.lockState == CursorLockMode.Locked ? " and locked" : "");
		return state;
	}

	static bool Quiet (string value) {
		return value == "hidden" || value == "\"\"" || value == "(0, 0)" || value == "0°" || value == "unflipped" || value == "off";
	}

	static string Number (double value) {
		return (Math.Round (value, 2) + 0.0).ToString ("0.##");
	}
}

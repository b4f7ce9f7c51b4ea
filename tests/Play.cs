// Drives the example's scenes with input lines, as a player at the example's prompt would.
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior (DisableTestParallelization = true)]

public abstract class Play {

	/// <summary>
	/// Path of the scene save file that tests seed and read back.
	/// </summary>
	protected static readonly string Save = Program.Data + "/scenes.sv";

	protected Play () {
		// xUnit builds a new instance for each test, so stored preferences such as pik or
		// SoundVolume are cleared before every test.
		PlayerPrefs.DeleteAll ();
	}

	protected static string Run (int scene, params string[] lines) {
		string report = Program.Open (scene);
		// Returns the opening report followed by each line's report, concatenated in order.
		return report + Lines (lines);
	}

	protected static string Lines (params string[] lines) {
		string report = "";
		foreach (string line in lines) {
			report += Program.Play (line);
		}
		return report;
	}

	protected static T Get<T> (string name) where T : Component {
		return Program.Find (name).GetComponent<T> ();
	}

	protected static bool Shown (string name) {
		return Program.Find (name).activeInHierarchy;
	}

	protected static string SaveFile () {
		return File.ReadAllText (Save);
	}
}

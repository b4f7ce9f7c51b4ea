/*
 * Checks Twilight in scene 2: walking, running, turning and step sounds only while maygo is true,
 * flashlight toggling and aiming, arm animator flags, aim keys and volumes read from preferences.
 * Input lines drive each case, and the reported positions, rotations and flags are read back.
 */
using UnityEngine;
using Xunit;

public class PlayerTests : Play {

	[Fact]
	public void WalksRunsTurnsAndStepsOnlyWhileFree () {
		Assert.Contains ("Twilight at (2, 0)", Run (2, "10 Right"));
		string report = Lines ("10 Left Shift");
		Assert.Contains ("Twilight at (-1.8, 0)", report);
		Assert.Contains ("Twilight sprite flipped", report);
		Assert.Contains ("Twilight plays step1", report);
		Assert.Contains ("Twilight at (-1.8, 1)", Lines ("", "5 Up"));
		// With maygo false the same input produces no movement report.
		Get<TwilightAnimation> ("Twilight").maygo = false;
		Assert.DoesNotContain ("Twilight at", Lines ("10 Right"));
	}

	[Fact]
	public void FlashlightTogglesAndAimsWithinItsBand () {
		string report = Run (2, "F");
		Assert.Contains ("Dark1 hidden", report);
		Assert.True (Shown ("Twilight light 1"));
		Assert.Contains ("Twilight plays click", report);
		Assert.DoesNotContain ("Dark2", report);
		Assert.Contains ("Twilight light 1 turned 10°", Lines ("10 ]"));
		Assert.Contains ("Twilight light 1 turned 0°", Lines ("10 MouseDown"));
		Lines ("200 ]");
		// Holding ] for a long time leaves the light's quaternion z inside a limited band rather
		// than turning without bound.
		Assert.InRange (Program.Find ("Twilight light 1").transform.rotation.z, 0.38f, 0.41f);
		Assert.Contains ("Dark1 shown", Lines ("F"));
	}

	[Theory]
	[InlineData (KeyCode.LeftBracket, KeyCode.RightBracket, "10 [")]
	[InlineData (KeyCode.None, KeyCode.None, "10 ]")]
	public void SavedKeysAimTheLight (KeyCode up, KeyCode down, string line) {
		// Stored key codes replace the aim keys; the None case shows that ] still aims, so None
		// falls back to the default key.
		PlayerPrefs.SetInt ("FonarKeyUp", (int) up);
		PlayerPrefs.SetInt ("FonarKeyDown", (int) down);
		Assert.Contains ("Twilight light 1 turned 10°", Run (2, line));
	}

	[Fact]
	public void ArmAnimationFollowsTheLightAndItsFacing () {
		Run (2, "10 ]");
		Animator arm = Get<Animator> ("Twilight");
		Assert.True (arm.bools ["up"]);
		Lines ("20 [");
		Assert.True (arm.bools ["down"]);
		Assert.False (arm.bools ["up"]);
		// After the arm has been lowered, turning left and switching the light on sets up again
		// and fonarOn records the light.
		Lines ("10 Left", "F", "");
		Assert.True (arm.bools ["up"]);
		Assert.True (arm.bools ["fonarOn"]);
	}

	[Theory]
	[InlineData (0, null, 0f, 1f)]
	[InlineData (null, 0.5f, 0.5f, 0.5f)]
	[InlineData (1, 0.5f, 0.5f, 0.5f)]
	public void PikAndSoundVolumeSetTheVolumes (int? pik, float? sound, float narration, float steps) {
		// Cases: pik 0 with no SoundVolume gives narration 0 and steps 1; SoundVolume 0.5 sets
		// both to 0.5 whether pik is unset or 1.
		if (pik.HasValue) {
			PlayerPrefs.SetInt ("pik", pik.Value);
		}
		if (sound.HasValue) {
			PlayerPrefs.SetFloat ("SoundVolume", sound.Value);
		}
		Run (2, "");
		Assert.Equal (narration, Get<AudioSource> ("Opening").volume);
		Assert.Equal (steps, Get<AudioSource> ("Twilight").volume);
	}
}

/*
 * Checks chains of events in the game scene that Scenes.Game builds and in the end scene, driving
 * them only through lines in the host's input format. Each test opens a scene with Run and its
 * lines, plays more with Lines, then asserts on Shown, Get or the returned report. Frame counts
 * turn into time at 0.02 s a frame, so 200 frames are 4 s.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class ChainTests : Play {

	/// <summary>
	/// Steps into a thing, presses E, then waits 200 frames. A two-entry FindingThingScript text
	/// needs about 1 + 10 + 140 frames: the first entry, the 0.2 s gap and the 2.8 s hold. That
	/// leaves it finished well within 200.
	/// </summary>
	static string[] Look (string name) {
		return new[] { "enter " + name, "E", "200" };
	}

	[Theory]
	[InlineData ("TV", "RemoteNow", "RemoteAgain")]
	[InlineData ("Remote", "RemoteAgain", "RemoteNow")]
	public void FinishedTVSwapsTheRemote (string first, string shown, string hidden) {
		Run (2, Look (first));
		Lines (Look ("TV"));
		Assert.False (Shown ("Remote"));
		Assert.True (Shown (shown));
		Assert.False (Shown (hidden));
	}

	[Theory]
	[InlineData ("RedBook", "NoteLater", "NoteAgain")]
	[InlineData ("Note", "NoteAgain", "NoteLater")]
	public void StartedBookSwapsTheNote (string first, string shown, string hidden) {
		Run (2, Look (first));
		// Only 5 frames, so BlueBook has started but not finished when the notes are checked.
		Lines ("enter BlueBook", "E", "5");
		Assert.True (Get<FindingThingScript> ("Note").finished);
		Assert.False (Shown ("Note"));
		Assert.True (Shown (shown));
		Assert.False (Shown (hidden));
	}

	[Fact]
	public void DoorSwapsTheRoomsAndItsPromptHidesFarAway () {
		Run (2, "enter Door");
		Assert.True (Get<Text> ("DoorPrompt").enabled);
		string report = Lines ("E");
		Assert.Contains ("Twilight hidden", report);
		Assert.Contains ("DoorOpening shown", report);
		report = Lines ("210");
		Assert.Contains ("Room1 hidden", report);
		Assert.Contains ("Room2 shown", report);
		Assert.Contains ("Twilight shown", report);
		Assert.Contains ("DoorOpening hidden", report);
		Run (2, "enter Door", "30 Left");
		Assert.False (Get<Text> ("DoorPrompt").enabled);
	}

	[Fact]
	public void BigRoomScrollsAgainstTheWalkWithinItsLimit () {
		// After 10 frames walking left the hall is at x = 2, and 10 more with Shift add 2.9. A
		// further 100 frames reach the limit of 10, give or take one step.
		Run (2, "enter Door", "E", "210", "enter BigRoom", "10 Left");
		Transform hall = Program.Find ("Hall").transform;
		Assert.Equal (2f, hall.localPosition.x, 3);
		Lines ("10 Left Shift");
		Assert.Equal (4.9f, hall.localPosition.x, 3);
		Lines ("100 Left");
		Assert.InRange (hall.localPosition.x, 10f, 10.2f);
		Lines ("", "10 Right");
		Assert.InRange (hall.localPosition.x, 10f, 10.2f);
	}

	[Fact]
	public void ClothesChangeTheFigure () {
		Run (2, "5 Left", "", "enter Door", "E", "210", "enter Mirror", "leave Mirror", "enter Clothes", "E", "170");
		Assert.True (Shown ("Changing"));
		Assert.False (Shown ("Twilight"));
		Assert.Equal (0.5f, Program.Find ("Changing").transform.position.x, 3);
		Lines ("60");
		Assert.True (Shown ("Twilight2"));
		Assert.Equal (-1f, Program.Find ("Twilight2").transform.position.x, 3);
		Assert.True (Get<SpriteRenderer> ("Twilight2").flipX);
		Assert.False (Shown ("Changing"));
		Assert.True (Shown ("AfterChange"));
		Assert.False (Shown ("Mirror"));
		Assert.True (Shown ("MirrorAfter"));
	}

	[Fact]
	public void HintShowsForTwoSecondsAfterTheOpening () {
		Run (2, "150");
		Assert.False (Get<Text> ("Hint").enabled);
		Lines ("40");
		Assert.True (Get<Text> ("Hint").enabled);
		Lines ("100");
		Assert.False (Get<Text> ("Hint").enabled);
		Assert.False (Shown ("HintScript"));
	}

	[Fact]
	public void EndReturnsToTheMenuAfterTwentySeconds () {
		// 990 frames are 19.8 s, still short of twenty; 20 more reach 20.2 s, and then scene 0
		// loads.
		Assert.DoesNotContain ("scene 0", Run (4, "990"));
		Assert.Contains ("scene 0 loaded", Lines ("20"));
	}
}

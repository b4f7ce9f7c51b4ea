/*
 * Checks how narration components type text into the Narration field, pause between entries, clear
 * it, hold and release the player's maygo flag, and answer Space, E, Return and Escape. Scene 2 is
 * opened directly or through the menu's Play button. Numeric lines such as "20" advance the scene,
 * after which the typed text is compared. Kept items are checked in the save file.
 */
using System.IO;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class NarrationTests : Play {

	Text Narration {
		get { return Get<Text> ("Narration"); }
	}

	TwilightAnimation Player {
		get { return Get<TwilightAnimation> ("Twilight"); }
	}

	[Fact]
	public void TriggerNarrationTypesPausesClearsAndHoldsThePlayer () {
		Run (2, "200", "enter Thought");
		Assert.Equal ("Cold floor. ", Narration.text);
		Assert.False (Player.maygo);
		Lines ("20");
		Assert.Equal ("Cold floor. So dark.", Narration.text);
		// The first entry stays complete through its pause and then clears before the second entry
		// starts typing.
		Lines ("130");
		Assert.Equal ("Cold floor. So dark.", Narration.text);
		Lines ("5");
		Assert.Equal ("", Narration.text);
		Lines ("20");
		Assert.Equal ("I need light.", Narration.text);
		// Thought hides only after its last entry; finishing sets finished, restores maygo and
		// disables the Narration text.
		Assert.Contains ("Thought hidden", Lines ("200"));
		Assert.True (Get<ThinkingScript> ("Thought").finished);
		Assert.True (Player.maygo);
		Assert.False (Narration.enabled);
	}

	[Fact]
	public void SpaceSkipsToThePauseAndAtTheLastEntryEnds () {
		// Space jumps to the pause point of the current entry, so the first entry is complete at
		// once.
		Run (2, "200", "enter Thought", "Space", "");
		Assert.Equal ("Cold floor. So dark.", Narration.text);
		Lines ("50");
		Assert.Equal ("Cold floor. So dark.", Narration.text);
		Lines ("Space", "");
		Assert.Equal ("", Narration.text);
		Lines ("20");
		Assert.Equal ("I need light.", Narration.text);
		// Space at the last entry ends the narration instead of skipping.
		Assert.Contains ("Thought hidden", Lines ("Space"));
	}

	[Theory]
	[InlineData ("Opening")]
	[InlineData ("Thought", "200", "enter Thought")]
	[InlineData ("Photo", "200", "enter Photo", "E")]
	[InlineData ("TV", "200", "enter TV", "E")]
	public void SkipWithNoPauseLeftRunsToTheEnd (string name, params string[] start) {
		Program.Open (2);
		// Reflection empties every pause array on the named object's components, so Space finds no
		// pause and must run the narration to its end.
		foreach (MonoBehaviour say in Program.Find (name).GetComponents<MonoBehaviour> ()) {
			say.GetType ().GetField ("pause")?.SetValue (say, new int[0]);
		}
		// Opening starts with the scene and needs no start lines; the others need a trigger or E.
		Lines (start);
		Lines ("Space", "10");
		Assert.False (Narration.enabled);
	}

	[Fact]
	public void OpeningTypesAtOnceWithoutHoldingThePlayer () {
		// Unlike Thought, Opening leaves the player free to walk while it types.
		Run (2, "");
		Assert.Equal ("I woke up. ", Narration.text);
		Assert.Contains ("Twilight at (2, 0)", Lines ("10 Right"));
		Assert.Contains ("Opening hidden", Lines ("200"));
		Assert.True (Get<ThinkingNoNeedTwilight> ("Opening").finished);
	}

	[Fact]
	public void DontUseSpaceKeepsSpaceAndShortensThePause () {
		Program.Open (2);
		// With DontUseSpace set, Space leaves the text unchanged, and the whole text is in place
		// after "40" rather than a longer wait.
		Get<ThinkingNoNeedTwilight> ("Opening").DontUseSpace = true;
		Lines ("", "Space", "");
		Assert.Equal ("I woke up. ", Narration.text);
		Lines ("40");
		Assert.Equal ("I woke up. It is dark. Where is everyone?", Narration.text);
		Assert.Contains ("Opening hidden", Lines ("60"));
	}

	[Fact]
	public void KeptItemIsWrittenToTheSaveOnceAfterANewGame () {
		// Starting through Play empties the save first, so the photo's entry is the only one.
		Run (0, "", "click Play", "enter Photo", "E");
		Assert.EndsWith ("A photo of us. ", Narration.text);
		Lines ("200");
		Assert.True (Shown ("KeepPrompt"));
		Assert.False (Player.maygo);
		// Return accepts the keep prompt: the save gains "1 ", both photo objects hide and the
		// player may move.
		Lines ("Return");
		Assert.Equal ("1 ", SaveFile ());
		Assert.False (Shown ("Photo"));
		Assert.False (Shown ("PhotoOnTable"));
		Assert.True (Player.maygo);
		// Keeping again after reopening adds nothing because the entry is already present; an
		// existing "12 " stays and "1 " is appended after it.
		Run (2, "enter Photo", "E", "200", "Return");
		Assert.Equal ("1 ", SaveFile ());
		File.WriteAllText (Save, "12 ");
		Run (2, "enter Photo", "E", "200", "Return");
		Assert.Equal ("12 1 ", SaveFile ());
	}

	[Fact]
	public void FoundThingPromptsThenTypesItsComment () {
		// Entering TV only shows the prompt; E after leaving does nothing, and only E while inside
		// starts the comment.
		Run (2, "200", "enter TV");
		Assert.True (Shown ("TVPrompt"));
		Lines ("leave TV", "E");
		Assert.False (Shown ("TVPrompt"));
		Assert.Equal ("", Narration.text);
		Lines ("enter TV", "E");
		Assert.Equal ("An old TV. ", Narration.text);
		Assert.False (Player.maygo);
		Assert.Contains ("TV hidden", Lines ("200"));
		Assert.True (Get<FindingThingScript> ("TV").finished);
		Assert.True (Player.maygo);
	}

	[Fact]
	public void EscapeHaltsTheNarrationUntilTheMenuCloses () {
		Run (2, "");
		// Escape opens the exit menu, hides the narration and shows the cursor; time passing while
		// it is open types nothing more.
		string report = Lines ("Escape");
		Assert.Contains ("ExitMenu \"Leave", report);
		Assert.Contains ("Narration hidden", report);
		Assert.Contains ("cursor shown", report);
		Lines ("100");
		Assert.Equal ("I woke up. ", Narration.text);
		report = Lines ("Escape");
		Assert.Contains ("ExitMenu hidden", report);
		Assert.Contains ("cursor hidden and locked", report);
		Lines ("20");
		Assert.Equal ("I woke up. It is dark. ", Narration.text);
		// Stay closes the menu like a second Escape, while Leave returns to scene 0.
		Assert.Contains ("ExitMenu hidden", Lines ("Escape", "click Stay"));
		Assert.Contains ("scene 0 loaded", Lines ("Escape", "click Leave"));
	}

	[Fact]
	public void EscapeAtTheKeepPromptDeclinesWithoutTheMenu () {
		// At the keep prompt the cursor is visible; Escape declines the item, setting noseted,
		// without opening the exit menu, and the cursor hides again.
		Run (2, "enter Photo", "E", "200");
		Assert.True (Cursor.visible);
		Assert.DoesNotContain ("ExitMenu", Lines ("Escape", "10"));
		Assert.True (Get<StoryImportantThing> ("Photo").noseted);
		Assert.False (Shown ("KeepPrompt"));
		Assert.False (Cursor.visible);
	}
}

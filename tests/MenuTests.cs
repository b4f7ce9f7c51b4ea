/*
 * Drives scene 0's menu buttons through clicks and checks which panels the report shows or hides,
 * the difficulty saved to settings.set, and which scene each button loads.
 */
using System.IO;
using Xunit;

public class MenuTests : Play {

	[Fact]
	public void PanelsOpenAndCloseAndExitQuits () {
		Run (0, "", "click TryPlay");
		Assert.Contains ("Settings shown", Lines ("click Setting"));
		Assert.False (Shown ("Really"));
		Assert.Contains ("Settings hidden", Lines ("click TryPlay"));
		Assert.Contains ("Really hidden", Lines ("click Not"));
		Assert.Contains ("the application quits", Lines ("click Exit"));
	}

	[Theory]
	[InlineData ("0.25", "1", "Очень легкий")]
	[InlineData ("0.5", "2", "Чуть посложнее")]
	[InlineData ("0.75", "3", "Нормальный")]
	[InlineData ("1", "4", "Как задумано")]
	public void DifficultyLabelAndSavedDigitFollowTheQuarter (string value, string digit, string label) {
		// Each quarter of the slider maps to one saved digit and one label, e.g. a value of 0.75
		// reports the third label and leaves 3 in the file.
		string report = Run (0, "", "click Setting", "slider " + value, "click SetSetting");
		Assert.Contains ("Difficulty \"" + label, report);
		Assert.Equal (digit, File.ReadAllText (Program.Data + "/settings.set").Trim ());
	}

	[Fact]
	public void NewGameLoadsTheGameWithAnEmptySave () {
		Run (0, "");
		// Seeds the save with an entry so the test can see Play empty it.
		File.WriteAllText (Save, "1 ");
		Assert.Contains ("scene 2 loaded", Lines ("click Play"));
		Assert.Equal ("", SaveFile ());
	}

	[Fact]
	public void ContinueLoadsSceneThree () {
		Assert.Contains ("scene 3 loaded", Run (0, "", "click Load"));
	}
}

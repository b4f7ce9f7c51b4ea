// The scenes of the game as the host builds them in code: each object, its components and each
// script's inspector fields. Sprites and sounds are blank placeholders; the texts are the
// example's own.
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Objects register with the engine as they are made, so the order of creation here is the order in
/// which the host looks, reports and finds. Indices other than 0, 2 and 4 build nothing and give
/// false, which Program.Build reports as a scene the example does not hold.
/// </summary>
public static class Scenes {

	/// <summary>
	/// One clip shared by every narration that Say builds, so the report names pik for each of
	/// them.
	/// </summary>
	static AudioClip pik = new AudioClip ("pik");

	/// <summary>
	/// Game sets these before its first Say call, because Say reads all three at call time. They
	/// keep the objects of the last game scene built until Game runs again.
	/// </summary>
	static Text narration;
	static GameObject panel;
	static ExitGame exit;

	public static bool Build (int index) {
		switch (index) {
		case 0:
			Menu ();
			return true;
		case 2:
			Game ();
			return true;
		case 4:
			Obj ("Credits").AddComponent<TheLastScript> ();
			Label ("Ending", null, "The end.");
			return true;
		}
		return false;
	}

	/// <summary>
	/// Every object is made here. A null parent makes a root, and x is the offset from the parent.
	/// An object built inactive keeps its behaviours unstarted, since the engine starts only those
	/// whose object is active in the hierarchy.
	/// </summary>
	static GameObject Obj (string name, GameObject parent = null, bool active = true, float x = 0) {
		GameObject g = new GameObject (name);
		g.transform.parent = parent ? parent.transform : null;
		g.transform.localPosition = new Vector3 (x, 0, 0);
		g.SetActive (active);
		return g;
	}

	static GameObject Sprite (string name, GameObject parent = null, bool active = true) {
		GameObject g = Obj (name, parent, active);
		g.AddComponent<SpriteRenderer> ();
		return g;
	}

	static Text Label (string name, GameObject parent, string text, bool active = true) {
		Text label = Obj (name, parent, active).AddComponent<Text> ();
		label.text = text;
		return label;
	}

	static void Menu () {
		// Slider and Difficulty are children of Settings, so they count as shown only while
		// Settings is active.
		menuscript menu = Obj ("Menu").AddComponent<menuscript> ();
		menu.Really = Label ("Really", null, "Start a new game? Play / Not").gameObject;
		menu.Settings = Obj ("Settings");
		menu.Slider = Obj ("Slider", menu.Settings).AddComponent<Slider> ();
		menu.Text = Label ("Difficulty", menu.Settings, "");
	}

	/// <summary>
	/// A narration of type T with the fields that the narrations share, as the inspector sets
	/// them; the ones with a Thing get an E prompt of their own. A narration ends as its last
	/// entry is added, so each text is held at its end and then closed by a blank entry.
	/// </summary>
	static T Say<T> (string name, GameObject parent, bool active, TwilightAnimation player, params string[] text) where T : MonoBehaviour, new () {
		GameObject g = Obj (name, parent, active);
		g.AddComponent<AudioSource> ();
		T say = g.AddComponent<T> ();
		(string, object)[] fields = { ("pik", pik), ("placetext", narration), ("Exiting", exit), ("Menu", panel), ("MayGo", player), ("text", text.Append ("").ToArray ()), ("pause", new[] { text.Length }), ("clear", new int[0]) };
		// Each pair is applied only if T declares a public field of that name; the others are
		// skipped. For the TV, two entries become three, the last one blank, with pause {2}. At i
		// = 2, short of 3, FindingThingScript holds 2.8 s, and the blank then brings i to 3 and
		// ends it.
		foreach ((string field, object value) in fields) {
			typeof (T).GetField (field)?.SetValue (say, value);
		}
		// The null-conditional call also skips its argument, so the hidden prompt label is made
		// only for types that declare Thing.
		typeof (T).GetField ("Thing")?.SetValue (say, Label (name + "Prompt", null, "E", false).gameObject);
		return say;
	}

	/// <summary>
	/// A figure of the player with its steps and flashlight: a light for each room, on its hand.
	/// </summary>
	static TwilightAnimation Player (string name, bool active, GameObject[] rooms, GameObject[] dark) {
		// Program.Play sends enter and leave from the first active object that has a Rigidbody2D,
		// so this body marks the figure that walks into triggers.
		GameObject g = Obj (name, null, active);
		g.AddComponent<Rigidbody2D> ();
		g.AddComponent<Collider2D> ();
		SpriteRenderer figure = g.AddComponent<SpriteRenderer> ();
		Animator animator = g.AddComponent<Animator> ();
		g.AddComponent<AudioSource> ();
		TwilightAnimation walk = g.AddComponent<TwilightAnimation> ();
		walk.maygo = true;
		walk.Steps = new[] { new AudioClip ("step1"), new AudioClip ("step2") };
		fonarscript fonar = g.AddComponent<fonarscript> ();
		fonar.SR = new[] { figure, figure };
		fonar.Light = new[] { Sprite (name + " light 1", g, false), Sprite (name + " light 2", g, false) };
		fonar.Dark = dark;
		fonar.Rooms = rooms;
		fonar.click = new AudioClip ("click");
		fonar.speed = 1;
		twilightfonaranim arm = g.AddComponent<twilightfonaranim> ();
		arm.room = rooms;
		arm.anim = new[] { animator };
		return walk;
	}

	static void Game () {
		narration = Label ("Narration", null, "");
		panel = Obj ("Panel");
		exit = Obj ("Exit").AddComponent<ExitGame> ();
		exit.Menu = Label ("ExitMenu", null, "Leave the game? Stay / Leave").gameObject;
		// Room2 starts inactive, and children follow it through activeInHierarchy. Everything
		// placed under it stays hidden and unstarted until the room is shown.
		GameObject[] rooms = { Obj ("Room1"), Obj ("Room2", null, false) };
		GameObject[] dark = { Sprite ("Dark1", rooms [0]), Sprite ("Dark2", rooms [1]) };
		TwilightAnimation player = Player ("Twilight", true, rooms, dark);

		ThinkingNoNeedTwilight opening = Say<ThinkingNoNeedTwilight> ("Opening", null, true, null, "I woke up. ", "It is dark. ", "Where is everyone?");
		helpscript hint = Obj ("HintScript").AddComponent<helpscript> ();
		hint.TS = opening.gameObject;
		hint.help = Label ("Hint", null, "E: look, F: flashlight, [ and ]: aim");

		ThinkingScript thought = Say<ThinkingScript> ("Thought", rooms [0], true, player);
		// These lines replace what Say gave when no text was passed: one blank entry, pause {0}
		// and an empty clear.
		thought.text = new[] { "Cold floor. ", "So dark.", "", "I need light.", "" };
		thought.pause = new[] { 2, 4 };
		thought.clear = new[] { 3 };

		StoryImportantThing photo = Say<StoryImportantThing> ("Photo", rooms [0], true, player, "A photo of us. ", "We were happy.");
		photo.way = Program.Data + "/scenes.sv";
		photo.number = "1";
		photo.Ask = Label ("KeepPrompt", null, "Keep the photo? Return / Escape", false).gameObject;
		photo.OriginalThing = Sprite ("PhotoOnTable", rooms [0]);

		// In the tests, reading TV first and then TV again leaves RemoteNow, and reading Remote
		// first leaves RemoteAgain; Remote is hidden either way.
		TVScript tv = Obj ("TVWatch", rooms [0]).AddComponent<TVScript> ();
		tv.TriggerSelf = new[] { Say<FindingThingScript> ("TV", rooms [0], true, player, "An old TV. ", "Only snow.").gameObject };
		tv.OldTrigger = Say<FindingThingScript> ("Remote", rooms [0], true, player, "A remote. ", "For what?").gameObject;
		tv.UsedTrigger = Say<FindingThingScript> ("RemoteAgain", rooms [0], true, player, "The remote. ", "No use now.").gameObject;
		tv.NewTrigger = Say<FindingThingScript> ("RemoteNow", rooms [0], true, player, "The TV's remote. ", "Still snow.").gameObject;

		bookscript shelf = Obj ("Shelf", rooms [0]).AddComponent<bookscript> ();
		shelf.Thing = new[] {
			Say<FindingThingScript> ("RedBook", rooms [0], true, player, "A red book. ", "Fairy tales."),
			Say<FindingThingScript> ("BlueBook", rooms [0], true, player, "A blue book. ", "Maps.")
		};
		shelf.OldTrigger = Say<FindingThingScript> ("Note", rooms [0], true, player, "A note: ", "read the books.").gameObject;
		// Both follow-ups start inactive. The tests expect NoteLater after a book was read first
		// and NoteAgain after the Note.
		shelf.UsedTrigger = Say<FindingThingScript> ("NoteAgain", rooms [0], false, player, "The note ", "was right.").gameObject;
		shelf.Newtrigger = Say<FindingThingScript> ("NoteLater", rooms [0], false, player, "Books first, ", "note later.").gameObject;

		// A root at x = 3, outside both rooms, so hiding a room never hides the door.
		ThroughDoorScript door = Obj ("Door", null, true, 3).AddComponent<ThroughDoorScript> ();
		door.Ask = Label ("DoorPrompt", null, "E: open the door");
		door.AlexOpening = Sprite ("DoorOpening");
		door.Alex = player.gameObject;
		door.LastRoom = rooms [0];
		door.NewRoom = rooms [1];

		TranslatingBigRoomScript big = Obj ("BigRoom", rooms [1]).AddComponent<TranslatingBigRoomScript> ();
		big.Room = Sprite ("Hall", rooms [1]);
		big.Alex = player.gameObject;
		big.minX = -10;
		big.maxX = 10;

		// The change comes last: the door and the big room follow the first figure.
		TwilightAnimation second = Player ("Twilight2", false, rooms, dark);
		TwilightUnwearFreeWithoutSMS change = Obj ("Change", rooms [1]).AddComponent<TwilightUnwearFreeWithoutSMS> ();
		// Clothes and Mirror hold the first figure, while MirrorAfter, read after the change,
		// holds the second.
		change.Trigger = Say<FindingThingScript> ("Clothes", rooms [1], true, player, "Dry clothes. ", "Time to change.");
		change.OldKomment = Say<FindingThingScript> ("Mirror", rooms [1], true, player, "Wet ", "and cold.");
		change.NewKomment = Say<FindingThingScript> ("MirrorAfter", rooms [1], false, second, "Much ", "better.");
		change.Think = Say<ThinkingNoNeedTwilight> ("AfterChange", null, false, null, "Warm ", "at last.").gameObject;
		change.Animation = Sprite ("Changing", null, false);
		change.Twilight = new[] { player.gameObject };
		change.NewTwilight = new[] { second.gameObject };
		// ClothesChangeTheFigure expects Changing shown once the clothes narration ends. Sixty
		// frames later it expects the second figure shown, flipped, at x = -1.
		change.timer = 1;
	}
}

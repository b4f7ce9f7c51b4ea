/*
 * Runs an interactive text scene at a trigger zone. Entering the trigger shows the Thing prompt,
 * and pressing E starts appending the text entries to placetext one at a time while movement is
 * frozen through MayGo. A click or Space switches to a fast skip up to the next pause point. After
 * the last entry a yes/no panel appears: Return calls SetYes, which records number in the file at
 * way and deactivates the object, and Escape calls SetNo, which raises noseted a moment later.
 * TVScript polls finished and noseted to bring in the next trigger.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using System;
using System.IO;
using System.Text;





public class StoryImportantThing : MonoBehaviour {

	AudioSource audi;

	public bool finished;

	public string way;
	public string number;

	public AudioClip pik;

	public GameObject Ask;

	public GameObject OriginalThing;
	public GameObject Thing;

	public Text placetext;

	public ExitGame Exiting;

	public GameObject Menu;

	public TwilightAnimation MayGo;

	public string[] text;
	/// <summary>
	/// Entry counts where the timed reveal waits 2.8 seconds and where skip mode stops; compared
	/// with i after it is incremented.
	/// </summary>
	public int[] pause;
	/// <summary>
	/// Entry counts where the box is emptied, checked right after each append, so the entry just
	/// appended is cleared in the same frame.
	/// </summary>
	public int[] clear;

	public bool noseted;

	/// <summary>
	/// Shared by the reveal delay, the skip mode marker and the SetNo countdown.
	/// </summary>
	float timer;


	bool mistake = true;

	bool trying;
	bool settingno;


	public bool starting;


	bool skipping;

	int i = 0;
	int j = 0;

	int paused = 0;


	// Use this for initialization
	void Start () {

		audi = GetComponent<AudioSource> ();

		Menu.SetActive (false);

		placetext.enabled = false;

		placetext.text = "";

		Thing.SetActive (false);

		// A stored "pik" of 0 mutes. Otherwise a saved SoundVolume is used, and with neither key
		// the volume is 1. If "pik" is nonzero and SoundVolume is absent, the AudioSource keeps
		// its own volume.
		if (PlayerPrefs.HasKey ("pik")) {

			if(PlayerPrefs.GetInt("pik") == 0) {

				audi.volume = 0f;
			} else if (PlayerPrefs.HasKey ("SoundVolume")) {

				audi.volume = PlayerPrefs.GetFloat ("SoundVolume");
			}



		} else {

			if (PlayerPrefs.HasKey ("SoundVolume")) {

				audi.volume = PlayerPrefs.GetFloat ("SoundVolume");

			} else {
				audi.volume = 1f;
			}
		}





	}

	void OnTriggerEnter2D () {
		





			Thing.SetActive (true);






	}

	void OnTriggerExit2D () {

		Thing.SetActive (false);
	}


	string OldInfo = String.Empty;


	public void SetYes () {
		

		finished = true;

		OriginalThing.SetActive (false);

	

		// Reading the whole length moves the stream position to the end, so the Write below
		// appends after existing content; a new or empty file gets the number at offset 0.
		FileStream MainBook = new FileStream (way, FileMode.OpenOrCreate);



		if (MainBook.Length != 0) {

			byte[] Old = new byte[MainBook.Length];

			MainBook.Read (Old, 0, Old.Length);

			OldInfo = Encoding.Default.GetString (Old);

		}


		// Each stored number is followed by a space, so a number counts as stored only as a whole.
		if ((" " + OldInfo).Contains (" " + number + " ") == false) {
	
			// Example: with stored text "3 12 " and number "2", " 3 12 " holds no " 2 ", so "2 "
			// is appended; number "12" would be found and nothing written.
			byte[] write = Encoding.UTF8.GetBytes (number + " ");

			MainBook.Write (write, 0, write.Length);

		}


		MainBook.Close ();


		MayGo.maygo = true;

		Exiting.needcursor = false;

		Ask.SetActive (false);


		gameObject.SetActive (false);


	}

	public void SetNo () {


		// The object stays active. Update counts down the remaining timer (0.1 seconds, set when
		// the text ends) and then sets noseted.
		MayGo.maygo = true;

		trying = false;

		settingno = true;
	}

	// Update is called once per frame
	void Update () {
		

		if (settingno == true) {
			
			if (timer > 0) {

				timer -= Time.deltaTime;
			} else {


				noseted = true;
				settingno = false;

			}

		}


		if (Thing.activeSelf == true) {
			if (Input.GetKeyDown (KeyCode.E)) {

				starting = true;

			}
		}



		if (Exiting.quiting == false) {
			if (starting == true) {
				Thing.SetActive (false);


				placetext.enabled = true;

				Menu.SetActive (true);

				MayGo.maygo = false;



				// Timed mode: every 0.2 seconds one entry is appended with a sound. Example: with
				// pause {3}, after the third entry i is 3, so the next wait is 2.8 seconds, unless
				// 3 is text.Length.
				if (skipping == false) {


					if (timer > 0) {

						timer -= Time.deltaTime;

					} else {



						timer = 0.2f;

						if (i < text.Length) {

							placetext.text = placetext.text + text [i];

							audi.PlayOneShot (pik);

							i++;
						}

						for (j = 0; j < pause.Length; j++) {

							if (i == pause [j]) {

								if (i != text.Length) {

									timer = 2.8f;
								}
							}

						}

						for (j = 0; j < clear.Length; j++) {

							if (i == clear [j]) {

								placetext.text = "";

							}

						}



					}



				} else {

					// Skip mode: timer is still 1 on the first frame after the click. That frame
					// finds the next pause index beyond i, or the end when none lies beyond it, and
					// entries then appear one per frame without sound.
					if (timer > 0) {

						paused = text.Length;

						timer = 0f;

						for (j = 0; j < pause.Length; j++) {

							if (i < pause [j]) {

								paused = pause [j];

								timer = 0f;

								break;

							} 

						}



					} 



					// Example: pause {3, 7} and a click at i 4 gives paused 7. Entries 4, 5 and 6
					// then come on three frames, and nothing more is added until the next click.
					if (i < paused) {



						placetext.text = placetext.text + text [i];

			

						i++;
					}


					for (j = 0; j < clear.Length; j++) {

						if (i == clear [j]) {
						
							placetext.text = "";

						}

					}




				}










				// A first click sets timer to 1, so the check below cannot end skip in the same
				// frame. Skip ends on a later click, after skip mode has set timer to 0. At the
				// second-to-last entry the click jumps i to the end, so the final entry is not
				// appended.
				if (Input.GetKeyDown (KeyCode.Space) == true || Input.GetMouseButtonDown (0) == true) {

					if (skipping == false) {

						skipping = true;

						timer = 1;

						if (i == text.Length - 1) {
							i = text.Length;
						}
					}
				}

				if (Input.GetKeyDown (KeyCode.Space) == true || Input.GetMouseButtonDown (0) == true) {

					if (timer == 0 && skipping == true) {

						skipping = false;


					}

				}




				//END

				if (i == text.Length) {

					// Clearing starting stops this block, but i stays at text.Length, so pressing
					// E again leads straight back to the question. The 0.1 timer is what SetNo
					// counts down.
					placetext.text = "";

					MayGo.maygo = true;

					Menu.SetActive (false);

					placetext.enabled = false;

					timer = 0.1f;

					trying = true;

					starting = false;

				}

			}
		}

		// Runs even while Exiting.quiting is set. It freezes movement every frame, overriding the
		// maygo value set at the end of the text, and GetKey also reacts to a held key.
		if (trying == true) {


			Ask.SetActive (true);

			Exiting.needcursor = true;

			Cursor.visible = true;

			MayGo.maygo = false;


			if (Input.GetKey (KeyCode.Return) == true) {

				SetYes ();


			}

			if (Input.GetKey (KeyCode.Escape) == true) {

				SetNo ();


			}


		} else {

			// Outside the question, the cursor flag is cleared and Ask is hidden on every frame.
			Exiting.needcursor = false;


			Ask.SetActive (false);
		}


	}
}

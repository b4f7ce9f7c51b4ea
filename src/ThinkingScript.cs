/*
 * Plays a text monologue when any collider enters its trigger. While it runs, it freezes movement
 * through MayGo, shows the menu and appends entries to placetext. Pacing and skipping match
 * StoryImportantThing: one entry every 0.2 seconds with a sound, 2.8-second waits at pause counts,
 * clearing at clear counts, and a click or Space to jump to the next pause. At the end it sets
 * finished, restores movement and deactivates itself. TVScript reads starting and finished.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;


public class ThinkingScript : MonoBehaviour {

	AudioSource audi;

	public AudioClip pik;


	public Text placetext;


	public ExitGame Exiting;

	public GameObject Menu;

	public TwilightAnimation MayGo;

	public string[] text;

	public int[] pause;

	public int[] clear;

	float timer;


	public bool starting;

	public bool finished;


	bool skipping;

	/// <summary>
	/// Public but hidden in the Inspector; it counts the entries shown and is the index of the next
	/// one.
	/// </summary>
	[HideInInspector]public int i = 0;
	int j = 0;

	int paused = 0;


	// Use this for initialization
	void Start () {


		audi = GetComponent<AudioSource> ();

		Menu.SetActive (false);

		placetext.enabled = false;

		placetext.text = "";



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

		// Any collider starts it; the other object is not checked.
		starting = true;


	}

	// Update is called once per frame
	void Update () {

		if (Exiting.quiting == false) {
			if (starting == true) {

				


				placetext.enabled = true;

				Menu.SetActive (true);

				MayGo.maygo = false;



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

							// A pause equal to text.Length gets no wait, because the text ends at
							// that count.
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

					// After a click, the first frame (timer still 1) picks the next pause index
					// beyond i, or the end when none is left. Entries then come one per frame
					// without sound until it.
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



				// A first click starts skip. A later click, after skip mode has zeroed timer,
				// returns to the timed reveal, which then appends at once because timer is 0.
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

					finished = true;

					placetext.text = "";

					// Movement is restored only here; the quitting branch hides the text but
					// leaves maygo unchanged.
					MayGo.maygo = true;

					Menu.SetActive (false);

					placetext.enabled = false;


					gameObject.SetActive (false);

				}
			}
		} else {
			Menu.SetActive (false);

			placetext.enabled = false;
		}



	}
}

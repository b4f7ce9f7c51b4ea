/*
 * Appends a list of text entries to a UI Text as soon as the object is active, with no trigger and
 * no movement lock. When the list is done it sets finished and deactivates itself. Timing follows
 * ThinkingScript: one entry every 0.2 seconds with a sound, longer waits at pause counts, clearing
 * at clear counts, and a click or Space to skip to the next pause. DontUseSpace shortens those
 * waits to 1 second and ignores clicks and Space.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;


public class ThinkingNoNeedTwilight : MonoBehaviour {

	AudioSource audi;

	public AudioClip pik;


	public Text placetext;


	public ExitGame Exiting;

	public GameObject Menu;

	public string[] text;

	public int[] pause;

	public int[] clear;

	float timer;


	public bool starting;

	public bool finished;

	public bool DontUseSpace;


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

	// Update is called once per frame
	void Update () {
	
		// While Exiting.quiting is set, the reveal is frozen and the menu and text are hidden;
		// both return when it clears.
		if (Exiting.quiting == false) {


			placetext.enabled = true;

			Menu.SetActive (true);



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

								// Example: with DontUseSpace, reaching a pause count waits 1
								// second instead of 2.8.
								timer = 2.8f;

								if (DontUseSpace == true) {

									timer = 1f;

								}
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

				// Skip mode appends entries one per frame without sound, up to the next pause
				// index beyond i, or to the end when none is left.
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







			// With DontUseSpace neither toggle runs, so skipping stays false and entries always
			// come on the timer.
			if (DontUseSpace == false) {
				if (Input.GetKeyDown (KeyCode.Space) == true || Input.GetMouseButtonDown (0) == true) {

					if (skipping == false) {

						skipping = true;

						timer = 1;

						if (i == text.Length - 1) {
							i = text.Length;
						}
					}
				}
			}



			if (DontUseSpace == false) {
				if (Input.GetKeyDown (KeyCode.Space) == true || Input.GetMouseButtonDown (0) == true) {

					if (timer == 0 && skipping == true) {

						skipping = false;


					}

				}
			}




			//END

			if (i == text.Length) {

				// finished is the flag other scripts poll; deactivating also stops Update.
				finished = true;

				placetext.text = "";

				Menu.SetActive (false);

				placetext.enabled = false;


				gameObject.SetActive (false);

			}

			

		} else {
			Menu.SetActive (false);

			placetext.enabled = false;
		}





	}
}

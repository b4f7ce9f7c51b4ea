using UnityEngine;
using UnityEngine.UI;


/// <summary>
/// The comment on a thing the player finds: the E prompt (Thing) shows while something is inside
/// its 2D trigger, E starts the text, which types out as in ThinkingScript while the player is
/// held. At the end finished is set and the object turns itself off.
/// </summary>
public class FindingThingScript : MonoBehaviour {

	AudioSource audi;

	public AudioClip pik;

	public Text placetext;

	public ExitGame Exiting;

	public GameObject Menu;

	public TwilightAnimation MayGo;

	public GameObject Thing;

	public string[] text;

	public int[] pause;

	public int[] clear;

	float timer;

	public bool starting;

	public bool finished;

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

		if (PlayerPrefs.HasKey ("pik")) {

			if (PlayerPrefs.GetInt ("pik") == 0) {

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

	// Update is called once per frame
	void Update () {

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

				if (skipping == false) {

					if (timer > 0) {

						timer -= Time.deltaTime;

					} else {

						// One entry every 0.2 s with a click. A pause index holds 2.8 s unless it
						// is the last entry. A clear value of n wipes the text right after entry
						// n-1 is added.
						timer = 0.2f;

						if (i < text.Length) {

							placetext.text = placetext.text + text [i];

							audi.PlayOneShot (pik);

							i++;
						}

						for (j = 0; j < pause.Length; j++) {

							if (i == pause [j] && i != text.Length) {

								timer = 2.8f;
							}
						}

						for (j = 0; j < clear.Length; j++) {

							if (i == clear [j]) {

								placetext.text = "";
							}
						}
					}

				} else {

					// Skip mode: up to the next pause index beyond i, or the end when none is left,
					// one entry a frame without sound.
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

				if (Input.GetKeyDown (KeyCode.Space) == true || Input.GetMouseButtonDown (0) == true) {

					if (skipping == false) {

						skipping = true;

						timer = 1;

						if (i == text.Length - 1) {
							i = text.Length;
						}

					} else if (timer == 0) {

						skipping = false;
					}
				}

				//END

				if (i == text.Length) {

					// finished is set before turning off so that TVScript and others can still
					// read it.
					finished = true;

					placetext.text = "";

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

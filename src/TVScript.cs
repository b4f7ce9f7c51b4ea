/*
 * Watches a set of story triggers. Once one is finished, or for a StoryImportantThing, once
 * noseted is set, it replaces OldTrigger with a follow-up and then deactivates itself. Update
 * checks one TriggerSelf entry per frame in rotation. StartNewTrigger picks UsedTrigger when
 * OldTrigger is currently running (its starting flag) and NewTrigger otherwise. It activates the
 * chosen object only if that object carries a StoryImportantThing, FindingThingScript or
 * ThinkingScript whose own starting flag is false.
 */
using UnityEngine;

public class TVScript : MonoBehaviour {

	public GameObject OldTrigger;
	public GameObject NewTrigger;

	public GameObject UsedTrigger;

	/// <summary>
	/// Must hold at least one element, since index 0 is read on the first frame. Each entry is
	/// tested for StoryImportantThing first, then FindingThingScript, then ThinkingScript.
	/// </summary>
	public GameObject[] TriggerSelf;

	int i = 0;


	// Use this for initialization
	void Start () {

		UsedTrigger.SetActive (false);
		NewTrigger.SetActive (false);
	
	}

	void StartNewTrigger () {


		// Only an OldTrigger with a StoryImportantThing or FindingThingScript gets switched. With
		// neither, no trigger changes, but this object is still deactivated below.
		if (OldTrigger.GetComponent<StoryImportantThing> ()) {
			
			// If the player is in the middle of OldTrigger, UsedTrigger is shown instead of
			// NewTrigger. A target with none of the three components stays inactive.
			if (OldTrigger.GetComponent<StoryImportantThing> ().starting == true) {


				if (UsedTrigger.GetComponent<FindingThingScript> ()) {

					if (UsedTrigger.GetComponent<FindingThingScript> ().starting == false) {

						UsedTrigger.SetActive (true);

					}

				}


				if (UsedTrigger.GetComponent<StoryImportantThing> ()) {

					if (UsedTrigger.GetComponent<StoryImportantThing> ().starting == false) {

						UsedTrigger.SetActive (true);

					}

				}

				if (UsedTrigger.GetComponent<ThinkingScript> ()) {

					if (UsedTrigger.GetComponent<ThinkingScript> ().starting == false) {

						UsedTrigger.SetActive (true);

					}

				}



			} else {


				if (NewTrigger.GetComponent<FindingThingScript> ()) {

					if (NewTrigger.GetComponent<FindingThingScript> ().starting == false) {

						NewTrigger.SetActive (true);

					}

				}

				if (NewTrigger.GetComponent<StoryImportantThing> ()) {

					if (NewTrigger.GetComponent<StoryImportantThing> ().starting == false) {

						NewTrigger.SetActive (true);

					}

				}

				if (NewTrigger.GetComponent<ThinkingScript> ()) {

					if (NewTrigger.GetComponent<ThinkingScript> ().starting == false) {

						NewTrigger.SetActive (true);

					}

				}


			}


			OldTrigger.SetActive (false);



		} else if (OldTrigger.GetComponent<FindingThingScript> ()) {

			if (OldTrigger.GetComponent<FindingThingScript> ().starting == true) {


				if (UsedTrigger.GetComponent<FindingThingScript> ()) {

					if (UsedTrigger.GetComponent<FindingThingScript> ().starting == false) {

						UsedTrigger.SetActive (true);

					}

				}


				if (UsedTrigger.GetComponent<StoryImportantThing> ()) {

					if (UsedTrigger.GetComponent<StoryImportantThing> ().starting == false) {

						UsedTrigger.SetActive (true);

					}

				}

				if (UsedTrigger.GetComponent<ThinkingScript> ()) {

					if (UsedTrigger.GetComponent<ThinkingScript> ().starting == false) {

						UsedTrigger.SetActive (true);

					}

				}



			} else {


				if (NewTrigger.GetComponent<FindingThingScript> ()) {

					if (NewTrigger.GetComponent<FindingThingScript> ().starting == false) {

						NewTrigger.SetActive (true);

					}

				}

				if (NewTrigger.GetComponent<StoryImportantThing> ()) {

					if (NewTrigger.GetComponent<StoryImportantThing> ().starting == false) {

						NewTrigger.SetActive (true);

					}

				}

				if (NewTrigger.GetComponent<ThinkingScript> ()) {

					if (NewTrigger.GetComponent<ThinkingScript> ().starting == false) {

						NewTrigger.SetActive (true);

					}

				}


			}


			OldTrigger.SetActive (false);


		}



		// Deactivating stops Update, so the swap happens only once.
		gameObject.SetActive (false);
	}

	// Update is called once per frame
	void Update () {



		if (TriggerSelf [i].GetComponent<StoryImportantThing> ()) {

			if (TriggerSelf [i].GetComponent<StoryImportantThing> ().finished == true) {

				StartNewTrigger ();

			} else if (TriggerSelf [i].GetComponent<StoryImportantThing> ().noseted == true) {

				StartNewTrigger ();

			}


		} else if (TriggerSelf [i].GetComponent<FindingThingScript> ()) {

			if (TriggerSelf [i].GetComponent<FindingThingScript> ().finished == true) {

				StartNewTrigger ();

			}


		} else if (TriggerSelf [i].GetComponent<ThinkingScript> ()) {

			if (TriggerSelf [i].GetComponent<ThinkingScript> ().finished == true) {

				StartNewTrigger ();

			}


		}


		// With three entries, each is polled every third frame, so a finish is noticed within
		// three frames.
		if (i < TriggerSelf.Length - 1) {

			i++;

		} else {
			i = 0;
		}


	
	}
}

/*
 * Polls one Thing per frame in rotation. When any has started, it shows UsedTrigger if OldTrigger
 * is running; otherwise it marks OldTrigger finished and swaps it for Newtrigger. In both cases it
 * then deactivates itself.
 */
using UnityEngine;

public class bookscript : MonoBehaviour {

	public FindingThingScript[] Thing;

	public GameObject Newtrigger;

	public GameObject OldTrigger;


	public GameObject UsedTrigger;




	int i = 0;

	// Update is called once per frame
	void Update () {



		if (Thing [i].starting) {

			if (OldTrigger.GetComponent<FindingThingScript> ().starting == true) {

				UsedTrigger.SetActive (true);
				gameObject.SetActive (false);

			} else {
				
				OldTrigger.GetComponent<FindingThingScript> ().finished = true;
				OldTrigger.SetActive (false);
				Newtrigger.SetActive (true);
				gameObject.SetActive (false);
			}
		}



		if (i < Thing.Length - 1) {

			i++;

		} else {
			i = 0;
		}

		
	}
}

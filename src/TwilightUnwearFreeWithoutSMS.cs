/*
 * Once Trigger reports finished, swaps one character set for another. The Twilight objects are
 * hidden and Animation plays beside Twilight[0] for timer seconds. Then the NewTwilight objects
 * appear at Twilight[0]'s position and facing, Think is shown, and this object deactivates.
 */
using UnityEngine;

public class TwilightUnwearFreeWithoutSMS : MonoBehaviour {

	public GameObject Think;

	public GameObject Animation;

	public GameObject[] Twilight;

	public GameObject[] NewTwilight;

	public FindingThingScript OldKomment;
	public FindingThingScript NewKomment;

	public FindingThingScript Trigger;

	public float timer;

	// Use this for initialization
	void Start () {
		
		Animation.SetActive (false);

	
	}


	// Update is called once per frame
	void Update () {

		if (Trigger.finished == true) {


			foreach (GameObject g in Twilight)
				g.SetActive (false);


			if (timer > 0) {
				timer -= Time.deltaTime;

				// When Twilight[0] is flipped, Animation is flipped too and placed 1.5 units to
				// its right; otherwise it is placed 1.5 units to its left.
				if (Twilight [0].GetComponent<SpriteRenderer> ().flipX == true) {

					Animation.GetComponent<SpriteRenderer> ().flipX = true;

					Animation.transform.position = new Vector2 (Twilight [0].transform.position.x + 1.5f, Twilight [0].transform.position.y);


				} else {


					Animation.transform.position = new Vector2 (Twilight [0].transform.position.x - 1.5f, Twilight [0].transform.position.y);


				}

				Animation.SetActive (true);


			} else {

				Animation.SetActive (false);



				NewTwilight [0].GetComponent<SpriteRenderer> ().flipX = Twilight [0].GetComponent<SpriteRenderer> ().flipX;

				NewTwilight [0].transform.position = Twilight [0].transform.position;

				foreach (GameObject g in NewTwilight)
					g.SetActive (true);


				Think.SetActive (true);

				// OldKomment is replaced by NewKomment only if it has not finished.
				if (OldKomment.finished == false) {
					
					OldKomment.gameObject.SetActive (false);
					NewKomment.gameObject.SetActive (true);

				}


				gameObject.SetActive (false);

			}


		}



	}
}

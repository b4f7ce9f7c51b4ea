/*
 * Lets the player pass a door. A Rigidbody2D entering the trigger shows the Ask text, and E starts
 * a timed opening animation that hides Alex. When the animation runs out, LastRoom is swapped for
 * NewRoom and Alex reappears.
 */
using UnityEngine;
using UnityEngine.UI;

public class ThroughDoorScript : MonoBehaviour {

	public Text Ask;

	public GameObject AlexOpening;

	public GameObject Alex;

	public GameObject LastRoom;
	public GameObject NewRoom;

	/// <summary>
	/// Holds the Inspector value of timer, saved in Start, so each pass restarts from the full
	/// duration.
	/// </summary>
	float _timer;

	public bool processing;


	public float timer = 4f;




	void OnTriggerEnter2D (Collider2D other) {

		if (other.GetComponent<Rigidbody2D> ()) {



			Ask.enabled = true;



		}






	}

	void OnTriggerExit2D (Collider2D other) {

		if (other.GetComponent<Rigidbody2D> ()) {



			Ask.enabled = false;



		}


	}

	// Use this for initialization
	void Start () {


		AlexOpening.SetActive (false);


		Ask.enabled = false;


		_timer = timer;


	}

	// Update is called once per frame
	void Update () {
		// Also hides the prompt whenever Alex is more than 5 units away.
		if (Vector3.Distance (Alex.transform.position, transform.position) > 5) {


			Ask.enabled = false;

		}


		if (Ask.enabled == true) {
			if (Input.GetKeyDown (KeyCode.E)) {


				processing = true;





			}

		}


		if (processing == true) {
			Alex.SetActive (false);




			if (timer > 0) {


				AlexOpening.SetActive (true);


				timer -= Time.deltaTime;


			} else {


				AlexOpening.SetActive (false);


				LastRoom.SetActive (false);
				NewRoom.SetActive (true);

				processing = false;


				timer = _timer;

				Alex.SetActive (true);


			}




		}


	}
}

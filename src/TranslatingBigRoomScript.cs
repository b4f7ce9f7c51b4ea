/*
 * Scrolls Room sideways while a collider is in the trigger. Left input with Alex left of world x 0
 * moves the room right until its local x reaches maxX. Right input with Alex right of 0 moves it
 * left until minX.
 */
using UnityEngine;

public class TranslatingBigRoomScript : MonoBehaviour {

	public float speed = 10f;

	public GameObject Room;

	public GameObject Alex;

	bool Enter;

	public int minX;
	public int maxX;

	float bigspeed;


	void OnTriggerEnter2D () {


		Enter = true;


	}

	void OnTriggerExit2D () {


		Enter = false;


	}

	// Use this for initialization
	void Start () {

		bigspeed = speed;
	
	}

	// Update is called once per frame
	void Update () {

		if (Input.GetAxis ("Horizontal") < 0) {

			if (Alex.transform.position.x < 0) {

				if (Enter == true) {

					if (Room.transform.localPosition.x < maxX) {

						Room.transform.Translate (Vector2.right * Time.deltaTime * speed);

					}


				}



			}



		}




		if (Input.GetAxis ("Horizontal") > 0) {

			if (Alex.transform.position.x > 0) {

				if (Enter == true) {
					

					if (Room.transform.localPosition.x > minX) {

						Room.transform.Translate (Vector2.left * Time.deltaTime * speed);

					}



				}



			}



		}




		if (Alex.GetComponent<TwilightAnimation> () != null) {
			if (Alex.GetComponent<TwilightAnimation> ().running != 0) {


				// running 1 gives bigspeed and running 2 gives 1.5 times it, for example 10 and
				// 15; the new speed applies from the next frame.
				speed = bigspeed * (Alex.GetComponent<TwilightAnimation> ().running / 2f + 0.5f);


			}



		}


	}
}

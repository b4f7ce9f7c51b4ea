/*
 * Moves the player through Rigidbody2D velocities from the Horizontal and Vertical axes while
 * maygo is true. It also drives the Animator flags walk, walkback and walkforward, flips the
 * sprite toward the horizontal direction and plays footstep clips in rotation. Other scripts set
 * maygo to freeze movement and read running.
 */
using UnityEngine;


public class TwilightAnimation : MonoBehaviour {
	
	Animator anim;

	AudioSource audios;

	public bool maygo;

	public AudioClip[] Steps;

	[HideInInspector]public SpriteRenderer SR;

	int i = 0;

	bool _walk;
	bool _walkback;
	bool _walkforward;
	bool turn;


	public float MaxSpeed = 10f;


	/// <summary>
	/// 1 while walking, 2 while Left Shift is held during horizontal input; read by
	/// TranslatingBigRoomScript.
	/// </summary>
	public float running = 1f;

	float timer = 0.3f;
	// Use this for initialization
	void Start () {




		anim = GetComponent<Animator> ();

		audios = GetComponent<AudioSource> ();

		


		SR = GetComponent<SpriteRenderer> ();

		turn = false;



		if (PlayerPrefs.HasKey ("SoundVolume") == true) {



			audios.volume = PlayerPrefs.GetFloat ("SoundVolume");



		}








	}
	
	// Update is called once per frame
	void FixedUpdate () {

		// The Animator receives the flags as the previous step left them.
		anim.SetBool ("walk", _walk);
		anim.SetBool ("walkback", _walkback);
		anim.SetBool ("walkforward", _walkforward);




		if (maygo == true) {
			// A facing change flagged in the previous step is applied here, one physics step
			// later.
			if (turn == true) {


				SR.flipX = !SR.flipX;

				turn = false;

			}



			if (Input.GetAxis("Horizontal") != 0) {


				if (Input.GetAxis("Vertical") == 0) {
					
					_walk = true;

				}

				if (SR.flipX == false && Input.GetAxis ("Horizontal") < 0) {





					turn = true;

				}

				if (SR.flipX == true && Input.GetAxis ("Horizontal") > 0) {





					turn = true;

				}





				// Uses running from the previous step, since running is updated just below.
				GetComponent<Rigidbody2D> ().velocity = new Vector2 (Input.GetAxis ("Horizontal") * MaxSpeed * running, GetComponent<Rigidbody2D> ().velocity.y);



				if (Input.GetKey (KeyCode.LeftShift) == true) {

					running = 2f;

				} else {

					running = 1f;
				}

				// Animation plays at speed 1 when running is 1 and 1.5 when it is 2.
				anim.speed = running / 2f + 0.5f;


				// Footsteps sound every 0.5 seconds for plain horizontal movement and every 0.3
				// seconds with vertical input too; Steps must not be empty.
				if (timer > 0) {

					timer -= Time.deltaTime;

				} else {


					audios.PlayOneShot (Steps [i]);

					if (i < Steps.Length - 1) { 
						
						i++;

					} else {

						i = 0;

					}
						
					if (Input.GetAxis ("Vertical") == 0) {

						timer = 0.5f;

					} else {

						timer = 0.3f;

					}


				}







			} else {
				_walk = false;

			}




			if (Input.GetAxis("Vertical") != 0) {


				// Vertical speed is not scaled by running.
				GetComponent<Rigidbody2D> ().velocity = new Vector2 (GetComponent<Rigidbody2D> ().velocity.x, Input.GetAxis ("Vertical") * MaxSpeed);


				if (Input.GetAxis ("Vertical") < 0) {
					
					_walkforward = true;
					_walk = true;

				}

				if (Input.GetAxis ("Vertical") > 0) {

					_walkback = true;
					_walk = true;

				}

				if (Input.GetAxis ("Horizontal") == 0) {

					if (timer > 0) {

						timer -= Time.deltaTime;

					} else {


						audios.PlayOneShot (Steps [i]);


						if (i < Steps.Length - 1) { 

							i++;

						} else {

							i = 0;

						}


						timer = 0.3f;


					}


				}
					



			} else {
				_walkforward = false;
				_walkback = false;
			}




			if (Input.GetAxis("Vertical") == 0) {
				if (Input.GetAxis("Horizontal") == 0) {
					// With no input the body is put to sleep, which halts it.
					GetComponent<Rigidbody2D> ().Sleep ();

				}	
			}




		} else {

			_walk = false;
			_walkback = false;
			_walkforward = false;

			GetComponent<Rigidbody2D> ().Sleep ();
		}

















	}
}

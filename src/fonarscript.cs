/*
 * Aims and switches flashlights, each index i tying together a facing sprite SR[i], a lit object
 * Light[i] and an unlit object Dark[i]. Start loads the two aiming keys and the sound volume from
 * PlayerPrefs. Update turns each light with the mouse's vertical axis and those keys, mirrors it
 * to its sprite's facing, and then uses the onoff flag, flipped by F, to show either the Light or
 * the Dark objects.
 */
using UnityEngine;

public class fonarscript : MonoBehaviour {


	private AudioSource audios;
	public SpriteRenderer[] SR;
	public GameObject[] Light;
	public GameObject[] Dark;
	public GameObject[] Rooms;
	public AudioClip click;
	public float speed;
	public string way;
    /// <summary>
    /// True shows the Light objects and false the Dark ones; it is applied at the end of every
    /// Update.
    /// </summary>
    private bool onoff;
	private KeyCode keyup;
	private KeyCode keydown;


	// Use this for initialization
	void Start () {
		audios = GetComponent<AudioSource> ();
		if (PlayerPrefs.HasKey ("FonarKeyUp")) {
			keyup = (KeyCode) PlayerPrefs.GetInt ("FonarKeyUp");
		}
		if (PlayerPrefs.HasKey ("FonarKeyDown")) {
			keydown = (KeyCode)PlayerPrefs.GetInt ("FonarKeyDown");
		}
		// A missing key or a stored 0 leaves the field at KeyCode.None, so the bracket keys act as
		// defaults.
		if (keyup == KeyCode.None) {
			keyup = KeyCode.RightBracket;
		}
		if (keydown == KeyCode.None) {
			keydown = KeyCode.LeftBracket;
		}
		if (PlayerPrefs.HasKey ("SoundVolume")) {
			audios.volume = PlayerPrefs.GetFloat ("SoundVolume");
		}

    }
	
	// Update is called once per frame
	void Update () {
        // SR and Dark are read with the same index, so each needs at least as many elements as
        // Light.
        for (int i = 0; i < Light.Length; i++)
        {
            if (Input.GetKeyDown(KeyCode.E))
            {
                if (Light[i].activeSelf)
                {
                    Dark[i].SetActive(true); 
                }
            }
            // A flipped sprite turns the light about Vector3.back, so the same input turns it the
            // other way, and the light is placed at the left offset and unflipped.
            if (SR[i].flipX == true)
            {
                // rotation.z is a quaternion component; for a turn only about z it equals
                // sin(angle/2), so the free range of -0.5 to 0.4 spans about -60 to 47 degrees.
                // Outside that range the light moves 1 degree per frame instead: a z of -0.6 turns
                // it forward, and a z of 0.5 turns it back.
                if (Light[i].transform.rotation.z > -0.5f)
                {
                    if (Light[i].transform.rotation.z < 0.4f)
                    {
                        Light[i].transform.Rotate(Vector3.back * Input.GetAxis("Mouse Y"), Space.World);
                        if (Input.GetKey (keyup)) 
						{
							Light[i].transform.Rotate (Vector3.back * speed, Space.World);
						}
						if (Input.GetKey (keydown)) 
						{
							Light[i].transform.Rotate (Vector3.back * -speed, Space.World);
						}
                    }
                    else
                    {
                        if (Light[i].transform.rotation.z < -0.5f)
                        {
							Light[i].transform.Rotate (Vector3.forward, 1 , Space.World);
                        }
                        else
                        {
							Light[i].transform.Rotate (Vector3.forward , - 1, Space.World);

                        }
                    }
                }
                else
                {
                    if (Light[i].transform.rotation.z < -0.5f)
                    {
						Light[i].transform.Rotate (Vector3.forward, 1, Space.World);
                    }
                    else
                    {
						Light[i].transform.Rotate (Vector3.forward, -1, Space.World);

                    }
                }
				Light[i].transform.localPosition = new Vector3 (-.104f, .4f, -2);
				Light[i].GetComponent<SpriteRenderer> ().flipX = false;
			}
			else
			{
				if (Light[i].transform.rotation.z > -0.5f)
				{
					if (Light[i].transform.rotation.z < 0.4f)
					{
						Light[i].transform.Rotate(Vector3.forward * Input.GetAxis("Mouse Y"), Space.World);

						if (Input.GetKey (keyup)) {
							Light[i].transform.Rotate (Vector3.forward * speed, Space.World);
						}
						if (Input.GetKey (keydown)) {
							Light[i].transform.Rotate (Vector3.forward * -speed, Space.World);
						}
					}
					else
					{
						if (Light[i].transform.rotation.z < -0.5f)
						{
							Light[i].transform.Rotate (Vector3.forward, 1 , Space.World);
						}
						else
						{
							Light[i].transform.Rotate (Vector3.forward , - 1, Space.World);

						}
					}
				}
				else
				{
					if (Light[i].transform.rotation.z < -0.5f)
					{
						Light[i].transform.Rotate (Vector3.forward, 1 , Space.World);
					}
					else
					{
						Light[i].transform.Rotate (Vector3.forward, -1, Space.World);

					}
				}
				Light[i].transform.localPosition = new Vector3 (.095f, .4f, -2);
				Light[i].GetComponent<SpriteRenderer> ().flipX = true;
			}




        }

		if (Input.GetKeyDown (KeyCode.F)) {
			// Each active room flips the flag once, so with two active rooms one press flips it
			// twice, leaving it unchanged, and plays the click twice.
			for (int i = 0; i < Rooms.Length; i++) {
				if (Rooms [i].activeSelf) {
					onoff = !onoff;
					audios.PlayOneShot (click);
				}
			}
		}
        // Both arrays are set every frame, up to the shorter length, so this flag overrides any
        // SetActive on them earlier in the frame.
        if (onoff)
        {
			for (int i = 0; i < Light.Length & i < Dark.Length; i++)
            {
                Dark[i].SetActive(false);
                Light[i].SetActive(true);
            }
        }
        else
        {
			for (int i = 0; i < Light.Length & i < Dark.Length; i++)
            {
                Dark[i].SetActive(true);
                Light[i].SetActive(false);
            }
        }
	}
}

/*
 * Drives the flashlight animators from the fonarscript on the same object. F toggles fonaron once
 * for each active room. The sign of the light's quaternion z, read against its sprite's facing,
 * sets the up and down flags.
 */
using UnityEngine;

public class twilightfonaranim : MonoBehaviour {

	public GameObject[] room;

	public Animator[] anim;
	private bool fonaron;
	private bool _up;
	private bool _down;
	private fonarscript FS;

	// Use this for initialization
	void Start () {
	
		FS = GetComponent<fonarscript> ();
	}
	
	// Update is called once per frame
	void Update () {

		// The flags are pushed before this frame's input is read, so the animators get last
		// frame's values.
		for (int i = 0; i < anim.Length; i++) {
			if (anim [i].isActiveAndEnabled) {
				anim [i].SetBool ("up", _up);
				anim [i].SetBool ("down", _down);
				anim [i].SetBool ("fonarOn", fonaron);
			}
		}


		for (int i = 0; i < room.Length; i++)
		{
			if (Input.GetKeyDown (KeyCode.F)) {
				if (room [i].activeSelf) {
					fonaron = !fonaron;
				}
			}
			if(room[i].activeSelf)
			{
				if (GetComponent<fonarscript> ().SR [i].flipX == false) {
					// A z of exactly 0 changes neither flag.
					if (FS.Light [i].transform.rotation.z > 0) {
						_up = true;
						_down = false;
					}
					if (FS.Light [i].transform.rotation.z < 0) {
						_up = false;
						_down = true;
					}
				}
				else{
					if(FS.Light[i].transform.rotation.z < 0){
						_up = true;
						_down = false;
					}

					if(FS.Light[i].transform.rotation.z > 0){
						_up = false;
						_down = true;
					}
				}
			}
		}
	}
}

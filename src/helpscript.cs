using UnityEngine;
using UnityEngine.UI;

public class helpscript : MonoBehaviour {


	public GameObject TS;
	private float timer = 2;
	public Text help;


	// Use this for initialization
	void Start () {
		help.enabled = false;
	}
	
	// Update is called once per frame
	void Update () {
		// The hint appears only once TS is inactive, stays for 2 seconds of frame time, then
		// disables its own object so Update stops running.
		if (!TS.activeSelf) {
			if (timer > 0) {
				help.enabled = true;
				timer -= Time.deltaTime;
			} else {
				help.enabled = false;
				this.gameObject.SetActive (false);
			}
		}
	}
}

using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// The exit menu of a game scene. Escape shows it and sets quiting, which halts the narrations;
/// Escape again or Stay hides it. Leave goes to the start scene. While needcursor is set, Escape
/// answers the keep prompt of a story item instead.
/// </summary>
public class ExitGame : MonoBehaviour {

	public bool quiting;

	public bool needcursor;

	public GameObject Menu;

	// Use this for initialization
	void Start () {
		Menu.SetActive (false);
	}

	public void Stay () {
		quiting = false;
		Menu.SetActive (false);
	}

	public void Leave () {
		SceneManager.LoadScene (0);
	}

	// Update is called once per frame
	void Update () {
		if (needcursor == false) {
			if (Input.GetKeyDown (KeyCode.Escape)) {
				quiting = !quiting;
				Menu.SetActive (quiting);
			}
		}

		if (quiting == true || needcursor == true) {
			Cursor.visible = true;
			Cursor.lockState = CursorLockMode.None;
		} else {
			Cursor.visible = false;
			Cursor.lockState = CursorLockMode.Locked;
		}
	}
}

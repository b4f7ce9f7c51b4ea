using UnityEngine;
using UnityEngine.SceneManagement;

public class TheLastScript : MonoBehaviour {

	/// <summary>
	/// Seconds to wait before loading build index 0, the start scene.
	/// </summary>
	public float timer = 20f;

	// Update is called once per frame
	void Update () {

		if (timer > 0) {

			timer -= Time.deltaTime;

		} else {
			SceneManager.LoadScene (0);

		}

	}
}

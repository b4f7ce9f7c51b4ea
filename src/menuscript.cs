/*
 * Handles the main menu's buttons. The Really confirmation panel and the Settings panel are kept
 * from showing together. Play and Load open a new or a continued game. A difficulty slider is
 * split into quarters; Update describes the chosen quarter on screen each frame, and SetSetting
 * writes it as 1 to 4 to settings.set.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using System.IO;

public class menuscript : MonoBehaviour {

	public GameObject Really;
	public GameObject Settings;
	public Slider Slider;
	public Text Text;

	// Use this for initialization
	void Start () {
		Really.SetActive (false);
		Settings.SetActive (false);
		
	}	
	
	public void Setting(){
		if (Really.activeSelf) {
			Really.SetActive (false);
		}
		Settings.SetActive (!Settings.activeSelf);
		FileInfo theSourceFile = new FileInfo ("theStickAlpha-remastered_Data/settings.set");
		if(theSourceFile == null){
			theSourceFile.Create();
		}
	}

	public void TryPlay(){
		Really.SetActive (true);
		if (Settings.activeSelf) {
			Settings.SetActive (false);
		}	
	}

	public void Not(){
		Really.SetActive (false);
	}



	public void Play(){
		// LoadScene takes effect on the next frame, so the file lines below still run; Delete then
		// Create().Close() leaves an empty scenes.sv with its handle released.
		SceneManager.LoadScene (2);

		FileInfo theSourceFile = new FileInfo ("theStickAlpha-remastered_Data/scenes.sv");
		if(theSourceFile == null){
            theSourceFile.Create();
        }
		else{
            theSourceFile.Delete();
            theSourceFile.Create().Close();
        }
	}

	public void Load(){
		FileInfo theSourceFile = new FileInfo ("theStickAlpha-remastered_Data/scenes.sv");
		if(theSourceFile == null){
			theSourceFile.Create();
		}
		SceneManager.LoadScene (3);
	}

	public void Exit(){
		Application.Quit ();
	}

	public void SetSetting(){
		// The StreamWriter replaces the file's contents, and each quarter writes one digit: 0.6
		// gives 3, while a value above 1 writes nothing.
		StreamWriter sw = new StreamWriter ("theStickAlpha-remastered_Data/settings.set");

		if (Slider.value <= 0.25){
			sw.WriteLine("1");
		}


		if (Slider.value > 0.25 && Slider.value <= 0.5){
			sw.WriteLine("2");
		}


		if (Slider.value > 0.5 && Slider.value <= 0.75){
			sw.WriteLine("3");
		}


		if (Slider.value > 0.75 && Slider.value <= 1){
			sw.WriteLine("4");
		}

		sw.Close ();
	}

	// Update is called once per frame
	void Update () {
		// These are set every frame, so the cursor stays visible and unlocked while this menu
		// runs.
		Cursor.visible = true;
		Cursor.lockState = CursorLockMode.None;

		if (Slider.value <= 0.25){
			Text.text = "Очень легкий. Точно уж сможешь";
		}

		if (Slider.value > 0.25 && Slider.value <= 0.5){
			Text.text = "Чуть посложнее легкого.";
		}

		if (Slider.value > 0.5 && Slider.value <= 0.75){
			Text.text = "Нормальный. Как раз для тебя.";
		}

		if (Slider.value > 0.75 && Slider.value <= 1){
			Text.text = "Как задумано изначально.";
		}
	}
}

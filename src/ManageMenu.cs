/*
 * Handles the main menu buttons. Start hides the menu, shows the loading screen and loads Scene1.
 * Settings opens the panel with its toggles synced from stored Music and FX values. The remaining
 * buttons return to the menu, quit, or open an external page.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class ManageMenu : MonoBehaviour {

	public GameObject mainMenu;
	public GameObject loadScreen;
	public GameObject settings;
	public GameObject musicToggle;
	public GameObject fxToggle;

	public void OnClickStart(){
		mainMenu.SetActive (false);
		loadScreen.SetActive (true);
		SceneManager.LoadScene ("Scene1");
	}
	public void OnClickSettings(){
		mainMenu.SetActive (false);
		settings.SetActive (true);
		// An unset key reads as 0, so the toggle shows off. Values other than 0 or 1 leave the
		// toggle unchanged.
		if (PlayerPrefs.GetInt ("Music") == 1) {
			musicToggle.GetComponent<Toggle> ().isOn = true;
		} else if (PlayerPrefs.GetInt ("Music") == 0) {
			musicToggle.GetComponent<Toggle> ().isOn = false;
		}
		if (PlayerPrefs.GetInt ("FX") == 1) {
			fxToggle.GetComponent<Toggle> ().isOn = true;
		} else if (PlayerPrefs.GetInt ("FX") == 0) {
			fxToggle.GetComponent<Toggle> ().isOn = false;
		}
	}
	public void OnExitSettings(){
		mainMenu.SetActive (true);
		settings.SetActive (false);
	}
	public void OnClickExit(){
		Application.Quit ();
	}
	public void OnClickFB(){
		Application.OpenURL ("http://fb.me/studio.example");
	}
}

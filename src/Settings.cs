/*
 * Applies and stores choices made in the settings menu. Start pauses or resumes the music on "Main
 * Camera" to match the saved pref. The handlers write size and difficulty, then save, while music
 * and FX are written without an explicit Save.
 */
using UnityEngine;
using UnityEngine.UI;

public class Settings : MonoBehaviour {

	public GameObject musicToggle;
	public GameObject fxToggle;

	// Use this for initialization
	void Start () {
		// A value other than 1 or 0 leaves the music as it is.
		if (PlayerPrefs.GetInt ("Music") == 1) {
			GameObject.Find("Main Camera").GetComponent<AudioSource>().UnPause();
		} else if (PlayerPrefs.GetInt ("Music") == 0) {
			GameObject.Find("Main Camera").GetComponent<AudioSource>().Pause();
		}
	}

	//10,12,15
	public void OnChangeSize (int nSize) {
		PlayerPrefs.SetInt ("Size", nSize);
		PlayerPrefs.Save ();
	}

	//1,2,3
	public void OnChangeDifficulty (int nDifficulty) {
		PlayerPrefs.SetInt ("Difficulty", nDifficulty);
		PlayerPrefs.Save ();
	}

	public void OnChangeMusicValue () {
		// Reads the toggle itself rather than a parameter, so this handler must be wired to
		// musicToggle's change event.
		if (musicToggle.GetComponent<Toggle> ().isOn) {
			PlayerPrefs.SetInt ("Music", 1);
			GameObject.Find("Main Camera").GetComponent<AudioSource>().UnPause();
		} else {
			PlayerPrefs.SetInt ("Music", 0);
			GameObject.Find("Main Camera").GetComponent<AudioSource>().Pause();
		}
	}

	public void OnChangeFXValue () {
		if (fxToggle.GetComponent<Toggle> ().isOn) {
			PlayerPrefs.SetInt ("FX", 1);
		} else {
			PlayerPrefs.SetInt ("FX", 0);
		}
	}
}

using UnityEngine;

public class ShowTutorial : MonoBehaviour {
	public GameObject tutorial;
	// Use this for initialization
	void Start () {
		// The flag is set before the player answers, so the offer appears only once, even after
		// No.
		if (PlayerPrefs.GetInt ("Tutorial") == 0) {
			PlayerPrefs.SetInt ("Tutorial", 1);
			tutorial.SetActive(true);
		}
	}
	
	// Update is called once per frame
	void Update () {
		
	}

	public void OnClickYes () {
		// Needs a scene named "Tutorial" in the build.
		Application.LoadLevel ("Tutorial");
	}

	public void OnClickNo () {
		tutorial.SetActive(false);
	}
}

using UnityEngine;

public class ManagePlayerPrefs : MonoBehaviour {

	// Use this for initialization
	void Awake () {
		// GetInt returns 0 for a missing key, so this block runs only on first launch or after
		// prefs are cleared, and never overwrites existing choices.
		if (PlayerPrefs.GetInt("Initialized") == 0) {
			PlayerPrefs.SetInt("Initialized", 1);
			//1 Easy, 2 Medium, 3 Hard
			PlayerPrefs.SetInt("Difficulty", 2);

			//10x10 = 10, 12x12 = 12, 15x15 = 15
			PlayerPrefs.SetInt("Size", 12);

			//Active = 1, Inactive = 0
			PlayerPrefs.SetInt("Music", 1);
			PlayerPrefs.SetInt("FX", 1);

			//Number of game overs
			PlayerPrefs.SetInt("GameOvers", 0);

			//Mins played (every time you end a game, the seconds and minutes will be added to this)
			PlayerPrefs.SetFloat("PlayedMinutes", 0);

			//Tutorial seen: 0, true : 1
			PlayerPrefs.SetInt("Tutorial", 0);
			PlayerPrefs.Save();
		}
	}
}

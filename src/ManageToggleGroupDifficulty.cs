/*
 * When the scene starts, sets the Easy, Medium and Hard toggles to match the saved "Difficulty"
 * value. It then puts all three into this object's ToggleGroup.
 */
using UnityEngine;
using UnityEngine.UI;

public class ManageToggleGroupDifficulty : MonoBehaviour {

	// Use this for initialization
	void Start () {

		// Only the values 1, 2 and 3 match; any other value leaves the toggles as the scene set
		// them.
		if (PlayerPrefs.GetInt ("Difficulty") == 1) {
			GameObject.Find ("Easy").GetComponent<Toggle>().isOn = true;
			GameObject.Find ("Medium").GetComponent<Toggle>().isOn = false;
			GameObject.Find ("Hard").GetComponent<Toggle>().isOn = false;
		} else if (PlayerPrefs.GetInt ("Difficulty") == 2) {
			GameObject.Find ("Easy").GetComponent<Toggle>().isOn = false;
			GameObject.Find ("Medium").GetComponent<Toggle>().isOn = true;
			GameObject.Find ("Hard").GetComponent<Toggle>().isOn = false;
		} else if (PlayerPrefs.GetInt ("Difficulty") == 3) {
			GameObject.Find ("Easy").GetComponent<Toggle>().isOn = false;
			GameObject.Find ("Medium").GetComponent<Toggle>().isOn = false;
			GameObject.Find ("Hard").GetComponent<Toggle>().isOn = true;
		}

		// The group is assigned only after the states are set, so the group starts from the saved
		// choice.
		GameObject.Find ("Easy").GetComponent<Toggle>().group = gameObject.GetComponent<ToggleGroup>();
		GameObject.Find ("Medium").GetComponent<Toggle>().group = gameObject.GetComponent<ToggleGroup>();
		GameObject.Find ("Hard").GetComponent<Toggle>().group = gameObject.GetComponent<ToggleGroup>();
	}
}

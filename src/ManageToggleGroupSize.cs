/*
 * When the scene starts, sets the three board size toggles to match the saved "Size" value. It
 * then joins them into this object's ToggleGroup.
 */
using UnityEngine;
using UnityEngine.UI;

public class ManageToggleGroupSize : MonoBehaviour {

	void Start () {
		
		// Only 10, 12 and 15 match; any other stored value leaves the scene's toggle states
		// unchanged.
		if (PlayerPrefs.GetInt ("Size") == 10) {
			GameObject.Find ("Size10").GetComponent<Toggle>().isOn = true;
			GameObject.Find ("Size12").GetComponent<Toggle>().isOn = false;
			GameObject.Find ("Size15").GetComponent<Toggle>().isOn = false;
		} else if (PlayerPrefs.GetInt ("Size") == 12) {
			GameObject.Find ("Size10").GetComponent<Toggle>().isOn = false;
			GameObject.Find ("Size12").GetComponent<Toggle>().isOn = true;
			GameObject.Find ("Size15").GetComponent<Toggle>().isOn = false;
		} else if (PlayerPrefs.GetInt ("Size") == 15) {
			GameObject.Find ("Size10").GetComponent<Toggle>().isOn = false;
			GameObject.Find ("Size12").GetComponent<Toggle>().isOn = false;
			GameObject.Find ("Size15").GetComponent<Toggle>().isOn = true;
		}
		
		// Group assignment comes after the states are set; the order among the three toggles does
		// not matter.
		GameObject.Find ("Size10").GetComponent<Toggle>().group = gameObject.GetComponent<ToggleGroup>();
		GameObject.Find ("Size15").GetComponent<Toggle>().group = gameObject.GetComponent<ToggleGroup>();
		GameObject.Find ("Size12").GetComponent<Toggle>().group = gameObject.GetComponent<ToggleGroup>();
	}
}

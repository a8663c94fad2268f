/*
 * Back button for a settings screen: reactivates the menu object and deactivates the settings
 * object.
 */
using UnityEngine;

public class ControlSettings : MonoBehaviour {

	public GameObject menu;
	public GameObject settings;

	
	void Start () {

	}
	

	void Update () {
	
	}

	public void OnClickBack()
	{
		menu.SetActive (true);
		settings.SetActive (false);
	}
}

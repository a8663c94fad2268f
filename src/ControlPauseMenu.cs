/*
 * Handles the pause, restart, exit and settings buttons by switching Inspector-assigned UI objects
 * on and off. The paused state lives only in Time.timeScale, where zero means paused. Resume,
 * restart and exit hide the ad banner and pausing shows it, through a ControlAds component that
 * must be on the same object. Restart and exit show the load screen before loading a scene.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class ControlPauseMenu : MonoBehaviour
{

	
	public GameObject pauseButton;
	public GameObject continueButton;
	public GameObject restartButton;
	public GameObject SettingsButton;
	public GameObject ExitButton;

	public GameObject pauseMenu;
	public GameObject markButton;
	public GameObject loadScreen;
	public GameObject settingsMenu;
	public GameObject doneUI;

	public GameObject time;
	public GameObject gameoverUI;

	
	public GameObject fxToggle;
	public GameObject musicToggle;
	
	public void OnClickPause()
	{

		// The one button both pauses and resumes, chosen by whether time is currently stopped.
		if(Time.timeScale == 0)
		{
			gameObject.GetComponent<ControlAds>().hideBanner();
			time.SetActive(true);
			pauseButton.SetActive(true);
			markButton.SetActive(true);
			StartCoroutine(TimeScaling());
			pauseMenu.SetActive(false);
		}
		else 
		{
			gameObject.GetComponent<ControlAds>().showBanner();

			time.SetActive(false);
			Time.timeScale = 0;
			pauseButton.SetActive(false);		
			pauseMenu.SetActive(true);
			markButton.SetActive(false);
		}
	}

	public void OnClickRestart()
	{
		gameObject.GetComponent<ControlAds>().hideBanner();
		loadScreen.SetActive(true);
		time.SetActive(false);
		Application.LoadLevel(Application.loadedLevelName);
	}

	public void OnClickRestartInGameover()
	{
		loadScreen.SetActive(true);
		gameoverUI.SetActive(false);
		Application.LoadLevel(Application.loadedLevelName);
	}

	public void OnClickExit()
	{
		gameObject.GetComponent<ControlAds>().hideBanner();
		loadScreen.SetActive(true);
		pauseMenu.SetActive(false);
		time.SetActive(false);
		gameoverUI.SetActive(false);
		doneUI.SetActive(false);
		Application.LoadLevel("Menu");
	}



	/// <summary>
	/// Frames still run at time scale zero, so this one-frame wait completes and play resumes on
	/// the next frame.
	/// </summary>
	IEnumerator TimeScaling ()
	{
		yield return 0;
		Time.timeScale = 1;
	}

	public void OnClickSettings()
	{
		pauseMenu.SetActive (false);
		settingsMenu.SetActive (true);

		// A missing key reads as 0 and clears the toggle, while any other stored value leaves it
		// unchanged.
		if(PlayerPrefs.GetInt("Music") == 1)
		{
			musicToggle.GetComponent<Toggle>().isOn = true;
		}
		else if (PlayerPrefs.GetInt("Music") == 0)
		{
			musicToggle.GetComponent<Toggle>().isOn = false;
		}
		
		if(PlayerPrefs.GetInt("FX") == 1)
		{
			fxToggle.GetComponent<Toggle>().isOn = true;
		}
		else if (PlayerPrefs.GetInt("FX") == 0)
		{
			fxToggle.GetComponent<Toggle>().isOn = false;
		}
	}


	public void OnExitSettings()
	{
		pauseMenu.SetActive (true);
		settingsMenu.SetActive (false);

	}
}

/*
 * Steps a tutorial overlay through a state counter that Continue advances. Start shows the overlay
 * and hides the pause and mark buttons. State 2 closes it, shows the arrow and second page and
 * resumes time; states 3 and 4 swap pages, and state 5 closes it again.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class ManageTutorial : MonoBehaviour
{
	public GameObject tutorial;    
	public GameObject arrow;
	public GameObject page1;
	public GameObject page2;
	public GameObject page3;
	public GameObject page4;
	public GameObject pause;
	public GameObject mark;
	public int state;


	void Start()
	{
		state = 1;
		tutorial.SetActive (true);
		pause.SetActive (false);
		mark.SetActive (false);

	}

	public void disableArrow()
	{
		arrow.SetActive (false);
	}

	/// <summary>
	/// Reopens the overlay on whichever page is active and stops time, which only states 2 and 5
	/// resume.
	/// </summary>
	public void viewTutorial()
	{
		tutorial.SetActive (true);
		pause.SetActive (false);
		mark.SetActive (false);
		Time.timeScale = 0;
	}


	public void OnClickContinue()
	{
		state++;
		print (state);
		if (state == 2) {
			arrow.SetActive (true);
			page1.SetActive (false);
			page2.SetActive (true);
			tutorial.SetActive (false);
			pause.SetActive (true);
			mark.SetActive (true);
			StartCoroutine (TimeScaling ());
		} else if (state == 3) {
			page2.SetActive (false);
			page3.SetActive (true);
		}  else if (state == 4) {
			page3.SetActive (false);
			page4.SetActive (true);
		} else if (state == 5) {
			tutorial.SetActive (false);
			pause.SetActive (true);
			mark.SetActive (true);
			StartCoroutine (TimeScaling ());
		}
		
	}

	public void OnClickNext()
	{
		Application.LoadLevel("Scene1");
	}
				

	IEnumerator TimeScaling ()
	{
		yield return 0;
		Time.timeScale = 1;
	}
}

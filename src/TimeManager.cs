using UnityEngine;
using UnityEngine.UI;

public class TimeManager : MonoBehaviour {

	public float seconds = 0;
	public int minutes = 0;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	}

	void FixedUpdate () {
		seconds = seconds + Time.fixedDeltaTime;
		// Rolls over at 59.5 because "#." rounds to whole seconds, so 59.5 would otherwise show
		// "60". Taking off the whole minute starts the next one just under 0, which shows "00".
		if (seconds >= 59.5f) {
			minutes++;
			seconds -= 60;
		}
		// "#." gives "" below 0.5 and one digit below 9.5: 0.3 shows "00", 7.2 shows "07".
		string secs = seconds.ToString ("#.");
		if (secs.Length == 1) {
			secs = "0"+secs;
		} else {
			if (secs.Length == 0) {
				secs = "00";
			}
		}
		gameObject.GetComponent<Text> ().text = minutes.ToString () + ":" + secs;
	}
}

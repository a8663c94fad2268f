using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// This script goes on a quick UI Text component that will display the value of a slider as a percentage
/// </summary>
[RequireComponent(typeof(Text))]
public class ShowSliderValue : MonoBehaviour
{

	/// <summary>
	/// Updates the label to reflect the current value of the slider
	/// </summary>
	/// <param name="value">
	/// A <see cref="System.Single"/>
	/// </param>
	public void UpdateLabel(float value)
	{
		Text text = base.GetComponent<Text>();
		if (text != null)
		{
			// Expects 0 to 1: 0.456 shows "46%". RoundToInt sends halves to the even number.
			text.text = Mathf.RoundToInt(value * 100f) + "%";
		}
	}
}

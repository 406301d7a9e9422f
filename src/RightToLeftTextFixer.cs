/*
 * Reshapes the attached UI Text with ArabicFixer once at start; text set later is not processed.
 */
using UnityEngine;
using UnityEngine.UI;
using ArabicSupport;

public class RightToLeftTextFixer : MonoBehaviour
{
	public Text text;

	void Reset()
	{
		text = GetComponent<Text>();
	}
	void Start()
	{
		string actualText = text.text;
		text.text = ArabicFixer.Fix(actualText);
	}
}

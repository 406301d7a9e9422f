/*
 * At start, treats the Text component's current content as a key and replaces it with the result
 * of Locale.Translate.
 */
using UnityEngine;
using UnityEngine.UI;
using Pelravel.Locale;

public class Translator : MonoBehaviour
{
	private string cashedText;
	private Text textComponent;

	void Start()
	{
		textComponent = GetComponent<Text>();
		cashedText = textComponent.text;
		textComponent.text = Locale.Translate(cashedText);
	}
}

/*
 * Groups a modal's positive, negative and neutral buttons with their container. ShowButton first
 * hides all three. It then gives each button the text from the options, so only buttons with
 * non-null text reappear, and it assigns each one its action.
 */
using UnityEngine;

namespace Pelravel.Modals
{
	[System.Serializable]
	public class Buttons
	{
		[SerializeField]
		private GameObject buttonArea;
		[SerializeField]
		private Button positiveButton;
		[SerializeField]
		private Button negativeButton;
		[SerializeField]
		private Button neutralButton;

		public Button Positive
		{
			get
			{
				return positiveButton;
			}
		}

		public Button Negative
		{
			get
			{
				return negativeButton;
			}
		}

		public Button Neutral
		{
			get
			{
				return neutralButton;
			}
		}

		/// <summary>
		/// The container is switched separately; ShowButton and HideAllButtons never touch it.
		/// </summary>
		public void EnableButtonArea(bool visibility)
		{
			buttonArea.SetActive(visibility);
		}

		public void ShowButton(ButtonOptions options)
		{
			HideAllButtons();

			positiveButton.SetText(options.positiveButtonText);
			negativeButton.SetText(options.negativeButtonText);
			neutralButton.SetText(options.neutralButtonText);

			// Actions are assigned even to buttons left hidden, so each button keeps whatever
			// action the options carried, including null.
			positiveButton.ButtonAction = options.positiveButtonAction;
			negativeButton.ButtonAction = options.negativeButtonAction;
			neutralButton.ButtonAction = options.neutralButtonAction;
		}

		public void HideAllButtons()
		{
			positiveButton.SetActive(false);
			negativeButton.SetActive(false);
			neutralButton.SetActive(false);
		}
	}
}

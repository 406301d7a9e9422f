/*
 * Holds one modal button's label and callback. A null label hides the button, and visibility is
 * switched on the label's parent object.
 */
using UnityEngine;
using UnityEngine.UI;
using System;

namespace Pelravel.Modals
{
	[Serializable]
	public class Button
	{
		[SerializeField]
		private Text buttonText;

		private Action buttonAction;

		public Text ButtonText
		{
			get { return buttonText; }
		}

		public Action ButtonAction
		{
			get
			{
				return buttonAction;
			}

			set
			{
				buttonAction = value;
			}
		}

		public void SetText(string text)
		{
			if (text == null)
			{
				SetActive(false);
				return;
			}

			buttonText.text = text;
			SetActive(true);
		}

		public void SetActive(bool visibility)
		{
			// Switching the parent hides or shows that object and everything under it, not only
			// the text.
			buttonText.transform.parent.gameObject.SetActive(visibility);
		}
	}
}

/*
 * Base countdown shared by the counter styles. Show clears the completion flag, fills the shared
 * title and body through CounterModal's static accessors and sets the seconds remaining.
 * StartCounter then ticks the count down each frame and calls the overridable Display. When the
 * count reaches zero it marks completion, hides the modal and runs the callback.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

namespace Pelravel.Modals
{
	[Serializable]
	public class CounterModalComponent
	{
		protected float counter;
		protected bool isCounterCompleted;
		protected Action counterCompleteAction;
		protected CounterModalType counterModalType;

		protected CounterModalOptions counterModalOptions;

		public virtual void Show(CounterModalOptions counterModalOptions)
		{
			ResetCounter();

			this.counterModalOptions = counterModalOptions;

			// A null or empty body hides the body text object instead of leaving a blank line.
			if (counterModalOptions.bodyText == null || counterModalOptions.bodyText == string.Empty)
			{
				CounterModal.BodyText.gameObject.SetActive(false);
			}
			else
			{
				CounterModal.BodyText.gameObject.SetActive(true);
				CounterModal.BodyText.text = counterModalOptions.bodyText;
			}

			CounterModal.ModalTitle.text = counterModalOptions.modalTitle;
			// A duration of 0 falls back to 3 seconds; counterDuration 5 gives a counter of 5.
			counter = counterModalOptions.counterDuration == 0 ? 3 : counterModalOptions.counterDuration;
			counterCompleteAction = counterModalOptions.counterCompleteAction;
		}

		/// <summary>
		/// Called every frame while shown: counts down, shows it, then completes once.
		/// </summary>
		public void StartCounter()
		{
			if (isCounterCompleted)
				return;

			// The count is clamped at zero so Display never shows a negative value. For example,
			// 0.01 left with a 0.016-second frame gives 0, and completion happens on that frame.
			counter = Mathf.Max(counter - Time.deltaTime, 0f);
			Display();
			if (counter <= 0f)
			{
				// The flag is set before the callback, so later frames return early and the
				// callback runs only once per Show.
				StopCounter();
				ExecuteCounterCompletionAction();
			}
		}

		protected virtual void Display()
		{
		}

		public void StopCounter()
		{
			isCounterCompleted = true;
		}

		public void ExecuteCounterCompletionAction()
		{
			Modal.SetActive(false);

			if (counterModalOptions.counterCompleteAction != null)
				counterModalOptions.counterCompleteAction();
		}

		public void ResetCounter()
		{
			isCounterCompleted = false;
		}
	}
}

using System;
using UnityEngine;

namespace Pelravel.Modals
{
	[Serializable]
	public class CinemaCounterModal : CounterModalComponent, ICounterModal
	{
		[SerializeField]
		private GameObject view;

		public override void Show(CounterModalOptions counterModalOptions)
		{
			base.Show(counterModalOptions);
			SetActive(true);
			Display();
		}

		// Called every frame while shown: counts down, then completes once.
		public void StartCounter()
		{
			if (isCounterCompleted)
				return;

			counter = Mathf.Max(counter - Time.deltaTime, 0f);
			Display();
			if (counter <= 0f)
			{
				StopCounter();
				ExecuteCounterCompletionAction();
			}
		}

		private void Display()
		{
			CounterModal.CounterText.text = Mathf.CeilToInt(counter).ToString();
		}

		public void SetActive(bool b)
		{
			view.SetActive(b);
		}
	}
}

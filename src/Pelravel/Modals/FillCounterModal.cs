using System;
using UnityEngine;
using UnityEngine.UI;

namespace Pelravel.Modals
{
	[Serializable]
	public class FillCounterModal : CounterModalComponent, ICounterModal
	{
		[SerializeField]
		private GameObject view;
		[SerializeField]
		private Image fillImage;
		private float duration;

		public override void Show(CounterModalOptions counterModalOptions)
		{
			base.Show(counterModalOptions);
			duration = counter;
			SetActive(true);
			Display();
		}

		// Called every frame while shown: the fill drains from full, then completes once.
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
			fillImage.fillAmount = counter / duration;
		}

		public void SetActive(bool b)
		{
			view.SetActive(b);
		}
	}
}

/*
 * Counter dialog that shows progress as an image fill: Show keeps the starting count as the full
 * duration, and Display fills count over duration, so 3 left of 6 fills half.
 */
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

		protected override void Display()
		{
			fillImage.fillAmount = counter / duration;
		}

		public void SetActive(bool b)
		{
			view.SetActive(b);
		}
	}
}

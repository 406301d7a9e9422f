/*
 * Counter dialog that turns on its own view and, on Show and whenever Display runs, writes the
 * count rounded up (2.3 shows 3) into CounterModal's counter text.
 */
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

		protected override void Display()
		{
			CounterModal.CounterText.text = Mathf.CeilToInt(counter).ToString();
		}

		public void SetActive(bool b)
		{
			view.SetActive(b);
		}
	}
}

/*
 * Counter dialog with its own view and number text; Show turns the view on and writes the count
 * rounded up, so 4.1 reads 5, and Display repeats that write.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

namespace Pelravel.Modals
{
	[Serializable]
	public class NumberCounterModal : CounterModalComponent, ICounterModal
	{
		[SerializeField]
		private GameObject view;
		[SerializeField]
		private Text numberText;

		public override void Show(CounterModalOptions counterModalOptions)
		{
			base.Show(counterModalOptions);
			SetActive(true);
			Display();
		}

		protected override void Display()
		{
			numberText.text = Mathf.CeilToInt(counter).ToString();
		}

		public void SetActive(bool b)
		{
			view.SetActive(b);
		}
	}
}

/*
 * Shows a countdown modal in one of three styles: cinema, fill or number. The first instance to
 * wake stores itself in a static field, which the static text accessors read. Awake also maps each
 * CounterModalType to its serialized style component. Show turns the panel on, picks a style by
 * the options' counterModalType and passes it the options. From then on, Update drives that
 * style's countdown every frame.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace Pelravel.Modals
{
	[Serializable]
	public class CounterModal : MonoBehaviour
	{
		[SerializeField]
		private GameObject counterModal;
		[SerializeField]
		private Text modalTitle;
		[SerializeField]
		private Text bodyText;
		[SerializeField]
		private Text counterText;
		[SerializeField]
		private NumberCounterModal numberModal;
		[SerializeField]
		private FillCounterModal fillModal;
		[SerializeField]
		private CinemaCounterModal cinemaModal;

		private float cinemaCounter;
		private float numberCounter;
		private float fillCounter;

		private static CounterModal self;
		private ICounterModal _counterModal;
		private Dictionary<CounterModalType, ICounterModal> counterModalDictionary =
			new Dictionary<CounterModalType, ICounterModal>();

		public static Text ModalTitle
		{
			get
			{
				return self.modalTitle;
			}
		}

		public static Text BodyText
		{
			get
			{
				return self.bodyText;
			}
		}

		public static Text CounterText
		{
			get
			{
				return self.counterText;
			}
		}

		public static NumberCounterModal NumberModal
		{
			get
			{
				return self.numberModal;
			}
		}

		private void Awake()
		{
			// Only the first instance becomes self. Later instances still build their own
			// dictionary, but the static accessors keep pointing at the first.
			if (self == null)
			{
				self = this;
			}

			counterModalDictionary.Add(CounterModalType.Cinema, cinemaModal);
			counterModalDictionary.Add(CounterModalType.Fill, fillModal);
			counterModalDictionary.Add(CounterModalType.Number, numberModal);
		}

		private void Update()
		{
			// Runs every frame; nothing counts until Show has chosen a style.
			if (_counterModal != null)
				_counterModal.StartCounter();
		}

		public void Show(ModalOptions modalOptions)
		{
			if (modalOptions == null)
				return;

			SetActive(true);

			// A plain ModalOptions fails this cast with InvalidCastException, and a type missing
			// from the dictionary throws KeyNotFoundException.
			CounterModalOptions options = (CounterModalOptions)modalOptions;
			// The chosen style stays set after it completes; its StartCounter then returns at once
			// on each later frame.
			_counterModal = counterModalDictionary[options.counterModalType];
			_counterModal.Show(options);
		}

		public void SetActive(bool b)
		{
			counterModal.SetActive(b);

			// Hides all three style panels whether the modal is being shown or hidden.
			if (self != null)
			{
				fillModal.SetActive(false);
				numberModal.SetActive(false);
				cinemaModal.SetActive(false);
			}
		}
	}
}

using UnityEngine;

namespace Pelravel.Modals
{
	/// <summary>
	/// Dialog host; must sit on an always-active object, with the modal root as a child.
	/// </summary>
	public class Modal : MonoBehaviour
	{
		[SerializeField]
		private GameObject modal;
		[SerializeField]
		private RectTransform modalBox;
		[SerializeField]
		private DefaultModal defaultModal;
		[SerializeField]
		private Buttons buttons;
		[SerializeField]
		private CounterModal counterModal;

		private static Modal self;

		private void Awake()
		{
			if (self == null)
			{
				self = this;
			}

			AddClick(buttons.Positive);
			AddClick(buttons.Negative);
			AddClick(buttons.Neutral);
		}

		// The clickable UI button is the parent of the button text.
		private void AddClick(Button button)
		{
			button.ButtonText.transform.parent.GetComponent<UnityEngine.UI.Button>().onClick.AddListener(() =>
			{
				var action = button.ButtonAction;
				SetActive(false);
				if (action != null)
					action();
			});
		}

		public static void ShowModal(ModalType modalType, ModalOptions options)
		{
			if (options == null)
				return;

			SetActive(true);
			if (modalType == ModalType.DefaultModal)
			{
				self.defaultModal.Show(options);
				self.buttons.ShowButton(options.buttonOptions);
				if (options.animateModalBox)
				{
					self.StartCoroutine(Effect.ScaleRect(self.modalBox, Vector3.one * 0.5f, Vector3.one * 1.1f, Vector3.one, 0.1f));
				}
			}
			else
			{
				self.counterModal.Show(options);
			}
		}

		/// <summary>
		/// Toggles the modal root; both dialogs are hidden either way, ShowModal then shows one.
		/// </summary>
		public static void SetActive(bool b)
		{
			self.modal.SetActive(b);
			self.defaultModal.SetActive(false);
			self.counterModal.SetActive(false);
		}
	}
}

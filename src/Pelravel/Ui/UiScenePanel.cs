/*
 * Scene panel that keeps open and hidden flags in step with its GameObject's active state.
 */
using UnityEngine;

namespace Pelravel.Ui
{
	[System.Serializable]
	public class UiScenePanel : MonoBehaviour
	{
		[SerializeField]
		private UiName uiName;
		[SerializeField]
		private UiType uiType;
		private bool isOpen;
		private bool isHidden;

		public bool IsOpen
		{
			get
			{
				return isOpen;
			}
		}

		public bool IsHidden
		{
			get
			{
				return isHidden;
			}
		}

		public UiType Type
		{
			get
			{
				return uiType;
			}
		}

		public UiName Name
		{
			get
			{
				return uiName;
			}
		}

		public virtual void Show()
		{
			SetActive(true);
			gameObject.SetActive(true);
		}

		/// <summary>
		/// Only Panel-type entries can hide; for any other type, Hide leaves the object active and
		/// IsOpen true.
		/// </summary>
		public virtual void Hide()
		{
			if (uiType == UiType.Panel)
			{
				SetActive(false);
				gameObject.SetActive(false);
			}
		}

		private void SetActive(bool b)
		{
			// After any Show or Hide, IsOpen and IsHidden are opposite; before either call both
			// are false.
			isOpen = b;
			isHidden = !b;
		}
	}
}

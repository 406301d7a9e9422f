using System;

namespace Pelravel.Modals
{
	/// <summary>
	/// A null text leaves that button hidden.
	/// </summary>
	public struct ButtonOptions
	{
		public string positiveButtonText;
		public string negativeButtonText;
		public string neutralButtonText;
		public Action positiveButtonAction;
		public Action negativeButtonAction;
		public Action neutralButtonAction;

		public void Reset()
		{
			this = default(ButtonOptions);
		}
	}
}

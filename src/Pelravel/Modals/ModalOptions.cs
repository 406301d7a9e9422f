/*
 * Dialog settings; Reset returns each field to its default, and subclasses extend it for their own
 * fields.
 */
namespace Pelravel.Modals
{
	public class ModalOptions
	{
		public string modalTitle;
		public string bodyText;
		public bool animateModalBox;
		public ButtonOptions buttonOptions;

		public virtual void Reset()
		{
			modalTitle = null;
			bodyText = null;
			animateModalBox = false;
			buttonOptions = default(ButtonOptions);
		}
	}
}

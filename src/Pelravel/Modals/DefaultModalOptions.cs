/*
 * Default dialog options: the shared modal options plus an icon, all cleared by Reset.
 */
namespace Pelravel.Modals
{
	public class DefaultModalOptions : ModalOptions
	{
		public DefaultModalIconType icon;

		public override void Reset()
		{
			base.Reset();
			icon = DefaultModalIconType.None;
		}
	}
}

/*
 * Picks which dialog ShowModal fills: the default one or the counter one.
 */
namespace Pelravel.Modals
{
	public enum ModalType
	{
		DefaultModal,
		CounterModal,
	}
}

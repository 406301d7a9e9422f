/*
 * Common calls for counter dialogs: show with options, start counting, toggle the view.
 */
namespace Pelravel.Modals
{
	public interface ICounterModal
	{
		void Show(CounterModalOptions counterModalOptions);
		void StartCounter();
		void SetActive(bool b);
	}
}

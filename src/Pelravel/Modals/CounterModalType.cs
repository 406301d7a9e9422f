/*
 * Names the counter dialog styles a counter modal can take.
 */
namespace Pelravel.Modals
{
	public enum CounterModalType
	{
		Cinema,
		Fill,
		Number,
	}
}

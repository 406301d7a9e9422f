/*
 * Icon kinds a default dialog can carry, with None as the reset value.
 */
namespace Pelravel.Modals
{
	public enum DefaultModalIconType
	{
		None,
		Success,
		Failed,
		Warning,
	}
}

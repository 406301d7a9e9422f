/*
 * Static item events start as empty delegates, so raising one needs no null check.
 */
using System;

namespace Pelravel.Ui
{
	public class UiItemEvents
	{
		public static Action<Item> OnSelectUiItem = delegate
		{
		};
		public static Action<Item> OnBalanceInsufficient = delegate
		{
		};
		public static Action<Item> OnChangeLockState = delegate
		{
		};
	}
}

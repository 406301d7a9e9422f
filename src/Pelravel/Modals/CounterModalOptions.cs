/*
 * Counter modal settings: the style, the seconds to count (0 means 3) and the completion callback.
 */
using System;

namespace Pelravel.Modals
{
	public class CounterModalOptions : ModalOptions
	{
		public CounterModalType counterModalType;
		public int counterDuration;
		public Action counterCompleteAction;
	}
}

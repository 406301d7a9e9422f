/*
 * The first instance to wake stores itself in the static self; later instances leave it unchanged.
 */
using UnityEngine;

namespace Pelravel.Singleton
{
	public class Singleton<T> : MonoBehaviour where T : MonoBehaviour
	{
		protected static T self;

		private void Awake()
		{
			if (self == null)
			{
				self = this as T;
			}
		}
	}
}

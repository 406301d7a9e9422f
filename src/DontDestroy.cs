/*
 * Keeps the first instance across scene loads and destroys the objects of later duplicates.
 */
using UnityEngine;

public class DontDestroy : MonoBehaviour
{
	private static DontDestroy self;

	private void Awake()
	{
		if (self == null)
		{
			self = this;
			DontDestroyOnLoad(base.gameObject);
		}
		else if (self != this)
		{
			Object.Destroy(base.gameObject);
		}
	}
}

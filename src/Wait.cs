/*
 * One shared one-second wait that coroutines reuse without allocating.
 */
using UnityEngine;

public class Wait
{
	public static WaitForSeconds OneSecond = new WaitForSeconds(1f);
}

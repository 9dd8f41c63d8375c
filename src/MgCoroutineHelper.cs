using System;
using System.Collections;
using UnityEngine;

public class MgCoroutineHelper : GlobalSingletonBehaviour<MgCoroutineHelper>
{
	/// <summary>
	/// Calls back after the given seconds, through a coroutine on the singleton.
	/// </summary>
	public static void
	WaitThenCallback( float seconds, Action callback )
	{
		instance.StartCoroutine(DoWaitThenCallback(seconds, callback));
	}

	private static IEnumerator
	DoWaitThenCallback( float seconds, Action callback )
	{
		yield return new WaitForSeconds(seconds);
		callback();
	}
}

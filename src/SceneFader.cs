using System;
using System.Collections;
using UnityEngine;

public class SceneFader : MonoBehaviour
{
	public float fadeTime = 1f;
	public float alpha;

	/// <summary>
	/// Fades out, then loads the scene of that build index.
	/// </summary>
	public void
	LoadScene( int index )
	{
		StartCoroutine(FadeThenLoad(index));
	}

	private IEnumerator
	FadeThenLoad( int index )
	{
		var start = Time.time;
		while(alpha < 1f)
		{
			yield return null;
			alpha = Math.Min(1f, (Time.time - start) / fadeTime);
		}

		Application.LoadLevel(index);
	}
}

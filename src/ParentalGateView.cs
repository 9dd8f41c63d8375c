using System;
using UnityEngine;

public class ParentalGateView : MonoBehaviour
{
	public Action<ParentalGateView> onPassed;
	public int rightAnswer;

	/// <summary>
	/// Closes the view; the right answer also calls onPassed.
	/// </summary>
	public void
	Answer( int answer )
	{
		Destroy(gameObject);

		if(answer == rightAnswer)
		{
			onPassed(this);
		}
		else
		{
			Debug.Log("Parental gate: wrong answer");
		}
	}

	private void
	Awake()
	{
		var random = new System.Random();
		int a = random.Next(6, 10), b = random.Next(6, 10);
		rightAnswer = a * b;
		// No renderer here: the question goes to the log.
		Debug.Log("Parental gate: how much is " + a + " x " + b + "?");
	}
}

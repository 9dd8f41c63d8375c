using System;
using UnityEngine;

public class ParentalGateService
{
	/// <summary>
	/// Opens a view that asks an adult's question; only the right answer calls the callback.
	/// </summary>
	public ParentalGateView
	CreateUIView( Action<ParentalGateView> callback )
	{
		var view = new GameObject("ParentalGateView").AddComponent<ParentalGateView>();
		view.onPassed = callback;
		return view;
	}
}

/*
 * Base for tappable widgets: the engine's Awake, Start, OnMouseDown and OnDestroy messages each
 * forward to a virtual Do hook that subclasses override. A tap reaches DoTouch only when
 * DoBreakTouch returns false, which is its default.
 */
using System;
using UnityEngine;

public class ButtonWidget : MonoBehaviour
{
	[Serializable]
	public class WidgetSettings
	{
		public bool parentalGate;
		public bool canExecute = true;
	}

	public WidgetSettings widgetSettings = new WidgetSettings();

	protected virtual void
	DoAwake()
	{
	}

	protected virtual void
	DoStart()
	{
	}

	/// <summary>
	/// True stops the touch before DoTouch.
	/// </summary>
	protected virtual bool
	DoBreakTouch()
	{
		return false;
	}

	protected virtual void
	DoTouch()
	{
	}

	protected virtual void
	DoDestroy()
	{
	}

	private void
	Awake()
	{
		DoAwake();
	}

	private void
	Start()
	{
		DoStart();
	}

	private void
	OnMouseDown()
	{
		if(!DoBreakTouch())
		{
			DoTouch();
		}
	}

	private void
	OnDestroy()
	{
		DoDestroy();
	}
}

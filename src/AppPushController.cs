/*
 * Starts OneSignal push notifications from AppSettings.instance.PNS and relays each received
 * notification as an AppState.EventTypes.pnsNotification broadcast. When push is disabled or has
 * no app id, the controller instead calls Release with destroyGo false after seven seconds.
 */
using System;
using System.Collections.Generic;
using Object = UnityEngine.Object;
using UnityEngine;

public class AppPushController : GlobalSingletonBehaviour<AppPushController>
{
	/// <summary>
	/// Passed to OneSignal.Init; it forwards to the singleton instance and drops notifications that
	/// arrive while none exists.
	/// </summary>
	static void HandleNotification(string message, Dictionary<string, object> additionalData, bool isActive)
	{
		if(_instance != null)
		{
			_instance.DoNotification(message, additionalData, isActive);
		}
	}

	protected void 
	DoNotification(string message, Dictionary<string, object> additionalData, bool isActive)
	{
		if(Messenger.eventTable.ContainsKey(AppState.EventTypes.pnsNotification))
		{
			Messenger.Broadcast< string, Dictionary<string, object>, bool>(AppState.EventTypes.pnsNotification, message, additionalData, isActive);
		}
	}	
	
	private void 
	Shutdown()
	{
		Release(destroyGo: false);
	}
	
	private void Start()
	{
		AppSettings.PNSSettings	PNS = AppSettings.instance.PNS;
		
		if(PNS.enabled && !string.IsNullOrEmpty(PNS.appId))
		{		
			OneSignal.Init(PNS.appId, 
			               PNS.googleProjectNumber,
			               HandleNotification);
			OneSignal.EnableInAppAlertNotification(false);
			OneSignal.EnableNotificationsWhenActive(true);
		}
		else
		{
			Invoke("Shutdown", 7f);
		}
	}	
}

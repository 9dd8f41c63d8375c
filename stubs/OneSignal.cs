// Stand-in for the OneSignal push service: Init takes the handler, and the host delivers notifications
// to it through Deliver; the stand-in prints what the device would show.
using System;
using System.Collections.Generic;

public static class OneSignal
{
	private static Action<string, Dictionary<string, object>, bool> _handler;
	private static bool _inAppAlert = true;
	private static bool _whenActive;

	public static void Init(string appId, string googleProjectNumber, Action<string, Dictionary<string, object>, bool> handler)
	{
		_handler = handler;
	}

	public static void EnableInAppAlertNotification(bool enable) { _inAppAlert = enable; }

	public static void EnableNotificationsWhenActive(bool enable) { _whenActive = enable; }

	// The host's call: the service receives a notification while the app is active or not.
	public static void Deliver(string message, Dictionary<string, object> additionalData, bool isActive)
	{
		if(isActive && _inAppAlert)
		{
			Console.WriteLine("OneSignal alert: " + message);
		}
		if(!isActive || _whenActive)
		{
			Console.WriteLine("OneSignal notification: " + message);
		}
		_handler?.Invoke(message, additionalData, isActive);
	}
}

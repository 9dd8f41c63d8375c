// Stand-in for the Messenger event hub: listeners by event name, real dispatch; an event leaves
// eventTable with its last listener.
using System;
using System.Collections.Generic;

public static class Messenger
{
	public static Dictionary<string, Delegate> eventTable = new Dictionary<string, Delegate>();

	public static void AddListener(string eventType, Action handler) { Add(eventType, handler); }

	public static void AddListener<T, U>(string eventType, Action<T, U> handler) { Add(eventType, handler); }

	public static void AddListener<T, U, V>(string eventType, Action<T, U, V> handler) { Add(eventType, handler); }

	public static void RemoveListener(string eventType, Action handler) { Remove(eventType, handler); }

	public static void RemoveListener<T, U>(string eventType, Action<T, U> handler) { Remove(eventType, handler); }

	public static void Broadcast(string eventType) { Listeners<Action>(eventType)?.Invoke(); }

	public static void Broadcast<T, U>(string eventType, T arg1, U arg2) { Listeners<Action<T, U>>(eventType)?.Invoke(arg1, arg2); }

	public static void Broadcast<T, U, V>(string eventType, T arg1, U arg2, V arg3) { Listeners<Action<T, U, V>>(eventType)?.Invoke(arg1, arg2, arg3); }

	private static void Add(string eventType, Delegate handler)
	{
		eventTable.TryGetValue(eventType, out var listeners);
		eventTable[eventType] = Delegate.Combine(listeners, handler);
	}

	private static void Remove(string eventType, Delegate handler)
	{
		if(eventTable.TryGetValue(eventType, out var listeners))
		{
			var left = Delegate.Remove(listeners, handler);
			if(left == null)
			{
				eventTable.Remove(eventType);
			}
			else
			{
				eventTable[eventType] = left;
			}
		}
	}

	private static T Listeners<T>(string eventType) where T : Delegate
	{
		eventTable.TryGetValue(eventType, out var listeners);
		return (T)listeners;
	}
}

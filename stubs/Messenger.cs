// Stand-in for the Messenger event hub: listeners by event name; a broadcast calls each of them.
using System;
using System.Collections.Generic;

/// <summary>
/// Keeps one combined delegate per event name in a table shared by Messenger and
/// Messenger&lt;T&gt;. A broadcast with no listener does nothing.
/// </summary>
public delegate void Callback();
public delegate void Callback<T>(T arg1);

public enum MessengerMode { DONT_REQUIRE_LISTENER }

static class MessengerTable
{
	public static readonly Dictionary<string, Delegate> Events = new Dictionary<string, Delegate>();

	public static void Add(string eventType, Delegate handler)
	{
		Delegate d;
		Events.TryGetValue(eventType, out d);
		Events[eventType] = Delegate.Combine(d, handler);
	}

	public static void Remove(string eventType, Delegate handler)
	{
		Delegate d;
		if (Events.TryGetValue(eventType, out d)) Events[eventType] = Delegate.Remove(d, handler);
	}

	public static Delegate Get(string eventType)
	{
		Delegate d;
		Events.TryGetValue(eventType, out d);
		return d;
	}
}

public static class Messenger
{
	public static void AddListener(string eventType, Callback handler) { MessengerTable.Add(eventType, handler); }
	public static void RemoveListener(string eventType, Callback handler) { MessengerTable.Remove(eventType, handler); }

	public static void Broadcast(string eventType, MessengerMode mode)
	{
		var callback = MessengerTable.Get(eventType) as Callback;
		if (callback != null) callback();
	}
}

public static class Messenger<T>
{
	public static void AddListener(string eventType, Callback<T> handler) { MessengerTable.Add(eventType, handler); }
	public static void RemoveListener(string eventType, Callback<T> handler) { MessengerTable.Remove(eventType, handler); }

	public static void Broadcast(string eventType, T arg1, MessengerMode mode)
	{
		var callback = MessengerTable.Get(eventType) as Callback<T>;
		if (callback != null) callback(arg1);
	}
}

/*
 * Keeps a listener list per event type string and, when an event of that type is dispatched, calls
 * each listener in registration order.
 */
using System.Collections.Generic;

public class EventDispatcher
{

	private Dictionary<string, List<EventDispatcherDelegate>> _listeners;

	public EventDispatcher()
	{
		_listeners = new Dictionary<string, List<EventDispatcherDelegate>>();
	}

	public void addEventListener(string type, EventDispatcherDelegate listener)
	{
		if (!_listeners.ContainsKey(type))
		{
			_listeners[type] = new List<EventDispatcherDelegate>();
		}

		// Duplicates are allowed, so a listener added twice runs twice per dispatch.
		_listeners[type].Add(listener);
	}


	public void removeEventListener(string type, EventDispatcherDelegate listener)
	{
		if (_listeners.ContainsKey(type))
		{
			// List.Remove drops only the first matching entry and leaves the list, even if empty,
			// in the dictionary.
			_listeners[type].Remove(listener);
		}
	}


	public void dispatchEvent(SimpleEvent e)
	{
		if (_listeners.ContainsKey(e.type))
		{
			// Count is re-read on each pass, so listeners added to this type during dispatch also
			// run.
			for (int i = 0; i < _listeners[e.type].Count; i++)
			{
				EventDispatcherDelegate eventHandler = _listeners[e.type][i];
				eventHandler(e);
			}
		}
	}


}

/*
 * Keeps one multicast callback per EventEnum value, keyed by its integer, and calls it
 * synchronously when that event is sent.
 */
using System;
using System.Collections.Generic;

public class EventManager : XSingleton<EventManager>
{
    private Dictionary<int, Action<EventParams>> m_EventList;

    public EventManager()
    {
        m_EventList = new Dictionary<int, Action<EventParams>>();
    }

    public int Count
    {
        get { return m_EventList.Count; }
    }

    /// <summary>
    /// Does nothing when no listener is registered. Otherwise every callback runs in subscription
    /// order with the same param, which may be null, and an exception stops the remaining
    /// callbacks.
    /// </summary>
    public void SendListening(EventEnum eventType, EventParams param = null)
    {
        if (m_EventList.ContainsKey((int)eventType))
        {
            m_EventList[(int)eventType](param);
        }
    }

    /// <summary>
    /// Adding the same callback twice makes it run twice per send.
    /// </summary>
    public void AddListening(EventEnum eventType, Action<EventParams> callback)
    {
        if (!m_EventList.ContainsKey((int)eventType))
        {
            m_EventList.Add((int)eventType, callback);
        }
        else
        {
            m_EventList[(int)eventType] += callback;
        }
    }

    /// <summary>
    /// Removes one occurrence and deletes the key once no callbacks remain, so Count reflects only
    /// events that still have listeners.
    /// </summary>
    public void RemoveListening(EventEnum eventType, Action<EventParams> callback)
    {
        if (callback == null)
        {
            return;
        }
        if (m_EventList.ContainsKey((int)eventType))
        {
            m_EventList[(int)eventType] -= callback;
            if (m_EventList[(int)eventType] == null)
            {
                m_EventList.Remove((int)eventType);
            }
        }
    }

    public void RemoveEventByType(EventEnum eventType)
    {
        if (m_EventList.ContainsKey((int)eventType))
        {
            m_EventList.Remove((int)eventType);
        }
    }

};

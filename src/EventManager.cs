/*
 * Dispatches named events. Handlers are kept per event type as one combined delegate, and
 * PushEvent wraps the sender and extra arguments in an Event and calls that delegate at once on
 * the calling thread.
 */
using System;
using System.Collections.Generic;
internal class EventManager : Singleton<EventManager>
{
    public delegate void EventHandler(object sender, Event e);
    readonly Dictionary<string, EventHandler> m_handlerDic = new Dictionary<string, EventHandler>();

    public bool Init()
    {
        return true;
    }

    public void Register(string type, EventHandler handler)
    {
        if (!m_handlerDic.ContainsKey(type))
        {
            m_handlerDic.Add(type, handler);
        }
        else
        {
            // Further handlers are chained onto the delegate; registering the same handler twice
            // makes it run twice.
            m_handlerDic[type] += handler;
        }
    }

    public void UnRegister(string type, EventHandler handler)
    {
        if (!m_handlerDic.ContainsKey(type))
        {
            return;
        }
        // The key stays after the last handler is removed, which leaves a null delegate that
        // PushEvent checks for.
        m_handlerDic[type] -= handler;
    }

    public void PushEvent(string type, object obj, params object[] args)
    {
        Event evt = new Event();
        evt.type = type;
        evt.obj = obj;
        evt.eventArgs = new MEventArgs() { args = args };

        if (m_handlerDic.ContainsKey(type))
        {
            EventHandler handler = m_handlerDic[type];
            if (handler != null)
            {
                handler(obj, evt);
            }
        }
    }
    public void Release()
    {
        m_handlerDic.Clear();
    }

}

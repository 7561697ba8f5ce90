/*
 * Plain data passed to EventManager handlers: the event type, the sender and the params arguments.
 */
using System;
using UnityEngine.Events;

public class Event
{
    public string type;
    public object obj;
    public MEventArgs eventArgs;
}

public class MEventArgs : EventArgs
{
    public object[] args;
}

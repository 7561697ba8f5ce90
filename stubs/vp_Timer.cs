// Stand-in for the vp_Timer script (a timer from another asset): a small working replacement written from
// its callers in src/. A callback runs once, on the first frame at or after its delay (Host.Frame).
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class vp_Timer
{
    public delegate void Callback();

    internal static readonly List<Handle> s_timers = new List<Handle>();

    public class Handle
    {
        internal Callback m_callback;
        internal float m_dueTime;

        public bool Active { get; private set; }

        internal void Schedule(Callback callback, float dueTime)
        {
            m_callback = callback;
            m_dueTime = dueTime;
            Active = true;
            s_timers.Add(this);
        }

        public void Cancel()
        {
            Active = false;
            s_timers.Remove(this);
        }
    }

    /// <summary>A handle that is still active is cancelled when reused.</summary>
    public static void In(float delay, Callback callback, Handle timerHandle = null)
    {
        Handle handle = timerHandle ?? new Handle();
        handle.Cancel();
        handle.Schedule(callback, Time.time + delay);
    }

    /// <summary>A callback whose script has been destroyed does not run.</summary>
    internal static void UpdateAll()
    {
        foreach (Handle handle in s_timers.Where(h => Time.time >= h.m_dueTime - Host.Epsilon).ToList())
        {
            handle.Cancel();
            if (!(handle.m_callback.Target is Object owner) || owner) handle.m_callback();
        }
    }
}

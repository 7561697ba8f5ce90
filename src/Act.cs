/*
 * Base timed action: BeginPlay schedules Play after the set delay on a vp_Timer handle, Finish
 * fires the finish callback once per play, and Release cancels the timer and drops the callback.
 */
using UnityEngine;

public class Act  {
    public delegate void OnFinishCallBack(Act act);

    private OnFinishCallBack m_finishCallBack;

    private float m_delayTime;
    private bool m_finish = false;
    private bool m_release = false;
    private vp_Timer.Handle m_timer = new vp_Timer.Handle();
    public void BeginPlay()
    {
        // Stop and Release set the handle to null, so a fresh one is made before scheduling again.
        if (m_timer == null)
        {
            m_timer = new vp_Timer.Handle();
        }
        vp_Timer.In(m_delayTime, Play, m_timer);
    }
    public virtual void Play()
    {
        m_finish = false;
        m_release = false;
    }
    public virtual void Stop()
    {
        if (m_timer !=null && m_timer.Active)
        {
            m_timer.Cancel();
            m_timer = null;
        }
    }

    public virtual void Finish()
    {
        // Repeat calls before the next Play are ignored, so the callback runs at most once per
        // play.
        if (m_finish)
        {
            return;
        }
        m_finish = true;

        if (m_finishCallBack!=null)
        {
            m_finishCallBack(this);
        }
    }
    public virtual void Release()
    {
        if (m_release)
        {
           return;
        }
        m_release = true;
        m_finishCallBack = null;
        if (m_timer != null)
        {
            m_timer.Cancel();
        }
        m_timer = null;
        m_delayTime = 0;
    }

    public void SetFinishCallBack(OnFinishCallBack callBack)
    {
        m_finishCallBack = callBack;
    }
    public void SetDelay(float delayTime)
    {
        m_delayTime = delayTime;
    }
}

/*
 * Runs child acts one after another. m_curIndex points at the running child, and each finish
 * report advances it and starts the next, until the index passes the end.
 */
using UnityEngine;

//串行
public class ActSerial : ActList {

    private int m_curIndex = 0;
    public override void Play()
    {
        if (m_playing)
        {
            return;
        }

        m_curIndex = 0;
        base.Play();
        m_playing = true;

        // With no children, PlayNextAct sees 0 >= 0 and finishes at once.
        PlayNextAct();
    }
    public override void Stop()
    { 
        base.Stop();
        for (int i = 0; i < m_childAct.Count; i++)
        {
            if (i < m_curIndex)
            {
                continue;
            }
            if (m_childAct[i] == null)
            {
                continue;
            }
           m_childAct[i].Stop();
        }
        // Moving the index to the end keeps PlayNextAct from starting any later child.
        m_curIndex = m_childAct.Count;
        m_playing = false;

    }
    public override void Finish()
    {
        base.Finish();
        m_playing = false;
    }

    public override void Release()
    {
        base.Release();

        m_playing = false;
        for (int i = 0; i < m_childAct.Count; i++)
        {
            if (m_childAct[i] != null)
            {
                m_childAct[i].Release();
            }
        }
        m_childAct.Clear();
    }
    public override void OnChildActFinishCallBack(Act act)
    {
        base.OnChildActFinishCallBack(act);
        // The index advances on any report, whichever act sent it. Example with two children:
        // child 0 finishes, so index 1 starts child 1; when it finishes, 2 >= 2 and Finish runs.
        m_curIndex++;
        PlayNextAct();
    }

    private void PlayNextAct()
    {
        if (m_curIndex < m_childAct.Count && m_childAct[m_curIndex]!=null)
        {
            m_childAct[m_curIndex].BeginPlay();
        }
        if (IsAllFinish())
        {
            Finish();
        }
    }
    private bool IsAllFinish()
    {
        return m_curIndex >= m_childAct.Count;   
    }

}

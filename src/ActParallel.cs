/*
 * Starts all child acts together and finishes once each of them has reported, collecting reporters
 * in m_finishChildAct. Stop and Release end the run without calling Finish.
 */
using UnityEngine;
using System.Collections.Generic;

//并行
public class ActParallel : ActList
{
    private List<Act> m_finishChildAct = new List<Act>();
    public override void Play()
    {
        if (m_playing)
        {
            Debug.LogError("行为正在播放中");
            return;
        }
        // An empty list is only logged and play still starts, but with no child to report back,
        // Finish is never reached from here.
        if (m_childAct.Count < 1)
        {
            Debug.LogError("该行为没有子行为节点");
        }
        base.Play();
        m_finishChildAct.Clear();
        for (int i = 0; i < m_childAct.Count; i++)
        {
            if (m_childAct[i] == null)
            {
                continue;
            }
            // Each child starts after its own delay, so children may begin at different times.
            m_childAct[i].BeginPlay();
        }
        m_playing = true;
        
    }
    public override void Stop()
    {
        base.Stop();
        for (int i = 0; i < m_childAct.Count; i++)
        {
            if (m_childAct[i] == null)
            {
                continue;
            }
            // Finished children are skipped. The rest are stopped and marked finished, so a late
            // report from them fails the Contains check in OnChildActFinishCallBack.
            if (m_finishChildAct.Contains(m_childAct[i]))
            {
                continue;
            }
            m_childAct[i].Stop();
            m_finishChildAct.Add(m_childAct[i]);
        }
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
        for (int i = 0; i < m_childAct.Count; i++)
        {
            if (m_childAct[i] != null)
            {
                m_childAct[i].Release();
            }
        }
        m_childAct.Clear();
        m_finishChildAct.Clear();
        m_playing = false;

    }
    public override void OnChildActFinishCallBack(Act act)
    {
        base.OnChildActFinishCallBack(act);

        if (act == null)
        {
            return;
        }
        if (!m_finishChildAct.Contains(act))
        {
            m_finishChildAct.Add(act);
            if (IsAllFinish())
            {
                Finish();
            }
        }
    }
    private bool IsAllFinish()
    {
        // Example: with three children, the third distinct report makes 3 >= 3 and calls Finish.
        return m_finishChildAct.Count >= m_childAct.Count;
    }
}

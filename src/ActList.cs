/*
 * Base for acts that hold child acts. Every added child reports its finish to
 * OnChildActFinishCallBack, which subclasses override to track progress. The list can only change
 * while m_playing is false.
 */
using UnityEngine;
using System.Collections.Generic;

public class ActList : Act
{
    public bool m_playing = false;
    public List<Act> m_childAct = new List<Act>();
    public void AddChildAct(Act act)
    {
        // Null, while-playing and already-present children are rejected; the first two log an
        // error, and duplicates are skipped without a message.
        if (act==null)
        {
            Debug.LogError("行为节点为空");
            return;
        }
        if (m_playing)
        {
            Debug.LogError("行为正在播放中，不能新增子节点");
            return;
        }
        if (!m_childAct.Contains(act))
        {
            // The callback is set before the child is added, so the child reports to this list as
            // soon as it is played.
            act.SetFinishCallBack(OnChildActFinishCallBack);
            m_childAct.Add(act);
            Debug.Log("新增行为节点");
        }
    }
    public void AddChildAct(List<Act> actList)
    {
        if (actList == null)
        {
            Debug.LogError("行为节点列表为空");
            return;
        }
        if (m_playing)
        {
            Debug.LogError("行为正在播放中，不能新增子节点列表");
            return;
        }
        for (int i = 0; i < actList.Count; i++)
        {
            AddChildAct(actList[i]);
        }
    }
    public void RemoveChildAct(Act act)
    {
        if (act==null)
        {
            Debug.LogError("要移除的子节点为null");
            return;
        }
        if (m_playing)
        {
            Debug.LogError("行为正在播放，不能移除子节点");
            return;
        }
        if (m_childAct.Contains(act))
        {
            m_childAct.Remove(act);
        }
     }
    public void RemoveChildAct(List<Act> listAct)    
    {
        if (listAct == null)
        {
            Debug.LogError("行为节点列表为空");
            return;
        }
        if (m_playing)
        {
            Debug.LogError("行为正在播放中，不能移除子节点列表");
            return;
        }
        for (int i = 0; i < listAct.Count; i++)
        {
            RemoveChildAct(listAct[i]);
        }
     }
    /// <summary>
    /// Empty here; ActParallel and ActSerial decide when the whole list is finished.
    /// </summary>
    public virtual void OnChildActFinishCallBack(Act act)
    {
    }
}

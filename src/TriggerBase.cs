/*
 * Base for trigger components. Subclasses call OnTrigger, which checks the condition list,
 * enforces triggerMaxCount, and fires three UnityEvents, optionally after a delay. Start calls the
 * InitTrigger hook and LateUpdate calls the UpdateTrigger hook every frame. trigger and
 * triggerCount record firings until ResetTrigger clears them.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;
using DG.Tweening;

public abstract class TriggerBase : MonoBehaviour
{
	[SerializeField]
	public BoolEvent m_booEvent;
	[SerializeField]
	public VoidEvent m_voidEvent;
	[SerializeField]
	public TransformEvent m_transformEvent;

	public float delay;

	[HideInInspector]
	public bool trigger = false;
	/// <summary>
	/// Counts accepted firings, including delayed ones that have not run yet.
	/// </summary>
	public int triggerCount = 0;

    public List<BaseCondition> conditionList;
    public EContitionType conditionType = EContitionType.AND;
    /// <summary>
    /// Firing stops once triggerCount reaches this. The collision triggers set it back to
    /// int.MaxValue in InitTrigger, replacing any inspector value.
    /// </summary>
    public int triggerMaxCount = int.MaxValue;
	public void Init()
    {
        InitTrigger();
	}

	void Start(){
		Init();
	}

	void LateUpdate () {
		UpdateTrigger();
	}

	public virtual void InitTrigger()
    {
    }

    public virtual void UpdateTrigger()
    {
    }

    public void OnTrigger() {
        if (!VerifyCondition()) {
            return;
        }
        // The count rises when the event is scheduled, not when it runs. So with a delay, several
        // pending invocations can be waiting at once.
        if (triggerCount<triggerMaxCount) {
            if (delay > 0) {
                StartCoroutine(TriggerEvent());
            }
            else {
                TriggerEventFinal();
            }
        }
        else {
            return;
        }
        trigger = true;
        triggerCount++;
    }
    IEnumerator TriggerEvent() {
        yield return new WaitForSeconds(delay);
        TriggerEventFinal();
    }
    private void TriggerEventFinal() {
        if (null != m_booEvent) {
            m_booEvent.Invoke(true);
        }
        if (null != m_voidEvent) {
            m_voidEvent.Invoke();
        }
        if (null != m_transformEvent) {
            // The transform event receives null, which EventSetParent and EventSetPosition treat
            // as the current unit.
            m_transformEvent.Invoke(null);
        }
    }

    public virtual void ResetTrigger()
    {
        trigger = false;
        triggerCount = 0;
    }

    private bool VerifyCondition() {
        bool result = true;
        // A missing or empty list passes.
        if (null== conditionList|| conditionList.Count<1) {
            return result;
        }
        // AND needs all conditions true, OR needs any true, and NOT needs none true. For example,
        // [true, false] gives false, true and false. Every condition is evaluated without
        // short-circuiting, and any other type passes.
        if (conditionType==EContitionType.AND) {
            result = true;
            for (int i = 0; i < conditionList.Count; i++) {
                if (!conditionList[i].VerifyCondition()) {
                    result = false;
                }
            }
        }
        else if (conditionType == EContitionType.OR) {
            result = false;
            for (int i = 0; i < conditionList.Count; i++) {
                if (conditionList[i].VerifyCondition()) {
                    result = true;
                }
            }
        }
        else if (conditionType == EContitionType.NOT) {
            result = true;
            for (int i = 0; i < conditionList.Count; i++) {
                if (conditionList[i].VerifyCondition()) {
                    result = false;
                }
            }
        }
        return result;
    }
}

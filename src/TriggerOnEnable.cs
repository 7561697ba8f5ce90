/*
 * Each time this component is enabled, fires its trigger after delayTime seconds through a
 * vp_Timer.
 */
using UnityEngine;

public class TriggerOnEnable : TriggerBase
{
    public float delayTime;

    private vp_Timer.Handle timer = new vp_Timer.Handle();

    private void OnEnable()
    {
        vp_Timer.In(delayTime, delegate () {
            timer.Cancel();
            OnTrigger();
        }, timer);
    }
}

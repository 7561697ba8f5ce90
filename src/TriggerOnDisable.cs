/*
 * Each time this component is disabled, schedules its trigger on a vp_Timer to fire after
 * delayTime seconds.
 */
using UnityEngine;

public class TriggerOnDisable : TriggerBase
{
    public float delayTime;

    private vp_Timer.Handle timer = new vp_Timer.Handle();
  
    private void OnDisable()
    {
        vp_Timer.In(delayTime, delegate() {
            timer.Cancel();
            OnTrigger();
        }, timer);
    }
}

/*
 * Fires its trigger delayTime seconds after InitTrigger, once the base setup has run.
 */
using UnityEngine;

public class TriggerTimer : TriggerBase
{
    public float delayTime;

    private vp_Timer.Handle timer = new vp_Timer.Handle();

    public override void InitTrigger()
    {
        base.InitTrigger();

        vp_Timer.In(delayTime, delegate () {
            timer.Cancel();
            OnTrigger();
        }, timer);
    }
}

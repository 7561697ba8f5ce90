/*
 * Fires its trigger, with no count limit, when an object named exactly targetName enters its 2D
 * trigger from the right, that is, at a greater x.
 */
using UnityEngine;

public class TriggerCollisionRight : TriggerBase
{
    public string targetName = "Unit";

    public override void InitTrigger()
    {
        base.InitTrigger();
        triggerMaxCount = int.MaxValue;
    }

    private void OnTriggerEnter2D(Collider2D collider2d)
    {
        Debug.LogError("collider2d " + collider2d.gameObject.name);
        if (collider2d.gameObject.name == targetName)
        {
            if (collider2d.gameObject.transform.position.x > gameObject.transform.position.x)
            {
                OnTrigger();
            }
        }
    }
}

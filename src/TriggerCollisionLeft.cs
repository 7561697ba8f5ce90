/*
 * Fires the base trigger when an object named targetName enters this trigger collider while
 * positioned left of this object.
 */
using UnityEngine;
using UnityEngine.UI;

public class TriggerCollisionLeft : TriggerBase
{
	public string targetName = "Unit";
    public override void InitTrigger() {
        base.InitTrigger();
        triggerMaxCount = int.MaxValue;
    }

    void OnTriggerEnter2D(Collider2D collider2d)
	{
		Debug.LogError("collider2d "+collider2d.gameObject.name);
		if(collider2d.gameObject.name == targetName)
		{
			// Compares positions at entry; an equal x does not fire.
			if(collider2d.gameObject.transform.position.x < this.gameObject.transform.position.x)
			{
				OnTrigger();
			}
		}
	}
}

/*
 * Fires the base trigger when a 2D collision or trigger overlap begins with an object whose name
 * exactly matches targetName or targetName2.
 */
using UnityEngine;
using UnityEngine.UI;

[RequireComponent(typeof(Collider2D))]
public class TriggerCollision : TriggerBase
{
	public string targetName = "Unit";
	public string targetName2 = "Unit";
    public override void InitTrigger() {
        base.InitTrigger();
        // Replaces any inspector limit, so every matching contact may fire.
        triggerMaxCount = int.MaxValue;
    }

    void OnCollisionEnter2D(Collision2D collision2d)
	{
		Debug.LogError("collision2d "+collision2d.gameObject.name);
		if(collision2d.gameObject.name == targetName||collision2d.gameObject.name == targetName2)
		{
			OnTrigger();
		}
	}

	void OnTriggerEnter2D(Collider2D collider2d)
	{
		Debug.LogError("collider2d "+collider2d.gameObject.name);
		if(collider2d.gameObject.name == targetName||collider2d.gameObject.name == targetName2)
		{
			OnTrigger();
		}
	}
}

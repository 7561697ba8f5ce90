/*
 * Fires the base trigger when a 2D collision or trigger overlap with an object named targetName or
 * targetName2 ends.
 */
using UnityEngine;
using UnityEngine.UI;

public class TriggerCollisionExit : TriggerBase
{
	public string targetName = "Unit";
	public string targetName2 = "Unit";
    public override void InitTrigger() {
        base.InitTrigger();
        // Replaces any inspector limit, so every matching exit can fire.
        triggerMaxCount = int.MaxValue;
    }

    void OnCollisionExit2D(Collision2D collision2d)
	{
		Debug.LogError("collision exit 2d "+collision2d.gameObject.name);
		if(collision2d.gameObject.name == targetName||collision2d.gameObject.name == targetName2)
		{
			OnTrigger();
		}
	}
	
	void OnTriggerExit2D(Collider2D collider2D)
	{
		Debug.LogError("collider2D exit 2d "+collider2D.gameObject.name);
		if(collider2D.gameObject.name == targetName||collider2D.gameObject.name == targetName2)
		{
			OnTrigger();
		}
	}
}

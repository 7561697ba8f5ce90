/*
 * Counts 2D collisions and trigger overlaps that begin with objects named targetName or
 * targetName2. Once the count reaches needCount, each matching contact fires the base trigger.
 */
using UnityEngine;
using UnityEngine.UI;

public class TriggerCollisionCount : TriggerBase
{
    public int needCount = 0;
    public string targetName = "Unit";
	public string targetName2 = "Unit";
	/// <summary>
	/// Zeroed only in InitTrigger at Start. With needCount 3, the third and every later matching
	/// contact call OnTrigger; with 0, the first does.
	/// </summary>
	private int curCount;
    public override void InitTrigger() {
        base.InitTrigger();
        triggerMaxCount = int.MaxValue;
        curCount = 0;
	}

	void OnCollisionEnter2D(Collision2D collision2d)
	{

		Debug.LogError("collision2d "+collision2d.gameObject.name);
		if(collision2d.gameObject.name == targetName||collision2d.gameObject.name == targetName2)
		{
			curCount++;
			if(curCount>=needCount)
            {
                OnTrigger();
            }
		}
	}
	
	void OnTriggerEnter2D(Collider2D collider2d)
	{

		Debug.LogError("collider2d "+collider2d.gameObject.name);
		if(collider2d.gameObject.name == targetName||collider2d.gameObject.name == targetName2)
		{
			curCount++;
			if(curCount>=needCount)
            {
                OnTrigger();
            }
		}
	}
}

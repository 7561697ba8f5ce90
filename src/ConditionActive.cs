/*
 * Condition that holds while the target object's own active flag is on. Parent state is ignored.
 */
using UnityEngine;
using DG.Tweening;

public class ConditionActive : BaseCondition {
	public GameObject targetObj;
	public override bool VerifyCondition()
	{
		return targetObj.activeSelf;
	}
}

/*
 * Condition that holds while the target object's own active flag is off.
 */
using UnityEngine;
using DG.Tweening;

public class ConditionInActive : BaseCondition {
	public GameObject targetObj;
	public override bool VerifyCondition()
	{
		return !targetObj.activeSelf;
	}
}

/*
 * Event hook that flips targetObj's own active state, and ignores an unset target.
 */
using UnityEngine;
using DG.Tweening;

public class SetContraryActive : MonoBehaviour {
	public GameObject targetObj;
	public void ContraryActive()
	{
		if(null != targetObj)
		{
			targetObj.SetActive(!targetObj.activeSelf);
		}
	}
}

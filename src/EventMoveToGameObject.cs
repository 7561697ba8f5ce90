/*
 * Tweens targetObj to another object's position plus offset over duringTime. Stop pauses that
 * tween.
 */
using UnityEngine;
using DG.Tweening;

public class EventMoveToGameObject : MonoBehaviour {
	public GameObject targetObj;
	public GameObject moveToObj;
	public Vector3 offset;
	public bool moveToUnit;
	public float duringTime;
	Tweener tw;
	public void  Play()
	{
		if(moveToUnit)
		{
			// The current unit overwrites moveToObj, so it stays the target on later calls.
			moveToObj = GameCtrl.Instance.curUnit.gameObject;
		}
		tw = targetObj.transform.DOMove(moveToObj.transform.position+offset,duringTime);
	}

	public void Stop()
	{
		if(null!=tw)
		{
			tw.Pause();
		}
	}

}

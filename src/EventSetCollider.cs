/*
 * Event hook that enables or disables the assigned collider, or logs an error when none is set.
 */
using UnityEngine;
using DG.Tweening;

public class EventSetCollider : MonoBehaviour {
	public Collider mCollider;
	public void SetCollider(bool enable)
	{
		if(null!=mCollider)
		{
			mCollider.enabled = enable;
		}
		else
		{
			Debug.LogError("mCollider is null");
		}
	}
}

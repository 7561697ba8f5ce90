/*
 * Event hook that sets isKinematic on the assigned 2D rigidbody, or logs an error when it is
 * unset.
 */
using UnityEngine;
using DG.Tweening;

internal class EventSetRigidbody : MonoBehaviour {
	public Rigidbody2D rigidbody2D;
	public void SetIsKinematic(bool enable)
	{
		if(null!=rigidbody2D)
		{
			rigidbody2D.isKinematic = enable;
		}
		else
		{
			Debug.LogError("rigidbody2D is null");
		}
	}
}

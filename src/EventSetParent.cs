/*
 * Reparents the given transform under parentTsf. A null argument moves the current unit instead.
 */
using UnityEngine;
using DG.Tweening;

public class EventSetParent : MonoBehaviour {
	public Transform parentTsf;

	public void SetParent(Transform targetTsf)
	{
		if(targetTsf!=null)
		{
			targetTsf.SetParent(parentTsf);
		}
		else
		{
			GameCtrl.Instance.curUnit.transform.SetParent(parentTsf);
		}
	}

	/// <summary>
	/// Parameterless overload for events; it always moves the current unit.
	/// </summary>
	public void SetParent()
	{
		SetParent(null);
	}
}

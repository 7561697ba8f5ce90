/*
 * Moves a transform, or the current unit when given null, to the next point in TSF. Successive
 * calls cycle through the array.
 */
using UnityEngine;
using DG.Tweening;

public class EventSetPosition : MonoBehaviour {
	public Transform[] TSF;
	int index;
	public void SetPosition(Transform tsf)
	{
		int length = TSF.Length;
		// Wraps before use. For example, with 3 points, calls pick 0, 1, 2, then 0 again.
		if(index>=length)
		{
			index=0;	
		}
		if(tsf==null)
		{
			GameCtrl.Instance.curUnit.transform.position = TSF[index].position;
		}
		else
		{
			tsf.position = TSF[index].position;
		}
		index++;
	}

	public void SetPosition()
	{
		SetPosition(null);
	}
}

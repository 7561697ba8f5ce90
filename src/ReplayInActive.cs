/*
 * At Start, hides targetObj once the play panel's replay count reaches triggerReplayCount.
 */
using UnityEngine;
using DG.Tweening;

public class ReplayInActive : MonoBehaviour {
	public int triggerReplayCount;
	public GameObject targetObj;
	void Start () {
		if(null != targetObj)
		{
			if(GameCtrl.Instance.playPanel.replayCount>=triggerReplayCount)
			{
				targetObj.SetActive(false);
			}
		}
	}
}

/*
 * Event hook that sets the game controller's GetGift flag to true.
 */
using UnityEngine;
using DG.Tweening;

public class EventGetGift : MonoBehaviour {
	public void SetGetGift()
	{
		GameCtrl.Instance.GetGift =true;
	}
}

/*
 * Event hook that forwards to OpenCurGameOnMarket on the shared Main instance.
 */
using UnityEngine;
using DG.Tweening;

public class EventOpenCurGameOnMarket : MonoBehaviour {
	public void OpenCurGameOnMarket()
	{
		Main.Instance.OpenCurGameOnMarket();
	}
}
